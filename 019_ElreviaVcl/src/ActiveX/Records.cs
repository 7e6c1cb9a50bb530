using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	// The ActiveX unit's records that its RPC buffer and property-page interfaces name and that no
	// other file holds, laid out as objidl.h and ocidl.h declare them. They stand beside those
	// interfaces in Elrevia.Vcl.

	[TUnitName("Elrevia.Vcl.ActiveX")]
	[StructLayout(LayoutKind.Sequential)]
	public struct tagRPCOLEMESSAGE
	{
		public IntPtr reserved1;
		public uint dataRepresentation;
		public IntPtr Buffer;
		public uint cbBuffer;
		public uint iMethod;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
		public IntPtr[] reserved2;
		public uint rpcFlags;
	}

	/// <summary>
	/// pElems points to cElems GUIDs that the caller frees with CoTaskMemFree.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ActiveX")]
	[StructLayout(LayoutKind.Sequential)]
	public struct tagCAUUID
	{
		public uint cElems;
		public IntPtr pElems;
	}
}
