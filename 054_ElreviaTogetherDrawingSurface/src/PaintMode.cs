/*
 * Paint option flags. Every non-zero value is a distinct single bit, so flags combine with bitwise
 * OR, e.g. NO_GRID | NO_PAGEBORDER = 16 | 32 = 48. Test one with (mode & NO_GRID) != 0.
 */
namespace Elrevia.Together.DrawingSurface
{
    public struct PaintMode
    {
        /// <summary>
        /// Zero sets no flags.
        /// </summary>
        public const int DEFAULT = 0;
        public const int NO_SELECTION = 1;
        public const int NO_INNER_HANDLES = 2;
        public const int NO_TITLE = 4;
        public const int NO_CHILDS = 8;
        public const int NO_GRID = 16;
        public const int NO_PAGEBORDER = 32;
        public const int SCALE_PEN = 64;
        /// <summary>
        /// Three compartment flags sit on separate bits and can be set together.
        /// </summary>
        public const int COMPARTMENT_AS_LINE = 128;
        public const int COMPARTMENT_AS_LINE_ANYWAY = 256;
        public const int COMPARTMENT_AS_EMPTY_LINE = 512;
        public const int NO_EMPTY_COMPARTMENT = 1024;
        public const int NO_SHADOWS = 2048;
        public const int SOLID_STYLE = 4096;
        public const int RENDERING_HIGH = 16384;
        public const int RENDERING_QUALITY_HIGH = 32768;
    }
}
