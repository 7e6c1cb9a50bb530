/*
 * Keeps a process-wide registry of measurement families and unit types, and converts, compares and
 * does arithmetic on values expressed in those units. Each unit type's info object maps a value to
 * and from its family's common unit, so every operation is ToCommon on the source followed by
 * FromCommon on the target. Type and family ids are indexes into two growable static arrays, each
 * guarded by its own multi-read/exclusive-write synchronizer. Lookups take the read lock, while
 * registration, unregistration and cleanup take the write lock. The static constructor creates
 * both synchronizers and registers Finalization, so the arrays are usable from first access until
 * shutdown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
#pragma warning disable 672
#pragma warning disable 1591
namespace Elrevia.Vcl.Units {
	public sealed class ConvUtils {
		/// <summary>
		/// Id 0 marks "no family". Registration pre-increments GLastConvFamily from 0, so 0 is
		/// never assigned to a real family.
		/// </summary>
		public static ushort CIllegalConvFamily;
		/// <summary>
		/// Id 0 marks "no type". It is never assigned by RegisterConversionType, and
		/// ConvTypeToDescription reports it with a dedicated text.
		/// </summary>
		public static ushort CIllegalConvType;
		/// <summary>
		/// Format string used by ConvUnitToStr. The value is substituted for %f and the type's
		/// description for %s.
		/// </summary>
		public static string GConvUnitToStrFmt;
		/// <summary>
		/// Indexed by family id. Unregistered or freed ids leave null slots, which every scan
		/// skips.
		/// </summary>
		internal static bi [] GConvFamilyList;
		/// <summary>
		/// Indexed by type id, with null slots for unused or unregistered ids. Each entry's
		/// FConvType equals its own index.
		/// </summary>
		internal static TConvTypeInfo [] GConvTypeList;
		/// <summary>
		/// Last family id handed out. It is only ever incremented, so ids freed by unregistering
		/// are not handed out again.
		/// </summary>
		internal static ushort GLastConvFamily;
		internal static ushort GLastConvType;
		internal static TMultiReadExclusiveWriteSynchronizer GConvFamilySync;
		internal static TMultiReadExclusiveWriteSynchronizer GConvTypeSync;
		/// <summary>
		/// Sets the sentinel ids and the format string, forces the class constructors of the units
		/// it calls into, and then registers Finalization before creating the locks in
		/// Initialization. Any lookup before Initialization would fail on a null synchronizer.
		/// </summary>
		static ConvUtils()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ConvUtils).TypeHandle);
			CIllegalConvFamily = 0;
			CIllegalConvType = 0;
			GConvUnitToStrFmt = "%f %s";
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
Initialization();
		}
		public static void RaiseConversionError([In] string AText) {
throw new EConversionError(AText);
		}
		/// <summary>
		/// Formats AText with AArgs into the exception message. The registry's error paths use this
		/// overload with resource strings.
		/// </summary>
		public static void RaiseConversionError([In] string AText, [In] params object [] AArgs) {
throw EConversionError.CreateFmt(EConversionError.lv.aor, AText, AArgs);
		}
		/// <summary>
		/// Reports a duplicate type description, naming both the rejected description and the
		/// description of the family it was registered under.
		/// </summary>
		public static void RaiseConversionRegError([TConvFamily] ushort AFamily, [In] string ADescription) {
			string LResFmt;
			LResFmt = Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvDuplicateType");
RaiseConversionError(LResFmt, new object [] {ADescription, ConvFamilyToDescription(AFamily)});
		}
		/// <summary>
		/// Returns true only when AFamily is inside the array bounds and its slot is non-null. For
		/// example, family 3 in a 17-slot array with slot 3 freed gives false with a null info. The
		/// read lock is released in finally even if indexing throws.
		/// </summary>
		internal static bool GetConvFamilyInfo([In] [TConvFamily] ushort AFamily, out bi AConvFamilyInfo) {
AConvFamilyInfo = null;
GConvFamilySync.BeginRead();
bool LResult;
try {
// Comparing the ushort against the length also covers a null array: the length is then treated as
// 0, so no id passes.
LResult = AFamily < (GConvFamilyList != null ? GConvFamilyList.Length : 0);
if (LResult) AConvFamilyInfo = GConvFamilyList [(int) AFamily];
if (LResult) LResult = AConvFamilyInfo != null;
} finally { GConvFamilySync.EndRead(); }
return LResult;
		}
		/// <summary>
		/// Same bounds-then-null check as GetConvFamilyInfo, applied to the type array under the
		/// type lock.
		/// </summary>
		internal static bool GetConvInfo([In] [TConvType] ushort AType, out TConvTypeInfo AConvTypeInfo) {
AConvTypeInfo = null;
GConvTypeSync.BeginRead();
bool LResult;
try {
LResult = AType < (GConvTypeList != null ? GConvTypeList.Length : 0);
if (LResult) AConvTypeInfo = GConvTypeList [(int) AType];
if (LResult) LResult = AConvTypeInfo != null;
} finally { GConvTypeSync.EndRead(); }
return LResult;
		}
		/// <summary>
		/// Succeeds only when both types are registered and share a family. This is the gate every
		/// two-unit conversion passes before calling ToCommon and FromCommon.
		/// </summary>
		internal static bool GetConvInfo([In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo, out TConvTypeInfo AFromTypeInfo, out TConvTypeInfo AToTypeInfo) {
bool LResult;
// When the first lookup fails, the && chain skips the second call, so this out parameter must be
// assigned beforehand.
AToTypeInfo = null;
LResult = GetConvInfo(AFrom, out AFromTypeInfo) && GetConvInfo(ATo, out AToTypeInfo) && AFromTypeInfo.ConvFamily == AToTypeInfo.ConvFamily;
return LResult;
		}
		/// <summary>
		/// Three-type version used by ConvUnitAdd. All three types must be registered, and their
		/// families must be equal pairwise along the chain.
		/// </summary>
		internal static bool GetConvInfo([In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo, [In] [TConvType] ushort AResult, out TConvTypeInfo AFromTypeInfo, out TConvTypeInfo AToTypeInfo, out TConvTypeInfo AResultTypeInfo) {
bool LResult;
AToTypeInfo = null;
AResultTypeInfo = null;
LResult = GetConvInfo(AFrom, out AFromTypeInfo) && GetConvInfo(ATo, out AToTypeInfo) && GetConvInfo(AResult, out AResultTypeInfo) && AFromTypeInfo.ConvFamily == AToTypeInfo.ConvFamily && AToTypeInfo.ConvFamily == AResultTypeInfo.ConvFamily;
return LResult;
		}
		[return: TConvFamily]
		public static ushort ConvTypeToFamily([In] [TConvType] ushort AType) {
			ushort Result = default;
			// An unknown type raises an error whose text contains the id behind the hex display
			// prefix, since there is no description to show.
			if (!TryConvTypeToFamily(AType, out Result)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), new object [] {SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, AType})});
			return Result;
		}
		public static bool TryConvTypeToFamily([In] [TConvType] ushort AType, [TConvFamily] out ushort AFamily) {
			bool Result = default;
			TConvTypeInfo LConvTypeInfo;
			AFamily = 0;
			Result = GetConvInfo(AType, out LConvTypeInfo);
			if (Result) AFamily = LConvTypeInfo.ConvFamily;
			return Result;
		}
		[return: TConvFamily]
		public static ushort ConvTypeToFamily([In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo) {
			ushort Result = default;
			if (!TryConvTypeToFamily(AFrom, ATo, out Result)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), new object [] {ConvTypeToDescription(AFrom), ConvTypeToDescription(ATo)});
			return Result;
		}
		/// <summary>
		/// Fails when either type is unknown or the two types belong to different families. AFamily
		/// stays 0 on failure.
		/// </summary>
		public static bool TryConvTypeToFamily([In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo, [TConvFamily] out ushort AFamily) {
			bool Result = default;
			TConvTypeInfo LConvTypeFromInfo;
			TConvTypeInfo LConvTypeToInfo;
			AFamily = 0;
			Result = GetConvInfo(AFrom, out LConvTypeFromInfo) && GetConvInfo(ATo, out LConvTypeToInfo) && LConvTypeFromInfo.ConvFamily == LConvTypeToInfo.ConvFamily;
			if (Result) AFamily = LConvTypeFromInfo.ConvFamily;
			return Result;
		}
		/// <summary>
		/// Reports compatibility without raising, by discarding the family from
		/// TryConvTypeToFamily.
		/// </summary>
		public static bool CompatibleConversionTypes([In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo) {
			bool Result = default;
			ushort LFamily;
			Result = TryConvTypeToFamily(AFrom, ATo, out LFamily);
			return Result;
		}
		/// <summary>
		/// Unlike CompatibleConversionTypes, an unregistered AType raises instead of returning
		/// false. Only a registered type from another family yields false.
		/// </summary>
		public static bool CompatibleConversionType([In] [TConvType] ushort AType, [In] [TConvFamily] ushort AFamily) {
			bool Result = default;
			TConvTypeInfo LConvTypeInfo;
			if (!GetConvInfo(AType, out LConvTypeInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), new object [] {SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, AType})});
			Result = LConvTypeInfo.ConvFamily == AFamily;
			return Result;
		}
		/// <summary>
		/// Rejects infinite and NaN results with OverflowException, so a bad intermediate sum stops
		/// here instead of being converted onward.
		/// </summary>
		internal static double CheckFloat(double AValue) {
			if (double.IsInfinity(AValue) || double.IsNaN(AValue)) throw new OverflowException();
			return AValue;
		}
		public static double Convert([In] double AValue, [In] [TConvType] ushort AFrom, [In] [TConvType] ushort ATo) {
			double Result = default;
			TConvTypeInfo LConvTypeFromInfo;
			TConvTypeInfo LConvTypeToInfo;
			if (!GetConvInfo(AFrom, ATo, out LConvTypeFromInfo, out LConvTypeToInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), new object [] {ConvTypeToDescription(AFrom), ConvTypeToDescription(ATo)});
			// Goes through the family's common unit. If the source's ToCommon gives 1000 for the
			// input and the target's FromCommon maps 1000 to 1, the result is 1.
			Result = LConvTypeToInfo.FromCommon(LConvTypeFromInfo.ToCommon(AValue));
			return Result;
		}
		public static double Convert([In] double AValue, [In] [TConvType] ushort AFrom1, [In] [TConvType] ushort AFrom2, [In] [TConvType] ushort ATo1, [In] [TConvType] ushort ATo2) {
			double Result = default;
			// Converts AValue from AFrom1 to ATo1, then treats that result as ATo2 and converts it
			// to AFrom2. Each step raises if its pair of types is not in one family.
			Result = Convert(Convert(AValue, AFrom1, ATo1), ATo2, AFrom2);
			return Result;
		}
		/// <summary>
		/// Maps a value in AFrom into the family's common unit without checking any family.
		/// ConvertTo performs the reverse step.
		/// </summary>
		public static double ConvertFrom([In] [TConvType] ushort AFrom, [In] double AValue) {
			double Result = default;
			TConvTypeInfo LConvTypeInfo;
			if (!GetConvInfo(AFrom, out LConvTypeInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), new object [] {SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, AFrom})});
			Result = LConvTypeInfo.ToCommon(AValue);
			return Result;
		}
		public static double ConvertTo([In] double AValue, [In] [TConvType] ushort ATo) {
			double Result = default;
			TConvTypeInfo LConvTypeInfo;
			if (!GetConvInfo(ATo, out LConvTypeInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), new object [] {SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, ATo})});
			Result = LConvTypeInfo.FromCommon(AValue);
			return Result;
		}
		public static double ConvUnitAdd([In] double AValue1, [In] [TConvType] ushort AType1, [In] double AValue2, [In] [TConvType] ushort AType2, [In] [TConvType] ushort AResultType) {
			double Result = default;
			TConvTypeInfo LConvType1Info;
			TConvTypeInfo LConvType2Info;
			TConvTypeInfo LResultTypeInfo;
			if (!GetConvInfo(AType1, AType2, AResultType, out LConvType1Info, out LConvType2Info, out LResultTypeInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes3"), new object [] {ConvTypeToDescription(AType1), ConvTypeToDescription(AType2), ConvTypeToDescription(AResultType)});
			// Both operands are summed in common units and checked for overflow before being
			// mapped to AResultType. For example, if the inputs map to 5 and 2 common units, 7
			// common units are converted into the result type.
			Result = LResultTypeInfo.FromCommon(CheckFloat(LConvType1Info.ToCommon(AValue1) + LConvType2Info.ToCommon(AValue2)));
			return Result;
		}
		public static double ConvUnitDiff([In] double AValue1, [In] [TConvType] ushort AType1, [In] double AValue2, [In] [TConvType] ushort AType2, [In] [TConvType] ushort AResultType) {
			double Result = default;
			// Subtraction is addition of the negated second value. The negation is checked first,
			// although negating a finite double cannot overflow.
			Result = ConvUnitAdd(AValue1, AType1, CheckFloat(-AValue2), AType2, AResultType);
			return Result;
		}
		/// <summary>
		/// Steps by one unit of AAmountType. The decrement overload further down passes -1 instead.
		/// </summary>
		public static double ConvUnitInc([In] double AValue, [In] [TConvType] ushort AType, [In] [TConvType] ushort AAmountType) {
			double Result = default;
			Result = ConvUnitInc(AValue, AType, 1d, AAmountType);
			return Result;
		}
		public static double ConvUnitInc([In] double AValue, [In] [TConvType] ushort AType, [In] double AAmount, [In] [TConvType] ushort AAmountType) {
			double Result = default;
			TConvTypeInfo LConvTypeInfo;
			TConvTypeInfo LConvAmountTypeInfo;
			if (!GetConvInfo(AType, AAmountType, out LConvTypeInfo, out LConvAmountTypeInfo)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), new object [] {ConvTypeToDescription(AType), ConvTypeToDescription(AAmountType)});
			// The amount is converted into AType's own units and added directly to AValue, so the
			// result stays in AType. For example, a value of 2 plus an amount worth 0.5 of AType
			// gives 2.5.
			Result = CheckFloat(AValue + LConvTypeInfo.FromCommon(LConvAmountTypeInfo.ToCommon(AAmount)));
			return Result;
		}
		public static double ConvUnitDec([In] double AValue, [In] [TConvType] ushort AType, [In] [TConvType] ushort AAmountType) {
			double Result = default;
			Result = ConvUnitInc(AValue, AType, -1d, AAmountType);
			return Result;
		}
		public static double ConvUnitDec([In] double AValue, [In] [TConvType] ushort AType, [In] double AAmount, [In] [TConvType] ushort AAmountType) {
			double Result = default;
			Result = ConvUnitInc(AValue, AType, CheckFloat(-AAmount), AAmountType);
			return Result;
		}
		public static bool ConvUnitWithinPrevious([In] double AValue, [In] double ATest, [In] [TConvType] ushort AType, [In] double AAmount, [In] [TConvType] ushort AAmountType) {
			bool Result = default;
			// True when ATest lies in the closed range from AValue minus the amount up to AValue.
			// For example, value 10 with an amount worth 3 accepts tests from 7 through 10.
			Result = ATest <= AValue && ATest >= ConvUnitDec(AValue, AType, AAmount, AAmountType);
			return Result;
		}
		public static bool ConvUnitWithinNext([In] double AValue, [In] double ATest, [In] [TConvType] ushort AType, [In] double AAmount, [In] [TConvType] ushort AAmountType) {
			bool Result = default;
			// Mirror of ConvUnitWithinPrevious: ATest must lie between AValue and AValue plus the
			// amount, both ends included.
			Result = ATest >= AValue && ATest <= ConvUnitInc(AValue, AType, AAmount, AAmountType);
			return Result;
		}
		/// <summary>
		/// Compares in common units, so values in different units of one family compare by
		/// magnitude. Types from different families raise.
		/// </summary>
		public static TValueRelationship ConvUnitCompareValue([In] double AValue1, [In] [TConvType] ushort AType1, [In] double AValue2, [In] [TConvType] ushort AType2) {
			TValueRelationship Result = default;
			TConvTypeInfo LConvType1Info;
			TConvTypeInfo LConvType2Info;
			if (!GetConvInfo(AType1, AType2, out LConvType1Info, out LConvType2Info)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), new object [] {ConvTypeToDescription(AType1), ConvTypeToDescription(AType2)});
			Result = Math.CompareValue(LConvType1Info.ToCommon(AValue1), LConvType2Info.ToCommon(AValue2), 0d);
			return Result;
		}
		public static bool ConvUnitSameValue([In] double AValue1, [In] [TConvType] ushort AType1, [In] double AValue2, [In] [TConvType] ushort AType2) {
			bool Result = default;
			TConvTypeInfo LConvType1Info;
			TConvTypeInfo LConvType2Info;
			if (!GetConvInfo(AType1, AType2, out LConvType1Info, out LConvType2Info)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), new object [] {ConvTypeToDescription(AType1), ConvTypeToDescription(AType2)});
			Result = Math.SameValue(LConvType1Info.ToCommon(AValue1), LConvType2Info.ToCommon(AValue2), 0d);
			return Result;
		}
		/// <summary>
		/// Returns false when the family already has a type with this description; AType then holds
		/// the id of that existing type. On success the next id is assigned, stored both in the
		/// info object and in the array slot.
		/// </summary>
		public static bool RegisterConversionType(TConvTypeInfo AConvTypeInfo, [TConvType] out ushort AType) {
			bool Result = default;
			GConvTypeSync.BeginWrite();
			try {
				Result = !DescriptionToConvType(AConvTypeInfo.ConvFamily, AConvTypeInfo.Description, out AType);
				if (Result) {
					GLastConvType++;
					// Grows the array 16 slots past the new id. The first registration moves the
					// id from 0 to 1 and resizes from 0 to 17 slots; id 17 later resizes it to 33.
					if (GLastConvType > ((GConvTypeList != null ? GConvTypeList.Length : 0)) - 1) global::System.Array.Resize(ref GConvTypeList, GLastConvType + 16);
					AType = GLastConvType;
					AConvTypeInfo.FConvType = AType;
					GConvTypeList [AType] = AConvTypeInfo;
				}
			} finally { GConvTypeSync.EndWrite(); }
			return Result;
		}
		[return: TConvType]
		public static ushort RegisterConversionType([In] [TConvFamily] ushort AFamily, [In] string ADescription, [In] double AFactor) {
			ushort Result = default;
			TConvTypeInfo LConvTypeFactorInfo;
			// Wraps a fixed factor in a TConvTypeFactor info. On a duplicate description, that
			// info is freed before the registration error is raised, so the registry keeps no
			// reference to it.
			LConvTypeFactorInfo = new TConvTypeFactor(AFamily, ADescription, AFactor);
			if (!RegisterConversionType(LConvTypeFactorInfo, out Result)) {
				LConvTypeFactorInfo.Free();
				RaiseConversionRegError(AFamily, ADescription);
			}
			return Result;
		}
		[return: TConvType]
		public static ushort RegisterConversionType([In] [TConvFamily] ushort AFamily, [In] string ADescription, [In] TConversionProc AToCommonProc, [In] TConversionProc AFromCommonProc) {
			ushort Result = default;
			TConvTypeInfo LConvTypeProcsInfo;
			// Same as the factor overload, but the info carries the caller's to-common and
			// from-common procedures.
			LConvTypeProcsInfo = new TConvTypeProcs(AFamily, ADescription, AToCommonProc, AFromCommonProc);
			if (!RegisterConversionType(LConvTypeProcsInfo, out Result)) {
				LConvTypeProcsInfo.Free();
				RaiseConversionRegError(AFamily, ADescription);
			}
			return Result;
		}
		/// <summary>
		/// Clears the slot before freeing the info, so a reader never sees a freed object. Callers
		/// must already hold the type write lock, and an unknown id is ignored.
		/// </summary>
		internal static void FreeConversionType([In] [TConvType] ushort AType) {
			TConvTypeInfo LConvTypeInfo;
			if (GetConvInfo(AType, out LConvTypeInfo)) {
				GConvTypeList [AType] = null;
				LConvTypeInfo.Free();
			}
		}
		public static void UnregisterConversionType([In] [TConvType] ushort AType) {
GConvTypeSync.BeginWrite();
try {
FreeConversionType(AType);
} finally { GConvTypeSync.EndWrite(); }
		}
		/// <summary>
		/// Raises when a family with this description already exists. The raise happens inside try,
		/// so the finally still releases the write lock.
		/// </summary>
		[return: TConvFamily]
		public static ushort RegisterConversionFamily([In] string ADescription) {
			ushort Result = default;
			ushort LFamily;
GConvFamilySync.BeginWrite();
try {
if (DescriptionToConvFamily(ADescription, out LFamily)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvDuplicateFamily"), new object [] {ADescription});
GLastConvFamily++;
// Uses the same growth rule as type registration: the array is resized to the new id plus 16
// whenever the id falls past its end.
if (GLastConvFamily > ((GConvFamilyList != null ? GConvFamilyList.Length : 0)) - 1) global::System.Array.Resize(ref GConvFamilyList, GLastConvFamily + 16);
Result = GLastConvFamily;
GConvFamilyList [Result] = new bi(Result, ADescription);
} finally { GConvFamilySync.EndWrite(); }
			return Result;
		}
		/// <summary>
		/// Frees every type of the family and then the family itself. The family write lock is
		/// taken before the type write lock, and unknown families are ignored.
		/// </summary>
		public static void UnregisterConversionFamily([In] [TConvFamily] ushort AFamily) {
			int LConvTypeIndex;
			int LHigh;
			bi LConvFamilyInfo;
GConvFamilySync.BeginWrite();
try {
if (GetConvFamilyInfo(AFamily, out LConvFamilyInfo)) {
GConvTypeSync.BeginWrite();
try {
// Scans every slot rather than stopping early, since a family's types can sit at any id.
for (LConvTypeIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LConvTypeIndex <= LHigh; LConvTypeIndex++) if (GConvTypeList [LConvTypeIndex] != null && GConvTypeList [LConvTypeIndex].FConvFamily == AFamily) FreeConversionType((ushort) LConvTypeIndex);
} finally { GConvTypeSync.EndWrite(); }
GConvFamilyList [AFamily] = null;
LConvFamilyInfo.Free();
}
} finally { GConvFamilySync.EndWrite(); }
		}
		/// <summary>
		/// Frees every registered type and then every family, and replaces both arrays with empty
		/// ones. The last-id counters are not reset, so later registrations continue numbering from
		/// where they were.
		/// </summary>
		internal static void CleanUpLists() {
			int LIndex;
			int LHigh;
			bi LConvFamilyInfo;
			TConvTypeInfo LConvTypeInfo;
GConvTypeSync.BeginWrite();
try {
for (LIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LIndex <= LHigh; LIndex++) {
LConvTypeInfo = GConvTypeList [LIndex];
if (LConvTypeInfo != null) {
GConvTypeList [LIndex] = null;
LConvTypeInfo.Free();
}
}
GConvTypeList = new TConvTypeInfo [0];
} finally { GConvTypeSync.EndWrite(); }
GConvFamilySync.BeginWrite();
try {
for (LIndex = 0, LHigh = (GConvFamilyList != null ? GConvFamilyList.Length : 0) - 1; LIndex <= LHigh; LIndex++) {
LConvFamilyInfo = GConvFamilyList [LIndex];
if (LConvFamilyInfo != null) {
GConvFamilyList [LIndex] = null;
LConvFamilyInfo.Free();
}
}
GConvFamilyList = new bi [0];
} finally { GConvFamilySync.EndWrite(); }
		}
		public static double StrToConvUnit(string AText, [TConvType] out ushort AType) {
			double Result = default;
			if (!TryStrToConvUnit(AText, out Result, out AType)) RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvStrParseError"), new object [] {AText});
			return Result;
		}
		/// <summary>
		/// Expects a number, a space, and a unit description. "12.5 km" gives a space at position
		/// 5, so "12.5" is parsed and "km" is looked up. Text without a space, with a blank
		/// description, or with an unparsable number returns false, leaving AValue and AType at 0.
		/// </summary>
		public static bool TryStrToConvUnit(string AText, out double AValue, [TConvType] out ushort AType) {
			bool Result = default;
			int LPos;
			string LDescText;
			double LValue;
			AValue = 0d;
			AType = 0;
			AText = SysUtils.TrimLeft(AText);
			LPos = Elrevia.Delphi.Units.System.Pos(" ", AText);
			if (LPos > 0) {
				// Pos and Copy are 1-based here, so the number spans characters 1 through LPos -
				// 1.
				Result = SysUtils.TryStrToFloat(Elrevia.Delphi.Units.System.Copy(AText, 1, LPos - 1), out LValue);
				if (Result) {
					LDescText = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(AText, LPos + 1, int.MaxValue));
					// Uses the family-less lookup, so a description shared by types in several
					// families does not resolve and the parse fails.
					Result = Elrevia.Delphi.Units.System.CompareStr(LDescText, "") != 0 && DescriptionToConvType(LDescText, out AType);
					if (Result) AValue = LValue;
				}
			}
			return Result;
		}
		/// <summary>
		/// No registration check is made: an unknown type is written with its unknown-id text, and
		/// id 0 with the illegal-type text.
		/// </summary>
		public static string ConvUnitToStr([In] double AValue, [In] [TConvType] ushort AType) {
			string Result = default;
			Result = SysUtils.Format(GConvUnitToStrFmt, new object [] {AValue, ConvTypeToDescription(AType)});
			return Result;
		}
		/// <summary>
		/// Counts the matches and then fills the array inside one read lock, so both passes see the
		/// same list and the array is exactly full.
		/// </summary>
		public static void GetConvTypes([In] [TConvFamily] ushort AFamily, out ushort [] ATypes) {
GConvTypeSync.BeginRead();
try {
ushort LCounter;
int LIndex;
int LHigh;
LCounter = 0;
for (LIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LIndex <= LHigh; LIndex++) if (GConvTypeList [LIndex] != null && GConvTypeList [LIndex].ConvFamily == AFamily) LCounter++;
ATypes = new ushort [LCounter];
LCounter = 0;
for (LIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LIndex <= LHigh; LIndex++) if (GConvTypeList [LIndex] != null && GConvTypeList [LIndex].ConvFamily == AFamily) {
ATypes [LCounter] = GConvTypeList [LIndex].ConvType;
LCounter++;
}
} finally { GConvTypeSync.EndRead(); }
		}
		/// <summary>
		/// Uses the same count-then-fill pattern as GetConvTypes over the family array. Ids are
		/// returned in ascending order and freed slots are skipped.
		/// </summary>
		public static void GetConvFamilies(out ushort [] AFamilies) {
GConvFamilySync.BeginRead();
try {
ushort LCounter;
int LIndex;
int LHigh;
LCounter = 0;
for (LIndex = 0, LHigh = (GConvFamilyList != null ? GConvFamilyList.Length : 0) - 1; LIndex <= LHigh; LIndex++) if (GConvFamilyList [LIndex] != null) LCounter++;
AFamilies = new ushort [LCounter];
LCounter = 0;
for (LIndex = 0, LHigh = (GConvFamilyList != null ? GConvFamilyList.Length : 0) - 1; LIndex <= LHigh; LIndex++) if (GConvFamilyList [LIndex] != null) {
AFamilies [LCounter] = GConvFamilyList [LIndex].ConvFamily;
LCounter++;
}
} finally { GConvFamilySync.EndRead(); }
		}
		/// <summary>
		/// Never raises. It returns the illegal-type text for 0, the registered description when
		/// one exists, and otherwise a text containing the hex-prefixed id.
		/// </summary>
		public static string ConvTypeToDescription([In] [TConvType] ushort AType) {
			string Result = default;
			TConvTypeInfo LConvTypeInfo;
			if (AType == CIllegalConvType) {
				Result = Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIllegalType");
			} else if (GetConvInfo(AType, out LConvTypeInfo)) {
				Result = LConvTypeInfo.Description;
			} else {
				Result = SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, AType});
			}
			return Result;
		}
		public static string ConvFamilyToDescription([In] [TConvFamily] ushort AFamily) {
			string Result = default;
			bi LConvFamilyInfo;
			if (AFamily == CIllegalConvFamily) {
				Result = Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvIllegalFamily");
			} else if (GetConvFamilyInfo(AFamily, out LConvFamilyInfo)) {
				Result = LConvFamilyInfo.Description;
			} else {
				Result = SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] {SysUtils.HexDisplayPrefix, AFamily});
			}
			return Result;
		}
		/// <summary>
		/// Searches all families. The result is true only when exactly one registered type matches,
		/// so a second match ends the scan with false.
		/// </summary>
		public static bool DescriptionToConvType([In] string ADescription, [TConvType] out ushort AType) {
			bool Result = default;
			int LIndex;
			int LHigh;
			string LDescription;
			AType = 0;
GConvTypeSync.BeginRead();
try {
for (LIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LIndex <= LHigh; LIndex++) {
if (GConvTypeList [LIndex] != null) {
LDescription = GConvTypeList [LIndex].Description;
if (SysUtils.CompareText(ADescription, LDescription) == 0) {
if (Result) {
Result = false;
break;
} else {
AType = (ushort) LIndex;
Result = true;
}
}
}
}
} finally { GConvTypeSync.EndRead(); }
			return Result;
		}
		/// <summary>
		/// Returns the first type within AFamily whose description matches under CompareText.
		/// RegisterConversionType relies on this to reject duplicates per family.
		/// </summary>
		public static bool DescriptionToConvType([In] [TConvFamily] ushort AFamily, [In] string ADescription, [TConvType] out ushort AType) {
			bool Result = default;
			int LIndex;
			int LHigh;
			string LDescription;
			AType = 0;
GConvTypeSync.BeginRead();
try {
for (LIndex = 0, LHigh = (GConvTypeList != null ? GConvTypeList.Length : 0) - 1; LIndex <= LHigh; LIndex++) {
if (GConvTypeList [LIndex] != null && GConvTypeList [LIndex].ConvFamily == AFamily) {
LDescription = GConvTypeList [LIndex].Description;
if (SysUtils.CompareText(ADescription, LDescription) == 0) {
AType = (ushort) LIndex;
Result = true;
break;
}
}
}
} finally { GConvTypeSync.EndRead(); }
			return Result;
		}
		/// <summary>
		/// Returns the first family whose description matches under CompareText.
		/// RegisterConversionFamily uses it to refuse duplicates.
		/// </summary>
		public static bool DescriptionToConvFamily([In] string ADescription, [TConvFamily] out ushort AFamily) {
			bool Result = default;
			int LIndex;
			int LHigh;
			string LDescription;
			AFamily = 0;
GConvFamilySync.BeginRead();
try {
for (LIndex = 0, LHigh = (GConvFamilyList != null ? GConvFamilyList.Length : 0) - 1; LIndex <= LHigh; LIndex++) {
if (GConvFamilyList [LIndex] != null) {
LDescription = GConvFamilyList [LIndex].Description;
if (SysUtils.CompareText(ADescription, LDescription) == 0) {
AFamily = (ushort) LIndex;
Result = true;
break;
}
}
}
} finally { GConvFamilySync.EndRead(); }
			return Result;
		}
		/// <summary>
		/// Empties both registries before freeing the synchronizers, because CleanUpLists itself
		/// takes their write locks.
		/// </summary>
		public static void Finalization() {
object LResource;
CleanUpLists();
// FreeAndNil takes an object by reference, so each synchronizer goes through a local and is
// assigned back, which leaves the field null afterward.
LResource = GConvFamilySync;
SysUtils.FreeAndNil(ref LResource);
GConvFamilySync = (TMultiReadExclusiveWriteSynchronizer) LResource;
LResource = GConvTypeSync;
SysUtils.FreeAndNil(ref LResource);
GConvTypeSync = (TMultiReadExclusiveWriteSynchronizer) LResource;
		}
		/// <summary>
		/// Must run before any registry call, because every lookup and registration locks one of
		/// these synchronizers.
		/// </summary>
		public static void Initialization() {
			GConvFamilySync = new TMultiReadExclusiveWriteSynchronizer();
			GConvTypeSync = new TMultiReadExclusiveWriteSynchronizer();
		}
	}
}
