/*
 * Handle kinds as sequential codes, not bit flags: 1 to 8 are the compass-point size handles, 9 to
 * 11 belong to nodes, 12 to 15 belong to links, and NONE is 0.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
	// Constants denoting the location of handles.
	public struct ShapeHandleType
	{
		public const int NONE = 0;
		public const int N_SIZE = 1;
		public const int NE_SIZE = 2;
		public const int E_SIZE = 3;
		public const int SE_SIZE = 4;
		public const int S_SIZE = 5;
		public const int SW_SIZE = 6;
		public const int W_SIZE = 7;
		public const int NW_SIZE = 8;
		public const int NODE_SCROLL = 9;
		public const int NODE_EXPAND = 10;
		public const int NODE_TOOLBAR = 11;
		public const int LINK_START = 12;
		public const int LINK_END = 13;
		public const int LINK_INNER = 14;
		public const int LINK_LAZY = 15;
	}
}
