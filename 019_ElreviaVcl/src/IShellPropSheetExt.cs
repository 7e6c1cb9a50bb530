/*
 * Declares a two-method COM interface whose methods are bound by vtable order and return raw
 * HRESULTs through PreserveSig. Both methods hand an LPFNADDPROPSHEETPAGE value and an lParam
 * handle to the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("000214E9-0000-0000-C000-000000000046")]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IShellPropSheetExt
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int AddPages(LPFNADDPROPSHEETPAGE lpfnAddPage, [THandle] IntPtr lParam);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int ReplacePage(uint uPageID, LPFNADDPROPSHEETPAGE lpfnReplaceWith, [THandle] IntPtr lParam);
	}
}
