/*
 * Predicate over two strings, returning a bool for AText against AOther.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.StrUtils")]
	public delegate bool TCompareTextProc(string AText, string AOther);
}
