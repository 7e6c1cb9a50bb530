/*
 * Both structures are passed by reference and marked In; the int p4 and handle-sized p5 follow
 * them.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNEnhMFEnumProc([THandle] IntPtr DC, [In] ref tagHANDLETABLE p2, [In] ref tagENHMETARECORD p3, int p4, [THandle] IntPtr p5);
}
