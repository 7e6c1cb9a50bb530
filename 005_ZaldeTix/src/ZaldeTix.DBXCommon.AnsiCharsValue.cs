/*
 * Wraps a single-byte character column value for a row, keeping a char buffer, its used length and
 * an AnsiString copy in step. Reads are lazy: IsNull and GetAnsiString compare FGeneration with
 * the row's Generation and reload the buffer through GetAnsiChars only when they differ. Setters
 * mark the value pending, stamp FGeneration with the row's current generation so the next read
 * does not reload over the new value, then notify the row through ValueSet. SetRowValue and
 * CopyRowValue push the held string back out to a row.
 */
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public class TDBXAnsiCharsValue : ZaldeTix.TDBXAnsiStringValue
  {
    /// <summary>
    /// Number of characters in FAnsiChars that hold data; the array may be longer than this.
    /// </summary>
    internal int FCount = new int();
    internal char[] FAnsiChars;
    /// <summary>
    /// Receives the previous FString each time SetAnsiString replaces it.
    /// </summary>
    internal AnsiString FRefValue = new Elrevia.Delphi.AnsiString();
    internal override void UpdateType()
    {
      base.UpdateType();
    }

    internal override void SetRowValue()
    {
      FDbxRow.SetAnsiChars(this, FString);
    }

    /// <summary>
    /// Null values are written as null rather than as an empty string; GetAnsiString refreshes from
    /// the bound row first if its generation moved.
    /// </summary>
    internal override void CopyRowValue(ZaldeTix.TDBXRow Row)
    {
      if (IsNull())
      {
        Row.SetNull(this);
      }
      else
      {
        Row.SetAnsiChars(this, GetAnsiString());
      }
    }

    protected internal int AnsiCharsCount
    {
      get
      {
        return FCount;
      }
    }

    protected internal char[] AnsiChars
    {
      get
      {
        return FAnsiChars;
      }
    }

    public TDBXAnsiCharsValue(ZaldeTix.TDBXValueType ValueType) : base(ValueType)
    {
      FCount = 0;
      FAnsiChars = new char[0];
      // Runs after the empty buffer is set, so the type is updated on a value with zero
      // characters.
      UpdateType();
    }

    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      // Guarded by Disposed_, so repeated calls release the buffers and call the base only once.
      if (!Disposed_)
      {
        FAnsiChars = new char[0];
        FString.Data = null;
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override bool IsNull()
    {
      bool Result = new bool();
      // Reloads only when bound to a row whose generation differs from the last one seen; unbound
      // values return the stored flag.
      if (FDbxRow != null && FGeneration != FDbxRow.Generation)
      {
        FDbxRow.GetAnsiChars(this, ref FAnsiChars, ref FCount, ref FIsNull);
        FGeneration = FDbxRow.Generation;
        // Rebuilds FString from just the first FCount chars, ignoring any spare array capacity.
        FString.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(new System.String(FAnsiChars, 0, FCount));
      }
      Result = (int)FIsNull != 0;
      return Result;
    }

    public override void SetAnsiString([System.Runtime.InteropServices.In]AnsiString Value)
    {
      FIsNull = (Elrevia.Delphi.LongBool)0;
      FRefValue = FString;
      FString = Value;
      FSetPending = true;
      if (FDbxRow != null)
      {
        FGeneration = FDbxRow.Generation;
        FDbxRow.ValueSet(this);
      }
    }

    public override AnsiString GetAnsiString()
    {
      AnsiString Result = new AnsiString();
      if (FDbxRow != null && FGeneration != FDbxRow.Generation)
      {
        FDbxRow.GetAnsiChars(this, ref FAnsiChars, ref FCount, ref FIsNull);
        FGeneration = FDbxRow.Generation;
        // On a null reload FString.Data is cleared instead of converted from the buffer.
        if ((int)FIsNull != 0)
        {
          FString.Data = null;
        }
        else
        {
          FString.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(new System.String(FAnsiChars, 0, FCount));
        }
      }
      Result = FString;
      return Result;
    }

    public override TStream GetStream(bool AInstanceOwner)
    {
      Elrevia.Vcl.Classes.TStream Result = null;
      FDbxRow.GetStream((ZaldeTix.TDBXAnsiStringValue)(this), ref Result, ref FIsNull);
      return Result;
    }

    public override long GetValueSize()
    {
      long Result = new long();
      if (IsNull())
      {
        // -1 marks null; otherwise the size is the character count, e.g. 5 for five stored chars.
        Result = -1;
      }
      else
      {
        Result = AnsiCharsCount;
      }
      return Result;
    }

    public override long GetBytes(long Offset, [System.Runtime.InteropServices.In]byte[] Value, long BufferOffset, long Length)
    {
      long Result = new long();
      int i = new int();
      int Count = new int();
      char[] P_ = AnsiChars;
      Elrevia.Delphi.AnsiChar AnsiCh = new Elrevia.Delphi.AnsiChar();
      // Copies at most the chars left after Offset: with 10 stored, Offset 4 and Length 8, Count
      // is min(8, 6) = 6, filling Value[BufferOffset..BufferOffset+5]; a zero or negative Count
      // copies nothing.
      Count = (int) System.Math.Min(Length, AnsiCharsCount - Offset);
      i = (int) Offset;
      int j = (int) BufferOffset;
      if (Count > 0)
      {
        do
        {
          // Each char is cut to its low byte before it is stored.
          AnsiCh = (Elrevia.Delphi.AnsiChar) ((System.Byte)(P_[i]));
          Value[j] = (System.Byte)(int)AnsiCh;
          j = j + 1;
          i = i + 1;
          Count = Count - 1;
        }
        while (!(Count == 0));
      }
      // Returns the total stored count, not the number of bytes copied.
      Result = AnsiCharsCount;
      return Result;
    }

    public override void SetDynamicBytes(long Offset, [System.Runtime.InteropServices.In]byte[] Buffer, long BufferOffset, long Length)
    {
      FIsNull = (Elrevia.Delphi.LongBool)0;
      int i = new int();
      int j = new int();
      int Count_ = new int();
      char[] P_ = new char[]{};
      // Grows the buffer only when Length exceeds FCount, keeping the old chars; it is never
      // shrunk here.
      if (FCount < Length)
      {
        char[] NewChars = new char[System.Math.Max(0, (int) Length)];
        if (FAnsiChars != null)
        {
          System.Array.Copy(FAnsiChars, NewChars, System.Math.Min(FAnsiChars.Length, NewChars.Length));
        }
        FAnsiChars = NewChars;
      }
      i = (int) BufferOffset;
      P_ = FAnsiChars;
      j = 0;
      Count_ = (int) Length;
      if (Count_ > 0)
      {
        do
        {
          // Bytes are written from index 0 of the buffer, each widened to a char: Length 3 with
          // BufferOffset 2 fills FAnsiChars[0..2] from Buffer[2..4].
          P_[j] = (char) (Buffer[i]);
          j = j + 1;
          i = i + 1;
          --Count_;
        }
        while (!(Count_ == 0));
      }
      FCount = (int) Length;
      FSetPending = true;
      if (FDbxRow != null)
      {
        FGeneration = FDbxRow.Generation;
        FDbxRow.ValueSet(this);
      }
      FString.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(new System.String(FAnsiChars, 0, FCount));
    }
    static TDBXAnsiCharsValue()
    {
      // Makes sure the DBXCommon unit's static initialization runs before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}
