/*
 * Base for source elements that contain other objects. It can capture the element created by the
 * next update. A subclass calls enableGettingCreatedElement before an update runs. Update records
 * the first Created change and then turns capture off. GetCreatedElement returns that element
 * once.
 */
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// The SourceElementContainer is an abstract base class for all classes that represents
	// a SourceElement containing other SciObjects

	internal abstract partial class SourceElementContainer: SourceElement, SciContainer
	{
		private SciElement createdElement;
		private bool isGettingCreatedElement = false;

		protected SourceElementContainer(SourceProject project, SciScope scope, Node node): base(project, scope, node)
		{
		}		

		protected void enableGettingCreatedElement()
		{
			isGettingCreatedElement = true;
		}

		private void disableGettingCreatedElement()
		{
			isGettingCreatedElement = false;
		}

		protected SciElement GetCreatedElement()
		{
			SciElement element = createdElement;
			// Clearing the field means a second call returns null until another capture runs.
			createdElement = null;
			return element;
		}


		internal override void Update(object data, IList updates, bool recursive)
		{
			// The base update runs first, then the changes list is scanned.
			base.Update(data, updates, recursive);
			if (isGettingCreatedElement)
			{
				foreach(SourceElementChange change in updates)
				{
					// Only the first Created change is kept. If none is present, createdElement
					// stays null while capture is still turned off.
					if (createdElement == null && change.kind == SciChangeKind.Created)
						createdElement = change.element as SciElement;
				}
				disableGettingCreatedElement();
			}
		}

		// --- From SciContainer ---

		public abstract bool CanPaste(SciObject obj, SciObject anchor, bool before);

		public abstract SciObject Paste(SciObject obj, SciObject anchor, bool before);

		public abstract IEnumerable Objects {get;}
	}
}
