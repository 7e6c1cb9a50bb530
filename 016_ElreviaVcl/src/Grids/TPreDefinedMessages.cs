namespace Elrevia.Vcl.Grids
{
	/// <summary>
	/// The window and control message numbers the pick-list editor names (Win32 headers and the
	/// Controls unit's CM_ messages).
	/// </summary>
	internal static class TPreDefinedMessages
	{
		public const int WM_SETTEXT = 0x000C;
		public const int WM_PAINT = 0x000F;
		public const int WM_CANCELMODE = 0x001F;
		public const int WM_SETCURSOR = 0x0020;
		public const int WM_KILLFOCUS = 0x0008;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_CHAR = 0x0102;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int EM_SCROLLCARET = 0x00B7;
		public const int EM_SETRECTNP = 0x00B4;
		public const int CM_MOUSEENTER = 45075;
		public const int CM_MOUSELEAVE = 45076;
	}
}
