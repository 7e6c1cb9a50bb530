/*
 * Reads SQL Server synonym metadata. FetchSynonyms runs the synonym query filtered by catalog,
 * schema and synonym name, then wraps the result in a cursor that splits each synonym's target
 * name into catalog, schema and table. The reader creates one scanner on first use, hands that
 * same instance to every cursor it returns, and frees it in Dispose. Each cursor parses the target
 * name on the first value read after Next clears the cached parts, and serves ordinals 3 to 5 from
 * a row of its own.
 */
namespace ZaldeTix {
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using ZaldeTix.Units;
    using Elrevia.Vcl.Units;
    using TDBXTableStorage = ZaldeTix.TDBXTable;

    [TUnitName("ZaldeTix.DBXMsSqlMetaDataReader")]
    public partial class TDBXMsSqlCustomMetaDataReader : TDBXBaseMetaDataReader {
        internal TDBXSqlScanner FScanner;
        
        /// <summary>
        /// Disposed_ keeps a second call from freeing the scanner again. FreeAndNil takes an object
        /// by ref, so the field goes through a local and the result is written back to the field.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                object ScannerObject = FScanner;
                SysUtils.FreeAndNil(ref ScannerObject);
                FScanner = ScannerObject as TDBXSqlScanner;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        public override TDBXTableStorage FetchSynonyms([In] string Catalog, [In] string Schema, [In] string Synonym) {
            TDBXTableStorage Result;
            string[] VParamNames = new string[3];
            string[] VParamValues = new string[3];
            TDBXValueType[] Columns;
            
            VParamNames[0] = "CATALOG_NAME";
            VParamNames[1] = "SCHEMA_NAME";
            VParamNames[2] = "SYNONYM_NAME";
            VParamValues[0] = Catalog;
            VParamValues[1] = Schema;
            VParamValues[2] = Synonym;
            // Names and values are paired by index, so both arrays must keep the same order.
            Result = Context.ExecuteQuery(SqlForSynonyms, VParamNames, VParamValues);
            Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
            // The cursor gets the reader's scanner, not one of its own, and the reader frees that
            // scanner in Dispose.
            return new TDBXMsSqlSynonymTableCursor(Context, CreateScanner(), Columns, Result);
        }
        
        /// <summary>
        /// The scanner is built with the reader's identifier quoting settings. Later calls return
        /// the same instance, which is why ParseBaseObject calls Init on it before every scan.
        /// </summary>
        internal TDBXSqlScanner CreateScanner() {
            if ((FScanner == null)) {
                FScanner = new TDBXSqlScanner(SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
            }
            return FScanner;
        }
        
        public class TDBXMsSqlSynonymTableCursor : TDBXCustomMetaDataTable {
            private const int SynonymCatalogColumnID = 3;
            private const int SynonymSchemaColumnID = 4;
            private const int SynonymTableColumnID = 5;
            /// <summary>
            /// These are compared with the codes that NextToken returns while ParseBaseObject walks
            /// the target name.
            /// </summary>
            private const int TokenId = -2;
            private const int TokenPeriod = -4;

            internal TDBXSqlScanner FScanner;
            internal string FCatalog;
            internal string FSchema;
            internal string FTable;
            
            public TDBXMsSqlSynonymTableCursor([In] TDBXProviderContext Context, [In] TDBXSqlScanner Scanner, [In] TDBXValueType[] Columns, [In] TDBXTableStorage Cursor) : 
                    base(Context, "Synonyms", Columns, Cursor) {
                FScanner = Scanner;
            }
            
            /// <summary>
            /// Clearing the parts makes the next value read parse the new row's target name instead
            /// of returning the previous row's parts.
            /// </summary>
            public override bool Next() {
                FCatalog = null;
                FSchema = null;
                FTable = null;
                return base.Next();
            }
            
            internal bool IsNull(int Ordinal) {
                // A nil FTable marks the current row as not yet parsed; Next sets it to nil at the
                // start of each row.
                if (DBXPlatform.StringIsNil(FTable)) {
                    ParseBaseObject();
                }
                bool Result;
                switch (Ordinal) {
                    case SynonymCatalogColumnID:
                        Result = DBXPlatform.StringIsNil(FCatalog);
                        break;
                    case SynonymSchemaColumnID:
                        Result = DBXPlatform.StringIsNil(FSchema);
                        break;
                    case SynonymTableColumnID:
                        Result = DBXPlatform.StringIsNil(FTable);
                        break;
                    default:
                        // Any ordinal outside 3 to 5 reads the query's own value.
                        Result = base.GetWritableValue(Ordinal).IsNull();
                        break;
                }
                return Result;
            }

            internal string GetString(int Ordinal) {
                if (DBXPlatform.StringIsNil(FTable)) {
                    ParseBaseObject();
                }
                string Result;
                switch (Ordinal) {
                    case SynonymCatalogColumnID:
                        Result = FCatalog;
                        break;
                    case SynonymSchemaColumnID:
                        Result = FSchema;
                        break;
                    case SynonymTableColumnID:
                        Result = FTable;
                        break;
                    default:
                        Result = base.GetWritableValue(Ordinal).AsString;
                        break;
                }
                return Result;
            }
            
            internal TDBXSingleValueRow FRow;

            /// <summary>
            /// The base object's catalog, schema and table (ordinals 3 to 5), parsed from the
            /// query's base-object name, reach the table's readers through a row of the cursor's
            /// own, set from the getters above; the other columns are the query's.
            /// </summary>
            protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal) {
                // Ordinals 0 to 2 and 6 and above pass straight through to the query result.
                if (Ordinal < SynonymCatalogColumnID || Ordinal > SynonymTableColumnID) {
                    return base.GetWritableValue(Ordinal);
                }
                // The row is created once per cursor with a copy of the column list and is reused
                // for every row. Each call overwrites only the ordinal it was asked for.
                if (FRow == null) {
                    FRow = new TDBXSingleValueRow();
                    FRow.Columns = CopyColumns();
                }
                if (IsNull(Ordinal)) {
                    FRow[Ordinal].SetNull();
                } else {
                    FRow[Ordinal].AsString = GetString(Ordinal);
                }
                return FRow[Ordinal];
            }
            
            protected internal override int FindStringSize([In] int Ordinal, [In] TDBXValueType[] SourceColumns) {
                int Result;
                int BaseObjectOrdinal = Ordinal;
                // Every ordinal of 3 or more takes its size from the source column three places
                // earlier. For example, ordinal 5 uses column 2 and ordinal 3 uses column 0.
                if ((Ordinal >= 3)) {
                    BaseObjectOrdinal = Ordinal - 3;
                }
                Result = base.FindStringSize(BaseObjectOrdinal, SourceColumns);
                return Result;
            }
            
            internal void ParseBaseObject() {
                // Column 3 is read through the base class, not through this class's
                // GetWritableValue override, which would call the getters and parse again.
                string BaseObject = base.GetWritableValue(3).AsString;
                FScanner.Init(BaseObject);
                int Token;
                Token = FScanner.NextToken();
                // Each identifier shifts the earlier parts left, and a period between identifiers
                // is skipped. For "a.b.c" the result is FCatalog = a, FSchema = b, FTable = c. For
                // "b.c" it is FSchema = b, FTable = c, and FCatalog stays nil. For "w.a.b.c", w is
                // shifted out and lost. Any token other than an identifier or a period ends the
                // loop.
                if ((Token == TokenId)) {
                    do {
                        FCatalog = FSchema;
                        FSchema = FTable;
                        FTable = FScanner.Id;
                        Token = FScanner.NextToken();
                        if ((Token == TokenPeriod)) {
                            Token = FScanner.NextToken();
                        }
                    }
                    while ((Token == TokenId));
                }
                // Parts missing from the target name come from the synonym's own schema (column 1)
                // and catalog (column 0), read from the base reader, so a name that gives no table
                // does not parse again.
                if (DBXPlatform.StringIsNil(FSchema)) {
                    FSchema = base.GetWritableValue(1).AsString;
                }
                if (DBXPlatform.StringIsNil(FCatalog)) {
                    FCatalog = base.GetWritableValue(0).AsString;
                }
            }
        }
    }
}
