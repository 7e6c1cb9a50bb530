/*
 * Shows each slot as an inner member: the viewmap's only override returns an InnerMemberShape
 * built from the slot's reference and parent, with its flag argument set to true.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
  internal class SlotViewmap : InnerNodeViewmap {
    public SlotViewmap() {}

    protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent){
        return new Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape(reference, parent, true);
    }
	}
}
