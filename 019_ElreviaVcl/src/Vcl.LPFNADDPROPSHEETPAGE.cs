/*
 * Callback taking a page handle and an int lParam, returning LongBool.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate Elrevia.Delphi.LongBool LPFNADDPROPSHEETPAGE(IntPtr hPSP, int lParam);
}
