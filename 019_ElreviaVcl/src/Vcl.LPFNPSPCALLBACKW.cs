/*
 * Identical in signature to LPFNPSPCALLBACK, with no string parameter to marshal.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int LPFNPSPCALLBACKW([THandle] IntPtr Wnd, int Msg, IntPtr PPSP);
}
