/*
 * Takes handle DC and int p2, returning LongBool.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate Elrevia.Delphi.LongBool TFNAbortProc([THandle] IntPtr DC, int p2);
}
