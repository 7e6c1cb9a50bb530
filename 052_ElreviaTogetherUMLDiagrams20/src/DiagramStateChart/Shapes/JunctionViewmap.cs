/*
 * Builds the junction pseudostate node shape.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "Junction" viewmap 
  /// </summary>
  public class JunctionViewmap : BaseViewmap {
    
    /// <summary>
    /// Returns the same StartShape class as InitialViewmap, so junctions reuse the initial node's
    /// shape class; view is ignored.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new StartShape(reference, parent);
    }

  }

}
