/*
 * Gates creation of association links: once the base check accepts, a source is required and a
 * missing destination is allowed. The link is refused only when source and destination share a
 * parent whose registration class is UseCaseClassifier20.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.ModelPerformers {
    //*
    // * Performer for create association link. Source and destination must not both be children of the same subject classifier.
    // 
    internal class CreateAssociationLinkPerformer : DMCreateLinkPerformer {
        public CreateAssociationLinkPerformer()
            : base() {
        }

        override protected bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            bool result = false;
            if (base.CanCreate(parent, childMetaclass, template, source, destination)) {
                if (source != null) {
                    if (destination == null)
                        result = true;
                    else {
                        Entity spar = source.getParent();
                        Entity dpar = destination.getParent();
                        // Example: two use cases under one UseCaseClassifier20 share spar and
                        // dpar, so the result is false; use cases under different parents give
                        // true.
                        result = spar != dpar || spar.getPropertyValue("$registrationClass") != "UseCaseClassifier20";
                    }
                }
            }
            return result;
        }
    }

}
