/*
 * Builds the shallow history pseudostate node shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes{
  /// <summary>
  /// Code implementation of the "ShallowHistory" viewmap 
  /// </summary>
  public class ShallowHistoryViewmap : BaseViewmap {

    /// <summary>
    /// Passing false is what separates this from DeepHistoryViewmap, which builds the same
    /// HistoryShape with true; view is ignored.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new HistoryShape(reference, parent, false);
    }

  }
}
