/*
 * Takes a DC handle, two handle-sized data values and ints cx and cy, returning LongBool.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate Elrevia.Delphi.LongBool TFNDrawStateProc([THandle] IntPtr hdc, [THandle] IntPtr lData, [THandle] IntPtr wData, int cx, int cy);
}
