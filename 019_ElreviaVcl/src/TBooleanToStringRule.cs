/*
 * Byte enum of three rules: bsrAsIs 0, bsrLower 1, bsrUpper 2.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Variants")]
	public enum TBooleanToStringRule : byte {
		bsrAsIs,
		bsrLower,
		bsrUpper
	}
}
