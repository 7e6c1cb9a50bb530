/*
 * Receives the DV logical-font and text-metric structures as [In] ref, a uint FontType and a
 * handle-sized lParam, and returns int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExDVProc([In] ref tagENUMLOGFONTEXDV logfont, [In] ref tagNEWTEXTMETRIC textmetric, uint FontType, [THandle] IntPtr lParam);
}
