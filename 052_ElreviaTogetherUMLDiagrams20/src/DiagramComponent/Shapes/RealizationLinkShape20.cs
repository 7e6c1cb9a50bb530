/*
 * Draws a realization link with a pointer arrow at its destination end, using the custom border
 * style from StyleFactory. RealizationLinkViewmap creates it for elements registered as
 * "Realization20".
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes {
	public class RealizationLinkShape20 : DiagramLinkShape {
		public RealizationLinkShape20(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) : base (reference, parent, source, dest) {
            setEndDecoration("pointer_arrow");
		}

        protected override ShapeStyle createStyle()
        {
            return StyleFactory.Instance.createCustomBorderStyle();
        }
	}
}
