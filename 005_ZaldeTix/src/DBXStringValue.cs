/*
 * Holds one database column value in one of four typed forms: wide string, boolean, unsigned byte
 * and signed byte. Each form converts to and from the other scalar, BCD and date/time types. The
 * boolean and byte classes keep a cached field plus a null flag. When attached to a row, they
 * refresh that cache whenever the row's Generation differs from the one last seen. SetBoolean,
 * SetUInt8 and SetInt8 each clear the null flag, mark the value pending, stamp the current
 * generation and report to the row through ValueSet, while the range-checked byte setters hand
 * out-of-range input to the base class. The string class routes every typed getter through
 * GetWideString and every typed setter through SetWideString, using the default formatter for BCD
 * and date/time text.
 */
#pragma warning disable 109

namespace ZaldeTix
{
    using System;
    using System.Data;

    using String = System.String;

    using Elrevia.Vcl.Units;


    using Elrevia.Delphi.Units;

    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    using ZaldeTix.Units;

    using System.Runtime.InteropServices;


    /// <summary>
    /// String-backed value: every typed read parses the text returned by GetWideString and every
    /// typed write formats its argument into text for SetWideString, so conversions in both
    /// directions meet in those two methods.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")] 
    public class TDBXWideStringValue : TDBXWritableValue
    {
      internal String FWideString;
      /// <summary>
      /// Reader for bytes held beyond the string itself; owned by this object, replaced in
      /// SetOverflowBytes, freed in Dispose and handed out as the stream reader.
      /// </summary>
      internal TDBXByteStreamReader FOverFlowBytes;

      internal override void UpdateType()
      {
      }

      /// <summary>
      /// Frees the reader currently held before keeping the new one, so ownership of the argument
      /// passes to this object and the caller must not free it afterwards.
      /// </summary>
      internal void SetOverflowBytes([In] TDBXByteStreamReader OverFlowBytes)
      {
        // FreeAndNil takes an object by reference, so the typed field goes through a temporary,
        // and the field then takes back whatever the call leaves in that temporary.
        object LTemp = FOverFlowBytes;
        SysUtils.FreeAndNil(ref LTemp);
        FOverFlowBytes = LTemp as TDBXByteStreamReader;
        FOverFlowBytes = OverFlowBytes;
      }

      /// <summary>
      /// Exposes the overflow reader as this value's stream reader; it stays null until
      /// SetOverflowBytes has stored one.
      /// </summary>
      internal override TDBXStreamReader GetStreamReader()
      {
        TDBXStreamReader result = FOverFlowBytes;
        return result;
      }

      /// <summary>
      /// Disposed_ guards the body so a second call neither frees the reader again nor repeats the
      /// base cleanup.
      /// </summary>
      [TIdentifier("Destroy")] 
      public override void Dispose()
      {
        if (!Disposed_)
        {
          // The reader is released before base.Dispose runs, and the flag is set only after both
          // steps have finished.
          object LTemp = FOverFlowBytes;
          SysUtils.FreeAndNil(ref LTemp);
          FOverFlowBytes = LTemp as TDBXByteStreamReader;
          base.Dispose();
          Disposed_ = true;
        }
      }

      public override bool IsNull()
      {
        bool result = true;
        return result;
      }

      public override String GetWideString()
      {
        String result = "";
        return result;
      }

      protected internal override String GetAsString()
      {
        // Text conversion needs no parsing; the stored string is passed straight through.
        String result = GetWideString();
        return result;
      }

      protected internal override bool GetAsBoolean()
      {
        // Only text equal to True by CompareStr yields true; False, an empty string or any other
        // text all yield false.
        bool result = Elrevia.Delphi.Units.System.CompareStr(GetWideString(), "True") == 0;
        return result;
      }

      protected internal override byte GetAsUInt8()
      {
        // Parses with 0 as the fallback; the byte cast has no range test, so in an unchecked
        // context text such as 300 becomes 44 (300 minus 256).
        byte result = (byte)SysUtils.StrToIntDef(GetWideString(), 0);
        return result;
      }

      protected internal override sbyte GetAsInt8()
      {
        // Same parse as the other integer getters; text such as 200 would narrow to -56.
        sbyte result = (sbyte)SysUtils.StrToIntDef(GetWideString(), 0);
        return result;
      }

      protected internal override ushort GetAsUInt16()
      {
        // The ushort cast narrows the parsed int; 70000 would become 4464 (70000 minus 65536).
        ushort result = (ushort)SysUtils.StrToIntDef(GetWideString(), 0);
        return result;
      }

      protected internal override short GetAsInt16()
      {
        short result = (short)SysUtils.StrToIntDef(GetWideString(), 0);
        return result;
      }

      protected internal override int GetAsInt32()
      {
        // Only the 32-bit getter passes the parsed result through without narrowing.
        int result = SysUtils.StrToIntDef(GetWideString(), 0);
        return result;
      }

      protected internal override long GetAsInt64()
      {
        // Uses the 64-bit parse so values beyond the Int32 range are read whole.
        long result = SysUtils.StrToInt64Def(GetWideString(), 0L);
        return result;
      }

      protected internal override float GetAsSingle()
      {
        // The parse yields a double; values beyond float range, such as 1e40, become infinity
        // after the cast and are turned into an OverflowException, as is NaN.
        float result = (float)SysUtils.StrToFloatDef(GetWideString(), 0.0);
        if (float.IsInfinity(result) || float.IsNaN(result))
          throw new global::System.OverflowException();
        return result;
      }

      protected internal override double GetAsDouble()
      {
        double result = SysUtils.StrToFloatDef(GetWideString(), 0.0);
        return result;
      }

      protected internal override Elrevia.Vcl.TBcd GetAsBcd()
      {
        Elrevia.Vcl.TBcd result = new Elrevia.Vcl.TBcd();
        result.__Initialize__();
        // A temporary BCD value with no value type receives the parsed text from the default
        // formatter, its BCD is read out, and the temporary is freed before returning.
        TDBXBcdValue LValue = new TDBXBcdValue(null);
        TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToBcd(GetWideString(), LValue);
        result = LValue.GetBcd();
        result.__InitializeWithFields__();
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXBcdValue;
        return result;
      }

      [return: TDBXDate]
      protected internal override int GetAsDate()
      {
        int result;
        // Same temporary-holder pattern as GetAsBcd: the formatter parses the text into a date
        // value, whose integer date is returned.
        var LValue = new TDBXDateValue(null);
        TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToDate(GetWideString(), LValue);
        result = LValue.GetDate();
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXDateValue;
        return result;
      }

      [return: TDBXTime]
      protected internal override int GetAsTime()
      {
        int result;
        // The formatter parses the text into a temporary time value, which is freed once its
        // integer time has been read.
        var LValue = new TDBXTimeValue(null);
        TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToTime(GetWideString(), LValue);
        result = LValue.GetTime();
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXTimeValue;
        return result;
      }

      protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsTimeStamp()
      {
        TSQLTimeStamp result;
        // Parses through a temporary timestamp value, which is freed after the timestamp has been
        // copied out.
        var LValue = new TDBXTimeStampValue(null);
        TDBXDefaultFormatter.GetDefaultDBXFormatter().StringToTimestamp(GetWideString(), LValue);
        result = LValue.GetTimeStamp();
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXTimeStampValue;
        return result;
      }

      protected internal override void SetAsString([In] String Value)
      {
        SetWideString(Value);
      }

      protected internal override void SetAsBoolean([In] bool Value)
      {
        // BoolToStr is called with true as its second argument; GetAsBoolean later compares the
        // stored text with True.
        SetWideString(SysUtils.BoolToStr(Value, true));
      }

      protected internal override void SetAsUInt8([In] byte Value)
      {
        // Each integer setter widens to int or long and stores decimal text, so reading back
        // through GetAsInt32 parses the same number.
        SetWideString(SysUtils.IntToStr((int)Value));
      }

      protected internal override void SetAsInt8([In] sbyte Value)
      {
        SetWideString(SysUtils.IntToStr((int)Value));
      }

      protected internal override void SetAsUInt16([In] ushort Value)
      {
        SetWideString(SysUtils.IntToStr((int)Value));
      }

      protected internal override void SetAsInt16([In] short Value)
      {
        SetWideString(SysUtils.IntToStr((int)Value));
      }

      protected internal override void SetAsInt32([In] int Value)
      {
        SetWideString(SysUtils.IntToStr(Value));
      }

      protected internal override void SetAsInt64([In] long Value)
      {
        SetWideString(SysUtils.IntToStr(Value));
      }

      protected internal override void SetAsSingle([In] float Value)
      {
        // The float is widened to double and formatted by the same routine as SetAsDouble.
        SetWideString(SysUtils.FloatToStr((double)Value));
      }

      protected internal override void SetAsDouble([In] double Value)
      {
        SetWideString(SysUtils.FloatToStr(Value));
      }

      protected internal override void SetAsBcd([In] Elrevia.Vcl.TBcd Value)
      {
        // Mirrors GetAsBcd: the argument is placed in a temporary BCD value so the default
        // formatter can turn it into text, and the temporary is freed after SetWideString.
        TDBXBcdValue LValue = new TDBXBcdValue(null);
        LValue.SetBcd(Value);
        SetWideString(TDBXDefaultFormatter.GetDefaultDBXFormatter().BcdToString(LValue));
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXBcdValue;
      }

      protected internal override void SetAsDate([In] [TDBXDate] int Value)
      {
        // The date, time and timestamp setters all wrap the argument in a temporary typed value
        // for the formatter, then free it after storing the text.
        var LValue = new TDBXDateValue(null);
        LValue.SetDate(Value);
        SetWideString(TDBXDefaultFormatter.GetDefaultDBXFormatter().DateToString(LValue));
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXDateValue;
      }

      protected internal override void SetAsTime([In] [TDBXTime] int Value)
      {
        TDBXTimeValue LValue = new TDBXTimeValue(null);
        LValue.SetTime(Value);
        SetWideString(TDBXDefaultFormatter.GetDefaultDBXFormatter().TimeToString(LValue));
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXTimeValue;
      }

      protected internal override void SetAsTimeStamp([In] Elrevia.Vcl.TSQLTimeStamp Value)
      {
        TDBXTimeStampValue LValue = new TDBXTimeStampValue(null);
        LValue.SetTimeStamp(Value);
        SetWideString(TDBXDefaultFormatter.GetDefaultDBXFormatter().TimestampToString(LValue));
        object LTemp = LValue;
        SysUtils.FreeAndNil(ref LTemp);
        LValue = LTemp as TDBXTimeStampValue;
      }

      public override void SetValue([In] TDBXValue Value)
      {
        // A null source makes this value null rather than storing text; otherwise a source of any
        // type is copied through its string form.
        if (Value.IsNull())
        {
          SetNull();
        }
        else
        {
          SetWideString(Value.GetAsString());
        }
      }

      public override bool EqualsValue(TDBXValue Other)
      {
        // Equality compares the two texts with CompareStr, while Compare below uses
        // AnsiCompareText on AsString, so the two tests run through different routines.
        bool result = Elrevia.Delphi.Units.System.CompareStr(GetWideString(), Other.GetWideString()) == 0;
        return result;
      }

      public override short Compare(TDBXValue Other)
      {
        // The int result of AnsiCompareText is narrowed to short.
        short result = (short)SysUtils.AnsiCompareText(AsString, Other.AsString);
        return result;
      }

      static TDBXWideStringValue()
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      }

      protected internal TDBXWideStringValue(TDBXValueType ValueType) : base(ValueType) {}
    }
} // ZaldeTix

namespace ZaldeTix
{
    using System;
    using System.Data;

    using String = System.String;

    using Elrevia.Vcl.Units;


    using Elrevia.Delphi.Units;

    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    using ZaldeTix.Units;

    using System.Runtime.InteropServices;


    /// <summary>
    /// Boolean value cached in FBoolean; when attached to a row it reads lazily from the row and
    /// writes back through SetRowValue, and the numeric and string conversions reduce to true or
    /// false.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")] 
    public class TDBXBooleanValue : TDBXWritableValue
    {
      /// <summary>
      /// Stored as -1 for true and 0 for false; any nonzero value reads as true.
      /// </summary>
      internal LongBool FBoolean;

      internal override void SetRowValue()
      {
        FDbxRow.SetBoolean(this, (int)FBoolean != 0);
      }

      /// <summary>
      /// Copies into another row; a null value becomes SetNull on that row instead of a stored
      /// false.
      /// </summary>
      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
        {
          Row.SetNull(this);
        }
        else
        {
          Row.SetBoolean(this, GetBoolean());
        }
      }

      public override bool IsNull()
      {
        // When attached to a row whose generation differs from the cached one, value and null flag
        // are fetched together and the generation is recorded, so later reads in the same
        // generation use the cache.
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetBoolean(this, ref FBoolean, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        bool result = (int)FIsNull != 0;
        return result;
      }

      public override bool GetBoolean()
      {
        // Same refresh as IsNull, so either call brings both cached fields up to date.
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetBoolean(this, ref FBoolean, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        bool result = (int)FBoolean != 0;
        return result;
      }

      /// <summary>
      /// Clears the null flag, stores the value and marks it pending before the row is told through
      /// ValueSet.
      /// </summary>
      public override void SetBoolean([In] bool Value)
      {
        FIsNull = (LongBool)0;
        FBoolean = (LongBool)(Value ? -1 : 0);
        FSetPending = true;
        if (FDbxRow != null)
        {
          // Without this stamp, a later GetBoolean would see a differing generation and reload the
          // row's older value over the one just set.
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override String GetAsString()
      {
        String result = SysUtils.BoolToStr(GetBoolean(), true);
        return result;
      }

      protected internal override bool GetAsBoolean()
      {
        bool result = GetBoolean();
        return result;
      }

      protected internal override byte GetAsUInt8()
      {
        byte result = (byte)GetAsInt16();
        return result;
      }

      protected internal override sbyte GetAsInt8()
      {
        sbyte result = (sbyte)GetAsInt16();
        return result;
      }

      protected internal override ushort GetAsUInt16()
      {
        ushort result = (ushort)GetAsInt16();
        return result;
      }

      protected internal override short GetAsInt16()
      {
        // True gives 1 and false gives 0; the smaller integer getters cast this result and the
        // wider ones widen it.
        short result = (sbyte)(GetBoolean() ? 1 : 0);
        return result;
      }

      protected internal override int GetAsInt32()
      {
        int result = GetAsInt16();
        return result;
      }

      protected internal override long GetAsInt64()
      {
        long result = GetAsInt16();
        return result;
      }

      protected internal override void SetAsString([In] String Value)
      {
        // Only text equal to False by CompareStr gives false; every other string, including an
        // empty string or 0, gives true.
        SetBoolean(Elrevia.Delphi.Units.System.CompareStr(Value, "False") != 0);
      }

      protected internal override void SetAsBoolean([In] bool Value)
      {
        SetBoolean(Value);
      }

      protected internal override void SetAsUInt8([In] byte Value)
      {
        // The narrower integer setters widen to int and go through SetAsInt32, where any nonzero
        // value means true.
        SetAsInt32((int)Value);
      }

      protected internal override void SetAsInt8([In] sbyte Value)
      {
        SetAsInt32((int)Value);
      }

      protected internal override void SetAsUInt16([In] ushort Value)
      {
        SetAsInt32((int)Value);
      }

      protected internal override void SetAsInt16([In] short Value)
      {
        SetAsInt32((int)Value);
      }

      protected internal override void SetAsInt32([In] int Value)
      {
        SetBoolean(Value != 0);
      }

      protected internal override void SetAsInt64([In] long Value)
      {
        // Nonzero 64-bit values, such as 2 or -1, are stored as true.
        SetBoolean(!(Value == 0L));
      }

      public override void SetValue([In] TDBXValue Value)
      {
        if (Value.IsNull())
        {
          SetNull();
        }
        else
        {
          // Non-null sources are converted through their own GetAsBoolean, so an unsigned byte
          // source holding 5 copies in as true.
          SetBoolean(Value.GetAsBoolean());
        }
      }

      public override bool EqualsValue(TDBXValue Other)
      {
        // Reads Other through GetBoolean directly rather than GetAsBoolean; the null flags are not
        // compared.
        bool result = GetBoolean() == Other.GetBoolean();
        return result;
      }

      public override short Compare(TDBXValue Other)
      {
        short result;
        // False orders before true: true against false gives 1, false against true gives -1, and
        // equal flags give 0.
        if (AsBoolean == Other.AsBoolean)
        {
          result = 0;
        }
        else
        {
          if (AsBoolean)
          {
            result = 1;
          }
          else
            result = -(1);
        }
        return result;
      }

      static TDBXBooleanValue()
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      }

      protected internal TDBXBooleanValue(TDBXValueType ValueType) : base(ValueType) {}
    }
} // ZaldeTix

namespace ZaldeTix
{
    using System;
    using System.Data;

    using String = System.String;

    using Elrevia.Vcl.Units;


    using Elrevia.Delphi.Units;

    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    using ZaldeTix.Units;

    using System.Runtime.InteropServices;


    /// <summary>
    /// Unsigned byte value with the same row cache scheme as the boolean class; setters that
    /// receive values outside 0 to 255 hand them to the base class instead of storing them.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")] 
    public class TDBXUInt8Value : TDBXWritableValue
    {
      /// <summary>
      /// Cached byte, valid for the row generation held in FGeneration while attached to a row.
      /// </summary>
      internal byte FUInt8;

      internal override void SetRowValue()
      {
        FDbxRow.SetUInt8(this, FUInt8);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
        {
          Row.SetNull(this);
        }
        else
        {
          Row.SetUInt8(this, GetUInt8());
        }
      }

      public override byte GetUInt8()
      {
        // Refreshes the byte and the null flag from the row only when the generation has moved on.
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetUInt8(this, ref FUInt8, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        byte result = FUInt8;
        return result;
      }

      public override bool IsNull()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetUInt8(this, ref FUInt8, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        bool result = (int)FIsNull != 0;
        return result;
      }

      /// <summary>
      /// Same order as SetBoolean: clear null, store, mark pending, stamp the generation, then
      /// notify the row.
      /// </summary>
      public override void SetUInt8([In] byte Value)
      {
        FIsNull = (LongBool)0;
        FUInt8 = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override sbyte GetAsInt8()
      {
        // No range test, so a stored 200 reads as -56.
        sbyte result = (sbyte)GetUInt8();
        return result;
      }

      protected internal override ushort GetAsUInt16()
      {
        ushort result = GetUInt8();
        return result;
      }

      protected internal override short GetAsInt16()
      {
        short result = GetUInt8();
        return result;
      }

      protected internal override int GetAsInt32()
      {
        int result = GetUInt8();
        return result;
      }

      protected internal override bool GetAsBoolean()
      {
        // Any nonzero byte is true.
        bool result = GetUInt8() != 0;
        return result;
      }

      protected internal override long GetAsInt64()
      {
        long result = (long)GetUInt8();
        return result;
      }

      protected internal override String GetAsString()
      {
        String result = SysUtils.IntToStr((int)GetUInt8());
        return result;
      }

      protected internal override float GetAsSingle()
      {
        float result = (float)GetUInt8();
        if (float.IsInfinity(result) || float.IsNaN(result))
          throw new global::System.OverflowException();
        return result;
      }

      protected internal override double GetAsDouble()
      {
        double result = GetUInt8();
        return result;
      }

      protected internal override Elrevia.Vcl.TBcd GetAsBcd()
      {
        Elrevia.Vcl.TBcd result = new Elrevia.Vcl.TBcd();
        result.__Initialize__();
        // Widens to int before building the BCD.
        result = FMTBcd.IntegerToBcd((int)GetUInt8());
        result.__InitializeWithFields__();
        return result;
      }

      protected internal override void SetAsInt8([In] sbyte Value)
      {
        // Negative input goes to the base setter; 0 to 127 are stored.
        if (Value >= 0)
        {
          SetUInt8((byte)Value);
        }
        else
        {
          base.SetAsInt8(Value);
        }
      }

      protected internal override void SetAsUInt16([In] ushort Value)
      {
        // Only 0 to 255 are stored; 300, for example, goes to the base.
        if (Value <= 255U)
        {
          SetUInt8((byte)Value);
        }
        else
        {
          base.SetAsUInt16(Value);
        }
      }

      protected internal override void SetAsInt16([In] short Value)
      {
        if (Value >= 0 && Value <= 255)
        {
          SetUInt8((byte)Value);
        }
        else
        {
          base.SetAsInt16(Value);
        }
      }

      /// <summary>
      /// Boundaries are inclusive: 0 and 255 are stored, while -1 and 256 go to the base.
      /// </summary>
      protected internal override void SetAsInt32([In] int Value)
      {
        if (Value >= 0 && Value <= 255)
        {
          SetUInt8((byte)Value);
        }
        else
        {
          base.SetAsInt32(Value);
        }
      }

      protected internal override void SetAsBoolean([In] bool Value)
      {
        SetUInt8((byte)(Value ? 1 : 0));
      }

      protected internal override void SetAsInt64([In] long Value)
      {
        if (Value >= 0L && Value <= 255L)
        {
          SetUInt8((byte)Value);
        }
        else
        {
          base.SetAsInt64(Value);
        }
      }

      protected internal override void SetAsString([In] String Value)
      {
        // Parses with StrToInt rather than the defaulting form, then stores only results in 0 to
        // 255; otherwise the base setter receives the original text.
        int LValue = SysUtils.StrToInt(Value);
        if (LValue >= 0 && LValue <= 255)
        {
          SetUInt8((byte)LValue);
        }
        else
        {
          base.SetAsString(Value);
        }
      }

      protected internal override void SetAsSingle([In] float Value)
      {
        // The range test runs before rounding; Math.Round sends halves to even, so 2.5 stores 2
        // and 254.5 stores 254, and rounding stays within 0 to 255 for the checked cast. NaN fails
        // both comparisons and goes to the base.
        if (Value >= 0 && Value <= 255)
        {
          SetUInt8(checked((byte)global::System.Math.Round((double)Value)));
        }
        else
        {
          base.SetAsSingle(Value);
        }
      }

      protected internal override void SetAsDouble([In] double Value)
      {
        if (Value >= 0 && Value <= 255)
        {
          // Same test and rounding as SetAsSingle: 3.5 and 4.5 both store 4.
          SetUInt8(checked((byte)global::System.Math.Round(Value)));
        }
        else
        {
          base.SetAsDouble(Value);
        }
      }

      protected internal override void SetAsBcd([In] Elrevia.Vcl.TBcd Value)
      {
        // The BCD is converted to int first, then the 0 to 255 test applies; out-of-range values
        // pass the original BCD to the base.
        int LValue = FMTBcd.BcdToInteger(Value, false);
        if (LValue >= 0 && LValue <= 255)
        {
          SetUInt8((byte)LValue);
        }
        else
        {
          base.SetAsBcd(Value);
        }
      }

      public override void SetValue([In] TDBXValue Value)
      {
        if (Value.IsNull())
        {
          SetNull();
        }
        else
        {
          SetUInt8(Value.GetUInt8());
        }
      }

      public override short Compare(TDBXValue Other)
      {
        short result;
        // Equal bytes give 0; otherwise CompareTo decides, so 3 against 7 gives -1 and 7 against 3
        // gives 1.
        if (AsUInt8 == Other.AsUInt8)
        {
          result = 0;
        }
        else
        {
          if (AsUInt8.CompareTo(Other.AsUInt8) < 0)
          {
            result = -(1);
          }
          else
            result = 1;
        }
        return result;
      }

      static TDBXUInt8Value()
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      }

      protected internal TDBXUInt8Value(TDBXValueType ValueType) : base(ValueType) {}
    }
} // ZaldeTix

namespace ZaldeTix
{
    using System;
    using System.Data;

    using String = System.String;

    using Elrevia.Vcl.Units;


    using Elrevia.Delphi.Units;

    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    using ZaldeTix.Units;

    using System.Runtime.InteropServices;


    /// <summary>
    /// Signed byte value using the same row cache and setter scheme as the unsigned byte class; the
    /// range-checked setters accept only -127 to 126 and send anything else, including 127 and
    /// -128, to the base.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")] 
    public class TDBXInt8Value : TDBXWritableValue
    {
      /// <summary>
      /// Cached signed byte, refreshed from the row when its generation changes.
      /// </summary>
      internal sbyte FInt8;

      internal override void SetRowValue()
      {
        FDbxRow.SetInt8(this, FInt8);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
        {
          Row.SetNull(this);
        }
        else
        {
          Row.SetInt8(this, GetInt8());
        }
      }

      public override sbyte GetInt8()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetInt8(this, ref FInt8, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        sbyte result = FInt8;
        return result;
      }

      public override bool IsNull()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetInt8(this, ref FInt8, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
        bool result = (int)FIsNull != 0;
        return result;
      }

      /// <summary>
      /// Same store-then-notify order as the other typed setters.
      /// </summary>
      public override void SetInt8([In] sbyte Value)
      {
        FIsNull = (LongBool)0;
        FInt8 = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override sbyte GetAsInt8()
      {
        sbyte result = GetInt8();
        return result;
      }

      protected internal override ushort GetAsUInt16()
      {
        // No range test, so a stored -1 reads as 65535.
        ushort result = (ushort)GetInt8();
        return result;
      }

      protected internal override short GetAsInt16()
      {
        short result = GetInt8();
        return result;
      }

      protected internal override int GetAsInt32()
      {
        int result = GetInt8();
        return result;
      }

      protected internal override bool GetAsBoolean()
      {
        bool result = GetInt8() != 0;
        return result;
      }

      protected internal override long GetAsInt64()
      {
        long result = GetInt8();
        return result;
      }

      protected internal override String GetAsString()
      {
        String result = SysUtils.IntToStr((int)GetInt8());
        return result;
      }

      protected internal override float GetAsSingle()
      {
        float result = (float)GetInt8();
        if (float.IsInfinity(result) || float.IsNaN(result))
          throw new global::System.OverflowException();
        return result;
      }

      protected internal override double GetAsDouble()
      {
        double result = GetInt8();
        return result;
      }

      protected internal override Elrevia.Vcl.TBcd GetAsBcd()
      {
        Elrevia.Vcl.TBcd result = new Elrevia.Vcl.TBcd();
        result.__Initialize__();
        result = FMTBcd.IntegerToBcd((int)GetInt8());
        result.__InitializeWithFields__();
        return result;
      }

      /// <summary>
      /// Every sbyte fits, so the value is stored without a range test.
      /// </summary>
      protected internal override void SetAsInt8([In] sbyte Value)
      {
        SetInt8(Value);
      }

      protected internal override void SetAsUInt16([In] ushort Value)
      {
        // Only 0 to 126 are stored; 127 and above go to the base.
        if (Value < 127U)
        {
          SetInt8((sbyte)Value);
        }
        else
        {
          base.SetAsUInt16(Value);
        }
      }

      protected internal override void SetAsInt16([In] short Value)
      {
        // The bounds are exclusive at both ends, so 126 and -127 are stored while 127 and -128 go
        // to the base.
        if (Value < 127 && Value > -(128))
        {
          SetInt8((sbyte)Value);
        }
        else
        {
          base.SetAsInt16(Value);
        }
      }

      protected internal override void SetAsInt32([In] int Value)
      {
        if (Value < 127 && Value > -(128))
        {
          SetInt8((sbyte)Value);
        }
        else
        {
          base.SetAsInt32(Value);
        }
      }

      protected internal override void SetAsBoolean([In] bool Value)
      {
        SetInt8((sbyte)(Value ? 1 : 0));
      }

      protected internal override void SetAsInt64([In] long Value)
      {
        if (Value < 127L && Value > -(128L))
        {
          SetInt8((sbyte)Value);
        }
        else
        {
          base.SetAsInt64(Value);
        }
      }

      protected internal override void SetAsString([In] String Value)
      {
        // Parses with StrToInt, then applies the same -127 to 126 window; outside it, the original
        // text goes to the base.
        int LValue = SysUtils.StrToInt(Value);
        if (LValue < 127 && LValue > -(128))
        {
          SetInt8((sbyte)LValue);
        }
        else
        {
          base.SetAsString(Value);
        }
      }

      protected internal override void SetAsSingle([In] float Value)
      {
        // The range test runs before rounding: 126.6 passes and rounds to 127, which the checked
        // cast accepts, and -127.5 rounds to even as -128, also within sbyte.
        if (Value < 127 && Value > -(128))
        {
          SetInt8(checked((sbyte)global::System.Math.Round((double)Value)));
        }
        else
        {
          base.SetAsSingle(Value);
        }
      }

      protected internal override void SetAsDouble([In] double Value)
      {
        // Same window and rounding as SetAsSingle; 126.5 rounds to even as 126.
        if (Value < 127 && Value > -(128))
        {
          SetInt8(checked((sbyte)global::System.Math.Round(Value)));
        }
        else
        {
          base.SetAsDouble(Value);
        }
      }

      protected internal override void SetAsBcd([In] Elrevia.Vcl.TBcd Value)
      {
        // The BCD is converted to int, then the same window applies; out-of-range values pass the
        // original BCD to the base.
        int LValue = FMTBcd.BcdToInteger(Value, false);
        if (LValue < 127 && LValue > -(128))
        {
          SetInt8((sbyte)LValue);
        }
        else
        {
          base.SetAsBcd(Value);
        }
      }

      public override void SetValue([In] TDBXValue Value)
      {
        if (Value.IsNull())
        {
          SetNull();
        }
        else
        {
          // Non-null sources are read through GetAsInt8, so the source's own conversion decides
          // the value; a boolean true, for example, copies in as 1.
          SetInt8(Value.GetAsInt8());
        }
      }

      public override short Compare(TDBXValue Other)
      {
        short result;
        // Equal values give 0; otherwise -5 against 3 gives -1 and 3 against -5 gives 1.
        if (AsInt8 == Other.AsInt8)
        {
          result = 0;
        }
        else
        {
          if (AsInt8.CompareTo(Other.AsInt8) < 0)
          {
            result = -(1);
          }
          else
            result = 1;
        }
        return result;
      }

      static TDBXInt8Value()
      {
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      }

      protected internal TDBXInt8Value(TDBXValueType ValueType) : base(ValueType) {}
    }
} // ZaldeTix
