/*
 * Viewmap for actor nodes that inherits MutableNodeViewmap behaviour and overrides only
 * createTopShape, returning an ActorShape for the given reference and parent element.
 */
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Shapes {
    public class ActorViewmap : MutableNodeViewmap {
        public ActorViewmap()
            : base() {
        }
        override protected IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
            return new ActorShape(reference, parent);
        }

    }
}
