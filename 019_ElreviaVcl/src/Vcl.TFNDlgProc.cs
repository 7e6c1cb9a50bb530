/*
 * Takes a handle, a uint and two handle-sized values, returning a handle-marked IntPtr.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")][return: THandle]
	public delegate IntPtr TFNDlgProc([THandle] IntPtr p1, uint p2, [THandle] IntPtr p3, [THandle] IntPtr p4);
}
