/*
 * Holds one double column value cached per row generation. Getters refetch from the row only when
 * FGeneration differs from the row's generation, and setters store the value locally, mark it
 * pending and notify the row through ValueSet. Every typed accessor is routed through GetDouble or
 * SetDouble. Integer getters round first and throw OverflowException when the rounded value is
 * outside the long range. GetAsSingle rejects results that become infinite or NaN as a float.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using FMTBcd = Elrevia.Vcl.Units.FMTBcd;
using TBcd = Elrevia.Vcl.TBcd;

namespace ZaldeTix
{
  [TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public class TDBXDoubleValue : TDBXWritableValue
  {
    internal double FDouble;
    internal override void SetRowValue()
    {
      FDbxRow.SetDouble(this, FDouble);
    }
    /// <summary>
    /// Copies this value into another row, and a null value stays null there instead of being
    /// written as 0.
    /// </summary>
    internal override void CopyRowValue(TDBXRow Row)
    {
      if (IsNull())
        Row.SetNull(this);
      else
        Row.SetDouble(this, GetDouble());
    }
    public override bool IsNull()
    {
      if (FDbxRow != null)
        if (FGeneration != FDbxRow.Generation)
        {
          // The value and the null flag are fetched together, so a following GetDouble in the same
          // generation returns FDouble without another row call.
          FDbxRow.GetDouble(this, ref FDouble, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      return (int)FIsNull != 0;
    }

    public override double GetDouble()
    {
      if (FDbxRow != null)
        if (FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetDouble(this, ref FDouble, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      return FDouble;
    }
    public override void SetDouble([In] double Value)
    {
      FIsNull = (LongBool)0;
      FDouble = Value;
      FSetPending = true;
      if (FDbxRow != null)
      {
        FGeneration = FDbxRow.Generation;
        FDbxRow.ValueSet(this);
      }
    }
    protected internal override string GetAsString()
    {
      return SysUtils.FloatToStr(GetDouble());
    }
    protected internal override bool GetAsBoolean()
    {
      // Any non-zero value counts as true, and so does NaN, because NaN != 0 holds.
      return (GetDouble() != 0);
    }
    protected internal override byte GetAsUInt8()
    {
      // Math.Round rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4. The checked cast throws
      // for NaN, for infinities and for values beyond the long range.
      return (byte)checked((long)Math.Round(GetDouble()));
    }
    protected internal override sbyte GetAsInt8()
    {
      return (sbyte)checked((long)Math.Round(GetDouble()));
    }
    protected internal override ushort GetAsUInt16()
    {
      return (ushort)checked((long)Math.Round(GetDouble()));
    }
    protected internal override short GetAsInt16()
    {
      return (short)checked((long)Math.Round(GetDouble()));
    }
    protected internal override int GetAsInt32()
    {
      return (int)checked((long)Math.Round(GetDouble()));
    }
    protected internal override long GetAsInt64()
    {
      return checked((long)Math.Round(GetDouble()));
    }
    protected internal override float GetAsSingle()
    {
      // A double above float range, such as 1e300, becomes infinity here and is rejected. A NaN
      // input is rejected as well.
      float result = (float)GetDouble();
      if (float.IsInfinity(result) || float.IsNaN(result))
        throw new OverflowException();
      return result;
    }
    protected internal override double GetAsDouble()
    {
      return GetDouble();
    }
    protected internal override TBcd GetAsBcd()
    {
      TBcd result = default(TBcd);
      result.__Initialize__();
      result = FMTBcd.DoubleToBcd(GetDouble());
      result.__nc8d204cec111633a37a5c28c();
      return result;
    }
    protected internal override void SetAsString([In] string Value)
    {
      // Text that cannot be parsed stores 0.0 instead of raising an error.
      SetDouble(SysUtils.StrToFloatDef(Value, 0.0));
    }
    protected internal override void SetAsBoolean([In] bool Value)
    {
      // Stores true as 1 and false as 0, which GetAsBoolean maps back because it treats any
      // non-zero as true.
      SetDouble((Value) ? 1 : 0);
    }
    protected internal override void SetAsUInt8([In] byte Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsInt8([In] sbyte Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsUInt16([In] ushort Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsInt16([In] short Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsInt32([In] int Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsInt64([In] long Value)
    {
      // Longs beyond 2^53 lose precision in this conversion: 2^53 + 1 is stored as 2^53.
      double converted = Value;
      if (double.IsInfinity(converted) || double.IsNaN(converted))
        throw new OverflowException();
      SetDouble(converted);
    }
    protected internal override void SetAsSingle([In] float Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsDouble([In] double Value)
    {
      SetDouble(Value);
    }
    protected internal override void SetAsBcd([In] TBcd Value)
    {
      SetDouble(FMTBcd.BcdToDouble(Value));
    }
    public override void SetValue([In] TDBXValue Value)
    {
      // The source's null state is carried over, and otherwise its value is read through its own
      // GetDouble.
      if (Value.IsNull())
        SetNull();
      else
        SetDouble(Value.GetDouble());
    }
    public override short Compare(TDBXValue Other)
    {
      // If either side is NaN, both tests fail and the result is 1.
      if (AsDouble == Other.AsDouble)
        return 0;
      else if (AsDouble < Other.AsDouble)
        return -1;
      else
        return 1;
    }
    static TDBXDoubleValue()
    {
      // Forces the DBXCommon unit's class initializer to run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
    protected internal TDBXDoubleValue(TDBXValueType ValueType) : base(ValueType)
    {
    }
  }
}
