/*
 * Same as TFNFontEnumExDVProc, but taking the W-suffixed structures, whose layouts set the
 * character width.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExDVProcW([In] ref tagENUMLOGFONTEXDVW logfont, [In] ref tagNEWTEXTMETRICW textmetric, uint FontType, [THandle] IntPtr lParam);
}
