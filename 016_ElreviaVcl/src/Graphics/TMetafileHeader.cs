using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// The header that opens a placeable Windows metafile: its key, the box in units of Inch per
	/// inch and the checksum of the fields before it (Unit.FileFormatChecksum).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TMetafileHeader
	{
		public int Key;
		public short Handle;
		public _SMALL_RECT Box;
		public ushort Inch;
		public int Reserved;
		public ushort CheckSum;
	}
}
