/*
 * A variant of TFNFontEnumExProc, taking tagENUMLOGFONTEXA and tagNEWTEXTMETRICA, both as [In]
 * ref.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExProcA([In] ref tagENUMLOGFONTEXA logfont, [In] ref tagNEWTEXTMETRICA textmetric, uint FontType, [THandle] IntPtr lParam);
}
