/*
 * Viewmap that creates EnumerationShape nodes, or InnerEnumerationShape rows for the inner case,
 * and forwards child add and remove requests to the enumeration node.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class EnumerationViewmap : MutableNodeViewmap {
    public EnumerationViewmap() {
    }

    /// <summary>
    /// The parent must be an EnumerationShape, or the cast throws InvalidCastException. The result
    /// of addDiagramElement is returned unchanged.
    /// </summary>
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((EnumerationShape)parent).addDiagramElement(child);
    }

    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((EnumerationShape)parent).removeDiagramElement(child);
    }

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
      return new EnumerationShape(reference, parent);
    }

    protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent) {
      return new InnerEnumerationShape(reference, parent);
    }
  }
}
