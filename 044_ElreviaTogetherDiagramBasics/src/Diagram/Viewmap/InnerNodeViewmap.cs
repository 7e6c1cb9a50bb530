using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap
{
	/// <summary>
	/// An abstract stub for inner viewmaps that potentially should display inner diagram nodes.
	/// It only differentiates between views and hands the specific drawing element on.
	/// </summary>
	public abstract class InnerNodeViewmap : BaseViewmap
	{
		#region Viewmmap implementation
		/// <summary>Called by the framework to execute on reference changes, shape changes, or view changes.
		/// </summary>
		/// <param name="reference">The model element which should be displayed.</param>
		/// <param name="parent">The DiagramElement this DE should be inserted in.
		/// May be null, if inserted in the root container.</param>
		/// <param name="view">The view the element is created for.</param>
		/// <returns>The new DrawingElement or null if creation failed.</returns>
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) 
		{ 
			// Views other than "Inner" get null, so no element is created for them.
			IDiagramElement diagel = null;
			
			// This == on two strings compares their values.
			if ("Inner" == view) 
			{
				diagel = createInnerDiagramElement(reference, parent);

                //Default shape
				if (diagel == null)
				{
					// When the subclass returns null, a generic InnerMemberShape is used so the
					// inner view always has an element.
					diagel = new InnerMemberShape(reference, parent, true);
				}
			}

			return diagel;
		}
		
		#endregion

		/// <summary>
		/// Correctly creates and initializes an inner diagram element.
		/// </summary>
		/// <param name="reference">
		/// The element that should be represented in the diagram.
		/// </param>
		/// <param name="parent">
		/// The container this diagram element should be located in.
		/// </param>
		/// <returns>
		/// The correcly created inner diagram element.
		/// </returns>
		protected abstract IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent);
	}
}
