/*
 * Declares OLE DB IDBCreateSession, whose CreateSession returns a new session object as IUnknown
 * for the interface named by riid, with failures returned as HRESULT values.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("0C733A5D-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IDBCreateSession
	{
		[PreserveSig()]
		[return: HRESULT()]
		int CreateSession([In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
	}
}
