/*
 * Declares the exception-throwing counterpart of IDBCreateSession under the same GUID. Without
 * PreserveSig, the runtime throws for a failing HRESULT, so ppDBSession reaches the caller only on
 * success.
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
	public interface IDBCreateSessionSC
	{
		void CreateSession([In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
	}
}
