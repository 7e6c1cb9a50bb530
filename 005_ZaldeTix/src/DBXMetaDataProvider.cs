/*
 * Runs SQL scripts and builds in-memory table descriptions for a metadata provider.
 * TDBXSqlExecution splits a script at semicolons and runs each non-blank statement through the
 * provider context taken from a writer, releasing each result table straight away.
 * TDBXMetaDataTable holds one table-description row and a growing list of column objects; it
 * writes each added column into a column storage with a 1-based ordinal, and on disposal frees
 * both storages and every column. The small column subclasses only preset a type code, name and
 * flags on TDBXMetaDataColumn. TDBXEmptyTableCursor is a table with no rows that reports its
 * columns but never yields data.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace ZaldeTix
{
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXSqlExecution
  {
    /// <summary>
    /// Reference to the writer's provider context, kept for the object's lifetime; every statement
    /// that Execute runs goes through it.
    /// </summary>
    internal TDBXProviderContext FContext;
      /// <summary>
      /// Writer must not be null, because its Context is read here; no statement runs until Execute
      /// is called.
      /// </summary>
      public TDBXSqlExecution(TDBXMetaDataWriter Writer)
      {
          FContext = Writer.Context;
      }
      /// <summary>
      /// Sql must not be null, since IndexOf is called on it before any check. Fragments are cut at
      /// every semicolon and trimmed, and blank ones are skipped, so "A;;B;" runs only "A" and "B".
      /// The text after the last semicolon, or the whole string when there is none, is handled
      /// after the loop. No result is returned: each query's table is released right after it runs.
      /// Derived classes may override this.
      /// </summary>
      public virtual void Execute(string Sql)
      {
          {
              int i, Start;
              string aSql = null;
              Start = 0;
              // i is the position of the next separator and Start is the first character of the
              // current fragment; the loop runs only if at least one semicolon exists.
              i = Sql.IndexOf(';');
              if (i >= 0)
              {
                  do
                  {
                      // The length i - Start leaves out the semicolon itself. Trace for "A; B": i
                      // is 1, so the fragment is "A"; then Start becomes 2, no further semicolon
                      // is found, and the loop ends.
                      aSql = Sql.Substring(Start, i - Start);
                      aSql = SysUtils.Trim(aSql);
                      // Fragments that trim to nothing, such as the text between two adjacent
                      // semicolons or after a trailing one, are not sent to the context.
                      if ((aSql != null ? aSql.Length : 0) > 0)
                      {
                          TDBXTable Table = FContext.ExecuteQuery(aSql, null, null);
                          // The table goes through an object local so that FreeAndNil can take it
                          // by reference; the cast back only stores what FreeAndNil left there,
                          // and the table is not read afterwards.
                          object TempObj1 = Table;
                          SysUtils.FreeAndNil(ref TempObj1);
                          Table = TempObj1 as TDBXTable;
                      };
                      // Searching from just past the last separator keeps text already handled out
                      // of the next fragment.
                      Start = i + 1;
                      i = Sql.IndexOf(";", Start);
                  } while (i >= 0);
              };
              // Continuing the "A; B" trace, Start is 2 and the length is 4 - 2, giving " B",
              // which trims to "B" and runs. With no semicolon, Start is still 0 and the whole
              // text is taken.
              aSql = Sql.Substring(Start, (Sql != null ? Sql.Length : 0) - Start);
              aSql = SysUtils.Trim(aSql);
              if ((aSql != null ? aSql.Length : 0) > 0)
              {
                  // The result of the final statement is released here, like the statements
                  // inside the loop.
                  TDBXTable Table = FContext.ExecuteQuery(aSql, null, null);
                  object TempObj2 = Table;
                  SysUtils.FreeAndNil(ref TempObj2);
                  Table = TempObj2 as TDBXTable;
              }
          }
      }
      public void Free()
      {
          TObjectHelper.Free(this);
      }
      /// <summary>
      /// ClassType and the static members below only forward to TObjectHelper, passing this
      /// instance or the given metaclass; the other classes here repeat the same forwards.
      /// </summary>
      public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
      [TMethod(4)] 
      public static string ClassName(TDBXSqlExecution.MetaClass Self) { return TObjectHelper.ClassName(Self); }
      [TMethod(4)] 
      public static bool ClassNameIs(TDBXSqlExecution.MetaClass Self, string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
      [TMethod(4)] 
      public static ClassReference ClassParent(TDBXSqlExecution.MetaClass Self) { return TObjectHelper.ClassParent(Self); }
      [TMethod(4)] 
      public static Type ClassInfo(TDBXSqlExecution.MetaClass Self) { return TObjectHelper.ClassInfo(Self); }
      [TMethod(4)] 
      public static bool InheritsFrom(TDBXSqlExecution.MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
      [TMethod(4)] 
      public static System.Reflection.MemberInfo MethodAddress(TDBXSqlExecution.MetaClass Self, string AName) { return TObjectHelper.MethodAddress(Self, AName); }
      [TMethod(4)] 
      public static string MethodName(TDBXSqlExecution.MetaClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
      public object FieldAddress(string AName) { return TObjectHelper.FieldAddress(this, AName); }
      public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
      /// <summary>
      /// Runs the class constructor of the unit type, so unit-level initialization has happened
      /// before any member of this class is used; each class here has a static constructor of this
      /// form.
      /// </summary>
      static TDBXSqlExecution()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
    }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataTable: System.IDisposable
  {
    /// <summary>
    /// Set once Dispose has done its work, so later Dispose calls do nothing and nothing is freed
    /// twice.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Storage for the described table; the constructor gives it a single row, which the name
    /// accessors read and write.
    /// </summary>
    internal TDBXTablesTableStorage FTable;
    /// <summary>
    /// Holds one row per added column, each stamped with a 1-based ColumnOrdinal.
    /// </summary>
    internal TDBXColumnsTableStorage FColumns;
    /// <summary>
    /// Number of columns added so far; it is also the ordinal given to the newest column row.
    /// </summary>
    internal int FColumnCount;
    /// <summary>
    /// Column objects in the order they were added, indexed from 0 and null until the first
    /// AddColumn; the table owns them and frees them in Dispose.
    /// </summary>
    internal TDBXMetaDataColumn[] FMetaDataColumns;
      /// <summary>
      /// Both storages are created here and owned by this object. Inserting and posting one row up
      /// front gives the catalog, schema and table name accessors a row to work on.
      /// </summary>
      public TDBXMetaDataTable()
      {
          FTable = new TDBXTablesTableStorage();
          FColumns = new TDBXColumnsTableStorage();
          FTable.Insert();
          FTable.Post();
      }
      /// <summary>
      /// Frees every stored column, then the table and column storages, and marks the object
      /// disposed; a null column array is skipped. Column objects passed to AddColumn are freed
      /// here, so the caller must not free them too.
      /// </summary>
      [TIdentifier("Destroy")]
      public virtual void Dispose()
      {
          if (!Disposed_)
          {
              int i, i_, TempInt1;
              object TempObj1, TempObj2, TempObj3;
              if (FMetaDataColumns != null)
              {
                  i_ = 0;
                  // TempInt1 starts as the last index and is raised by one below, so it acts as an
                  // exclusive end for the do-while. For three columns the loop visits 0, 1 and 2
                  // and stops when i reaches 3; for an empty array the last index is -1 and the
                  // loop is skipped.
                  TempInt1 = (int)((FMetaDataColumns != null ? FMetaDataColumns.Length : 0)) - 1;
                  i = i_;
                  if (TempInt1 >= i)
                  {
                      TempInt1++;
                      do
                      {
                          TempObj1 = FMetaDataColumns[i];
                          SysUtils.FreeAndNil(ref TempObj1);
                          // The slot is overwritten with what FreeAndNil left in the local, rather
                          // than keeping the reference it held before the free.
                          FMetaDataColumns[i] = TempObj1 as TDBXMetaDataColumn;
                          i++;
                      } while (i != TempInt1);
                  }
              }
              FMetaDataColumns = null;
              TempObj2 = FTable;
              SysUtils.FreeAndNil(ref TempObj2);
              FTable = TempObj2 as TDBXTablesTableStorage;
              TempObj3 = FColumns;
              SysUtils.FreeAndNil(ref TempObj3);
              FColumns = TempObj3 as TDBXColumnsTableStorage;
              Disposed_ = true;
          }
      }
      /// <summary>
      /// Adds a row to the column storage and appends the column object, keeping the storage rows
      /// and the array in step. The column fills its row through CopyColumnToTableStorage between
      /// Insert and Post, and ownership of the object passes to the table. The stored ordinal is
      /// 1-based while the array index is 0-based: after two calls the second column has
      /// ColumnOrdinal 2 and sits at index 1.
      /// </summary>
      public void AddColumn(TDBXMetaDataColumn Column)
      {
          ((TDBXDelegateTable)FColumns).Insert();
          FColumnCount++;
          FColumns.ColumnOrdinal = FColumnCount;
          Column.CopyColumnToTableStorage(FColumns);
          ((TDBXDelegateTable)FColumns).Post();
          // Starting from length 0 while the array is still null, the old entries are copied into
          // an array one slot longer, and the new column goes in the last slot.
          int OldLength = FMetaDataColumns != null ? FMetaDataColumns.Length : 0;
          TDBXMetaDataColumn[] Grown = new TDBXMetaDataColumn[OldLength + 1];
          for (int i = 0; i < OldLength; i++)
              Grown[i] = FMetaDataColumns[i];
          FMetaDataColumns = Grown;
          FMetaDataColumns[FMetaDataColumns.Length - 1] = Column;
      }
      /// <summary>
      /// Ordinal is a 0-based array index, one less than the stored ColumnOrdinal, so GetColumn(1)
      /// returns the second added column. Returns null when no column has been added; otherwise an
      /// ordinal outside 0 to count-1 raises the runtime's index exception.
      /// </summary>
      public TDBXMetaDataColumn GetColumn(int Ordinal)
      {
          TDBXMetaDataColumn result;
          if (FMetaDataColumns == null)
              result = null;
          else
              result = FMetaDataColumns[Ordinal];
          return result;
      }
      /// <summary>
      /// The name getters and setters below act directly on the single row of FTable created by the
      /// constructor.
      /// </summary>
      protected internal string GetCatalogName()
      {
          string result;
          result = FTable.CatalogName;
          return result;
      }
      protected internal void SetCatalogName(string CatalogName)
      {
          FTable.CatalogName = CatalogName;
      }
      protected internal string GetSchemaName()
      {
          string result;
          result = FTable.SchemaName;
          return result;
      }
      protected internal void SetSchemaName(string SchemaName)
      {
          FTable.SchemaName = SchemaName;
      }
      protected internal string GetTableName()
      {
          string result;
          result = FTable.TableName;
          return result;
      }
      protected internal void SetTableName(string TableName)
      {
          FTable.TableName = TableName;
      }
      /// <summary>
      /// Returns the owned storage itself; Dispose frees it, so callers must not free it.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public TDBXTablesTableStorage TableStorage
      {
          get
          {
              return FTable;
          }
      }
      /// <summary>
      /// The column storage is returned the same way; its rows correspond to the AddColumn calls
      /// made so far.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public TDBXColumnsTableStorage ColumnsStorage
      {
          get
          {
              return FColumns;
          }
      }
      /// <summary>
      /// The three name properties only forward to the Get and Set methods above.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public string CatalogName
      {
          get
          {
              string result;
              result = GetCatalogName();
              return result;
          }
          set
          {
              SetCatalogName(value);
          }
      }
      [System.ComponentModel.Browsable(false)]
      public string SchemaName
      {
          get
          {
              string result;
              result = GetSchemaName();
              return result;
          }
          set
          {
              SetSchemaName(value);
          }
      }
      [System.ComponentModel.Browsable(false)]
      public string TableName
      {
          get
          {
              string result;
              result = GetTableName();
              return result;
          }
          set
          {
              SetTableName(value);
          }
      }
      public void Free()
      {
          TObjectHelper.Free(this);
      }
      public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
      [TMethod(4)] 
      public static string ClassName(TDBXMetaDataTable.MetaClass Self) { return TObjectHelper.ClassName(Self); }
      [TMethod(4)] 
      public static bool ClassNameIs(TDBXMetaDataTable.MetaClass Self, string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
      [TMethod(4)] 
      public static ClassReference ClassParent(TDBXMetaDataTable.MetaClass Self) { return TObjectHelper.ClassParent(Self); }
      [TMethod(4)] 
      public static Type ClassInfo(TDBXMetaDataTable.MetaClass Self) { return TObjectHelper.ClassInfo(Self); }
      [TMethod(4)] 
      public static bool InheritsFrom(TDBXMetaDataTable.MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
      [TMethod(4)] 
      public static System.Reflection.MemberInfo MethodAddress(TDBXMetaDataTable.MetaClass Self, string AName) { return TObjectHelper.MethodAddress(Self, AName); }
      [TMethod(4)] 
      public static string MethodName(TDBXMetaDataTable.MetaClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
      public object FieldAddress(string AName) { return TObjectHelper.FieldAddress(this, AName); }
      public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
      static TDBXMetaDataTable()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
    }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXObjectColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// Each column subclass below presets DataType with a fixed type code and sets ColumnName
      /// from its argument; some also set flags or Precision.
      /// </summary>
      public TDBXObjectColumn(string InName)
      {
          DataType = 30;
          ColumnName = InName;
      }
      static TDBXObjectColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
    }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXProductNames
  {
    /// <summary>
    /// Constant product name strings; apart from these, the class adds nothing beyond the shared
    /// TObjectHelper forwards.
    /// </summary>
    public const string DatasnapProduct = "Datasnap";
    public const string Db2_Product = "Db2";
    public const string FirebirdProduct = "Firebird";
    public const string InformixProduct = "Informix Dynamic Server";
    public const string InterbaseProduct = "InterBase";
    public const string MsSqlProduct = "Microsoft SQL Server";
    public const string MySqlProduct = "MySQL";
    public const string OracleProduct = "Oracle";
    public const string SybaseAsaProduct = "Adaptive Server Anywhere";
    public const string SybaseAseProduct = "Sybase SQL Server";
      public void Free()
      {
          TObjectHelper.Free(this);
      }
      public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
      [TMethod(4)] 
      public static string ClassName(TDBXProductNames.MetaClass Self) { return TObjectHelper.ClassName(Self); }
      [TMethod(4)] 
      public static bool ClassNameIs(TDBXProductNames.MetaClass Self, string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
      [TMethod(4)] 
      public static ClassReference ClassParent(TDBXProductNames.MetaClass Self) { return TObjectHelper.ClassParent(Self); }
      [TMethod(4)] 
      public static Type ClassInfo(TDBXProductNames.MetaClass Self) { return TObjectHelper.ClassInfo(Self); }
      [TMethod(4)] 
      public static bool InheritsFrom(TDBXProductNames.MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
      [TMethod(4)] 
      public static System.Reflection.MemberInfo MethodAddress(TDBXProductNames.MetaClass Self, string AName) { return TObjectHelper.MethodAddress(Self, AName); }
      [TMethod(4)] 
      public static string MethodName(TDBXProductNames.MetaClass Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
      public object FieldAddress(string AName) { return TObjectHelper.FieldAddress(this, AName); }
      public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
      static TDBXProductNames()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
      public TDBXProductNames()
      {
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXSingleColumn: TDBXMetaDataColumn
  {
      public TDBXSingleColumn(string InName)
      {
          DataType = 27;
          ColumnName = InName;
      }
      static TDBXSingleColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXTimeColumn: TDBXMetaDataColumn
  {
      public TDBXTimeColumn(string InName)
      {
          DataType = 10;
          ColumnName = InName;
      }
      static TDBXTimeColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXTimestampColumn: TDBXMetaDataColumn
  {
      public TDBXTimestampColumn(string InName)
      {
          DataType = 24;
          ColumnName = InName;
      }
      static TDBXTimestampColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUInt16Column: TDBXMetaDataColumn
  {
      /// <summary>
      /// The four unsigned integer classes differ only in their type code, and each sets Unsigned
      /// to true.
      /// </summary>
      public TDBXUInt16Column(string InName)
      {
          DataType = 12;
          ColumnName = InName;
          Unsigned = true;
      }
      static TDBXUInt16Column()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUInt32Column: TDBXMetaDataColumn
  {
      public TDBXUInt32Column(string InName)
      {
          DataType = 13;
          ColumnName = InName;
          Unsigned = true;
      }
      static TDBXUInt32Column()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUInt64Column: TDBXMetaDataColumn
  {
      public TDBXUInt64Column(string InName)
      {
          DataType = 19;
          ColumnName = InName;
          Unsigned = true;
      }
      static TDBXUInt64Column()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUInt8Column: TDBXMetaDataColumn
  {
      public TDBXUInt8Column(string InName)
      {
          DataType = 29;
          ColumnName = InName;
          Unsigned = true;
      }
      static TDBXUInt8Column()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUnicodeCharColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// Fixed-length Unicode character column: Long is false, FixedLength is true and Precision
      /// comes from the caller. The long and variable-length string classes use the same type code
      /// 26 and differ only in these flags.
      /// </summary>
      public TDBXUnicodeCharColumn(string Name, int InPrecision)
      {
          DataType = 26;
          Long = false;
          FixedLength = true;
          ColumnName = Name;
          UnicodeChar = true;
          Precision = InPrecision;
      }
      static TDBXUnicodeCharColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUnicodeLongColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// In the long variant, Long is true and Precision is fixed at 80000 rather than taken from a
      /// parameter; FixedLength is not set here.
      /// </summary>
      public TDBXUnicodeLongColumn(string Name)
      {
          DataType = 26;
          Long = true;
          UnicodeChar = true;
          ColumnName = Name;
          Precision = 80000;
      }
      static TDBXUnicodeLongColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXUnicodeVarCharColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// Matches TDBXUnicodeCharColumn except that FixedLength is false.
      /// </summary>
      public TDBXUnicodeVarCharColumn(string InName, int InPrecision)
      {
          DataType = 26;
          Long = false;
          FixedLength = false;
          ColumnName = InName;
          UnicodeChar = true;
          Precision = InPrecision;
      }
      static TDBXUnicodeVarCharColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXVarBinaryColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// Binary column with the caller's precision; no string flags are set.
      /// </summary>
      public TDBXVarBinaryColumn(string InName, int InPrecision)
      {
          DataType = 15;
          ColumnName = InName;
          Precision = InPrecision;
      }
      static TDBXVarBinaryColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  [TUnitName("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXWideVarCharColumn: TDBXMetaDataColumn
  {
      /// <summary>
      /// Has the same type code and flags as TDBXUnicodeVarCharColumn, except that UnicodeChar is
      /// not set here, so it keeps the value TDBXMetaDataColumn starts with.
      /// </summary>
      public TDBXWideVarCharColumn(string Name, int InPrecision)
      {
          DataType = 26;
          Long = false;
          FixedLength = false;
          ColumnName = Name;
          Precision = InPrecision;
      }
      static TDBXWideVarCharColumn()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataProvider).TypeHandle);
      }
  }
  /// <summary>
  /// A metadata table that carries column descriptions but no rows, under the collection name it
  /// was given. Navigation reports nothing to read, values are not writable and lookup by name is
  /// unsupported.
  /// </summary>
  [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public class TDBXEmptyTableCursor: TDBXTable
  {
    /// <summary>
    /// Column descriptions owned by the cursor; Dispose frees them through FreeObjectArray, so the
    /// caller hands the array over.
    /// </summary>
    public TDBXValueType[] FColumns;
    internal string FMetaDataCollectionName;
      /// <summary>
      /// Only the collection name and the column array are kept; no rows are ever produced.
      /// </summary>
      public TDBXEmptyTableCursor(string MetaDataCollectionName, TDBXValueType[] Columns) : base(null)
      {
          FColumns = Columns;
          FMetaDataCollectionName = MetaDataCollectionName;
      }
      /// <summary>
      /// The owned columns are freed before base.Dispose runs, and the Disposed_ flag stops a
      /// second call from freeing them again.
      /// </summary>
      [TIdentifier("Destroy")]
      public override void Dispose()
      {
          if (!Disposed_)
          {
              ZaldeTix.Units.DBXPlatform.FreeObjectArray(FColumns);
              base.Dispose();
              Disposed_ = true;
          }
      }
      /// <summary>
      /// Throws for every name, even one present in FColumns, with the shared unsupported-operation
      /// message.
      /// </summary>
      public override int GetOrdinal(string ColumnName)
      {
          throw new System.Exception(ZaldeTix.Units.DBXCommonResStrs.SUnsupportedOperation);
      }
      /// <summary>
      /// First, InBounds and Next all return false, so a read loop over this cursor ends before
      /// reading any row.
      /// </summary>
      public override bool First()
      {
          bool result;
          result = false;
          return result;
      }
      public override bool InBounds()
      {
          bool result;
          result = false;
          return result;
      }
      public override bool Next()
      {
          bool result;
          result = false;
          return result;
      }
      /// <summary>
      /// Nothing is ever opened, so closing has nothing to release.
      /// </summary>
      public override void Close()
      {
      }
      protected internal override bool IsUpdateable()
      {
          bool result;
          result = false;
          return result;
      }
      protected internal override string GetDBXTableName()
      {
          string result;
          result = FMetaDataCollectionName;
          return result;
      }
      /// <summary>
      /// Returns null for any ordinal, including one within FColumns.
      /// </summary>
      protected internal override TDBXWritableValue GetWritableValue(int Ordinal)
      {
          TDBXWritableValue result;
          result = null;
          return result;
      }
      /// <summary>
      /// Returns the owned array itself, which Dispose frees, so callers must not free it.
      /// </summary>
      protected internal override TDBXValueType[] GetColumns()
      {
          TDBXValueType[] result;
          result = FColumns;
          return result;
      }
      static TDBXEmptyTableCursor()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
      }
  }
}
