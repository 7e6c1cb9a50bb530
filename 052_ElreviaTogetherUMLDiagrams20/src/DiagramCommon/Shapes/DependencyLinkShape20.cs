/*
 * Draws a dependency link with an arrow end, using the style from
 * StyleFactory.createCustomBorderStyle in place of the base one.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using Elrevia.Together.DrawingSurface.Shapes;
	using DiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

	public class DependencyLinkShape20 : DiagramLinkShape {
		
		public DependencyLinkShape20(Reference reference, DiagramElement parent, DiagramElement source, DiagramElement dest) : base(reference, parent, source, dest) {
			// Set once in the constructor. This class has no updateStyle override that changes it
			// later.
			this.setEndDecoration("pointer_arrow");
		}
		
		protected override Elrevia.Together.DrawingSurface.ShapeStyle createStyle() {
			return Elrevia.Together.DrawingSurface.Shapes.StyleFactory.Instance.createCustomBorderStyle();
		}
	}
}
