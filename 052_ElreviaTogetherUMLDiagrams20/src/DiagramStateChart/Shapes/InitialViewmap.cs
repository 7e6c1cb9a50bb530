/*
 * Builds the initial pseudostate node shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes{
  /// <summary>
  /// Code implementation of the "Initial" viewmap 
  /// </summary>
  public class InitialViewmap : BaseViewmap {
    
    /// <summary>
    /// Returns a StartShape, the same class JunctionViewmap builds; the view argument is ignored.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new StartShape(reference, parent);
    }

  }
}
