/*
 * Declares a one-method COM interface that returns its HRESULT under PreserveSig. riid goes across
 * as a GUID pointer, and the new object comes back in ppSourcesRowset as a runtime wrapper
 * obtained through IUnknown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[Guid("0C733A1E-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface ISourcesRowset
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetSourcesRowset([MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgProperties, [MarshalAs(UnmanagedType.IUnknown)] out object ppSourcesRowset);
	}
}
