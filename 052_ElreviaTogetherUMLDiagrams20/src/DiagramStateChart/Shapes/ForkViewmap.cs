/*
 * Builds the fork pseudostate node shape.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "Fork" viewmap 
  /// </summary>
  public class ForkViewmap : BaseViewmap {
    
    /// <summary>
    /// Returns a SyncBarShape, the same class JoinViewmap builds, so fork and join share one shape
    /// class; view is ignored.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new SyncBarShape(reference, parent);
    }

  }


}
