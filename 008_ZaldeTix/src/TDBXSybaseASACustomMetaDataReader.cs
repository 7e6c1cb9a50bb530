/*
 * Reads foreign-key column metadata. When CompareVersion against "10.00.0000" is non-negative, it
 * defers to the base reader. For lower versions it runs SqlForForeignKeyColumns through the
 * context with eight named filter parameters and wraps the resulting rows in
 * TDBXSybaseASAForeignKeyColumnsCursor. That cursor tracks schema, table and index id across
 * successive rows so it can report a computed running ordinal for ordinal 10.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXSybaseASAMetaDataReader")]
    public class TDBXSybaseASACustomMetaDataReader : global::ZaldeTix.TDBXBaseMetaDataReader
    {
        static TDBXSybaseASACustomMetaDataReader()
        {
            // Runs the unit's static initialization before the reader is used.
            RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
        }
        public override TDBXTableStorage FetchForeignKeyColumns([In] String Catalog, [In] String Schema, [In] String Table, [In] String ForeignKeyName, [In] String PrimaryCatalog, [In] String PrimarySchema, [In] String PrimaryTable, [In] String PrimaryKeyName)
        {
            TDBXTableStorage Result;
            string[] parameterNames, parameterValues;
            if (CompareVersion("10.00.0000") >= 0)
                Result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema, PrimaryTable, PrimaryKeyName);
            else
            {
                TDBXColumnDescriptor[] columns;
                TDBXTableStorage cursor;
                // The names line up index for index with parameterValues. The context resolves
                // each ':name' marker in the SQL against them.
                parameterNames = new string[8];
                parameterNames[0] = "CATALOG_NAME";
                parameterNames[1] = "SCHEMA_NAME";
                parameterNames[2] = "TABLE_NAME";
                parameterNames[3] = "FOREIGN_KEY_NAME";
                parameterNames[4] = "PRIMARY_CATALOG_NAME";
                parameterNames[5] = "PRIMARY_SCHEMA_NAME";
                parameterNames[6] = "PRIMARY_TABLE_NAME";
                parameterNames[7] = "PRIMARY_KEY_NAME";
                parameterValues = new string[8];
                parameterValues[0] = Catalog;
                parameterValues[1] = Schema;
                parameterValues[2] = Table;
                parameterValues[3] = ForeignKeyName;
                parameterValues[4] = PrimaryCatalog;
                parameterValues[5] = PrimarySchema;
                parameterValues[6] = PrimaryTable;
                parameterValues[7] = PrimaryKeyName;
                cursor = FContext.ExecuteQuery(SqlForForeignKeyColumns, parameterNames, parameterValues);
                columns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
                Result = new TDBXSybaseASAForeignKeyColumnsCursor(this, columns, cursor);
            }
            return Result;
        }
        /// <summary>
        /// Wraps the raw query rows and overrides ordinal 10 with a counter computed while
        /// iterating. The counter is only correct if rows for one schema, table and index id arrive
        /// next to each other.
        /// </summary>
        public class TDBXSybaseASAForeignKeyColumnsCursor : TDBXBaseMetaDataReader.TDBXSanitizedTableCursor
        {
            internal System.String FSchemaName;
            internal System.String FPrevSchemaName;
            internal System.String FTableName;
            internal System.String FPrevTableName;
            internal System.Int64 FIndexId;
            internal System.Int64 FPrevIndexId;
            internal System.Int32 FRunningOrdinal;
            internal const System.Byte ForeignkeyColumnIndexIndicator = 11;
            internal const System.SByte NullIndexId = -1;
            private const int ForeignKeyColumnsCollectionIndex = 12;
            static TDBXSybaseASAForeignKeyColumnsCursor()
            {
                RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
            }
            /// <summary>
            /// Example: rows with (schema, table, index id) of (S,T,5), (S,T,5), (S,U,5) get
            /// ordinals 1, 2, 1. Because FRunningOrdinal starts at zero, the first row always gets
            /// 1. The previous row's values are saved before the current ones are read so the
            /// comparison can be made.
            /// </summary>
            public override bool Next()
            {
                bool Result;
                if (!FCursor.Next())
                    Result = false;
                else
                {
                    FPrevSchemaName = FSchemaName;
                    FPrevTableName = FTableName;
                    FPrevIndexId = FIndexId;
                    FSchemaName = GetString(1);
                    FTableName = GetString(2);
                    // A null index id on the underlying row is stored as -1, the same value that
                    // marks "no index" in IsNull and GetInt32.
                    if (((TDBXDefaultRowStorage)FCursor).IsNull(11))
                        FIndexId = -1;
                    else
                        FIndexId = ((TDBXDefaultRowStorage)FCursor).GetAsInt64(11);
                    if ((global::Elrevia.Delphi.Units.System.CompareStr(FSchemaName, FPrevSchemaName) == 0) && (global::Elrevia.Delphi.Units.System.CompareStr(FTableName, FPrevTableName) == 0) && (FIndexId == FPrevIndexId))
                        FRunningOrdinal += 1;
                    else
                        FRunningOrdinal = 1;
                    Result = true;
                }
                return Result;
            }
            public override bool IsNull(int Ordinal)
            {
                bool Result;
                // Whenever an index id is present, ordinal 10 is reported as non-null even if the
                // underlying column is null, because GetInt32 supplies its value.
                if ((Ordinal == 10) && (FIndexId != -1))
                    Result = false;
                else
                    Result = base.IsNull(Ordinal);
                return Result;
            }
            public override int GetInt32(int Ordinal)
            {
                int Result;
                // Returns the running counter instead of the stored column value. Rows without an
                // index id fall back to the base value.
                if ((Ordinal == 10) && (FIndexId != -1))
                    Result = FRunningOrdinal;
                else
                    Result = base.GetInt32(Ordinal);
                return Result;
            }
            /// <summary>
            /// Registers the cursor under collection index 12 with the name "ForeignKeyColumns".
            /// Starts with null schema and table and an index id of -1 so that the first Next
            /// begins a new group.
            /// </summary>
            internal protected TDBXSybaseASAForeignKeyColumnsCursor([In] TDBXSybaseASACustomMetaDataReader Provider, [In] TDBXColumnDescriptor[] Columns, [In] TDBXTableStorage Cursor) : base(Provider.FContext, ForeignKeyColumnsCollectionIndex, "ForeignKeyColumns", Columns, Cursor)
            {
                FSchemaName = null;
                FTableName = null;
                FIndexId = -1;
            }
        }
        public TDBXSybaseASACustomMetaDataReader()
        {
        }
    }
}
