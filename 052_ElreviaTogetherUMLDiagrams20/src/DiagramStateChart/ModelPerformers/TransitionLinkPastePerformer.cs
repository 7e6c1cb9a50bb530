/*
 * Limits where a transition link may be moved on paste. The base paste check must pass first.
 * TransitionUtils.ValidateTransition then treats the target container as the new source and keeps
 * the link's current destination.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    class TransitionLinkPastePerformer : DMPasteLinkPerformer {
        protected override bool CanMove(Element element, Entity container, Entity template) {
            bool ret = false;

            if (base.CanMove(element, container, template)) {
                Entity link = element as Entity;
                // An element that is not an Entity is refused.
                if (null != link) {
                    ret = TransitionUtils.ValidateTransition(container, link.Destination as Entity, link);
                }
            }

            return ret;
        }
    }
}
