/*
 * Priorities for selection-based actions. The route entries at 21 and 22 follow the layout group's
 * all-links routing at 20.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    public struct DiagramSelectActionPriorities
    {
        public const int OPEN_SOURCE = 2;
        public const int SELECT_IN_MODEL_VIEW = 10;
        public const int DO_ROUTE_SEL_LINKS = 21;
        public const int DO_ROUTE_LINK = 22;
        public const int OPTIMIZE_SELECTED_SIZE = 30;
    }
}
