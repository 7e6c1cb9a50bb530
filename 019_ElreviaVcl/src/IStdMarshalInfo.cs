/*
 * Declares a one-method COM interface. GetClassForHandler writes a GUID to clsid and returns the
 * HRESULT as an int instead of throwing on failure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("00000018-0000-0000-C000-000000000046")]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IStdMarshalInfo
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetClassForHandler(int dwDestContext, IntPtr pvDestContext, out Guid clsid);
	}
}
