/*
 * Same signature as LPFNPSPCALLBACK and LPFNPSPCALLBACKW; only the type name differs.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate int LPFNPSPCALLBACKA([THandle] IntPtr Wnd, int Msg, IntPtr PPSP);
}
