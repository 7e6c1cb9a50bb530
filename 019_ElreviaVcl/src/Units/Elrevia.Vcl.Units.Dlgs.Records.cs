using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
	/// <summary>
	/// The Dlgs unit's colour record (CRGB), laid out as dlgs.h declares it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct tagCRGB
	{
		public byte bRed;
		public byte bGreen;
		public byte bBlue;
		public byte bExtra;
	}
}
