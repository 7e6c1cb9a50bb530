/*
 * Like TFNFontEnumExDVProc, but taking tagENUMLOGFONTEX instead of the DV structure; the
 * text-metric type is the same.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExProc([In] ref tagENUMLOGFONTEX logfont, [In] ref tagNEWTEXTMETRIC textmetric, uint FontType, [THandle] IntPtr lParam);
}
