/*
 * Styles a connector link by the same rules as the association shape, but without qualifiers.
 * "@link" chooses the color and start decoration, and "@directed" chooses the end decoration.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using System.Drawing;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using DiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement;

	public class ConnectorLinkShape20 : DiagramLinkShape {

		public ConnectorLinkShape20(Reference reference, DiagramElement parent, DiagramElement source, DiagramElement dest) : base(reference, parent, source, dest) { }
		
		protected override void updateStyle() {
			string link = ((PropertyMap)this.ElementEntity).getPropertyValue("@link");
			
			// For example, "aggregationByValue" gives RGB(0,0,130) with pointer_filledrhomb, and
			// null or any other value gives Color.Blue with pointer_none.
			switch (link) {
			case "aggregation":
				this.Style.ForegroundColor = Color.FromArgb(0, 0, 130);
				this.setStartDecoration("pointer_rhomb");
				break;
			case "aggregationByValue":
				this.Style.ForegroundColor = Color.FromArgb(0, 0, 130);
				this.setStartDecoration("pointer_filledrhomb");
				break;
			default:
				this.Style.ForegroundColor = Color.Blue;
				this.setStartDecoration("pointer_none");
				break;
			}
		
			this.Style.fixState("linkStyle");
			// Only the exact string "True" turns on the arrow end.
			this.setEndDecoration(bool.TrueString.Equals(((PropertyMap)this.ElementEntity).getPropertyValue("@directed")) ? "pointer_arrow" : "pointer_none");
		}
	}
}
