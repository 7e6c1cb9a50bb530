/*
 * Viewmap that builds an AttributeShape for each attribute element nested in a parent node.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class AttributeViewmap : InnerNodeViewmap {
    public AttributeViewmap() {
    }

    /// <summary>
    /// Each call returns a new AttributeShape bound to the given reference and parent.
    /// </summary>
    protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent) {
      return new AttributeShape(reference, parent);
    }
  }
}
