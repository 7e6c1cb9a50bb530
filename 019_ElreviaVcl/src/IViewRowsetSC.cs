/*
 * COM binding with the same interface ID as IViewRowset but with void methods, so failures throw
 * instead of returning an HRESULT; each Guid is passed by pointer and results come back as
 * IUnknown objects.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.OleDB")]
	[Guid("0C733A97-2A1C-11CE-ADE5-00AA0044773D")]
	public interface IViewRowsetSC {
		void GetSpecification([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObject);
		void OpenViewRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);
	}
}
