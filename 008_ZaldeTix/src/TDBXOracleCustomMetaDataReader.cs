/*
 * Reads Oracle catalog metadata by running parameterized queries through FContext and wrapping the
 * raw result cursors so selected string columns are adjusted as they are read. FetchColumns and
 * FetchIndexColumns bind the catalog, schema, table and, for indexes, index names, run
 * SqlForColumns or SqlForIndexColumns, and hand the resulting cursor to a nested cursor class. The
 * nested cursors only override GetString for one ordinal each and pass every other read through to
 * the base cursor. PopulateDataTypes adds three PL/SQL type names to the type table the base class
 * builds.
 */
namespace ZaldeTix {
    
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXOracleMetaDataReader")]
    public class TDBXOracleCustomMetaDataReader : TDBXBaseMetaDataReader {
        
        public override TDBXTableStorage FetchColumns(
                    [global::System.Runtime.InteropServices.In] string Catalog, 
                    [global::System.Runtime.InteropServices.In] string Schema, 
                    [global::System.Runtime.InteropServices.In] string Table) {
            TDBXTableStorage Cursor, Result;
            string[] ParamNames = new string[] {
                    "CATALOG_NAME", 
                    "SCHEMA_NAME", 
                    "TABLE_NAME"};
            string[] ParamValues = new string[] {
                    Catalog, 
                    Schema, 
                    Table};
            // ParamNames and ParamValues are matched by position, so both arrays must keep the
            // same length and order.
            Cursor = this.FContext.ExecuteQuery(TDBXOracleCustomMetaDataReader.SqlForColumns, ParamNames, ParamValues);
            TDBXColumnDescriptor[] ColumnDesc;
            ColumnDesc = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
            // The Oracle cursor is wrapped a second time in the base TDBXColumnsTableCursor,
            // whereas FetchIndexColumns returns its Oracle cursor without that extra layer.
            Result = new TDBXBaseMetaDataReader.TDBXColumnsTableCursor(this, false, new TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor(this, ColumnDesc, Cursor));
            return Result;
        }
        
        public override TDBXTableStorage FetchIndexColumns(
                    [global::System.Runtime.InteropServices.In] string Catalog, 
                    [global::System.Runtime.InteropServices.In] string Schema, 
                    [global::System.Runtime.InteropServices.In] string Table, 
                    [global::System.Runtime.InteropServices.In] string Index) {
            TDBXTableStorage Cursor, Result;
            string[] ParamNames = new string[] {
                    "CATALOG_NAME", 
                    "SCHEMA_NAME", 
                    "TABLE_NAME", 
                    "INDEX_NAME"};
            string[] ParamValues = new string[] {
                    Catalog, 
                    Schema, 
                    Table, 
                    Index};
            Cursor = this.FContext.ExecuteQuery(TDBXOracleCustomMetaDataReader.SqlForIndexColumns, ParamNames, ParamValues);
            TDBXColumnDescriptor[] ColumnDesc;
            ColumnDesc = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
            Result = new TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor(this, ColumnDesc, Cursor);
            return Result;
        }

        protected internal override void PopulateDataTypes(TDBXObjectStore Hash, 
                    global::System.Collections.ArrayList Types, 
                    [global::System.Runtime.InteropServices.In] TDBXDataTypeDescription[] Descr) {
            // The base entries are filled first, so assigning by TypeName below replaces any base
            // entry that has the same name instead of adding a duplicate.
            base.PopulateDataTypes(Hash, Types, Descr);
            TDBXDataTypeDescription Entry = new TDBXDataTypeDescription("REF CURSOR", 17, 0L, null, null, 0, 0, null, null, null, null, 0);
            Hash[Entry.TypeName] = Entry;
            Entry = new TDBXDataTypeDescription("PL/SQL BOOLEAN", 4, 0L, null, null, 0, 0, null, null, null, null, 0);
            Hash[Entry.TypeName] = Entry;
            Entry = new TDBXDataTypeDescription("BINARY_INTEGER", 6, 0L, null, null, 0, 0, null, null, null, null, 0);
            Hash[Entry.TypeName] = Entry;
        }
        
        public class TDBXOracleColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
            
            public override string GetString(int Ordinal) {
                string Result;
                // Only ordinal 8 has its leading and trailing whitespace trimmed; all other
                // ordinals come back exactly as the base cursor returns them.
                if (Ordinal == 8)
                {
                    Result = Elrevia.Vcl.Units.SysUtils.Trim(base.GetString(Ordinal));
                } else {
                    Result = base.GetString(Ordinal);
                }
                return Result;
            }
            
            protected internal TDBXOracleColumnsCursor([global::System.Runtime.InteropServices.In] TDBXOracleCustomMetaDataReader Provider, 
                        [global::System.Runtime.InteropServices.In] TDBXColumnDescriptor[] Columns, 
                        [global::System.Runtime.InteropServices.In] TDBXTableStorage Cursor) : 
                    base(Provider.FContext, 7, "Columns", Columns, Cursor) {
            }
        }
        
        public class TDBXOracleIndexColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor {
            
            internal const byte ColumnExpressionOrdinal = 7;
            
            internal const byte ColumnExpressionNullOrdinal = 8;
            
            public override string GetString(int Ordinal) {
                /* Special logic for the index columns query */
                string Result;
                // Ordinal 4 is computed from the raw row rather than read directly, because an
                // index entry may be an expression instead of a plain column.
                if (Ordinal == 4)
                {
                    // 4 = INDEX_COLUMN_NAME
                    Result = this.ComputeColumnName();
                } else {
                    Result = base.GetString(Ordinal);
                }
                return Result;
            }
            
            protected internal TDBXOracleIndexColumnsCursor(TDBXOracleCustomMetaDataReader Provider, 
                        TDBXColumnDescriptor[] Columns, 
                        TDBXTableStorage Cursor) : 
                    base(Provider.FContext, 10, "IndexColumns", Columns, Cursor) {
            }
            
            /// <summary>
            /// Picks the stored column name or the column expression, depending on the flag at
            /// ordinal 8. FCursor must be a TDBXDefaultRowStorage, otherwise the casts throw
            /// InvalidCastException.
            /// </summary>
            internal string ComputeColumnName() {
                string Result;
                global::System.String ColumnName = null;
                /* ColumnExpressionNullOrdinal = 8 */
                if (((TDBXDefaultRowStorage)(this.FCursor)).GetAsInt32(ColumnExpressionNullOrdinal) != 0)
                {
                    // This calls base.GetString, not this.GetString, because the override would
                    // send ordinal 4 straight back into ComputeColumnName and recurse without end.
                    Result = base.GetString(4);
                    /* 4=INDEX_COLUMN_NAME */
                }
                /* ColumnExpressionOrdinal = 7 */
                else
                {
                    ColumnName = ((TDBXDefaultRowStorage)(this.FCursor)).GetString(TDBXOracleIndexColumnsCursor.ColumnExpressionOrdinal);
                    // Outer double quotes are removed only when the string is longer than two
                    // characters, starts and ends with a quote, and has no space. For example,
                    // "EMP_ID" in quotes (8 characters) becomes EMP_ID, "FIRST NAME" in quotes
                    // keeps its quotes because of the space, and a bare pair of quotes (length 2)
                    // is left unchanged.
                    if ((!global::ZaldeTix.Units.DBXPlatformUtil.StringIsNil(ColumnName)) && ((ColumnName?.Length??0) > 0) && ((ColumnName?.Length??0) > 2) && (ColumnName[0] == '\"') && (ColumnName[(ColumnName?.Length??0) - 1] == '\"') && (ColumnName.IndexOf(' ') < 0)) {
                        // Substring(1, Length - 2) drops exactly the first and last characters:
                        // for the 8-character quoted EMP_ID it takes 6 characters starting at
                        // index 1.
                        ColumnName = ColumnName.Substring(1, (ColumnName?.Length??0) - 2);
                    }
                    Result = ColumnName;
                }
                return Result;
            }
        }
    }
}
