/*
 * Gives Delphi-style variant routines over plain .NET objects: numeric type codes, lookup tables
 * keyed by those codes, and static wrappers for type tests, conversion, comparison, arrays, error
 * values and custom types. Nearly every public method forwards to VariantHelper. The type
 * predicates take their code from VariantHelper.VarType and compare it against the constants
 * below. The per-code tables are indexed directly by the code, so their entries must stay in code
 * order. The static constructor runs the class constructors of the System, SysUtils and SysConst
 * units before any member of this class is used, then calls Initialize.
 */
namespace Elrevia.Vcl.Variants
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	
	/// <summary>
	/// Variant types
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Codes 9, 13 and 15 have no constant here, yet the tables below keep slots for them so
		/// that each table can still be indexed by the code itself.
		/// </summary>
		public const byte varEmpty = 0;
		public const byte varNull = 1;
		public const byte varSmallInt = 2;
		public const byte varInteger = 3;
		public const byte varSingle = 4;
		public const byte varDouble = 5;
		public const byte varCurrency = 6;

		public const byte varDate = 7;

		/// <summary>
		/// varString shares code 8 with varOleStr below, so both names select the same table slots
		/// and the same VarIsStr result.
		/// </summary>
		public const byte varString = 8;

		public const byte varError = 10;
		public const byte varBoolean = 11;

		/// <summary>
		/// varObject and varVariant below both use code 12.
		/// </summary>
		public const byte varObject = 12;

		public const byte varDecimal = 14;

		public const byte varShortInt = 16;
		public const byte varByte = 17;
		public const byte varWord = 18;
		public const byte varLongWord = 19;
		public const byte varInt64 = 20;
		public const byte varUInt64 = 21;
		/// <summary>
		/// varChar is also the exclusive upper end of the ShortInt-to-UInt64 range tested in
		/// VarIsOrdinal and VarIsNumeric.
		/// </summary>
		public const byte varChar = 22;
		public const byte varDateTime = 23;

		/// <summary>
		/// varFirst and varLast bound the codes covered by VarTypeSimpleTypes, VarTypeSystemTypes
		/// and VarTypeNames: 24 slots, 0 through 23 inclusive.
		/// </summary>
		public const byte varFirst = 0;
		public const byte varLast = 23;

		/// <summary>
		/// varArray is a flag bit above the base code, and varTypeMask keeps the low 12 bits; for
		/// example 0x2003 &amp; 0x0FFF gives 3, varInteger.
		/// </summary>
		public const ushort varArray = 0x2000;
		public const ushort varTypeMask = 0x0FFF;

		/// <summary>
		/// Signed so it can hold -1, a value outside every valid code.
		/// </summary>
		public const sbyte varUndefined = -1;

		// VarType constants for use in Ole Automation.

		public const byte varOleStr = 8;
		public const byte varVariant = 12;

		/// <summary>
		/// Maps a code to an index and has entries for codes 0 through 20; codes 17, 19 and 20 map
		/// to -1.
		/// </summary>
		internal static readonly int[] VarTypeIndexMap = {
			0,  // varEmpty = 0;
			12, // varNull = 1;
			1,  // varSmallint = 2;
			11, // varInteger = 3;
			22, // varSingle = 4;
			16, // varDouble = 5;
			17, // varCurrency = 6;
			2,  // varDate = 7;
			18, // varOleStr = 8;
			3,  // varDispatch = 9;
			19, // varError = 10;
			20, // varBoolean = 11;
			21, // varVariant = 12;
			4,  // varUnknown = 13;
			5,  // varDecimal = 14;
			14, // 15
			23, // varShortInt = 16;
			-1, // varByte = 17;
			8, // varWord = 18;
			-1, // varLongWord = 19;
			-1, // varInt64 = 20;
		};

		/// <summary>
		/// Collapses each of the 24 codes to a simple type: signed integers up to 32 bits (2, 3,
		/// 16) become stI32, unsigned ones (17, 18, 19) stU32, single and double stDbl, currency
		/// and decimal stDec. Codes 9, 10, 13 and 15 map to stErr.
		/// </summary>
		internal static readonly TSimpleType[] VarTypeSimpleTypes = {
			TSimpleType.stEmp, // emp = 0;
			TSimpleType.stNul, // nul = 1;
			TSimpleType.stI32, // i16 = 2;
			TSimpleType.stI32, // i32 = 3;
			TSimpleType.stDbl, // flt = 4;
			TSimpleType.stDbl, // dbl = 5;
			TSimpleType.stDec, // cur = 6;
			TSimpleType.stDtm, // dat = 7;
			TSimpleType.stStr, // oStr = 8;
			TSimpleType.stErr, // dis = 9;
			TSimpleType.stErr, // err = 10;
			TSimpleType.stBoo, // bol = 11;
			TSimpleType.stObj, // var = 12;
			TSimpleType.stErr, // unk = 13;
			TSimpleType.stDec, // dec = 14;
			TSimpleType.stErr, // 15
			TSimpleType.stI32, // i8 = 16;
			TSimpleType.stU32, // byt = 17;
			TSimpleType.stU32, // wrd = 18;
			TSimpleType.stU32, // lwd = 19;
			TSimpleType.stI64, // i64 = 20;
			TSimpleType.stU64, // ui64 = 21;
			TSimpleType.stStr, // Str = 22;
			TSimpleType.stDtm, // any = 23;
		};

		/// <summary>
		/// Read with rows and columns in the order Err, Emp, Nul, Boo, I32, U32, I64, U64, Dec,
		/// Dtm, Dbl, Str, Obj, which the second column and the diagonal repeat, each cell gives the
		/// simple type for a pair. Err yields Err, Nul yields Nul against anything but Err, and Obj
		/// wins over everything else. For example, row I64 with column U32 gives U64, and row Dbl
		/// with column Dtm gives Dtm. Str paired with a number takes the number's type, and the
		/// table is symmetric.
		/// </summary>
		internal static readonly TSimpleType[,] SimpleTypeConversions = {
			{ TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr, TSimpleType.stErr },
			{ TSimpleType.stErr, TSimpleType.stEmp, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stStr, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul, TSimpleType.stNul },
			{ TSimpleType.stErr, TSimpleType.stBoo, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stBoo, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stI32, TSimpleType.stNul, TSimpleType.stI32, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stI32, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stU32, TSimpleType.stNul, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU32, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stU32, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stI64, TSimpleType.stNul, TSimpleType.stI64, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stI64, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stU64, TSimpleType.stNul, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stU64, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stDec, TSimpleType.stNul, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stDec, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stDtm, TSimpleType.stNul, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stDtm, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stDbl, TSimpleType.stNul, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stDbl, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stStr, TSimpleType.stNul, TSimpleType.stBoo, TSimpleType.stI32, TSimpleType.stU32, TSimpleType.stI64, TSimpleType.stU64, TSimpleType.stDec, TSimpleType.stDtm, TSimpleType.stDbl, TSimpleType.stStr, TSimpleType.stObj },
			{ TSimpleType.stErr, TSimpleType.stObj, TSimpleType.stNul, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj, TSimpleType.stObj },
		};

		/// <summary>
		/// Gives the .NET type for each code. Codes 0, 9, 13 and 15 hold null, so a lookup can
		/// return null. Code 7 maps to TDateTime, while code 23 maps to System.DateTime.
		/// </summary>
		internal static readonly System.Type[] VarTypeSystemTypes = {
			null, // varEmpty = 0;
			typeof(DBNull), // varNull = 1;
			typeof(short), // varSmallint = 2;
			typeof(int), // varInteger = 3;
			typeof(float), // varSingle = 4;
			typeof(double), // varDouble = 5;
			typeof(Elrevia.Delphi.System.Currency), // varCurrency = 6;
			typeof(Elrevia.Delphi.TDateTime), // varDate = 7;
			typeof(string), // varOleStr = 8;
			null, // varDispatch = 9;
			typeof(Exception), // varError = 10;
			typeof(bool), // varBoolean = 11;
			typeof(object), // varVariant = 12;
			null, // varUnknown = 13;
			typeof(decimal), // varDecimal = 14;
			null, // 15
			typeof(sbyte), // varShortint = 16;
			typeof(byte), // varByte = 17;
			typeof(ushort), // varWord = 18;
			typeof(uint), // varLongWord = 19;
			typeof(long), // varInt64 = 20;
			typeof(ulong), // varUInt64 = 21;
			typeof(char), // varString = 22;
			typeof(DateTime), // varAny = 23;
		};

		/// <summary>
		/// Display names in the same 24-slot code order; codes 9, 13 and 15 have no name.
		/// </summary>
		internal static readonly string[] VarTypeNames = {
			"Empty", // varEmpty = 0;
			"Null", // varNull = 1;
			"SmallInt", // varSmallint = 2;
			"Integer", // varInteger = 3;
			"Single", // varSingle = 4;
			"Double", // varDouble = 5;
			"Currency", // varCurrency = 6;
			"TDateTime", // varDate = 7;
			"String", // varOleStr = 8;
			"", // varDispatch = 9;
			"Error", // varError = 10;
			"Boolean", // varBoolean = 11;
			"Object", // varVariant = 12;
			"", // varUnknown = 13;
			"Decimal", // varDecimal = 14;
			"", // 15
			"ShortInt", // varShortInt = 16;
			"Byte", // varByte = 17;
			"Word", // varWord = 18;
			"LongWord", // varLongWord = 19;
			"Int64", // varInt64 = 20;
			"UInt64", // varUInt64 = 21;
			"Char", // varString = 22;
			"DateTime", // varAny = 23;
		};

		/// <summary>
		/// RunClassConstructor does nothing for a type whose class constructor has already run, so
		/// these calls only guarantee that the three units are initialized before Initialize.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle) ;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle) ;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysConst.Unit).TypeHandle) ;
			Initialize () ; 
		}

		/// <summary>
		/// All code-based predicates below depend on this value.
		/// </summary>
		public static int VarType([In, Variant] Object AValue)
		{
			return VariantHelper.VarType(AValue);
		}

		/// <summary>
		/// Exact comparison: a value whose code carries the varArray bit does not match its base
		/// code.
		/// </summary>
		public static bool VarIsType([In, Variant] Object AValue, [In] int AVarType)
		{
			return VarType(AValue) == AVarType;
		}

		/// <summary>
		/// Returns true if the value's code equals any listed code, and false for a null or empty
		/// list.
		/// </summary>
		public static bool VarIsType([In, Variant] Object AValue, [In] params int[] AVarTypes)
		{
			int eI, L, AType;
			bool R = false;
			AType = VarType(AValue);
			eI = 0;
			// A null or empty list gives L = -1, so the loop is skipped and R stays false.
			L = (AVarTypes != null? AVarTypes.Length : 0) - 1;
			if (L >= eI)
			{
				// L now becomes the count and serves as the exclusive end. With {3, 5}, L goes
				// from 1 to 2, and eI visits 0 and 1, stopping at the first match.
				L++;
				do
				{
					if (AType == AVarTypes[eI])
					{
						R = true;
						break;
					}
					eI ++ ;
				}
				while (eI != L);
			}
			return R;
		}

		public static string VarTypeAsText([In, Variant] Object AValue)
		{
			return VariantHelper.VarTypeAsText(AValue);
		}

		public static string VarTypeAsText([In] int AVarType)
		{
			return VariantHelper.VarTypeAsText(AVarType);
		}

		public static bool VarIsEmpty([In, Variant] Object AValue)
		{
			return VariantHelper.IsEmpty(AValue);
		}

		/// <summary>
		/// Returns normally for any value that is not empty. For an empty value, control passes to
		/// VariantHelper.VarIsEmptyError.
		/// </summary>
		public static void VarCheckEmpty([In, Variant] Object AValue)
		{
			if (VariantHelper.IsEmpty(AValue))
				VariantHelper.VarIsEmptyError();
		}


		public static bool VarIsNull([In, Variant] Object AValue)
		{
			return VariantHelper.IsNull(AValue);
		}

		public static bool VarIsClear([In, Variant] Object AValue)
		{
			return VariantHelper.IsClear(AValue);
		}

		public static bool VarIsOrdinal([In, Variant] Object AValue)
		{
			int t;
			t = VarType(AValue);
			// True only for codes 2, 3, 11 and 16 through 21. Boolean and both 64-bit types count
			// as ordinal, while float, currency, date, string and any code of 22 or above do not.
			// A code such as 0x2003 with the array bit also reads false.
			return ! (t < varSmallInt || (t >= varSingle && t != varBoolean && (t < varShortInt || t >= varChar)));
		}

		public static bool VarIsFloat([In, Variant] Object AValue)
		{
			int t;
			t = VarType(AValue);
			// True only for codes 4, 5, 6 and 14, so currency and decimal count as floats and date
			// does not.
			return !(t < varSingle || (t >= varDate && t != varDecimal));
		}

		public static bool VarIsNumeric([In, Variant] Object AValue)
		{
			int t;
			t = VarType(AValue);
			// True for codes 2 through 6, 11, 14 and 16 through 21. This is the ordinal set plus
			// the float set, so Boolean counts as numeric.
			return ! (t < varSmallInt || (t >= varDate && t != varDecimal && t != varBoolean && (t < varShortInt || t >= varChar)));
		}

		public static bool VarIsStr([In, Variant] Object AValue)
		{
			// Only codes 8 and 22 count as strings.
			switch (VarType(AValue))
			{
			case varString:
			case varChar: return true;
			}
			return false;
		}

		[return: Variant]
		public static Object VarAsType([In, Variant] Object AValue, [In] int AVarType)
		{
			return VariantHelper.CopyAsVarType(AValue, AVarType);
		}

		[return: Variant]
		public static Object VarAsType([In, Variant] Object AValue, [In] Type ASystemType)
		{
			return VariantHelper.CopyAsSystemType(AValue, ASystemType, true);
		}

		public static string VarToStr([In, Variant] Object AValue)
		{
			// VarToStr and VarToWideStr make the same call. A null value becomes
			// VariantHelper.NullAsStringValue, whereas the Def variants take that replacement text
			// from the caller.
			return VariantHelper.ToStr(AValue, VariantHelper.NullAsStringValue);
		}

		public static string VarToStrDef([In, Variant] Object AValue, [In] string ANullString)
		{
			return VariantHelper.ToStr(AValue, ANullString);
		}

		public static string VarToWideStr([In, Variant] Object AValue)
		{
			return VariantHelper.ToStr(AValue, VariantHelper.NullAsStringValue);
		}

		public static string VarToWideStrDef([In, Variant] Object AValue, [In] string ANullString)
		{
			return VariantHelper.ToStr(AValue, ANullString);
		}

		public static bool VarInRange([In, Variant] Object AValue, [In, Variant] Object AMin, [In, Variant] Object AMax)
		{
			return VariantHelper.InRange(AValue, AMin, AMax);
		}

		[return: Variant]
		public static Object VarEnsureRange([In, Variant] Object AValue, [In, Variant] Object AMin, [In, Variant] Object AMax)
		{
			return VariantHelper.EnsureRange(AValue, AMin, AMax);
		}

		public static bool VarSameValue([In, Variant] Object ALeft, [In, Variant] Object ARight)
		{
			return VariantHelper.SameValue(ALeft, ARight);
		}

		public static TVariantRelationship VarCompareValue([In, Variant] Object ALeft, [In, Variant] Object ARight)
		{
			return VariantHelper.CompareValue(ALeft, ARight);
		}

		#region Variant arrays

		public static bool VarIsArray([In, Variant] Object AValue)
		{
			return VariantHelper.IsArray(AValue);
		}

		public static int VarArrayElementsType([In, Variant] Object AValue)
		{
			return VariantHelper.ArrayElementsType(AValue);
		}

		public static bool VarArrayElementsIsType([In, Variant] Object AValue, int AVarType)
		{
			int ElementsType;
			// False both when VariantHelper cannot report an element type and when the reported
			// type differs from AVarType.
			if ( ! VariantHelper.ArrayElementsType(AValue, out ElementsType) || ElementsType != AVarType)
				return false;
			return true;
		}

		/// <summary>
		/// Uses the same scan as the params VarIsType, but against the array's element type. Unlike
		/// the single-code overload, it takes VarArrayElementsType's result without a success
		/// check.
		/// </summary>
		public static bool VarArrayElementsIsType([In, Variant] Object AValue, [In] params int[] AVarTypes)
		{
			int eI, L, ElementsType;
			bool R = false;
			ElementsType = VarArrayElementsType(AValue);
			eI = 0;
			// A null or empty list skips the loop and returns false.
			L = (AVarTypes != null ? AVarTypes.Length : 0) - 1;
			if (L >= eI)
			{
				L++;
				do
				{
					if (ElementsType == AVarTypes[eI])
					{
						R = true;
						break;
					}
					eI ++;
				}
				while (eI != L);
			}
			return R;
		}

		// Variant Array Create - Create a new Variant/OleVariant Array
		[return: Variant]
		public static Object VarArrayCreate([In] int[] ABounds, int AVarType)
		{
			return VariantHelper.ArrayCreate(ABounds, AVarType);
		}

		[return: Variant]
		public static Object VarArrayCreate([In] int[] ABounds, Type ASystemType)
		{
			return VariantHelper.ArrayCreate(ABounds, ASystemType);
		}

		[return: Variant]
		public static Object VarArrayOf([In] params Object[] AValues)
		{
			return VariantHelper.ArrayOf(AValues);
		}


		public static int VarArrayDimCount([In, Variant] Object AValue)
		{
			return VariantHelper.ArrayDimCount(AValue);
		}

		public static int VarArrayLowBound([In, Variant] Object AValue, int ADim)
		{
			return VariantHelper.ArrayLowBound(AValue, ADim);
		}

		public static int VarArrayHighBound([In, Variant] Object AValue, int ADim)
		{
			return VariantHelper.ArrayHighBound(AValue, ADim);
		}

		[return: Variant]
		public static object VarArrayGet([In, Variant] Object AValue, [In] params int[] AIndices)
		{
			return VariantHelper.ArrayGetElement(AValue, AIndices);
		}

		/// <summary>
		/// AValue is passed by ref but is not reassigned here. The element is written through the
		/// object handed to ArrayPutElement, so the caller's variable still refers to the same
		/// object.
		/// </summary>
		public static void VarArrayPut([Variant] ref Object AValue, [In, Variant] Object AData, [In] params int[] AIndices)
		{
			VariantHelper.ArrayPutElement(AValue, AData, AIndices);
		}
		#endregion

		#region Error Variants

		// This routine returns true if Value is a VarError, false otherwise.
		public static bool VarIsError([In, Variant] Object AValue)
		{
			return VariantHelper.IsError(AValue);
		}

		/// <summary>
		/// Same test as the one-argument overload, and also hands back the error as an int code
		/// through AResult.
		/// </summary>
		public static bool VarIsError([In, Variant] Object AValue, out int AResult)
		{
			return VariantHelper.IsError(AValue, out AResult);
		}

		/// <summary>
		/// Same test, but hands back the error as an Exception through AException.
		/// </summary>
		public static bool VarIsError([In, Variant] Object AValue, out Exception AException)
		{
			return VariantHelper.IsError(AValue, out AException);
		}

		[return: Variant]
		public static Object VarFromErrorCode([In] int AResult)
		{
			return VariantHelper.FromErrorCode(AResult);
		}

		[return: Variant]
		public static Object VarFromException([In] Exception AException)
		{
			return VariantHelper.FromException(AException);
		}
		public static Exception VarToException([In, Variant] Object AValue)
		{
			return VariantHelper.ToException(AValue);
		}

		/// <summary>
		/// Behaves exactly as VarFromErrorCode.
		/// </summary>
		[return: Variant]
		public static Object VarAsError([In] int AResult)
		{
			return VarFromErrorCode(AResult);
		}

		#endregion

		[return: Variant]
		public static Object Unassigned()
		{
			return VariantHelper.Unassigned();
		}

		[return: Variant]
		public static Object Null()
		{
			return VariantHelper.Null();
		}

		public static void VarClear([Variant] ref Object AValue)
		{
			VariantHelper.Clear(ref AValue);
		}

		[return: Variant]
		public static Object VarCopy([In, Variant] Object AValue)
		{
			return VariantHelper.Copy(AValue);
		}

		public static void VarCast([Variant] ref Object Destination, [In, Variant] Object Source, [In] int AVarType)
		{
			// Destination is overwritten with the copy from CopyAsVarType, and its previous value
			// is not read.
			Destination = VariantHelper.CopyAsVarType(Source, AVarType);
		}

		public static int RegisterCustomVariantType([In, Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AClass)
		{
			// Turns the class reference into its class info via TObjectHelper.ClassInfo, then
			// passes that to VariantHelper.RegisterCustomVariantType and returns the int result.
			return VariantHelper.RegisterCustomVariantType(Elrevia.Delphi.TObjectHelper.ClassInfo(AClass));
		}

		public static int RegisterCustomVariantType([In] Type ASystemType)
		{
			return VariantHelper.RegisterCustomVariantType(ASystemType);
		}

		/// <summary>
		/// Reports through its bool result whether a custom type was found by class name, with the
		/// match in ACustomVariant.
		/// </summary>
		public static bool FindCustomVariantType([In] string AClassName, [Variant] out Object ACustomVariant)
		{
			return VariantHelper.FindCustomVariantType(AClassName, out ACustomVariant);
		}

		/// <summary>
		/// Has an empty body; the static constructor calls it last, after the three units are
		/// initialized.
		/// </summary>
		public static void Initialize()
		{
		}

	}

}
