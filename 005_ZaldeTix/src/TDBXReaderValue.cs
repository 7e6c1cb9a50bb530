/*
 * Holds one column value that is itself a nested reader, either fetched from the row or assigned
 * by a caller. FInstanceOwner decides whether this value frees the reader when it is replaced, set
 * to null or disposed. Reads are cached per row generation as in the other value types. FRowReader
 * is set to true when the reader comes from the row and to false when a caller sets one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ZaldeTix
{
  [TUnitNameAttribute("ZaldeTix.DBXCommon")]
  public class TDBXReaderValue : TDBXWritableValue
  {
    internal TDBXReader FDBXReader;
    internal bool FRowReader;
    internal int FHandle;
    internal bool FInstanceOwner;
    internal int FMaxRows;
    internal override void SetRowValue()
    {
      FDbxRow.SetDBXReader(this, FDBXReader);
    }
    /// <summary>
    /// Passing true to GetDBXReader marks this value as the owner of the reader it hands to Row.
    /// </summary>
    internal override void CopyRowValue(TDBXRow Row)
    {
      if (IsNull())
        Row.SetNull(this);
      else
        Row.SetDBXReader(this, GetDBXReader(true));
    }
    protected internal virtual int GetHandle()
    {
      return FHandle;
    }
    protected internal virtual void SetHandle([In] int Handle)
    {
      FHandle = Handle;
    }
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        // The reader is freed only when this value owns it, and borrowed readers are left to their
        // owner.
        if (FInstanceOwner)
        {
          object reader = FDBXReader;
          SysUtils.FreeAndNil(ref reader);
          FDBXReader = reader as TDBXReader;
        }
        base.Dispose();
        Disposed_ = true;
      }
    }
    public override bool IsNull()
    {
      if (FDbxRow != null)
        if (FGeneration != FDbxRow.Generation)
        {
          // A fetch overwrites FDBXReader with the row's reader for the current generation.
          FDbxRow.GetDBXReader(this, ref FDBXReader, ref FIsNull);
          FGeneration = FDbxRow.Generation;
          FRowReader = true;
        }
      return (int)FIsNull != 0;
    }

    public override TDBXReader GetDBXReader()
    {
      TDBXReader result;
      if (IsNull())
        result = null;
      else
        result = FDBXReader;
      return result;
    }
    public override TDBXReader GetDBXReader(bool AInstanceOwner)
    {
      TDBXReader result = GetDBXReader();
      // The ownership flag is updated even when null is returned.
      FInstanceOwner = AInstanceOwner;
      return result;
    }
    public override void SetDBXReader([In] TDBXReader Value, [In] bool AInstanceOwner)
    {
      if (Value == null)
        SetNull();
      else
      {
        FIsNull = (LongBool)0;
        // The old reader is freed only if it is owned and different from Value. Setting the same
        // reader again therefore keeps it alive.
        if (!object.Equals(FDBXReader, Value) && FInstanceOwner)
        {
          object reader = FDBXReader;
          SysUtils.FreeAndNil(ref reader);
          FDBXReader = reader as TDBXReader;
        }
        FDBXReader = Value;
        FInstanceOwner = AInstanceOwner;
        FSetPending = true;
        if (FDbxRow != null)
        {
          FGeneration = FDbxRow.Generation;
          FDbxRow.ValueSet(this);
        }
      }
      // This runs on the null path as well, so any explicit set marks the reader as not coming
      // from the row.
      FRowReader = false;
    }
    public virtual int GetMaxRows()
    {
      return FMaxRows;
    }
    public override void SetValue([In] TDBXValue Value)
    {
      if (Value.IsNull())
        SetNull();
      else
        SetDBXReader(Value.GetDBXReader(), false);
    }
    public override void SetNull()
    {
      // An owned reader is freed before the base class clears the value.
      if (FInstanceOwner)
      {
        object reader = FDBXReader;
        SysUtils.FreeAndNil(ref reader);
        FDBXReader = reader as TDBXReader;
      }
      FDBXReader = null;
      base.SetNull();
    }
    [Browsable(false)]
    public int Handle
    {
      get
      {
        int result = GetHandle();
        return result;
      }
      [param: In]
      set
      {
        SetHandle(value);
      }
    }
    static TDBXReaderValue()
    {
      // Forces the DBXCommon unit's class initializer to run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
    protected internal TDBXReaderValue(TDBXValueType ValueType) : base(ValueType)
    {
    }
  }
}
