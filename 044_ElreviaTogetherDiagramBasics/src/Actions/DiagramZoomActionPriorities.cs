/*
 * Priorities for the four zoom actions, from 10 to 40 in steps of ten.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    public struct DiagramZoomActionPriorities
    {
        public const int ZOOM_IN = 10;
        public const int ZOOM_OUT = 20;
        public const int TO_ACTUAL_SIZE = 30;
        public const int FIT_IN_WINDOW = 40;
    }
}
