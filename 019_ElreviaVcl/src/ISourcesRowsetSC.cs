/*
 * Declares a one-method COM interface without PreserveSig, so GetSourcesRowset returns void and a
 * failing HRESULT is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[Guid("0C733A1E-2A1C-11CE-ADE5-00AA0044773D")]
	[TUnitName("Elrevia.Vcl.OleDB")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISourcesRowsetSC
	{
		void GetSourcesRowset([MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgProperties, [MarshalAs(UnmanagedType.IUnknown)] out object ppSourcesRowset);
	}
}
