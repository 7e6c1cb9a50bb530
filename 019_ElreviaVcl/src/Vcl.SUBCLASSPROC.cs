/*
 * Callback taking a window handle, uint uMsg and four handle-sized values including the subclass
 * ID and reference data, returning IntPtr.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")][return: THandle]
	public delegate IntPtr SUBCLASSPROC([THandle] IntPtr hWnd, uint uMsg, [THandle] IntPtr wParam, [THandle] IntPtr lParam, [THandle] IntPtr uIdSubclass, [THandle] IntPtr dwRefData);
}
