/*
 * Viewmap that returns a DelegateShape as the top shape and an InnerDelegateShape for the inner
 * case.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class DelegateViewmap : MutableNodeViewmap {
    public DelegateViewmap() {
    }

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
      return new DelegateShape(reference, parent);
    }

    protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent) {
      return new InnerDelegateShape(reference, parent);
    }
  }
}
