/*
 * Viewmap for class elements. It builds this namespace's ClassShape as the top shape and the
 * UMLDiagrams1x InnerClassShape for the inner case, and forwards child add and remove requests to
 * the class node.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class SCClassViewmap : MutableNodeViewmap {
    public SCClassViewmap() {
    }

    /// <summary>
    /// The parent must be the ClassShape of this namespace, which the unqualified name resolves to;
    /// any other type makes the cast throw InvalidCastException.
    /// </summary>
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((ClassShape)parent).addDiagramElement(child);
    }

    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((ClassShape)parent).removeDiagramElement(child);
    }

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
      return new ClassShape(reference, parent);
    }

    protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent) {
      return new Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes.InnerClassShape(reference, parent);
    }
  }
}
