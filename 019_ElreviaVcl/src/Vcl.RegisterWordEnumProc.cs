/*
 * Enumeration callback with two default-marshaled strings, a uint style and a raw pointer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Imm")]
	public delegate int RegisterWordEnumProc(string lpReading, uint dwStyle, string lpszString, IntPtr lpData);
}
