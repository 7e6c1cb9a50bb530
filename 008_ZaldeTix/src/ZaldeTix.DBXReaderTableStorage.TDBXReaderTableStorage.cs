/*
 * Adapts a DBX command and its reader into the table-storage interface as a forward-only,
 * read-only row source. Next advances the reader, and the typed getters read the current row's
 * value at a column ordinal. The GetAs forms switch on the column's declared data type to convert
 * between compatible types. Column descriptors are built from the reader's value types on first
 * request and then cached. The instance owns both command and reader and frees them on Dispose;
 * Close frees only the reader, and GetCommand hands the command out and forgets it so that it is
 * not freed here.
 */
namespace ZaldeTix
{
  using System;

  using Elrevia.Vcl;
  using ZaldeTix;

  using Elrevia.Delphi;

  using Mole = global::ZaldeTix.Units.DBXReaderTableStorage;


  /// <summary>ZaldeTix.DBXReaderTableStorage.TDBXReaderTableStorage</summary>
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXReaderTableStorage")]
  public class
  TDBXReaderTableStorage : TDBXDefaultTableStorage, IDisposable
  {
    /// <summary>
    /// Guards against freeing the command, reader and column array more than once.
    /// </summary>
    protected internal bool Disposed_;
    internal TDBXCommand FCommand;
    internal TDBXReader FReader;
    internal TDBXColumnDescriptor[] FColumns;
    /// <summary>
    /// Records that Next has been called at least once; BeforeFirst uses it to refuse rewinding,
    /// since the reader cannot go back.
    /// </summary>
    internal bool FNextCalled;

    public TDBXReaderTableStorage(TDBXCommand Command, TDBXReader Reader) {
      FCommand = Command;
      FReader = Reader;
    }

    /// <summary>
    /// Builds the shared unsupported-operation exception from a resource string; callers throw it
    /// for rewinds and for column types a getter cannot convert.
    /// </summary>
    private static Exception UnsupportedOperation() {
      return new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }

    public virtual void Dispose() {
      if (!Disposed_) {
        object Command = FCommand;
        // FreeAndNil takes a ref to object, so the field is copied to a local and written back
        // afterwards, letting the call clear what the field holds.
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Command);
        FCommand = Command as TDBXCommand;
        object Reader = FReader;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Reader);
        FReader = Reader as TDBXReader;
        ZaldeTix.Units.DBXPlatformUtil.FreeObjectArray(FColumns);
        Disposed_ = true;
      }
    }
    public override void BeforeFirst() {
      // Allowed only while no row has been fetched, in which case it does nothing; after the first
      // Next it throws.
      if (FNextCalled)
        throw UnsupportedOperation();
    }
    public override bool Next() {
      FNextCalled = true;
      return FReader.Next();
    }
    public override void Close() {
      object Reader = FReader;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Reader);
      FReader = Reader as TDBXReader;
    }
    public override short GetInt16(int Ordinal) { return FReader.get_Value(Ordinal).GetInt16(); }
    public override int GetInt32(int Ordinal) { return FReader.get_Value(Ordinal).GetInt32(); }
    public override long GetInt64(int Ordinal) { return FReader.get_Value(Ordinal).GetInt64(); }
    public override bool GetBoolean(int Ordinal) { return FReader.get_Value(Ordinal).GetBoolean(); }
    /// <summary>
    /// Picks the accessor by the runtime class of the value object, not by the declared column
    /// type.
    /// </summary>
    public override string GetString(int Ordinal) {
      TDBXValue Value = FReader.get_Value(Ordinal);
      if (Value is TDBXWideStringValue)
        return Value.GetWideString();
      else
        return Value.GetAnsiString();
    }
    /// <summary>
    /// Wraps the BCD value in a TBcdObject so it can be returned as object.
    /// </summary>
    public override object GetDecimal(int Ordinal) { return new TBcdObject(FReader.get_Value(Ordinal).GetBcd()); }
    public override short GetAsInt16(int Ordinal) {
      switch (FReader.get_ValueType(Ordinal).DataType) {
        case TDBXDataTypes.Int16Type:
          return FReader.get_Value(Ordinal).GetInt16();
        case TDBXDataTypes.Int32Type:
          // Narrowing casts keep the low 16 bits in an unchecked context, so an Int32 value of
          // 70000 comes back as 4464.
          return (short)FReader.get_Value(Ordinal).GetInt32();
        case TDBXDataTypes.Int64Type:
          return (short)FReader.get_Value(Ordinal).GetInt64();
        default:
          throw UnsupportedOperation();
      }
    }
    public override int GetAsInt32(int Ordinal) {
      switch (FReader.get_ValueType(Ordinal).DataType) {
        case TDBXDataTypes.Int16Type:
          return FReader.get_Value(Ordinal).GetInt16();
        case TDBXDataTypes.Int32Type:
          return FReader.get_Value(Ordinal).GetInt32();
        case TDBXDataTypes.Int64Type:
          return (int)FReader.get_Value(Ordinal).GetInt64();
        case TDBXDataTypes.BcdType:
          // BCD columns are converted through BcdToInteger, with false passed as its second
          // argument.
          return Elrevia.Vcl.Units.FMTBcd.BcdToInteger(FReader.get_Value(Ordinal).GetBcd(), false);
        default:
          throw UnsupportedOperation();
      }
    }
    public override long GetAsInt64(int Ordinal) {
      switch (FReader.get_ValueType(Ordinal).DataType) {
        case TDBXDataTypes.Int16Type:
          return FReader.get_Value(Ordinal).GetInt16();
        case TDBXDataTypes.Int32Type:
          return FReader.get_Value(Ordinal).GetInt32();
        case TDBXDataTypes.Int64Type:
          return FReader.get_Value(Ordinal).GetInt64();
        default:
          throw UnsupportedOperation();
      }
    }
    public override bool GetAsBoolean(int Ordinal) {
      switch (FReader.get_ValueType(Ordinal).DataType) {
        case TDBXDataTypes.BooleanType:
          return FReader.get_Value(Ordinal).GetBoolean();
        case TDBXDataTypes.Int16Type:
          return FReader.get_Value(Ordinal).GetInt16() != 0;
        case TDBXDataTypes.Int32Type:
          return FReader.get_Value(Ordinal).GetInt32() != 0;
        case TDBXDataTypes.Int64Type:
          return FReader.get_Value(Ordinal).GetInt64() != 0;
        case TDBXDataTypes.BcdType:
          // Compares the decimal's text form with "0", so the result is false only when BcdToStr
          // yields exactly that string.
          return Elrevia.Vcl.Units.FMTBcd.BcdToStr(FReader.get_Value(Ordinal).GetBcd()) != "0";
        default:
          throw UnsupportedOperation();
      }
    }
    public override string GetAsString(int Ordinal) {
      string Result;
      switch (FReader.get_ValueType(Ordinal).DataType) {
        case TDBXDataTypes.AnsiStringType:
          Result = FReader.get_Value(Ordinal).GetAnsiString();
          break;
        case TDBXDataTypes.WideStringType:
          Result = FReader.get_Value(Ordinal).GetWideString();
          break;
        // Blobs are read as text only for memo subtypes: memo as ANSI and wide memo as wide; other
        // blob subtypes throw.
        case TDBXDataTypes.BlobType:
          if (FReader.get_ValueType(Ordinal).SubType == TDBXDataTypes.MemoSubType)
            Result = FReader.get_Value(Ordinal).GetAnsiString();
          else if (FReader.get_ValueType(Ordinal).SubType == TDBXDataTypes.WideMemoSubType)
            Result = FReader.get_Value(Ordinal).GetWideString();
          else
            throw UnsupportedOperation();
          break;
        default:
          throw UnsupportedOperation();
      }
      // Fixed-width char columns are right-trimmed after reading, so a padded value "AB   " comes
      // back as "AB".
      if (FReader.get_ValueType(Ordinal).SubType == TDBXDataTypes.FixedCharSubType)
        Result = Elrevia.Vcl.Units.SysUtils.TrimRight(Result);
      return Result;
    }
    public override bool IsNull(int Ordinal) { return FReader.get_Value(Ordinal).IsNull(); }
    protected internal override TDBXColumnDescriptor[] GetColumns() {
      TDBXValueType ValueType;
      if (FColumns == null) {
        // Math.Max turns a negative ColumnCount into an empty array rather than an invalid length.
        // The array is built once and reused until Dispose frees it.
        FColumns = new TDBXColumnDescriptor[Math.Max(0, FReader.ColumnCount)];
        for (int I = 0; I < FColumns.Length; I++) {
          ValueType = FReader.get_ValueType(I);
          FColumns[I] = new TDBXColumnDescriptor(ValueType.Name, ValueType.DataType, (int)ValueType.Precision);
        }
      }
      return FColumns;
    }
    /// <summary>
    /// The reader is returned without giving up ownership; Close or Dispose still frees it.
    /// </summary>
    protected internal override object GetStorage() { return FReader; }
    protected internal override object GetCommand() {
      // Ownership passes to the caller: clearing FCommand means Dispose no longer reaches this
      // command, and a second call returns null.
      object Command = FCommand;
      FCommand = null;
      return Command;
    }
  }
}
