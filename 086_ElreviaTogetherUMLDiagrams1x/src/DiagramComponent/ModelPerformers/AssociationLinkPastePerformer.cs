/*
 * Allows pasting an association link only when the base class allows the move and the link's
 * source entity is not marked as source code. The link template comes from DMPerformerUtil.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers {
    public class AssociationLinkPastePerformer : DMPasteLinkPerformer {
        protected override bool CanMove(Element element, Entity container, Entity template) { 
            bool bOk = false;
            if(base.CanMove(element, container, template)) {
                Link link = ModelSearchHelper.GetEntity(element) as Link;
                Entity srcEntity = link.Source as Entity;
                // Only the exact string "True" marks source code. Null or any other value allows
                // the paste.
                bool isSourceCode = srcEntity.getPropertyValue("$isSourceCode") == bool.TrueString;
                bOk = !isSourceCode;
            }
            return bOk;
        }
        
        
        protected override Entity GetTemplate(Element element, Entity template) {
            return DMPerformerUtil.GetAssociationLinkTemplate(element);
        }
    }
}
