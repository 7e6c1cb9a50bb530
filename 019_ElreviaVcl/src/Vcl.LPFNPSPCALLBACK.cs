/*
 * Callback taking a window handle, an int message and a pointer, returning int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int LPFNPSPCALLBACK([THandle] IntPtr Wnd, int Msg, IntPtr PPSP);
}
