/*
 * Represents a quantity as a number tagged with a unit type code, built from a value and type,
 * from a parsed string, or from an arbitrary object through FromObject. Arithmetic and comparisons
 * between two quantities go through ConvUtils helpers that reconcile the two units, and each
 * result keeps the left operand's unit. Scalar operations and negation work on the raw Value and
 * reject infinite or NaN results. The IConvertible members round Value to the nearest integer and
 * range-check it, ignoring the unit, except ToDateTime, which first converts time-family values.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.Convert
{
  using Elrevia.Vcl.ConvUtils;
  using ConvUtils = Elrevia.Vcl.ConvUtils.Unit;
  using StdConvs = Elrevia.Vcl.StdConvs.Unit;
  using SysUtils = Elrevia.Vcl.Units.SysUtils;
  using RTLConsts = Elrevia.Vcl.Units.RTLConsts;
  using Math = System.Math;

  /// <summary>
  /// Pack = 1 lays the 8-byte Value and the 2-byte ConvType out back to back with no padding
  /// between them.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  [TUnitName("Elrevia.Vcl.Convert")]
  public struct TConvert : IComparable, IConvertible
  {
    /// <summary>
    /// Magnitude expressed in the unit named by ConvType; nothing normalizes it to a base unit.
    /// </summary>
    public double Value;
    /// <summary>
    /// Unit code passed to every ConvUtils call; a value equal to ConvUtils.CIllegalConvType marks
    /// the quantity as empty.
    /// </summary>
    public ushort ConvType;

    /// <summary>
    /// Stores both arguments as given, without checking that AType is a registered unit.
    /// </summary>
    public static TConvert From(
      [In] double AValue,
      [In, TConvType] ushort AType)
    {
      TConvert result;
      result.ConvType = AType;
      result.Value = AValue;

      return result;
    }

    public static TConvert From([In] string AValue)
    {
      TConvert result = default;

      // TryStrToConvUnit writes the parsed number and unit straight into the result's fields; a
      // failed parse is reported through InvalidCastError with the not-a-conversion-string
      // resource message.
      if (!ConvUtils.TryStrToConvUnit(AValue, out result.Value, out result.ConvType))
      {
        DelphiSystem.InvalidCastError(DelphiSystem.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SNotAConversionString"));
      }

      return result;
    }

    public bool IsEmpty()
    {
      bool result;

      // Only the unit code decides emptiness; Value is not looked at.
      result = ConvType == ConvUtils.CIllegalConvType;
      return result;
    }

    public string TypeName()
    {
      string result;

      result = ConvUtils.ConvTypeToDescription(ConvType);
      return result;
    }

    [return: TConvFamily]
    public ushort Family()
    {
      ushort result;

      result = ConvUtils.ConvTypeToFamily(ConvType);

      return result;
    }

    public string FamilyName()
    {
      string result;

      // Maps unit to family, then family to its description.
      result = ConvUtils.ConvFamilyToDescription(ConvUtils.ConvTypeToFamily(ConvType));
      return result;
    }

    public static int Compare([In] TConvert ALeft, [In] TConvert ARight)
    {
      // The value relationship is narrowed through sbyte so callers get a plain signed int,
      // negative, zero or positive, in the order CompareTo needs.
      return (sbyte)ConvUtils.ConvUnitCompareValue(ALeft.Value, ALeft.ConvType, ARight.Value,
        ARight.ConvType);
    }

    /// <summary>
    /// Delegates to the unit-aware == operator, so two quantities with different numbers in
    /// different units can be equal.
    /// </summary>
    public static bool Equals([In] TConvert Left, [In] TConvert Right) => Left == Right;

    public override bool Equals(object AValue)
    {
      // Only boxed TConvert values can match; unlike CompareTo, other objects are not run through
      // FromObject and simply give false.
      return AValue is TConvert && (this == (TConvert)AValue);
    }

    public override string ToString() => ToString(null);

    public int CompareTo(object ARight)
    {
      int result;
      TConvert Rtmp;

      if (ARight is TConvert)
      {
        Rtmp = (TConvert)ARight;
      }
      else
      {
        // Any other object is coerced first: DateTime values become days, other objects are parsed
        // from their string form, and null reaches the invalid-cast error.
        Rtmp = FromObject(ARight);
      }
      result = Compare(this, Rtmp);

      return result;
    }

    public TypeCode GetTypeCode()
    {
      TypeCode result;

      result = TypeCode.Object;

      return result;
    }

    public bool ToBoolean(IFormatProvider AProvider)
    {
      // Any nonzero Value is true whatever the unit; NaN also counts as true because NaN != 0.
      return Value != 0;
    }

    public byte ToByte(IFormatProvider AProvider)
    {
      byte result;
      long Tmp;

      // Math.Round rounds halves to even (2.5 gives 2, 3.5 gives 4), and the checked cast throws
      // OverflowException outside the long range. Casting to ulong makes negatives huge, so -1
      // becomes 18446744073709551615 and fails the test against 255.
      Tmp = checked((long)Math.Round(Value));
      if ((ulong)Tmp > Byte.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = unchecked((byte)Tmp);

      return result;
    }

    public DateTime ToDateTime(IFormatProvider AProvider)
    {
      DateTime result;
      double Tmp;

      Tmp = Value;
      // Only time-family values pass through ConvertFrom before being read as an OLE Automation
      // date in days; other families use the raw number directly.
      if (Family() == StdConvs.cbTime)
      {
        Tmp = ConvUtils.ConvertFrom(ConvType, Tmp);
      }
      result = DateTime.FromOADate(Tmp);

      return result;
    }

    public decimal ToDecimal(IFormatProvider AProvider)
    {
      decimal result;

      // The explicit double-to-decimal cast throws OverflowException for NaN, infinity or
      // magnitudes beyond decimal's range.
      result = (decimal)Value;

      return result;
    }

    public double ToDouble(IFormatProvider AProvider)
    {
      return Value;
    }

    public short ToInt16(IFormatProvider AProvider)
    {
      short result;
      long Tmp;

      Tmp = checked((long)Math.Round(Value));
      // Adding 32768 shifts the valid range -32768..32767 onto 0..65535; anything outside lands
      // above 65535 or goes negative and wraps to a huge ulong, e.g. -32769 + 32768 = -1.
      if ((ulong)(Tmp + Int16.MaxValue + 1) > UInt16.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = unchecked((short)Tmp);

      return result;
    }

    public int ToInt32(IFormatProvider AProvider)
    {
      int result;
      long Tmp;

      Tmp = checked((long)Math.Round(Value));
      // Same shift as ToInt16 with 2147483648, mapping the Int32 range onto 0..UInt32.MaxValue.
      if ((ulong)(Tmp + Int32.MaxValue + 1) > UInt32.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = (int)Tmp;

      return result;
    }

    public long ToInt64(IFormatProvider AProvider)
    {
      long result;

      // Only the checked long cast bounds this result.
      result = checked((long)Math.Round(Value));

      return result;
    }

    public sbyte ToSByte(IFormatProvider AProvider)
    {
      sbyte result;
      long Tmp;

      Tmp = checked((long)Math.Round(Value));
      // Shift by 128 maps -128..127 onto 0..255 before the unsigned compare.
      if ((ulong)(Tmp + SByte.MaxValue + 1) > Byte.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = unchecked((sbyte)Tmp);

      return result;
    }

    public float ToSingle(IFormatProvider AProvider)
    {
      float result;
      float Tmp;

      // Values past float's range become infinity on the cast, and those, like a NaN Value, are
      // rejected.
      Tmp = (float)Value;
      if (float.IsInfinity(Tmp) || float.IsNaN(Tmp))
      {
        throw new OverflowException();
      }
      result = Tmp;

      return result;
    }

    /// <summary>
    /// Produces the number formatted with AProvider, a space, then the unit's description.
    /// </summary>
    public string ToString(IFormatProvider AProvider) =>
      SysUtils.Format("%s %s", new object[] { global::System.Convert.ToString(Value, AProvider),
        TypeName() });

    public ushort ToUInt16(IFormatProvider AProvider)
    {
      ushort result;
      long Tmp;

      Tmp = checked((long)Math.Round(Value));
      // The ulong cast turns negatives into huge numbers, so they fail the same compare as values
      // above 65535.
      if ((ulong)Tmp > UInt16.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = unchecked((ushort)Tmp);

      return result;
    }

    public uint ToUInt32(IFormatProvider AProvider)
    {
      uint result;
      long Tmp;

      Tmp = checked((long)Math.Round(Value));
      if ((ulong)Tmp > UInt32.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      result = (uint)Tmp;

      return result;
    }

    public ulong ToUInt64(IFormatProvider AProvider)
    {
      ulong result;

      // Convert.ToUInt64 rounds halves to even and throws OverflowException for negatives or
      // values too large.
      result = global::System.Convert.ToUInt64(Value);

      return result;
    }

    public char ToChar(IFormatProvider AProvider)
    {
      char result;

      // Takes the first character of the formatted text, so this is the leading digit or a '-'
      // sign, not a character code.
      result = ToString(AProvider)[0];

      return result;
    }

    public object ToType(Type AType, IFormatProvider AProvider)
    {
      object result;

      // Starts as the boxed quantity itself; Empty gives null, and codes without a case, such as
      // DBNull, throw.
      result = this;
      switch (Type.GetTypeCode(AType))
      {
        case TypeCode.Empty:
          result = null;
          break;
        case TypeCode.Boolean:
          result = ToBoolean(AProvider);
          break;
        case TypeCode.Char:
          result = ToChar(AProvider);
          break;
        case TypeCode.SByte:
          result = ToSByte(AProvider);
          break;
        case TypeCode.Byte:
          result = ToByte(AProvider);
          break;
        case TypeCode.Int16:
          result = ToInt16(AProvider);
          break;
        case TypeCode.UInt16:
          result = ToUInt16(AProvider);
          break;
        case TypeCode.Int32:
          result = ToInt32(AProvider);
          break;
        case TypeCode.UInt32:
          result = ToUInt32(AProvider);
          break;
        case TypeCode.Int64:
          result = ToInt64(AProvider);
          break;
        case TypeCode.UInt64:
          result = ToUInt64(AProvider);
          break;
        case TypeCode.Single:
          result = ToSingle(AProvider);
          break;
        case TypeCode.Double:
          result = ToDouble(AProvider);
          break;
        case TypeCode.Decimal:
          result = ToDecimal(AProvider);
          break;
        case TypeCode.DateTime:
          result = ToDateTime(AProvider);
          break;
        case TypeCode.String:
          result = ToString(AProvider);
          break;
        case TypeCode.Object:
          // Succeeds only when AType can hold the boxed struct, such as TConvert, object or an
          // interface it implements.
          if (AType.IsInstanceOfType(this))
          {
            result = this;
          }
          else
          {
            throw new InvalidCastException();
          }
          break;
        default:
          throw new InvalidCastException();
      }

      return result;
    }

    public static TConvert FromObject(object AObject)
    {
      TConvert result = default;

      if (AObject == null)
      {
        DelphiSystem.InvalidCastError(DelphiSystem.LoadResString(typeof(DelphiSystem), "Elrevia.Delphi.System:SInvalidCastString"));
      }
      else if (AObject is TConvert)
      {
        result = (TConvert)AObject;
      }
      else if (AObject is DateTime)
      {
        // DateTime becomes its OLE Automation day count tagged with tuDays.
        result = From(((DateTime)AObject).ToOADate(), StdConvs.tuDays);
      }
      else if (AObject is TDateTime)
      {
        result = From((double)(TDateTime)AObject, StdConvs.tuDays);
      }
      else
      {
        // Everything else is turned into a string and parsed by From(string), so it must read as a
        // number with a unit.
        result = From(Elrevia.Vcl.Variants.VariantHelper.ToStr(AObject, ""));
      }

      return result;
    }

    [return: Extended]
    public static implicit operator double([In] TConvert AValue) =>
      AValue.Value;

    [SpecialName]
    public static TConvert op_Implicit([In, Variant] object AValue) =>
      FromObject(AValue);

    [SpecialName]
    public static long op_Trunc([In] TConvert AValue) => DelphiSystem.Trunc(AValue.Value);

    [SpecialName]
    public static long op_Round([In] TConvert AValue)
    {
      long Result;
      // Rounds halves to even, then a checked cast throws OverflowException outside the long
      // range.
      Result = checked((long)Math.Round(AValue.Value));
      return Result;
    }
    public static TConvert operator -([In] TConvert AValue)
    {
      TConvert Result;
      Result.Value = -AValue.Value;
      // Negating a finite number stays finite, so this check only trips when Value was already
      // infinite or NaN.
      if (double.IsInfinity(Result.Value) || double.IsNaN(Result.Value))
      {
        throw new OverflowException();
      }
      Result.ConvType = AValue.ConvType;
      return Result;
    }
    public static TConvert operator +([In] TConvert ALeft, [In] TConvert ARight)
    {
      TConvert Result;
      // ConvUnitInc adds the right quantity in terms of the left's unit, and the sum keeps the
      // left's unit.
      Result.Value = ConvUtils.ConvUnitInc(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType);
      Result.ConvType = ALeft.ConvType;
      return Result;
    }
    public static TConvert operator -([In] TConvert ALeft, [In] TConvert ARight)
    {
      TConvert Result;
      // Subtraction mirrors addition through ConvUnitDec; the result keeps the left operand's
      // unit.
      Result.Value = ConvUtils.ConvUnitDec(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType);
      Result.ConvType = ALeft.ConvType;
      return Result;
    }
    public static TConvert operator *([In] TConvert ALeft, double ARight)
    {
      TConvert Result;
      // Scales only the number; an overflow such as 1e308 * 10 becomes infinity and is rejected.
      Result.Value = ALeft.Value * ARight;
      if (double.IsInfinity(Result.Value) || double.IsNaN(Result.Value))
      {
        throw new OverflowException();
      }
      Result.ConvType = ALeft.ConvType;
      return Result;
    }
    public static TConvert operator /([In] TConvert ALeft, double ARight)
    {
      TConvert Result;
      // Division by zero yields infinity, or NaN for 0 / 0, so it surfaces as OverflowException
      // rather than DivideByZeroException.
      Result.Value = ALeft.Value / ARight;
      if (double.IsInfinity(Result.Value) || double.IsNaN(Result.Value))
      {
        throw new OverflowException();
      }
      Result.ConvType = ALeft.ConvType;
      return Result;
    }
    public static double operator /([In] TConvert ALeft, [In] TConvert ARight)
    {
      double Result;
      // Converts the right quantity into the left's unit and returns a unitless ratio: 3 units
      // against an equivalent of 1.5 in that unit gives 2.
      Result = ALeft.Value / ConvUtils.Convert(ARight.Value, ARight.ConvType, ALeft.ConvType);
      if (double.IsInfinity(Result) || double.IsNaN(Result))
      {
        throw new OverflowException();
      }
      return Result;
    }
    [SpecialName]
    public static TConvert op_IntDivide([In] TConvert ALeft, double ARight)
    {
      TConvert Result;
      // The quotient is truncated toward zero and kept in the left's unit, so 7 divided by 2
      // stores 3; no infinity or NaN check is made here.
      Result.Value = (double)DelphiSystem.Trunc(ALeft.Value / ARight);
      Result.ConvType = ALeft.ConvType;
      return Result;
    }
    [SpecialName]
    public static int op_IntDivide([In] TConvert ALeft, [In] TConvert ARight)
    {
      int Result;
      long Tmp;
      // Truncation goes toward zero on the converted ratio, so 7.9 gives 7 and -7.9 gives -7.
      Tmp = DelphiSystem.Trunc(ALeft.Value / ConvUtils.Convert(ARight.Value, ARight.ConvType, ALeft.ConvType));
      // The right operand is first converted into the left operand's unit, then the same
      // shifted compare keeps the result within Int32.
      if ((ulong)(Tmp + Int32.MaxValue + 1) > UInt32.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      Result = (int)Tmp;
      return Result;
    }

    /// <summary>
    /// Equality converts between units inside ConvUnitSameValue, and != is its plain negation.
    /// </summary>
    public static bool operator ==([In] TConvert ALeft, [In] TConvert ARight) => ConvUtils.ConvUnitSameValue(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType);
    public static bool operator !=([In] TConvert ALeft, [In] TConvert ARight) => !(ALeft == ARight);
    public static bool operator <([In] TConvert ALeft, [In] TConvert ARight)
    {
      // True only when the relationship is exactly MinValue, i.e. left less than right.
      return ConvUtils.ConvUnitCompareValue(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType) ==
        TValueRelationship.MinValue;
    }
    public static bool operator <=([In] TConvert ALeft, [In] TConvert ARight)
    {
      // Expressed as "not greater", so equal quantities also pass.
      return ConvUtils.ConvUnitCompareValue(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType) !=
        TValueRelationship.MaxValue;
    }
    public static bool operator >([In] TConvert ALeft, [In] TConvert ARight)
    {
      // True only when the relationship is MaxValue, i.e. left greater than right.
      return ConvUtils.ConvUnitCompareValue(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType) ==
        TValueRelationship.MaxValue;
    }
    public static bool operator >=([In] TConvert ALeft, [In] TConvert ARight)
    {
      bool Result;
      // Expressed as "not less", so equal quantities also pass.
      Result = ConvUtils.ConvUnitCompareValue(ALeft.Value, ALeft.ConvType, ARight.Value, ARight.ConvType) !=
        TValueRelationship.MinValue;
      return Result;
    }
    public static implicit operator int([In] TConvert AValue)
    {
      int Result;
      long Tmp;
      // Same rounding and shifted Int32 range check as ToInt32, so this implicit conversion can
      // throw.
      Tmp = checked((long)Math.Round(AValue.Value));
      if ((ulong)(Tmp + Int32.MaxValue + 1) > UInt32.MaxValue)
      {
        throw DelphiSystem.CastingOverflowError();
      }
      Result = (int)Tmp;
      return Result;
    }
    public static implicit operator long([In] TConvert AValue)
    {
      long Result;
      // Rounds halves to even, then a checked cast throws OverflowException beyond the long range;
      // the unit is dropped.
      Result = checked((long)Math.Round(AValue.Value));
      return Result;
    }
    public TConvert AsType([In, TConvType] ushort AType)
    {
      TConvert Result;
      // Converts the magnitude from the current unit into AType; the receiver is a struct and is
      // left unchanged.
      Result.Value = ConvUtils.Convert(Value, ConvType, AType);
      Result.ConvType = AType;
      return Result;
    }
  }
}
