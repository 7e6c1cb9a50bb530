/*
 * Base for forward-only readers. Next delegates to the subclass's DerivedNext and bumps the row
 * generation, so values attached to the row refetch on their next read. When rows run out, Next
 * asks the owning command to close the reader. FValueCount tracks the reader's state: -1 before
 * the first Next, -2 after CloseReader, and the column count while rows are being read. Close
 * detaches from the command, frees the values, the byte reader and the row, and is guarded against
 * running twice by FClosed and by nulling FCommand.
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
  public abstract partial class TDBXReader : TDBXValueList
  {
    internal TDBXByteReader FByteReader;
    internal TDBXCommand FCommand;
    protected TDBXRow FDbxRow;
    protected internal abstract bool DerivedNext();
    protected internal abstract void DerivedClose();
    internal void CommandCloseReader()
    {
      // The subclass releases its own resources first, and the shared cleanup then frees the
      // values.
      DerivedClose();
      CloseReader();
    }
    internal void CloseReader()
    {
      if (!FClosed)
      {
        // The byte reader is freed only if it is not the context's shared closed reader, and it is
        // then replaced by that shared instance. The shared instance is therefore never freed
        // here.
        if (FDBXContext != null && !object.Equals(FByteReader, FDBXContext.ClosedByteReader))
        {
          object byteReader = FByteReader;
          SysUtils.FreeAndNil(ref byteReader);
          FByteReader = byteReader as TDBXByteReader;
          FByteReader = FDBXContext.ClosedByteReader;
        }
        int count = FValues != null ? FValues.Length : 0;
        for (int ordinal = 0; ordinal < count; ordinal++)
        {
          if (FValues[ordinal] != null)
            FValues[ordinal].Free();
          FValues[ordinal] = null;
        }
        // -2 makes later Next calls return false and makes InvalidOrdinal report a closed reader.
        FValueCount = -2;
      }
      FClosed = true;
    }
    protected TDBXErrorEvent GetErrorEvent()
    {
      TDBXErrorEvent result = FDBXContext.get_OnError();
      return result;
    }
    protected internal TDBXReader(TDBXContext DBXContext, TDBXRow DbxRow, TDBXByteReader ByteReader) : base(DBXContext)
    {
      FDbxRow = DbxRow;
      FByteReader = ByteReader;
      FValueCount = -1;
    }
    protected internal virtual TDBXByteReader GetByteReader()
    {
      return FByteReader;
    }
    /// <summary>
    /// The base class has no reader handle and reports -1.
    /// </summary>
    protected internal virtual int GetReaderHandle()
    {
      int result = -1;
      return result;
    }
    /// <summary>
    /// The base class is never updateable and has row handle 0, and subclasses may override both.
    /// </summary>
    protected internal virtual bool IsUpdateable()
    {
      bool result = false;
      return result;
    }
    protected internal virtual int GetRowHandle()
    {
      int result = 0;
      return result;
    }
    protected internal TDBXRow GetRow()
    {
      return FDbxRow;
    }
    [TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        Close();
        base.Dispose();
        Disposed_ = true;
      }
    }
    public void Close()
    {
      if (FCommand != null)
      {
        // FCommand is cleared after use, so a second Close or an exhausted Next does not call back
        // into the command.
        FCommand.CloseReader();
        FCommand = null;
      }
      CloseReader();
      // The row is freed after CloseReader, because the values freed there were attached to it.
      object row = FDbxRow;
      SysUtils.FreeAndNil(ref row);
      FDbxRow = row as TDBXRow;
      FValues = null;
    }
    public virtual bool Next()
    {
      bool result;
      if (FValueCount < 0)
      {
        // After a close (-2) this returns false without calling DerivedNext. On the first call, -1
        // becomes the column count, for example 3 for three values.
        if (FValueCount != -1)
          return false;
        FValueCount = FValues != null ? FValues.Length : 0;
      }
      if (DerivedNext())
      {
        // Bumping the shared generation invalidates every value's cache, because each value
        // compares its own generation with this one.
        FDbxRow.FGeneration++;
        result = true;
      }
      else
      {
        if (FCommand != null)
          FCommand.CloseReader();
        result = false;
      }
      return result;
    }
    public virtual bool Reset()
    {
      // The base class cannot rewind, so Reset reports failure.
      bool result = false;
      return result;
    }
    public virtual string GetObjectTypeName(int Ordinal)
    {
      string result = FDbxRow.GetObjectTypeName(Ordinal);
      return result;
    }
    [Browsable(false)]
    public TDBXByteReader ByteReader
    {
      get
      {
        TDBXByteReader result = GetByteReader();
        return result;
      }
    }
    [Browsable(false)]
    public TDBXErrorEvent OnErrorEvent
    {
      // A synchronized getter, which locks on the reader instance while the event is read.
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        TDBXErrorEvent result = GetErrorEvent();
        return result;
      }
    }
    [Browsable(false)]
    public int RowHandle
    {
      get
      {
        int result = GetRowHandle();
        return result;
      }
    }
    [Browsable(false)]
    public bool Updateable
    {
      get
      {
        bool result = IsUpdateable();
        return result;
      }
    }
    [IndexerName("Value"), Browsable(false)]
    public TDBXValue this[[In] int Ordinal]
    {
      get
      {
        TDBXValue result = GetValue(Ordinal);
        return result;
      }
    }
    [IndexerName("Value"), Browsable(false)]
    public TDBXValue this[[In] string Name]
    {
      get
      {
        TDBXValue result = GetValueByName(Name);
        return result;
      }
    }
    static TDBXReader()
    {
      // Forces the DBXCommon unit's class initializer to run before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
    }
  }
}
