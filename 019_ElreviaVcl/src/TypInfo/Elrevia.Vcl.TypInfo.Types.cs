/*
 * Declares enums that describe runtime type information, such as type kinds, ordinal sizes, float
 * kinds, method kinds, and parameter and interface flags, plus an interface for reading and
 * writing method properties and unit names. Each set type pairs an element enum numbered from zero
 * with a Flags enum whose members are 1 shifted by that ordinal, linked through TSetElementType.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.TypInfo
{

	/// <summary>
	/// Each method returns a bool; GetMethodProp and GetUnitName hand back their value through an
	/// out parameter, while SetMethodProp takes its value in.
	/// </summary>
	public interface IProxyTypInfoSupport
	{
		bool GetMethodProp(object AInstance, System.Reflection.MemberInfo APropInfo, out TMethod AMethod);
		bool SetMethodProp(object AInstance, System.Reflection.MemberInfo APropInfo, [In] TMethod AMethod);
		bool GetUnitName(System.Type ATypeInfo, out string AUnitName);
	}

	public enum TCachedDataBit : byte
	{
		ciMinValue = 0,
		ciMaxValue = 1,
		ciParams = 2,
	}

	[Serializable, Flags, TSetElementType(typeof(TCachedDataBit))]
	public enum TCachedDataBits : byte
	{
		ciMinValue = 1,
		ciMaxValue = 2,
		ciParams = 4,
	}

	public enum TFloatType : byte
	{
		ftSingle = 0,
		ftDouble = 1,
		ftExtended = 2,
		ftComp = 3,
		ftCurr = 4,
	}

	public enum TIntfFlag : byte
	{
		ifHasGuid = 0,
		ifDispInterface = 1,
		ifDispatch = 2,
	}

	[Serializable, Flags, TSetElementType(typeof(TIntfFlag))]
	public enum TIntfFlags : byte
	{
		ifHasGuid = 1,
		ifDispInterface = 2,
		ifDispatch = 4,
	}

	/// <summary>
	/// Holds the same members and values as TIntfFlags, so a value converts between the two by a
	/// plain cast.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TIntfFlag))]
	public enum TIntfFlagsBase : byte
	{
		ifHasGuid = 1,
		ifDispInterface = 2,
		ifDispatch = 4,
	}

	public enum TMethodKind : byte
	{
		mkProcedure = 0,
		mkFunction = 1,
		mkConstructor = 2,
		mkDestructor = 3,
		mkClassProcedure = 4,
		mkClassFunction = 5,
		mkClassConstructor = 6,
		mkOperatorOverload = 7,
		mkSafeProcedure = 8,
		mkSafeFunction = 9,
	}

	public enum TOrdType : byte
	{
		otSByte = 0,
		otUByte = 1,
		otSWord = 2,
		otUWord = 3,
		otSLong = 4,
		otULong = 5,
	}

	public enum TParamFlag : byte
	{
		pfVar = 0,
		pfConst = 1,
		pfArray = 2,
		pfAddress = 3,
		pfReference = 4,
		pfOut = 5,
	}

	[Serializable, Flags, TSetElementType(typeof(TParamFlag))]
	public enum TParamFlags : byte
	{
		pfVar = 1,
		pfConst = 2,
		pfArray = 4,
		pfAddress = 8,
		pfReference = 16,
		pfOut = 32,
	}

	/// <summary>
	/// Matches TParamFlags bit for bit; pfOut is 1 shifted by 5, which is 32.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TParamFlag))]
	public enum TParamFlagsBase : byte
	{
		pfVar = 1,
		pfConst = 2,
		pfArray = 4,
		pfAddress = 8,
		pfReference = 16,
		pfOut = 32,
	}

	public enum TTypeKind : byte
	{
		tkUnknown = 0,
		tkInteger = 1,
		tkChar = 2,
		tkEnumeration = 3,
		tkFloat = 4,
		tkString = 5,
		tkSet = 6,
		tkClass = 7,
		tkMethod = 8,
		tkWChar = 9,
		tkLString = 10,
		tkWString = 11,
		tkVariant = 12,
		tkArray = 13,
		tkRecord = 14,
		tkInterface = 15,
		tkInt64 = 16,
		tkDynArray = 17,
	}

	/// <summary>
	/// Eighteen elements need bits up to 1 shifted by 17, which is 131072, past the range of byte
	/// and ushort, so this set is stored as uint.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TTypeKind))]
	public enum TTypeKinds : uint
	{
		tkUnknown = 1,
		tkInteger = 2,
		tkChar = 4,
		tkEnumeration = 8,
		tkFloat = 16,
		tkString = 32,
		tkSet = 64,
		tkClass = 128,
		tkMethod = 256,
		tkWChar = 512,
		tkLString = 1024,
		tkWString = 2048,
		tkVariant = 4096,
		tkArray = 8192,
		tkRecord = 16384,
		tkInterface = 32768,
		tkInt64 = 65536,
		tkDynArray = 131072,
	}

}
