/*
 * Keeps a process-wide registry of measurement families and unit types, and converts, adds,
 * compares, parses and formats values between units of the same family. Families and types get
 * ushort ids handed out in increasing order, starting at 1. Each id indexes a slot in
 * ConvFamilyList or ConvTypeList, and 0 stays the illegal id. Every conversion goes through a
 * family's common unit: ToCommon on the source type, then FromCommon on the target type. One
 * multi-read/exclusive-write synchronizer guards each list; code that needs both locks takes the
 * family lock first. The static constructor creates the synchronizers, and Finalization frees the
 * lists before the synchronizers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ConvUtils
{
public class Unit
{
	/// <summary>
	/// Always throws, so code after a call on the error path never runs. The method is void, so
	/// callers must still satisfy the compiler's definite-assignment and return rules.
	/// </summary>
	public static void RaiseConversionError([In] string AText)
	{
		throw new EConversionError(AText);
	} // RaiseConversionError

	/// <summary>
	/// The message is built by EConversionError.CreateFmt from the AText pattern and AArgs.
	/// </summary>
	public static void RaiseConversionError([In] string AText, [In] params object [] AArgs)
	{
		throw EConversionError.CreateFmt(EConversionError.MetaClass.Instance, AText, AArgs);
	} // RaiseConversionError

	/// <summary>
	/// Reports a duplicate type description with the family's description. An unknown family only
	/// changes the text, through ConvFamilyToDescription, and raises no second error.
	/// </summary>
	public static void RaiseConversionRegError([TConvFamily] ushort AFamily, [In] string ADescription)
	{
		RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvDuplicateType"), ADescription, ConvFamilyToDescription(AFamily));
	} // RaiseConversionRegError

	/// <summary>
	/// Indexed by family id; a slot is null when the id was never handed out or has been
	/// unregistered, and slot 0 is never filled.
	/// </summary>
	internal static TConvFamilyInfo [] ConvFamilyList;

	/// <summary>
	/// Returns false for an id past the end of the list and for an empty slot. AInfo is null unless
	/// the result is true.
	/// </summary>
	internal static bool GetConvFamilyInfo([In] [TConvFamily] ushort AFamily, out TConvFamilyInfo AInfo)
	{
		bool found;
		AInfo = null;
		ConvFamilySync.BeginRead();
		try
		{
			// A null list counts as length 0, so every lookup fails before the first registration
			// instead of throwing.
			found = AFamily < (ConvFamilyList != null ? ConvFamilyList.Length : 0);
			if (found)
			{
				AInfo = ConvFamilyList[AFamily];
				found = AInfo != null;
			} // if
		}
		finally
		{
			ConvFamilySync.EndRead();
		} // try
		return found;
	} // GetConvFamilyInfo

	/// <summary>
	/// Indexed by type id, with the same null-slot rules as ConvFamilyList.
	/// </summary>
	internal static TConvTypeInfo [] ConvTypeList;

	/// <summary>
	/// Highest family id handed out so far. It only grows, so ids of unregistered families are not
	/// reused.
	/// </summary>
	internal static ushort LastConvFamily;

	/// <summary>
	/// Highest type id handed out so far; like LastConvFamily it only increments.
	/// </summary>
	internal static ushort LastConvType;

	/// <summary>
	/// Guards ConvFamilyList and LastConvFamily; created in InitializeUnit and freed in
	/// Finalization.
	/// </summary>
	internal static SysUtils.TMultiReadExclusiveWriteSynchronizer ConvFamilySync;

	/// <summary>
	/// Guards ConvTypeList and LastConvType.
	/// </summary>
	internal static SysUtils.TMultiReadExclusiveWriteSynchronizer ConvTypeSync;

	/// <summary>
	/// Same lookup as GetConvFamilyInfo, but over the type list under ConvTypeSync.
	/// </summary>
	internal static bool GetConvTypeInfo([In] [TConvType] ushort AType, out TConvTypeInfo AInfo)
	{
		bool found;
		AInfo = null;
		ConvTypeSync.BeginRead();
		try
		{
			found = AType < (ConvTypeList != null ? ConvTypeList.Length : 0);
			if (found)
			{
				AInfo = ConvTypeList[AType];
				found = AInfo != null;
			} // if
		}
		finally
		{
			ConvTypeSync.EndRead();
		} // try
		return found;
	} // GetConvTypeInfo

	/// <summary>
	/// True only when both types are registered and belong to the same family. A type from another
	/// family fails here just like an unknown id.
	/// </summary>
	internal static bool GetConvTypeInfo([In] [TConvType] ushort AType1, [In] [TConvType] ushort AType2, out TConvTypeInfo AInfo1, out TConvTypeInfo AInfo2)
	{
		// The && chain may skip the second lookup, so the out parameter must be set beforehand to
		// satisfy definite assignment.
		AInfo2 = null;
		return GetConvTypeInfo(AType1, out AInfo1) && GetConvTypeInfo(AType2, out AInfo2) && AInfo1.ConvFamily == AInfo2.ConvFamily;
	} // GetConvTypeInfo

	/// <summary>
	/// Three-type form for ConvUnitAdd; all three must share one family.
	/// </summary>
	internal static bool GetConvTypeInfo([In] [TConvType] ushort AType1, [In] [TConvType] ushort AType2, [In] [TConvType] ushort AType3, out TConvTypeInfo AInfo1, out TConvTypeInfo AInfo2, out TConvTypeInfo AInfo3)
	{
		AInfo2 = null;
		AInfo3 = null;
		return GetConvTypeInfo(AType1, out AInfo1) && GetConvTypeInfo(AType2, out AInfo2) && GetConvTypeInfo(AType3, out AInfo3) && AInfo1.ConvFamily == AInfo2.ConvFamily && AInfo2.ConvFamily == AInfo3.ConvFamily;
	} // GetConvTypeInfo

	/// <summary>
	/// Turns NaN or an infinity into OverflowException, so a bad sum never reaches FromCommon or
	/// the caller.
	/// </summary>
	private static double CheckFinite(double AValue)
	{
		if (System.Double.IsNaN(AValue) || System.Double.IsInfinity(AValue))
		{
			throw new System.OverflowException();
		} // if
		return AValue;
	} // CheckFinite

	/// <summary>
	/// Throwing form of TryConvTypeToFamily. The message shows the id after HexDisplayPrefix,
	/// because an unknown id has no description.
	/// </summary>
	[return: TConvFamily]
	public static ushort ConvTypeToFamily([TConvType] [In] ushort AType)
	{
		ushort family;
		if (!TryConvTypeToFamily(AType, out family))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AType }));
		} // if
		return family;
	} // ConvTypeToFamily

	/// <summary>
	/// Throws unless both types are registered and share a family; the message names both types.
	/// </summary>
	[return: TConvFamily]
	public static ushort ConvTypeToFamily([TConvType] [In] ushort AFrom, [TConvType] [In] ushort ATo)
	{
		ushort family;
		if (!TryConvTypeToFamily(AFrom, ATo, out family))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), ConvTypeToDescription(AFrom), ConvTypeToDescription(ATo));
		} // if
		return family;
	} // ConvTypeToFamily

	public static bool TryConvTypeToFamily([TConvType] [In] ushort AType, [TConvFamily] out ushort AFamily)
	{
		bool found;
		TConvTypeInfo info;
		AFamily = 0;
		found = GetConvTypeInfo(AType, out info);
		if (found)
		{
			AFamily = info.ConvFamily;
		} // if
		return found;
	} // TryConvTypeToFamily

	/// <summary>
	/// Gives AFamily as 0, the illegal family, whenever the types are unknown or from different
	/// families.
	/// </summary>
	public static bool TryConvTypeToFamily([TConvType] [In] ushort AFrom, [TConvType] [In] ushort ATo, [TConvFamily] out ushort AFamily)
	{
		bool found;
		TConvTypeInfo fromInfo, toInfo = null;
		AFamily = 0;
		found = GetConvTypeInfo(AFrom, out fromInfo) && GetConvTypeInfo(ATo, out toInfo) && fromInfo.ConvFamily == toInfo.ConvFamily;
		if (found)
		{
			AFamily = fromInfo.ConvFamily;
		} // if
		return found;
	} // TryConvTypeToFamily

	public static bool CompatibleConversionTypes([TConvType] [In] ushort AFrom, [TConvType] [In] ushort ATo)
	{
		ushort family;
		return TryConvTypeToFamily(AFrom, ATo, out family);
	} // CompatibleConversionTypes

	/// <summary>
	/// An unknown type raises an error, but a known type from another family just returns false.
	/// </summary>
	public static bool CompatibleConversionType([TConvType] [In] ushort AType, [TConvFamily] [In] ushort AFamily)
	{
		TConvTypeInfo info;
		if (!GetConvTypeInfo(AType, out info))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AType }));
		} // if
		return info.ConvFamily == AFamily;
	} // CompatibleConversionType

	/// <summary>
	/// Raises an error when either type is unknown or the families differ; otherwise the value
	/// passes through the family's common unit.
	/// </summary>
	public static double Convert([In] double AValue, [TConvType] [In] ushort AFrom, [TConvType] [In] ushort ATo)
	{
		TConvTypeInfo fromInfo, toInfo;
		if (!GetConvTypeInfo(AFrom, ATo, out fromInfo, out toInfo))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), ConvTypeToDescription(AFrom), ConvTypeToDescription(ATo));
		} // if
		return toInfo.FromCommon(fromInfo.ToCommon(AValue));
	} // Convert

	/// <summary>
	/// Converts a ratio such as distance per time. The numerator goes from AFrom1 to ATo1, and the
	/// denominator pair is passed reversed, ATo2 to AFrom2, because a per-unit rate scales
	/// inversely. For example, 60 km per hour to km per minute gives Convert(60, minute, hour) = 1
	/// when an hour is 60 minutes.
	/// </summary>
	public static double Convert([In] double AValue, [TConvType] [In] ushort AFrom1, [TConvType] [In] ushort AFrom2, [TConvType] [In] ushort ATo1, [TConvType] [In] ushort ATo2)
	{
		return Convert(Convert(AValue, AFrom1, ATo1), ATo2, AFrom2);
	} // Convert

	/// <summary>
	/// Returns AValue expressed in the common unit of AFrom's family; ConvertTo is the reverse
	/// step.
	/// </summary>
	public static double ConvertFrom([TConvType] [In] ushort AFrom, [In] double AValue)
	{
		TConvTypeInfo info;
		if (!GetConvTypeInfo(AFrom, out info))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AFrom }));
		} // if
		return info.ToCommon(AValue);
	} // ConvertFrom

	public static double ConvertTo([In] double AValue, [TConvType] [In] ushort ATo)
	{
		TConvTypeInfo info;
		if (!GetConvTypeInfo(ATo, out info))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownType"), Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, ATo }));
		} // if
		return info.FromCommon(AValue);
	} // ConvertTo

	/// <summary>
	/// Both operands and the result type must share a family. The addition happens in common units,
	/// so mixed units such as metres plus feet add correctly before the sum is expressed in
	/// AResultType.
	/// </summary>
	public static double ConvUnitAdd([In] double AValue1, [TConvType] [In] ushort AType1, [In] double AValue2, [TConvType] [In] ushort AType2, [TConvType] [In] ushort AResultType)
	{
		TConvTypeInfo info1, info2, resultInfo;
		if (!GetConvTypeInfo(AType1, AType2, AResultType, out info1, out info2, out resultInfo))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes3"), ConvTypeToDescription(AType1), ConvTypeToDescription(AType2), ConvTypeToDescription(AResultType));
		} // if
		return resultInfo.FromCommon(CheckFinite(info1.ToCommon(AValue1) + info2.ToCommon(AValue2)));
	} // ConvUnitAdd

	public static double ConvUnitDiff([In] double AValue1, [TConvType] [In] ushort AType1, [In] double AValue2, [TConvType] [In] ushort AType2, [TConvType] [In] ushort AResultType)
	{
		// Negating a finite value stays finite, so CheckFinite here only rejects an AValue2 that
		// was already NaN or infinite.
		return ConvUnitAdd(AValue1, AType1, CheckFinite(-AValue2), AType2, AResultType);
	} // ConvUnitDiff

	public static double ConvUnitInc([In] double AValue, [TConvType] [In] ushort AType, [TConvType] [In] ushort AAmountType)
	{
		return ConvUnitInc(AValue, AType, 1.0, AAmountType);
	} // ConvUnitInc

	/// <summary>
	/// AValue is already in AType units, so only the amount is converted: from AAmountType through
	/// common units into AType, then added.
	/// </summary>
	public static double ConvUnitInc([In] double AValue, [TConvType] [In] ushort AType, [In] double AAmount, [TConvType] [In] ushort AAmountType)
	{
		TConvTypeInfo typeInfo, amountInfo;
		if (!GetConvTypeInfo(AType, AAmountType, out typeInfo, out amountInfo))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), ConvTypeToDescription(AType), ConvTypeToDescription(AAmountType));
		} // if
		// Worked case: AValue 2 in a type A, AAmount 500 in a type B, where 1000 B make one A; the
		// amount becomes 0.5 A, so the result is 2.5.
		return CheckFinite(AValue + typeInfo.FromCommon(amountInfo.ToCommon(AAmount)));
	} // ConvUnitInc

	public static double ConvUnitDec([In] double AValue, [TConvType] [In] ushort AType, [TConvType] [In] ushort AAmountType)
	{
		return ConvUnitInc(AValue, AType, -1.0, AAmountType);
	} // ConvUnitDec

	/// <summary>
	/// Decrementing is incrementing by the negated amount, after checking that amount is finite.
	/// </summary>
	public static double ConvUnitDec([In] double AValue, [TConvType] [In] ushort AType, [In] double AAmount, [TConvType] [In] ushort AAmountType)
	{
		return ConvUnitInc(AValue, AType, CheckFinite(-AAmount), AAmountType);
	} // ConvUnitDec

	/// <summary>
	/// True when ATest lies in the closed range [AValue - AAmount, AValue], all in AType units. For
	/// example, AValue 10 and AAmount 3 give [7, 10], so ATest 8 passes and 6 fails. A negative
	/// AAmount leaves the range empty.
	/// </summary>
	public static bool ConvUnitWithinPrevious([In] double AValue, [In] double ATest, [TConvType] [In] ushort AType, [In] double AAmount, [TConvType] [In] ushort AAmountType)
	{
		return ATest <= AValue && ATest >= ConvUnitDec(AValue, AType, AAmount, AAmountType);
	} // ConvUnitWithinPrevious

	/// <summary>
	/// The mirror of ConvUnitWithinPrevious: the closed range [AValue, AValue + AAmount].
	/// </summary>
	public static bool ConvUnitWithinNext([In] double AValue, [In] double ATest, [TConvType] [In] ushort AType, [In] double AAmount, [TConvType] [In] ushort AAmountType)
	{
		return ATest >= AValue && ATest <= ConvUnitInc(AValue, AType, AAmount, AAmountType);
	} // ConvUnitWithinNext

	/// <summary>
	/// Both values are converted to common units before comparing, so values in different units of
	/// one family compare by size rather than by their raw numbers.
	/// </summary>
	public static TValueRelationship ConvUnitCompareValue([In] double AValue1, [TConvType] [In] ushort AType1, [In] double AValue2, [TConvType] [In] ushort AType2)
	{
		TConvTypeInfo info1, info2;
		if (!GetConvTypeInfo(AType1, AType2, out info1, out info2))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), ConvTypeToDescription(AType1), ConvTypeToDescription(AType2));
		} // if
		return Elrevia.Vcl.Math.Unit.CompareValue(info1.ToCommon(AValue1), info2.ToCommon(AValue2), 0.0);
	} // ConvUnitCompareValue

	public static bool ConvUnitSameValue([In] double AValue1, [TConvType] [In] ushort AType1, [In] double AValue2, [TConvType] [In] ushort AType2)
	{
		TConvTypeInfo info1, info2;
		if (!GetConvTypeInfo(AType1, AType2, out info1, out info2))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIncompatibleTypes2"), ConvTypeToDescription(AType1), ConvTypeToDescription(AType2));
		} // if
		return Elrevia.Vcl.Math.Unit.SameValue(info1.ToCommon(AValue1), info2.ToCommon(AValue2), 0.0);
	} // ConvUnitSameValue

	/// <summary>
	/// Under the type write lock, the description is looked up within the same family. The lookup
	/// takes the read side of the same synchronizer, so the write holder must be allowed to read as
	/// well.
	/// </summary>
	public static bool RegisterConversionType(TConvTypeInfo AConvTypeInfo, [TConvType] out ushort AType)
	{
		bool registered;
		ConvTypeSync.BeginWrite();
		try
		{
			// A duplicate exists only within one family; the same description may exist in several
			// families. On a duplicate, AType carries the existing type's id and nothing is
			// stored.
			registered = !DescriptionToConvType(AConvTypeInfo.ConvFamily, AConvTypeInfo.Description, out AType);
			if (registered)
			{
				LastConvType++;
				// Growth example: with no list, LastConvType becomes 1, 1 > -1, and the list is
				// resized to 17 slots (0 to 16). The next resize happens when id 17 is reached, to
				// 33 slots.
				if (LastConvType > (ConvTypeList != null ? ConvTypeList.Length : 0) - 1)
				{
					System.Array.Resize(ref ConvTypeList, LastConvType + 16);
				} // if
				AType = LastConvType;
				// The info object records its own id, which GetConvTypes later reads back.
				AConvTypeInfo.ConvType_ = AType;
				ConvTypeList[AType] = AConvTypeInfo;
			} // if
		}
		finally
		{
			ConvTypeSync.EndWrite();
		} // try
		return registered;
	} // RegisterConversionType

	[return: TConvType]
	public static ushort RegisterConversionType([TConvFamily] [In] ushort AFamily, [In] string ADescription, [In] double AFactor)
	{
		// Builds a factor-based type; on a duplicate description the new object is freed before
		// the error is raised.
		TConvTypeInfo info = new TConvTypeFactor(AFamily, ADescription, AFactor);
		ushort convType;
		if (!RegisterConversionType(info, out convType))
		{
			info.Free();
			RaiseConversionRegError(AFamily, ADescription);
		} // if
		return convType;
	} // RegisterConversionType

	/// <summary>
	/// Same as the factor overload, but the conversion to and from common units is done by the two
	/// procedures.
	/// </summary>
	[return: TConvType]
	public static ushort RegisterConversionType([TConvFamily] [In] ushort AFamily, [In] string ADescription, [In] TConversionProc AToCommonProc, [In] TConversionProc AFromCommonProc)
	{
		TConvTypeInfo info = new TConvTypeProcs(AFamily, ADescription, AToCommonProc, AFromCommonProc);
		ushort convType;
		if (!RegisterConversionType(info, out convType))
		{
			info.Free();
			RaiseConversionRegError(AFamily, ADescription);
		} // if
		return convType;
	} // RegisterConversionType

	/// <summary>
	/// Takes no lock itself; callers hold the ConvTypeSync write lock. An unknown or already-empty
	/// id is ignored.
	/// </summary>
	internal static void FreeConvType([TConvType] [In] ushort AType)
	{
		TConvTypeInfo info;
		if (GetConvTypeInfo(AType, out info))
		{
			ConvTypeList[AType] = null;
			info.Free();
		} // if
	} // FreeConvType

	/// <summary>
	/// Unregistering an unknown id does nothing and raises no error. The id is not reused for new
	/// types.
	/// </summary>
	public static void UnregisterConversionType([TConvType] [In] ushort AType)
	{
		ConvTypeSync.BeginWrite();
		try
		{
			FreeConvType(AType);
		}
		finally
		{
			ConvTypeSync.EndWrite();
		} // try
	} // UnregisterConversionType

	/// <summary>
	/// A duplicate description raises an error while the write lock is held; the finally block
	/// still releases it. The list grows in blocks of 16 ids, like the type list.
	/// </summary>
	[return: TConvFamily]
	public static ushort RegisterConversionFamily([In] string ADescription)
	{
		ushort family;
		ConvFamilySync.BeginWrite();
		try
		{
			ushort existing;
			if (DescriptionToConvFamily(ADescription, out existing))
			{
				RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvDuplicateFamily"), ADescription);
			} // if
			LastConvFamily++;
			if (LastConvFamily > (ConvFamilyList != null ? ConvFamilyList.Length : 0) - 1)
			{
				System.Array.Resize(ref ConvFamilyList, LastConvFamily + 16);
			} // if
			family = LastConvFamily;
			ConvFamilyList[family] = new TConvFamilyInfo(family, ADescription);
		}
		finally
		{
			ConvFamilySync.EndWrite();
		} // try
		return family;
	} // RegisterConversionFamily

	/// <summary>
	/// Takes the family lock and then the type lock. It frees every type of the family before
	/// clearing the family's slot, so no registered type is left pointing to a missing family. An
	/// unknown family does nothing.
	/// </summary>
	public static void UnregisterConversionFamily([TConvFamily] [In] ushort AFamily)
	{
		ConvFamilySync.BeginWrite();
		try
		{
			TConvFamilyInfo info;
			if (GetConvFamilyInfo(AFamily, out info))
			{
				ConvTypeSync.BeginWrite();
				try
				{
					int count = ConvTypeList != null ? ConvTypeList.Length : 0;
					for (int i = 0; i < count; i++)
					{
						if (ConvTypeList[i] != null && ConvTypeList[i].ConvFamily_ == AFamily)
						{
							FreeConvType((ushort) i);
						} // if
					} // for
				}
				finally
				{
					ConvTypeSync.EndWrite();
				} // try
				ConvFamilyList[AFamily] = null;
				info.Free();
			} // if
		}
		finally
		{
			ConvFamilySync.EndWrite();
		} // try
	} // UnregisterConversionFamily

	/// <summary>
	/// Empties both registries, types first, holding only one lock at a time.
	/// </summary>
	internal static void FreeConversionLists()
	{
		ConvTypeSync.BeginWrite();
		try
		{
			int typeCount = ConvTypeList != null ? ConvTypeList.Length : 0;
			for (int i = 0; i < typeCount; i++)
			{
				TConvTypeInfo info = ConvTypeList[i];
				if (info != null)
				{
					ConvTypeList[i] = null;
					info.Free();
				} // if
			} // for
			// An empty array rather than null keeps later lookups failing cleanly through the
			// length check.
			ConvTypeList = new TConvTypeInfo[0];
		}
		finally
		{
			ConvTypeSync.EndWrite();
		} // try
		ConvFamilySync.BeginWrite();
		try
		{
			int familyCount = ConvFamilyList != null ? ConvFamilyList.Length : 0;
			for (int i = 0; i < familyCount; i++)
			{
				TConvFamilyInfo info = ConvFamilyList[i];
				if (info != null)
				{
					ConvFamilyList[i] = null;
					info.Free();
				} // if
			} // for
			ConvFamilyList = new TConvFamilyInfo[0];
		}
		finally
		{
			ConvFamilySync.EndWrite();
		} // try
	} // FreeConversionLists

	/// <summary>
	/// Throwing form of TryStrToConvUnit; the message includes the whole input text.
	/// </summary>
	public static double StrToConvUnit(string AText, [TConvType] out ushort AType)
	{
		double value;
		if (!TryStrToConvUnit(AText, out value, out AType))
		{
			RaiseConversionError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvStrParseError"), AText);
		} // if
		return value;
	} // StrToConvUnit

	/// <summary>
	/// Expects a number, a space, then a type description. For example, "  12.5 Meters " is trimmed
	/// on the left, the first space is at position 5 (1-based), "12.5" is parsed, and "Meters" is
	/// looked up. Input without a space, an unparseable number or an empty description gives false,
	/// with AValue left at 0.0.
	/// </summary>
	public static bool TryStrToConvUnit(string AText, out double AValue, [TConvType] out ushort AType)
	{
		bool parsed = false;
		AValue = 0.0;
		AType = 0;
		AText = Elrevia.Vcl.Units.SysUtils.TrimLeft(AText);
		int spacePos = Elrevia.Delphi.Units.System.Pos(" ", AText);
		if (spacePos > 0)
		{
			double number;
			parsed = Elrevia.Vcl.Units.SysUtils.TryStrToFloat(Elrevia.Delphi.Units.System.Copy(AText, 1, spacePos - 1), out number);
			if (parsed)
			{
				string description = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(AText, spacePos + 1, System.Int32.MaxValue));
				// The lookup ignores case and searches all families, so a description registered
				// in two families fails to parse.
				parsed = Elrevia.Delphi.Units.System.CompareStr(description, "") != 0 && DescriptionToConvType(description, out AType);
				if (parsed)
				{
					AValue = number;
				} // if
			} // if
		} // if
		return parsed;
	} // TryStrToConvUnit

	public static string ConvUnitToStr([In] double AValue, [TConvType] [In] ushort AType)
	{
		// An unknown type does not raise an error; its placeholder description is printed instead.
		// With the default format, number and description are separated by a space, which is what
		// TryStrToConvUnit splits on.
		return Elrevia.Vcl.Units.SysUtils.Format(GConvUnitToStrFmt, new object [] { AValue, ConvTypeToDescription(AType) });
	} // ConvUnitToStr

	/// <summary>
	/// Counts the matches, allocates an array of exactly that size, then fills it in a second pass
	/// under the same read lock, so both passes see the same list. Ids come out in ascending order,
	/// and a family with no types gives an empty array.
	/// </summary>
	public static void GetConvTypes([TConvFamily] [In] ushort AFamily, out ushort [] ATypes)
	{
		ConvTypeSync.BeginRead();
		try
		{
			int found = 0;
			int count = ConvTypeList != null ? ConvTypeList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvTypeList[i] != null && ConvTypeList[i].ConvFamily == AFamily)
				{
					found++;
				} // if
			} // for
			ATypes = new ushort[found];
			found = 0;
			count = ConvTypeList != null ? ConvTypeList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvTypeList[i] != null && ConvTypeList[i].ConvFamily == AFamily)
				{
					ATypes[found] = ConvTypeList[i].ConvType;
					found++;
				} // if
			} // for
		}
		finally
		{
			ConvTypeSync.EndRead();
		} // try
	} // GetConvTypes

	/// <summary>
	/// Same two-pass scheme as GetConvTypes, over every registered family.
	/// </summary>
	public static void GetConvFamilies(out ushort [] AFamilies)
	{
		ConvFamilySync.BeginRead();
		try
		{
			int found = 0;
			int count = ConvFamilyList != null ? ConvFamilyList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvFamilyList[i] != null)
				{
					found++;
				} // if
			} // for
			AFamilies = new ushort[found];
			found = 0;
			count = ConvFamilyList != null ? ConvFamilyList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvFamilyList[i] != null)
				{
					AFamilies[found] = ConvFamilyList[i].ConvFamily;
					found++;
				} // if
			} // for
		}
		finally
		{
			ConvFamilySync.EndRead();
		} // try
	} // GetConvFamilies

	/// <summary>
	/// Never throws: id 0 gets the illegal-type text, a registered id its description, and any
	/// other id a hex-prefixed placeholder.
	/// </summary>
	public static string ConvTypeToDescription([TConvType] [In] ushort AType)
	{
		if (AType == CIllegalConvType)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIllegalType");
		} // if
		TConvTypeInfo info;
		if (GetConvTypeInfo(AType, out info))
		{
			return info.Description;
		}
		else
		{
			return Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AType });
		} // if
	} // ConvTypeToDescription

	/// <summary>
	/// Same three cases as ConvTypeToDescription, applied to family ids.
	/// </summary>
	public static string ConvFamilyToDescription([TConvFamily] [In] ushort AFamily)
	{
		if (AFamily == CIllegalConvFamily)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvIllegalFamily");
		} // if
		TConvFamilyInfo info;
		if (GetConvFamilyInfo(AFamily, out info))
		{
			return info.Description;
		}
		else
		{
			return Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SConvUnknownDescriptionWithPrefix"), new object [] { Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, AFamily });
		} // if
	} // ConvFamilyToDescription

	/// <summary>
	/// Matching ignores case. A description found in more than one family gives false instead of
	/// choosing one.
	/// </summary>
	public static bool DescriptionToConvType([In] string ADescription, [TConvType] out ushort AType)
	{
		bool found = false;
		AType = 0;
		ConvTypeSync.BeginRead();
		try
		{
			int count = ConvTypeList != null ? ConvTypeList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvTypeList[i] != null && Elrevia.Vcl.Units.SysUtils.SameText(ADescription, ConvTypeList[i].Description))
				{
					if (found)
					{
						// The description is ambiguous across families
						found = false;
						Elrevia.Delphi.Units.System.CurrentException = null;
						break;
					} // if
					AType = (System.UInt16) i;
					found = true;
				} // if
			} // for
		}
		finally
		{
			ConvTypeSync.EndRead();
		} // try
		return found;
	} // DescriptionToConvType

	/// <summary>
	/// Returns the first case-insensitive match within AFamily only; RegisterConversionType uses it
	/// to reject duplicates per family.
	/// </summary>
	public static bool DescriptionToConvType([TConvFamily] [In] ushort AFamily, [In] string ADescription, [TConvType] out ushort AType)
	{
		bool found = false;
		AType = 0;
		ConvTypeSync.BeginRead();
		try
		{
			int count = ConvTypeList != null ? ConvTypeList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvTypeList[i] != null && ConvTypeList[i].ConvFamily == AFamily && Elrevia.Vcl.Units.SysUtils.SameText(ADescription, ConvTypeList[i].Description))
				{
					AType = (System.UInt16) i;
					found = true;
					break;
				} // if
			} // for
		}
		finally
		{
			ConvTypeSync.EndRead();
		} // try
		return found;
	} // DescriptionToConvType

	/// <summary>
	/// Returns the first registered family whose description matches, ignoring case.
	/// </summary>
	public static bool DescriptionToConvFamily([In] string ADescription, [TConvFamily] out ushort AFamily)
	{
		bool found = false;
		AFamily = 0;
		ConvFamilySync.BeginRead();
		try
		{
			int count = ConvFamilyList != null ? ConvFamilyList.Length : 0;
			for (int i = 0; i < count; i++)
			{
				if (ConvFamilyList[i] != null && Elrevia.Vcl.Units.SysUtils.SameText(ADescription, ConvFamilyList[i].Description))
				{
					AFamily = (System.UInt16) i;
					found = true;
					break;
				} // if
			} // for
		}
		finally
		{
			ConvFamilySync.EndRead();
		} // try
		return found;
	} // DescriptionToConvFamily

	/// <summary>
	/// Forces the class constructors of the units this code calls to run first, then registers
	/// Finalization and creates the synchronizers. Static field initializers run before this body,
	/// so the constants and the format string are already set.
	/// </summary>
	static Unit()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
		Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
		InitializeUnit();
	}

	/// <summary>
	/// Id 0 is never handed out, because both counters are incremented before use, so 0 can mark
	/// the illegal family and type.
	/// </summary>
	public static readonly ushort CIllegalConvFamily = 0;

	public static readonly ushort CIllegalConvType = 0;

	/// <summary>
	/// A public, writable format shared by every ConvUnitToStr call. Any replacement must still
	/// take a float followed by a string.
	/// </summary>
	public static string GConvUnitToStrFmt = "%f %s";

	/// <summary>
	/// The lists are freed while the synchronizers still exist, because FreeConversionLists locks
	/// them. The synchronizers are freed afterwards.
	/// </summary>
	public static void Finalization()
	{
		try
		{
			FreeConversionLists();
			// The field is copied into an object local, because FreeAndNil takes a ref object, and
			// the result is written back into the field.
			object familySync = ConvFamilySync;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref familySync);
			ConvFamilySync = familySync as SysUtils.TMultiReadExclusiveWriteSynchronizer;
			object typeSync = ConvTypeSync;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref typeSync);
			ConvTypeSync = typeSync as SysUtils.TMultiReadExclusiveWriteSynchronizer;
		}
		finally
		{
		} // try
	} // Finalization

	/// <summary>
	/// Called by the static constructor; each call replaces both synchronizers with new ones.
	/// </summary>
	public static void InitializeUnit()
	{
		ConvFamilySync = new SysUtils.TMultiReadExclusiveWriteSynchronizer();
		ConvTypeSync = new SysUtils.TMultiReadExclusiveWriteSynchronizer();
	} // InitializeUnit

} /* Unit */

} /* Elrevia.Vcl.ConvUtils */
