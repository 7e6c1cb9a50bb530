using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl.UrlMon
{
	// The UrlMon unit's record that IBindStatusCallback.GetBindInfo fills and that no other file
	// of the unit holds, laid out as urlmon.h declares it.

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _tagBINDINFO
	{
		public uint cbSize;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string szExtraInfo;
		public tagSTGMEDIUM stgmedData;
		public uint grfBindInfoF;
		public uint dwBindVerb;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string szCustomVerb;
		public uint cbstgmedData;
		public uint dwOptions;
		public uint dwOptionsFlags;
		public uint dwCodePage;
		public _SECURITY_ATTRIBUTES securityAttributes;
		public Guid iid;
		public IntPtr pUnk;
		public uint dwReserved;
	}
}
