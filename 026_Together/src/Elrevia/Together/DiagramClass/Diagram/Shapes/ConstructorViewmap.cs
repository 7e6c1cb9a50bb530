/*
 * Viewmap for constructor elements nested in a parent node.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class ConstructorViewmap : InnerNodeViewmap {
    public ConstructorViewmap() {
    }

    /// <summary>
    /// Builds a new OperationShape for each constructor element and returns it as the diagram
    /// element.
    /// </summary>
    protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent) {
      return new OperationShape(reference, parent);
    }
  }
}
