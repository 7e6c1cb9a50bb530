/*
 * Byte enum with declaration-order values: dupIgnore 0, dupAccept 1, dupError 2.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Classes")]
	public enum TDuplicates : byte {
		dupIgnore,
		dupAccept,
		dupError
	}
}
