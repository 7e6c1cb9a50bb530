/*
 * Draws an association link whose look follows the element's properties. updateStyle picks the
 * color and start decoration from "@link" and the end decoration from "@directed".
 * attachQualifiers places the client qualifier at the source end and the supplier qualifier at the
 * destination end, each with an inplace editor tied to the same property key.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
	using System.Drawing;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using DiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement;

	public class AssociationLinkShape20 : ExtendedDiagramLinkShape {
		
		public AssociationLinkShape20(Reference reference, DiagramElement parent, DiagramElement source, DiagramElement dest) : base(reference, parent, source, dest) { }
		
		protected override void updateStyle() {
			string link = ((PropertyMap)this.ElementEntity).getPropertyValue("@link");
			
			// A null or unknown value falls to default, giving Color.Blue with pointer_none. Both
			// aggregation kinds share RGB(0,0,130) and differ only in the rhomb decoration name.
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
			// Ordinal comparison with bool.TrueString: "True" gives pointer_arrow, while "true",
			// null or any other value gives pointer_none.
			this.setEndDecoration(bool.TrueString.Equals(((PropertyMap)this.ElementEntity).getPropertyValue("@directed")) ? "pointer_arrow" : "pointer_none");
		}
		
		protected override void attachQualifiers() {
			// The client value goes to the source end and the supplier value to the destination
			// end. Each inplace editor is built with the same key that was read.
			string clientQualifier = InplaceUtils.getMultiPropertyValue((Element)this.ElementEntity, "@$clientQualifier", null);
			this.setSourceQualifier(clientQualifier, new MultiPropertyShapeInplace(this, null, "@$clientQualifier"));
			string supplierQualifier = InplaceUtils.getMultiPropertyValue((Element)this.ElementEntity, "@$supplierQualifier", null);
			this.setDestQualifier(supplierQualifier, new MultiPropertyShapeInplace(this, null, "@$supplierQualifier"));
		}
	}
}
