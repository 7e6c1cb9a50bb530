/*
 * Presents a command's reader as a forward-only TDBXRowTable, and wraps a TBcd value in an object.
 * TDBXReaderTableStorage owns both the command and the reader: Close frees them, and Dispose calls
 * Close, then frees the cached column copies. Rows advance only through the reader's Next.
 * InBounds performs the first Next itself if none has happened, and First is accepted only before
 * any Next. GetCommand passes the command out and forgets it, so Close no longer frees it.
 */
namespace ZaldeTix
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.ComponentModel;
  using System.Reflection;
  using Elrevia.Delphi;
  using ZaldeTix.Units;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using DelphiSystem = Elrevia.Delphi.Units.System;
  using TClass = Elrevia.Delphi.ClassReference;

  [TUnitName("ZaldeTix.DBXReaderTableStorage")]
  public class TDBXReaderTableStorage : TDBXRowTable {
    /// <summary>
    /// FLastNext holds the result of the latest Next, which InBounds reports; FNextCalled records
    /// whether any Next has happened.
    /// </summary>
    internal bool FLastNext = false;
    internal TDBXCommand FCommand = null;
    internal TDBXReader FReader = null;
    internal TDBXValueType[] FColumns = null;
    internal bool FNextCalled = false;

    public TDBXReaderTableStorage(TDBXCommand Command, TDBXReader Reader)
      : base(null, null)
      {
        FCommand = Command;
        FReader = Reader;
      }

    [TIdentifier("Destroy")]
    public override void Dispose()
      {
        if (!Disposed_)
          {
            Close();
            DBXPlatform.FreeObjectArray(FColumns);
            base.Dispose();
            Disposed_ = true;
          }
      }

    public override int GetOrdinal([In] String ColumnName)
      {
        Int32 Ordinal;

        Ordinal = FReader.GetOrdinal(ColumnName);

        return Ordinal;
      }

    public override Boolean First()
      {
        Boolean Result;

        // Rows already read cannot be revisited, so First succeeds only before the first Next, and
        // it does not move the reader.
        if (FNextCalled)
          throw new Exception(DelphiSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnsupportedOperation"));

        Result = true;

        return Result;
      }

    public override Boolean Next()
      {
        Boolean Result;

        FNextCalled = true;
        Result = FReader.Next();
        FLastNext = Result;

        return Result;
      }

    public override Boolean InBounds()
      {
        Boolean Result;

        // The first check reads the first row, so a loop that tests InBounds, reads values and
        // then calls Next sees row one without a separate Next.
        if (!FNextCalled)
          Next();

        Result = FLastNext;

        return Result;
      }

    public override void Close()
      {
        Object Reader = FReader;
        SysUtils.FreeAndNil(ref Reader);
        FReader = Reader as TDBXReader;

        Object Command = FCommand;
        SysUtils.FreeAndNil(ref Command);
        FCommand = Command as TDBXCommand;
      }

    protected internal override TDBXWritableValue GetWritableValue([In] Int32 Ordinal)
      {
        TDBXWritableValue Result;

        // A value that is not a TDBXWritableValue comes back as null because of the as cast.
        Result = FReader[Ordinal] as TDBXWritableValue;

        return Result;
      }

    protected internal override TDBXValueType[] GetColumns()
      {
        TDBXValueType[] Result;
        Int32 ColumnCount;
        Int32 Counter;
        TDBXValueType ReaderColumn;

        // The array is built once from the reader's metadata. Name, display name, data type,
        // subtype, size and precision are copied into new TDBXValueType objects, which this table
        // owns and Dispose frees. A negative column count yields an empty array.
        if (FColumns == null)
          {
            ColumnCount = FReader.ColumnCount;
            if (ColumnCount < 0)
              ColumnCount = 0;

            FColumns = new TDBXValueType[ColumnCount];

            for (Counter = 0; Counter < FColumns.Length; Counter++)
              {
                ReaderColumn = ((TDBXValueList) FReader)[Counter];
                FColumns[Counter] = new TDBXValueType();
                FColumns[Counter].Name = ReaderColumn.Name;
                FColumns[Counter].DisplayName = ReaderColumn.DisplayName;
                FColumns[Counter].DataType = ReaderColumn.DataType;
                FColumns[Counter].SubType = ReaderColumn.SubType;
                FColumns[Counter].Size = ReaderColumn.Size;
                FColumns[Counter].Precision = ReaderColumn.Precision;
              }
          }

        Result = FColumns;

        return Result;
      }

    protected internal override Object GetStorage()
      {
        Object Result;

        // The reader stays owned here and is still freed by Close.
        Result = FReader;

        return Result;
      }

    protected internal override Object GetCommand()
      {
        Object Result;

        // Clearing the field hands the command to the caller, so a later Close leaves it alone.
        Result = FCommand;
        FCommand = null;

        return Result;
      }

    static TDBXReaderTableStorage()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Units.DBXReaderTableStorage).TypeHandle);
      }
  }

  [TUnitName("ZaldeTix.DBXReaderTableStorage")]
  public partial class TBcdObject {
    /// <summary>
    /// Holds the TBcd passed to the constructor; BcdValue returns it through a fresh local.
    /// </summary>
    internal TBcd FBcd;

    public TBcdObject(TBcd Bcd)
      {
        Bcd.__nc8d204cec111633a37a5c28c();

        FBcd.__Initialize__();
        FBcd = Bcd;
        FBcd.__nc8d204cec111633a37a5c28c();
      }

    [Browsable(false)]
    public TBcd BcdValue
      {
        get
          {
            TBcd result = new TBcd();
            
            result.__Initialize__();
            result = FBcd;
            result.__nc8d204cec111633a37a5c28c();

            return result;
          }
      }

    public void Free()
      {
        TObjectHelper.Free(this);
      }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

    [TMethod(4)]
    public static String ClassName(TBcdObject.MetaClass Self)
      {
        return TObjectHelper.ClassName((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean ClassNameIs(TBcdObject.MetaClass Self, [In] String Name)
      {
        return TObjectHelper.ClassNameIs((TClass) Self, Name);
      }

    [TMethod(4)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(TBcdObject.MetaClass Self)
      {
        return TObjectHelper.ClassParent((TClass) Self);
      }

    [TMethod(4)]
    public static Type ClassInfo(TBcdObject.MetaClass Self)
      {
        return TObjectHelper.ClassInfo((TClass) Self);
      }

    [TMethod(4)]
    public static Boolean InheritsFrom(TBcdObject.MetaClass Self, TClass AClass)
      {
        return TObjectHelper.InheritsFrom((TClass) Self, AClass);
      }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TBcdObject.MetaClass Self, [In] String AName)
      {
        return TObjectHelper.MethodAddress((TClass) Self, AName);
      }

    [TMethod(4)]
    public static String MethodName(TBcdObject.MetaClass Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName((TClass) Self, ACode);
      }

    public Object FieldAddress([In] String AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

    public void Dispatch(ref Object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }

    static TBcdObject()
      {
        // Runs the class constructor of Units.DBXReaderTableStorage, the same unit used by
        // TDBXReaderTableStorage.
        RuntimeHelpers.RunClassConstructor(typeof(Units.DBXReaderTableStorage).TypeHandle);
      }
  }
}
