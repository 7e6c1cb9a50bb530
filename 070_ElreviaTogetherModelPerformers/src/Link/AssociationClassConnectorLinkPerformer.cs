/*
 * Connects a code element to its association-class link aspect. The source is the element's own
 * UIN and the destination is the aspect UIN that the helper derives from the same element. Both
 * participant methods return false, so these links are never reconnected.
 */
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Link {
    public class AssociationClassConnectorLinkPerformer : BasicLinkPerformer {
        protected override string GetSource(Element link) {
            string uin = null;
            SciElement element = SciUtils.FindCodeElement(link);
            if (element != null) {
                uin = SciHelperAccess.SciHelper.getUin(element);
            }
            return uin;
        }

        protected override string GetDestination(Element link) {
            string uin = null;
            SciElement element = SciUtils.FindCodeElement(link);
            if (element != null) {
                uin = ((SciHelperEx)SciHelperAccess.SciHelper).getAssociationClassLinkAspectUin(element);
            }
            return uin;
        }

        protected override bool CanSetParticipants(
            Entity link,
            Entity newSource,
            Entity newDest
            ) {
            return false;
        }
        
        protected override bool SetParticipants(
            Entity link,
            Entity newSource,
            Entity newDest
            ) {
            return false;
        }
    }
}
