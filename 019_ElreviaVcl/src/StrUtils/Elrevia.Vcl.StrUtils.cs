/*
 * Declares string-search options, a text comparison callback and bounded Soundex lengths whose
 * subrange enums name only their ends.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl.StrUtils
{

	public delegate bool TCompareTextProc(string AText, string AOther);

	[TUnsignedSubrange(1u, 8u, typeof(byte)), TSubrange]
	public enum TSoundexIntLength : byte
	{
		MinValue = 1,
		MaxValue = 8,
	}

	[TUnsignedSubrange(1u, 2147483647u, typeof(uint)), TSubrange]
	public enum TSoundexLength : uint
	{
		MinValue = 1u,
		MaxValue = 2147483647u,
		// The length Soundex and SoundexSimilar take when none is given.
		slFour = 4u,
	}

	public enum TStringSeachOption : byte
	{
		soDown = 0,
		soMatchCase = 1,
		soWholeWord = 2,
	}

	/// <summary>
	/// Each flag is 1 shifted by the element's ordinal, so soWholeWord, ordinal 2, is 4.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TStringSeachOption))]
	public enum TStringSearchOptions : byte
	{
		soDown = 1,
		soMatchCase = 2,
		soWholeWord = 4,
	}

}
