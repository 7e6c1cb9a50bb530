/*
 * Adds the transition join and fork limits to reconnecting a link. The base participant check runs
 * first, and the new source and destination must then pass TransitionUtils.ValidateTransition,
 * which ignores this link.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    class TransitionLinkPerformer : DMLinkPerformer {
        protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest) {
            bool ret = false;

            if (base.CanSetParticipants(link, newSource, newDest)) {
                ret = TransitionUtils.ValidateTransition(newSource, newDest, link);
            }

            return ret;
        }
    }
}
