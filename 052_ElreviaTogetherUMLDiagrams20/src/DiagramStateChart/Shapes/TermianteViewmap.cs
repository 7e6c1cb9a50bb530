/*
 * Viewmap that builds a TerminateShape20 node shape.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "Terminate" viewmap 
  /// </summary>
  public class TermianteViewmap : BaseViewmap {

    /// <summary>
    /// The view argument is ignored; each call returns a new shape bound to the given reference and
    /// parent.
    /// </summary>
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view) {
      return new TerminateShape20(reference, parent);
    }
  }

}
