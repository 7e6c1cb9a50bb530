/*
 * Declares enums that set how variants turn booleans into text and compare nulls, name simple
 * value kinds, and state how two values relate.
 */
namespace Elrevia.Vcl.Variants
{
	public enum TBooleanToStringRule : byte
	{
		bsrAsIs = 0,
		bsrLower = 1,
		bsrUpper = 2,
	}

	public enum TNullCompareRule : byte
	{
		ncrError = 0,
		ncrStrict = 1,
		ncrLoose = 2,
	}

	public enum TSimpleType : byte
	{
		stErr = 0,
		stEmp = 1,
		stNul = 2,
		stBoo = 3,
		stI32 = 4,
		stU32 = 5,
		stI64 = 6,
		stU64 = 7,
		stDec = 8,
		stDtm = 9,
		stDbl = 10,
		stStr = 11,
		stObj = 12,
	}

	public enum TVariantRelationship : byte
	{
		vrEqual = 0,
		vrLessThan = 1,
		vrGreaterThan = 2,
		vrNotEqual = 3,
	}
}
