/*
 * Declares a one-method COM interface. GetPages fills an out tagCAUUID and returns the HRESULT,
 * which should be checked before reading it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[Guid("B196B28B-BAB4-101A-B69C-00AA00341D07")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.ActiveX")]
	public interface ISpecifyPropertyPages
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetPages(out tagCAUUID pages);
	}
}
