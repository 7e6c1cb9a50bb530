/*
 * W variant of TFNFontEnumExProc, taking tagENUMLOGFONTEXW and tagNEWTEXTMETRICW as [In] ref, plus
 * FontType and lParam.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExProcW([In] ref tagENUMLOGFONTEXW logfont, [In] ref tagNEWTEXTMETRICW textmetric, uint FontType, [THandle] IntPtr lParam);
}
