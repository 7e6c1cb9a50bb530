/*
 * Flag set whose values are 1 shifted left by each TCachedDataBit ordinal, so ciMinValue combined
 * with ciParams is 5.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.TypInfo"), TSetElementType(typeof(TCachedDataBit)), System.Serializable, System.Flags]
	public enum TCachedDataBits : byte {
		ciMinValue = 1,
		ciMaxValue = 2,
		ciParams = 4
	}
}
