using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinInet
{
	// The WinInet unit's record that the gopher attribute enumerator receives, laid out as
	// wininet.h declares it.

	/// <summary>
	/// AttributeType is the header's union of per-attribute records, kept as its bytes; the largest
	/// member (the geographical location, six ints) sets its size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct GOPHER_ATTRIBUTE_TYPE
	{
		public uint CategoryId;
		public uint AttributeId;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] AttributeType;
	}
}
