using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;
namespace Elrevia.Together.ModelPerformers.CopyPaste
{
	/// <summary>
	/// Pastes a Destructor. Only one Destructor is allowed per class.
	/// </summary>
	public class SciPasteDestructorPerformer : SciPasteNodePerformer
	{
		#region Overriden methods

		/// <summary>
		/// Checks if a Destructor can be pasted in parent container
		/// </summary>
		/// <param name="element">element to paste</param>
		/// <param name="container">parent container</param>
		/// <param name="template">entity envelope with initial settings</param>
		/// <returns>True if there is no other Destructor, false otherwise.</returns>
		protected override bool CanPaste(Element element, Entity container, Entity template)
		{
			bool canPaste = false;
			// Only one destructor is allowed per class, so the base checks run only when the
			// container has none yet.
			if (!HasChild(container, "rc:Destructor"))
			{
				canPaste = base.CanPaste(element, container, template);
			}
			return canPaste;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Checks for the presence of a children with a certain registration class
		/// </summary>
		/// <param name="container">parent container</param>
		/// <param name="regClass">registration class</param>
		/// <returns>True if such a child exists, false otherwise.</returns>
		protected bool HasChild(Entity container, string regClass)
		{
			// The search stops at the first child whose registration class matches exactly; a
			// container with no children gives false.
			bool hasChild = false;
			EntityEnumeration ee = ((Container)container).childEntities();
			while(ee.hasMoreElements())
			{
				if (ee.next().getMetaInfo().TheRegistrationClass == regClass)
				{
					hasChild = true;
					break;
				}
			}
			return hasChild;
		}
		#endregion
	}
}
