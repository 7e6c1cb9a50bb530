using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap
{
	/// <summary>
	/// A simple and generic viewmap for inner diagram elements.
	/// Instanitates generic <code>InnerMemberShape</code>s for the inner view.
	/// </summary>
	public class SimpleInnerNodeViewmap : InnerNodeViewmap
	{
		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			// Never returns null, so the fallback in the base class is not needed here.
			return new InnerMemberShape(reference, parent, true);
		}
	}
}
