/*
 * Builds the node shape for final states, registered under FinalState20.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  public class FinalViewmap : BaseViewmap {
    
    /// <summary>
    /// The view argument is ignored; each call returns a new EndShape bound to the given reference
    /// and parent.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new EndShape(reference, parent);
    }
  }
}
