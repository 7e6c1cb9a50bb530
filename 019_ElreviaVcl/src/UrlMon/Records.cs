using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl.UrlMon
{
	// The UrlMon unit's records that IBindStatusCallback.GetBindInfo and the software update
	// calls fill and that no other file of the unit holds, laid out as urlmon.h declares them.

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

	[StructLayout(LayoutKind.Sequential)]
	public struct _tagSOFTDISTINFO
	{
		public uint cbSize;
		public uint dwFlags;
		public uint dwAdState;
		public IntPtr szTitle;
		public IntPtr szAbstract;
		public IntPtr szHREF;
		public uint dwInstalledVersionMS;
		public uint dwInstalledVersionLS;
		public uint dwUpdateVersionMS;
		public uint dwUpdateVersionLS;
		public uint dwAdvertisedVersionMS;
		public uint dwAdvertisedVersionLS;
		public uint dwReserved;
	}
}
