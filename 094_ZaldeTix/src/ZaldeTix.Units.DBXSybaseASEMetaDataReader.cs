/*
 * Lists the columns of Sybase ASE foreign keys as one row per key column. FetchForeignKeyColumns
 * runs two queries with the same named parameters and hands both results to a nested cursor. Each
 * result row holds one key, with its column count at ordinal 10 and its column names from ordinal
 * 11 on. The cursor moves both results forward in step and expands each key row into one output
 * row per column. Ordinals 4, 9 and 10 come from a private row; every other ordinal is read from
 * the first result.
 */
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using ZaldeTix.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataReader")]
  public abstract partial class TDBXSybaseASECustomMetaDataReader : TDBXBaseMetaDataReader {
    public partial class TDBXSybaseASEForeignKeyColumnsCursor : TDBXCustomMetaDataTable {
      /// <summary>
      /// Second query result. It is moved forward together with the base cursor and gives the names
      /// at ordinal 9. Dispose frees it.
      /// </summary>
      internal TDBXTable FCursor2;
      /// <summary>
      /// Zero-based index of the current column within the current key row. It starts at 0 with
      /// FKeyColumnCount at 0, so the first Next fetches a row at once.
      /// </summary>
      internal int FKeyIndex;
      internal int FKeyColumnCount;
      /// <summary>
      /// Holds the values for ordinals 4, 9 and 10, which override what the base cursor supplies.
      /// </summary>
      internal TDBXSingleValueRow FRow;
      /// <summary>
      /// These match the literals 10 and 11 that Next uses.
      /// </summary>
      internal const byte OrdinalKeyColumnCount = 10;
      internal const byte OrdinalFirstColumn = 11;
      [TIdentifierAttribute("Destroy")]
      public override void Dispose() {
        // The Disposed_ flag makes any later call do nothing.
        if (!Disposed_) {
          object TempRow = FRow;
          SysUtils.FreeAndNil(ref TempRow);
          FRow = TempRow as TDBXSingleValueRow;
          object TempCursor2 = FCursor2;
          SysUtils.FreeAndNil(ref TempCursor2);
          FCursor2 = TempCursor2 as TDBXTable;
          base.Dispose();
          Disposed_ = true;
        };
      }
      public override bool Next() {
        bool OutGoingResult = default;
        do {
          // Example: a key with 3 columns gives indexes 0, 1 and 2, then index 3 fetches the next
          // row. A key row with a count of 0 leaves the loop condition false, so that row is
          // skipped.
          DBXPlatform.IncrAfter(ref FKeyIndex);
          if (FKeyIndex >= FKeyColumnCount) {
            if (!base.Next()) {
              OutGoingResult = false;
              return OutGoingResult;
            };
            // The two results are read as aligned row for row. If either one runs out, enumeration
            // ends.
            if (!FCursor2.Next()) {
              OutGoingResult = false;
              return OutGoingResult;
            }
            ;
            FKeyIndex = 0;
            // The column count comes from the first result only.
            FKeyColumnCount = FCursor[10].AsInt32;
          }
        }
        while (!(FKeyIndex < FKeyColumnCount));
        // Index 0 maps to ordinal 11. A null name is copied as null rather than as a string.
        if (FCursor[11 + FKeyIndex].IsNull()) {
          FRow[4].SetNull();
        } else {
          FRow[4].AsString = FCursor[11 + FKeyIndex].AsString;
        }
        ;
        if (FCursor2[11 + FKeyIndex].IsNull()) {
          FRow[9].SetNull();
        } else {
          FRow[9].AsString = FCursor2[11 + FKeyIndex].AsString;
        }
        ;
        // Key-column position, 1-based.
        FRow[10].AsInt32 = FKeyIndex + 1;
        OutGoingResult = true;
        return OutGoingResult;
      } // of function Next
      protected internal TDBXSybaseASEForeignKeyColumnsCursor([In] TDBXSybaseASECustomMetaDataReader Provider, [In] TDBXValueType[] Columns, [In] TDBXTable Cursor1, [In] TDBXTable Cursor2)
      : base(((TDBXMetaDataReader)Provider).Context, "ForeignKeyColumns", Columns, Cursor1) {
        FCursor2 = Cursor2;
        FRow = new TDBXSingleValueRow();
        // Copies the column layout so FRow's ordinals match the result's ordinals.
        FRow.Columns = CopyColumns();
      } // of constructor Create
      protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal) {
        TDBXWritableValue OutGoingResult = default;
        if (Ordinal == 4 || Ordinal == 9 || Ordinal == 10) {
          OutGoingResult = FRow[Ordinal];
        } else {
          OutGoingResult = base.GetWritableValue(Ordinal);
        }
        return OutGoingResult;
      } // of function GetWritableValue
      /// <summary>
      /// Runs the class constructor of DBXSybaseASEMetaDataReader before this type is used.
      /// </summary>
      static TDBXSybaseASEForeignKeyColumnsCursor() { RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASEMetaDataReader).TypeHandle); }
    } // of class TDBXSybaseASEForeignKeyColumnsCursor
    protected internal abstract string GetSqlForForeignKeyColumnsPart2();
    public override TDBXTable FetchForeignKeyColumns([In] string Catalog, [In] string Schema, [In] string Table, [In] string ForeignKeyName, [In] string PrimaryCatalog, [In] string PrimarySchema, [In] string PrimaryTable, [In] string PrimaryKeyName) {
      TDBXTable OutGoingResult = default;
      TDBXTable Part2 = default;
      string[] Parameters1 = default, Parameters2 = default;
      TDBXValueType[] ColumnTypes = default;
      Parameters1 = new string[] { "CATALOG_NAME", "SCHEMA_NAME", "TABLE_NAME", "FOREIGN_KEY_NAME", "PRIMARY_CATALOG_NAME", "PRIMARY_SCHEMA_NAME", "PRIMARY_TABLE_NAME", "PRIMARY_KEY_NAME" };
      // Values pair with Parameters1 by position, for example Catalog with CATALOG_NAME.
      Parameters2 = new string[] { Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName };
      OutGoingResult = Context.ExecuteQuery(SqlForForeignKeyColumns, Parameters1, Parameters2);
      Part2 = Context.ExecuteQuery(SqlForForeignKeyColumnsPart2, Parameters1, Parameters2);
      ColumnTypes = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
      // The cursor takes over both query results.
      return new TDBXSybaseASEForeignKeyColumnsCursor(this, ColumnTypes, OutGoingResult, Part2);
    } // of function FetchForeignKeyColumns
    protected internal string SqlForForeignKeyColumnsPart2 { get { return GetSqlForForeignKeyColumnsPart2(); } }
    static TDBXSybaseASECustomMetaDataReader() { RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASEMetaDataReader).TypeHandle); }
  } // of class TDBXSybaseASECustomMetaDataReader
} // of namespace ZaldeTix
