/*
 * Priorities for layout actions. The five layout and link-arranging entries take consecutive
 * values 10 to 14, while routing, size optimization, hiding and show/hide sit at 20, 30, 40 and
 * 50.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    public struct DiagramLayoutActionPriorities
    {
        public const int DO_FULL_LAYOUT = 10;
        public const int DO_FULL_LAYOUT_FOR_PRINTING = 11;
        public const int DO_PARTIAL_LAYOUT = 12;
        public const int LAYOUT_INNER_SUBSTRUCTURE = 13;
        public const int ARRANGE_LINKS = 14;
        public const int DO_ROUTE_ALL_LINKS = 20;
        public const int OPTIMIZE_ALL_SIZE = 30;
        public const int HIDE = 40;
        public const int SHOW_HIDE = 50;
    }
}
