/*
 * Viewmap for destructor elements nested in a parent node.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class DestructorViewmap : InnerNodeViewmap {
    public DestructorViewmap() {
    }

    /// <summary>
    /// Uses the plain InnerMemberShape with true as its third argument, so destructor rows get none
    /// of the static underlining that AttributeShape and ConstructorShape apply.
    /// </summary>
    protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent) {
      return new Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape(reference, parent, true);
    }
  }
}
