/*
 * Hook taking a window handle, a uint message and two handle-sized parameters, returning a
 * handle-marked IntPtr.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommDlg")][return: THandle]
	public delegate IntPtr TFNCommDlgHook([THandle] IntPtr Wnd, uint Message, [THandle] IntPtr wParam, [THandle] IntPtr lParam);
}
