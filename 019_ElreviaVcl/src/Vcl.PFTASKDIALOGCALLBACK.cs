/*
 * Callback taking a window handle, a uint message and three handle-sized values, returning an
 * HRESULT-marked int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")][return: HRESULT]
	public delegate int PFTASKDIALOGCALLBACK([THandle] IntPtr hwnd, uint msg, [THandle] IntPtr wParam, [THandle] IntPtr lParam, [THandle] IntPtr lpRefData);
}
