/*
 * Same signature as RegisterWordEnumProc; neither string carries a MarshalAs override.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Imm")]
	public delegate int RegisterWordEnumProcA(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);
}
