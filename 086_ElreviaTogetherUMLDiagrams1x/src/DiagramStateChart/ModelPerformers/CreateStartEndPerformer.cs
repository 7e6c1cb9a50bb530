/*
 * Declares a node-creation performer that adds nothing to DMCreateNodePerformer, so creating these
 * nodes follows the base rules unchanged.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers {
    public class CreateStartEndPerformer : DMCreateNodePerformer {}
}
