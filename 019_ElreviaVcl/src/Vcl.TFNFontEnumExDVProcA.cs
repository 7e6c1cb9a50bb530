/*
 * Same as TFNFontEnumExDVProc, but both [In] ref structures are the A-suffixed types from
 * Elrevia.Vcl.Windows.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.Windows;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNFontEnumExDVProcA([In] ref tagENUMLOGFONTEXDVA logfont, [In] ref tagNEWTEXTMETRICA textmetric, uint FontType, [THandle] IntPtr lParam);
}
