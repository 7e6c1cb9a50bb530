/*
 * Maps one double to another double, with no other state passed.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.ConvUtils")]
	public delegate double TConversionProc(double AValue);
}
