/*
 * Builds the join pseudostate node shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes{
  /// <summary>
  /// Code implementation of the "Join" viewmap 
  /// </summary>
  public class JoinViewmap : BaseViewmap {
    
    /// <summary>
    /// Returns a SyncBarShape, the same class ForkViewmap builds, so join and fork share one shape
    /// class; view is ignored.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new SyncBarShape(reference, parent);
    }
  }
}
