/*
 * Priority numbers for the six alignment actions, spaced by ten from 10 to 60, leaving gaps
 * between neighbouring values.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    public struct DiagramAlignmentActionPriorities
    {
        public const int ALIGN_TOP = 10;
        public const int ALIGN_BOTTOM = 20;
        public const int ALIGN_RIGHT = 30;
        public const int ALIGN_LEFT = 40;
        public const int ALIGN_CENTER_X = 50;
        public const int ALIGN_CENTER_Y = 60;
    }
}
