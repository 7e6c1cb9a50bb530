/*
 * Byte enum of four modes numbered 0 to 3, with bdLeftToRight as 0.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Classes")]
	public enum TBiDiMode : byte {
		bdLeftToRight,
		bdRightToLeft,
		bdRightToLeftNoAlign,
		bdRightToLeftReadingOnly
	}
}
