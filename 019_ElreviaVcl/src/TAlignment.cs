/*
 * Byte enum with declaration-order values: taLeftJustify 0, taRightJustify 1, taCenter 2.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Classes")]
	public enum TAlignment : byte {
		taLeftJustify,
		taRightJustify,
		taCenter
	}
}
