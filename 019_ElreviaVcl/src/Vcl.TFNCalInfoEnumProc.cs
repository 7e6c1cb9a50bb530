/*
 * Enumeration callback receiving one raw pointer and returning int.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public delegate int TFNCalInfoEnumProc(IntPtr p1);
}
