/*
 * Declares OLE DB IDBCreateCommand in an HRESULT-returning form and an exception-throwing SC form
 * with the same GUID, so either form can be cast from the same object.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("0C733A1D-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IDBCreateCommand
	{
		/// <summary>
		/// punkOuter is the controlling unknown for aggregation, or null. riid is passed as a
		/// pointer to the GUID, and ppCommand comes back as a plain object that the caller casts to
		/// the requested interface.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int CreateCommand([In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppCommand);
	}
	
	[ComImport()]
	[Guid("0C733A1D-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IDBCreateCommandSC
	{
		void CreateCommand([In] [MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppCommand);
	}
}
