/*
 * Callback taking a pointer, an LPFNADDPROPSHEETPAGE delegate and an int, returning LongBool.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.CommCtrl")]
	public delegate Elrevia.Delphi.LongBool LPFNADDPROPSHEETPAGES(IntPtr lpvoid, LPFNADDPROPSHEETPAGE pfn, int lParam);
}
