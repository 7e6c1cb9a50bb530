/*
 * Stored values are 0 to 7 in order, not the numbers written in the names.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Contnrs")]
	public enum TBucketListSizes : byte {
		bl2,
		bl4,
		bl8,
		bl16,
		bl32,
		bl64,
		bl128,
		bl256
	}
}
