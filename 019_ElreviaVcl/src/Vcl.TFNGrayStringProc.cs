/*
 * Takes handle DC, a handle-sized p2 and int p3, returning LongBool.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate Elrevia.Delphi.LongBool TFNGrayStringProc([THandle] IntPtr DC, [THandle] IntPtr p2, int p3);
}
