/*
 * Integer scopes passed to IDiagramDrawingManager.getDiagrams, widening from the active diagram
 * alone (0) to all diagrams in the model (3).
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Groups diagram scope definition.
     *
     * @since 11.0
     */
    public struct DiagramScope
    {
        public const int ACTIVE = 0;
        public const int ACTIVE_WITH_NEIGHBOUR = 1;
        public const int ALL_ACTIVATED = 2;
        public const int ALL_IN_MODEL = 3;
    }
}
