/*
 * Paint bit flags, each a distinct power of two so they combine by OR; DEFAULT 0 sets none, and
 * NO_GRID | NO_PAGEBORDER is 48.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	public struct PaintMode
	{
		public const int DEFAULT = 0;
		public const int NO_SELECTION = 1;
		public const int NO_INNER_HANDLES = 2;
		public const int NO_TITLE = 4;
		public const int NO_CHILDS = 8;
		public const int NO_GRID = 16;
		public const int NO_PAGEBORDER = 32;
		public const int SCALE_PEN = 64;
		public const int COMPARTMENT_AS_LINE = 128;
		public const int NO_EMPTY_COMPARTMENT = 256;
		public const int NO_SHADOWS = 512;
	}
}
