/*
 * Priorities for diagram edit actions, declared out of numeric order, with PASTE_SHORTCUT's 35 the
 * smallest.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    public struct DiagramEditActionPriorities
    {
        public const int DELETE_FROM_VIEW = 45;
        public const int DELETE_LINK_POINT = 47;
        public const int PASTE_SHORTCUT = 35;
        public const int SELECT_ALL = 50;
    }
}
