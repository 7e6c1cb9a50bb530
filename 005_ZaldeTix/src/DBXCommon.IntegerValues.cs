/*
 * Five value classes, one per numeric type, each keep one column value and its null flag in fields
 * and fill them lazily from the row they belong to. Load asks the row only when the row's
 * Generation differs from the one stored in FGeneration, so repeated reads of an unchanged row
 * cost a single row call. The setters write the fields, clear the null flag, mark the value
 * pending and record the row's current generation, so a later Load keeps the new value; then they
 * notify the row through ValueSet. SetRowValue and CopyRowValue push the held value out again, and
 * the GetAs and SetAs overrides route conversions through the typed getter and setter.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>A value of the short type: held here once set, else read from the row when its generation moves on.</summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXInt16Value : TDBXWritableValue
    {
      /// <summary>
      /// Holds the last value read from the row or set by the caller; it is valid only together
      /// with FIsNull and only while FGeneration matches the row.
      /// </summary>
      internal short FInt16;

      protected internal TDBXInt16Value(TDBXValueType ValueType) : base(ValueType)
      {
      }

      /// <summary>
      /// Writes the held field straight to the row without calling Load, so it sends whatever was
      /// last set or loaded; FDbxRow must be non-null here.
      /// </summary>
      internal override void SetRowValue()
      {
        FDbxRow.SetInt16(this, FInt16);
      }

      /// <summary>
      /// Goes through IsNull and GetInt16, which both call Load, so a value whose row has moved on
      /// is refreshed before it is copied; a null source becomes SetNull on the target rather than
      /// a zero.
      /// </summary>
      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
          Row.SetNull(this);
        else
          Row.SetInt16(this, GetInt16());
      }

      /// <summary>
      /// Example: FGeneration is 3 and the row moves to generation 4; the first GetInt16 reads from
      /// the row and stores 4, and a second GetInt16 returns the field with no row call. With no
      /// row attached, nothing is read and the fields keep what was last set.
      /// </summary>
      private void Load()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          // The row fills both the number and the null flag in one call, so the two fields always
          // come from the same generation.
          FDbxRow.GetInt16(this, ref FInt16, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      }

      /// <summary>
      /// Returns the field after a possible refresh; when the value is null the field holds
      /// whatever the row left in it, so callers check IsNull first.
      /// </summary>
      public override short GetInt16()
      {
        Load();
        return FInt16;
      }

      /// <summary>
      /// FIsNull is a LongBool, so any nonzero stored value counts as null, not only 1.
      /// </summary>
      public override bool IsNull()
      {
        Load();
        return (int)FIsNull != 0;
      }

      // A value copied from another of this type (a table's row copied into another table).
      public override void SetValue([In] TDBXValue Value)
      {
        // Null-ness is tested first, so the source's getter is never called for a null source; the
        // copy then goes through SetNull or SetInt16, which mark this value pending.
        if (Value.IsNull())
          SetNull();
        else
          SetInt16(Value.GetInt16());
      }

      public override void SetInt16([In] short Value)
      {
        // Clearing the null flag before storing keeps a value that was null from staying null once
        // a number is set.
        FIsNull = (LongBool)0;
        FInt16 = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          // Recording the row's current generation stops the next Load from replacing the value
          // just set with the row's older content; the row's generation moves on only through the
          // row itself.
          FGeneration = FDbxRow.Generation;
          // ValueSet runs after the fields are updated, so the row sees the new value and the
          // pending flag when it is told.
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override short GetAsInt16()
      {
        return GetInt16();
      }

      protected internal override void SetAsInt16([In] short Value)
      {
        SetInt16(Value);
      }

      protected internal override String GetAsString()
      {
        // InvariantCulture keeps the text the same under every locale, for example -1200 becomes
        // "-1200" with no group separator.
        return GetInt16().ToString(CultureInfo.InvariantCulture);
      }

      protected internal override double GetAsDouble()
      {
        return GetInt16();
      }
    }

    /// <summary>A value of the int type: held here once set, else read from the row when its generation moves on.</summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXInt32Value : TDBXWritableValue
    {
      /// <summary>
      /// Same rules as the short field: valid together with FIsNull while FGeneration matches the
      /// row.
      /// </summary>
      internal int FInt32;

      protected internal TDBXInt32Value(TDBXValueType ValueType) : base(ValueType)
      {
      }

      internal override void SetRowValue()
      {
        FDbxRow.SetInt32(this, FInt32);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
          Row.SetNull(this);
        else
          Row.SetInt32(this, GetInt32());
      }

      private void Load()
      {
        // The row is read again only after its generation changes; a value set since the last
        // change keeps its generation and is not reloaded.
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetInt32(this, ref FInt32, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      }

      public override int GetInt32()
      {
        Load();
        return FInt32;
      }

      public override bool IsNull()
      {
        Load();
        return (int)FIsNull != 0;
      }

      // A value copied from another of this type (a table's row copied into another table).
      public override void SetValue([In] TDBXValue Value)
      {
        if (Value.IsNull())
          SetNull();
        else
          SetInt32(Value.GetInt32());
      }

      public override void SetInt32([In] int Value)
      {
        // Same order as the other setters: clear null, store, mark pending, then sync the
        // generation and notify the row if there is one.
        FIsNull = (LongBool)0;
        FInt32 = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override int GetAsInt32()
      {
        return GetInt32();
      }

      protected internal override void SetAsInt32([In] int Value)
      {
        SetInt32(Value);
      }

      protected internal override String GetAsString()
      {
        // Formatted with the invariant culture, so 1234567 gives "1234567" whatever the machine's
        // number format.
        return GetInt32().ToString(CultureInfo.InvariantCulture);
      }

      /// <summary>The number a text spells (a JSON number's), as GetAsString writes it.</summary>
      protected internal override void SetAsString([In] String Value)
      {
        // int.Parse with the invariant culture accepts an optional sign and surrounding white
        // space: " -42 " sets -42. "4.2" throws FormatException and "3000000000" throws
        // OverflowException, and in both cases the value is left as it was.
        SetInt32(int.Parse(Value, CultureInfo.InvariantCulture));
      }

      protected internal override double GetAsDouble()
      {
        // Every int fits exactly in a double, so this conversion never rounds.
        return GetInt32();
      }
    }

    /// <summary>A value of the long type: held here once set, else read from the row when its generation moves on.</summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXInt64Value : TDBXWritableValue
    {
      /// <summary>
      /// Same rules as the other numeric fields: valid with FIsNull while FGeneration matches the
      /// row.
      /// </summary>
      internal long FInt64;

      protected internal TDBXInt64Value(TDBXValueType ValueType) : base(ValueType)
      {
      }

      internal override void SetRowValue()
      {
        FDbxRow.SetInt64(this, FInt64);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
          Row.SetNull(this);
        else
          Row.SetInt64(this, GetInt64());
      }

      private void Load()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetInt64(this, ref FInt64, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      }

      public override long GetInt64()
      {
        Load();
        return FInt64;
      }

      public override bool IsNull()
      {
        Load();
        return (int)FIsNull != 0;
      }

      // A value copied from another of this type (a table's row copied into another table).
      public override void SetValue([In] TDBXValue Value)
      {
        if (Value.IsNull())
          SetNull();
        else
          SetInt64(Value.GetInt64());
      }

      public override void SetInt64([In] long Value)
      {
        FIsNull = (LongBool)0;
        FInt64 = Value;
        // The pending flag is set even when no row is attached, so a detached value still reports
        // that it carries a set value.
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override long GetAsInt64()
      {
        return GetInt64();
      }

      protected internal override void SetAsInt64([In] long Value)
      {
        SetInt64(Value);
      }

      protected internal override String GetAsString()
      {
        return GetInt64().ToString(CultureInfo.InvariantCulture);
      }

      protected internal override double GetAsDouble()
      {
        // A long above 2^53 can lose its low digits here: 9007199254740993 becomes
        // 9007199254740992.0.
        return GetInt64();
      }
    }

    /// <summary>A value of the ushort type: held here once set, else read from the row when its generation moves on.</summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXUInt16Value : TDBXWritableValue
    {
      /// <summary>
      /// Same caching rules as the signed types; this class has no SetValue override of its own.
      /// </summary>
      internal ushort FUInt16;

      protected internal TDBXUInt16Value(TDBXValueType ValueType) : base(ValueType)
      {
      }

      internal override void SetRowValue()
      {
        FDbxRow.SetUInt16(this, FUInt16);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
          Row.SetNull(this);
        else
          Row.SetUInt16(this, GetUInt16());
      }

      private void Load()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetUInt16(this, ref FUInt16, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      }

      /// <summary>
      /// Load runs first, so a read after the row moved on returns the row's new number, not the
      /// one last set.
      /// </summary>
      public override ushort GetUInt16()
      {
        Load();
        return FUInt16;
      }

      public override bool IsNull()
      {
        Load();
        return (int)FIsNull != 0;
      }

      public override void SetUInt16([In] ushort Value)
      {
        FIsNull = (LongBool)0;
        FUInt16 = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override ushort GetAsUInt16()
      {
        return GetUInt16();
      }

      protected internal override void SetAsUInt16([In] ushort Value)
      {
        SetUInt16(Value);
      }

      protected internal override String GetAsString()
      {
        return GetUInt16().ToString(CultureInfo.InvariantCulture);
      }

      protected internal override double GetAsDouble()
      {
        // Every ushort value from 0 to 65535 converts to double exactly.
        return GetUInt16();
      }
    }

    /// <summary>A value of the float type: held here once set, else read from the row when its generation moves on.</summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXSingleValue : TDBXWritableValue
    {
      /// <summary>
      /// Holds a single-precision number under the same generation and null rules as the integer
      /// classes.
      /// </summary>
      internal float FSingle;

      protected internal TDBXSingleValue(TDBXValueType ValueType) : base(ValueType)
      {
      }

      internal override void SetRowValue()
      {
        FDbxRow.SetSingle(this, FSingle);
      }

      internal override void CopyRowValue(TDBXRow Row)
      {
        if (IsNull())
          Row.SetNull(this);
        else
          Row.SetSingle(this, GetSingle());
      }

      private void Load()
      {
        if (FDbxRow != null && FGeneration != FDbxRow.Generation)
        {
          FDbxRow.GetSingle(this, ref FSingle, ref FIsNull);
          FGeneration = FDbxRow.Generation;
        }
      }

      public override float GetSingle()
      {
        Load();
        return FSingle;
      }

      public override bool IsNull()
      {
        Load();
        return (int)FIsNull != 0;
      }

      public override void SetSingle([In] float Value)
      {
        FIsNull = (LongBool)0;
        FSingle = Value;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }

      protected internal override float GetAsSingle()
      {
        return GetSingle();
      }

      protected internal override void SetAsSingle([In] float Value)
      {
        SetSingle(Value);
      }

      protected internal override String GetAsString()
      {
        // Invariant formatting always uses a dot, so 1.5f gives "1.5" even where the locale writes
        // a decimal comma.
        return GetSingle().ToString(CultureInfo.InvariantCulture);
      }

      protected internal override double GetAsDouble()
      {
        // Widening keeps the float's binary value, not its short text: 0.1f becomes
        // 0.100000001490116… as a double.
        return GetSingle();
      }
    }
}
