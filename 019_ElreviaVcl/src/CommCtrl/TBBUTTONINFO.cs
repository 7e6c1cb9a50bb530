using System;

namespace Elrevia.Vcl.CommCtrl
{
	/// <summary>
	/// A tool bar button's settings for TB_SETBUTTONINFO/TB_GETBUTTONINFO (comctl32), which no file
	/// held: written from the tool bar, which sets its size, mask, command, image, style and width.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct TBBUTTONINFO
	{
		public uint cbSize;
		public uint dwMask;
		public int idCommand;
		public int iImage;
		public byte fsState;
		public byte fsStyle;
		public ushort cx;
		public uint lParam;
		public IntPtr pszText;
		public int cchText;
	}
}
