/*
 * Ordinals 0 to 2 that give each TCachedDataBits flag its bit position.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.TypInfo")]
	public enum TCachedDataBit : byte {
		ciMinValue,
		ciMaxValue,
		ciParams
	}
}
