using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Core.Update
{
	/// <summary>
	/// Title: LinkUpdater<br>
	/// Description: This class updates a specified reference diagram element.<br>
	/// The updated reference is used as input, and the source or
	/// destination role are updated; these control the connection between elements.<br>
	/// The reference diagram element is checked against its reference, whether 
	/// it becomes inconsistent,<br> it is deleted and a new one is created having 
	/// correct source and destination roles.<br>
	/// </summary>
	internal class LinkUpdater : ElementUpdater
	{
		private static LinkUpdater iInstance = null;
		/// <summary>
		/// Lazily created single shared instance; creation is not guarded against concurrent first
		/// calls.
		/// </summary>
		internal static LinkUpdater getInstance() 
		{
			if (iInstance == null)
				iInstance = new LinkUpdater();
			return iInstance;
		}
		
		private LinkUpdater() {}

		/// <summary>
		/// The function that updates the specified diagram element as delta.
		/// </summary>
		/// <param name="diagel">The diagram element to update</param>
		internal override void updateElement(IDiagramElement  diagel)
		{
			var             contdg  = diagel.Diagram;
			IDiagramLink    dl      = diagel as IDiagramLink;
			Reference       lel     = dl.ElementReference;

			// At most one flag ends up set; a missing reference or element outranks a moved end,
			// and only if both ends match is the view refreshed.
			bool srcOrDestProblem = false;
			bool otherProblem     = false;
			
			// check the role: source
			Reference srcRef = lel.Source as Reference;
			// A source that is not a Reference cannot be looked up, so the connector is treated
			// like one whose end is missing.
			if (srcRef == null)
				otherProblem = true;
			else
			{
				IDiagramElement srcElement = findElement(srcRef, contdg);
				if (srcElement == null)
					otherProblem = true;
				else if (srcElement != dl.Source)
					srcOrDestProblem = true;
				else
				{
					// check the role: destination
					Reference destRef = lel.Destination as Reference;
					if (destRef == null)
						otherProblem = true;
					else
					{
						IDiagramElement destElement = findElement(destRef, contdg);
						if (destElement == null)
							otherProblem = true;
						else if (destElement != dl.Destination)
							srcOrDestProblem = true;
					}
				}
			}
			
			// An end that cannot be found on this diagram leaves nothing to connect, so the
			// connector is deleted without being recreated.
			if (otherProblem == true)
			{
				UpdaterAccess.Instance.getUpdater(dl.Parent).removeElement(dl);
				return;
			}

			// Both ends exist but one has moved: the old connector is removed before a new one is
			// added for the same model link, so no duplicate is left.
			if (srcOrDestProblem == true)
			{
				UpdaterAccess.Instance.getUpdater(dl.Parent).removeElement(dl);
				addNewElement(lel);
				return;
			}

			// check viewmap and replace if necessary
			updateViewmap(dl, false, false);
		}
	}
}
