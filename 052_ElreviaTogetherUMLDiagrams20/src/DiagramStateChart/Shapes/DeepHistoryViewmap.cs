/*
 * Builds the deep history pseudostate node shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes{
  /// <summary>
  /// Code implementation of the "DeepHistory" viewmap 
  /// </summary>
  public class DeepHistoryViewmap : BaseViewmap {
    
    /// <summary>
    /// Passing true is the only difference from ShallowHistoryViewmap, which builds the same
    /// HistoryShape with false; the view argument is not used.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new HistoryShape(reference, parent, true);
    }
  }
}
