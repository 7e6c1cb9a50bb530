/*
 * Builds the node shape for entry point pseudostates and entry point references.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "EntryPoint" viewmap 
  /// </summary>
  public class EntryViewmap : BaseViewmap {

    /// <summary>
    /// Returns a new EntryShape20 for any view value.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new EntryShape20(reference, parent);
    }
  }

}
