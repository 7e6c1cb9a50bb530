/*
 * Builds the node shape for exit point pseudostates and exit point references.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "ExitPoint" viewmap 
  /// </summary>
  public class ExitViewmap : BaseViewmap {

    /// <summary>
    /// Returns a new ExitShape20 for any view value.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new ExitShape20(reference, parent);
    }
  }

}
