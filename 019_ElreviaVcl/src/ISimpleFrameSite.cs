/*
 * Declares a two-method COM interface with PreserveSig HRESULT returns. PreMessageFilter writes
 * Cookie as out, and PostMessageFilter takes a Cookie back by value. wp and lp travel as 32-bit
 * ints.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("742B0E01-14E6-101B-914E-00AA00300CAB")]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ISimpleFrameSite
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int PreMessageFilter([THandle] IntPtr wnd, int msg, int wp, int lp, out int res, out int Cookie);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int PostMessageFilter([THandle] IntPtr wnd, int msg, int wp, int lp, out int res, int Cookie);
	}
}
