/*
 * A link performer whose only change is taking the association link template from DMPerformerUtil
 * for the given link.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers {
    public class AssociationLinkPerformer : DMLinkPerformer {
        
        protected override Entity GetTemplate(Entity link) {
            return DMPerformerUtil.GetAssociationLinkTemplate(link);
        }
    }
}
