/*
 * Reads database metadata (schemas, tables, columns, indexes, foreign keys, procedures, users and
 * data types) for a MySQL connection. Each Fetch method compares the server version with
 * 05.00.0000 or 05.00.0006 and either calls the inherited query-based reader or returns one of the
 * nested cursors. For older servers those cursors run a SQL template once per table, walk its rows
 * and fill a reusable single-value row laid out like the standard metadata column sets. When no
 * table name is given, they loop over the list from GetTables. Column types, procedure headers and
 * CREATE TABLE text are tokenized by one shared scanner, FScanner, which InitScanner creates on
 * demand, so ParseType, ParseProcedure, ParseProcedureDefiner and
 * ParseCreateTableForNextForeignKey must not be interleaved. FDefaultCharSetIsUnicode, set in
 * SetContext, decides whether character types map to wide or ansi strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
    using TStringList = Elrevia.Vcl.Classes.TStringList;

    /// <summary>
    /// Reader state is small: the lazily created scanner and the Unicode flag. Everything else is
    /// recomputed per call, and each Fetch method returns a new cursor that the caller owns.
    /// </summary>
    [TUnitName("ZaldeTix.DBXMySqlMetaDataReader")]
    public class TDBXMySqlCustomMetaDataReader : TDBXBaseMetaDataReader
    {
        
        /// <summary>
        /// Shared tokenizer created by InitScanner. ParseCreateTableForNextForeignKey frees it at
        /// the end of every search and Dispose frees it at the end, so code that needs it must call
        /// InitScanner first rather than assume it exists.
        /// </summary>
        protected internal TDBXSqlScanner FScanner;
        /// <summary>
        /// True only when the vendor property read in SetContext is the text "true". It makes
        /// GetDataTypeDescriptions use wide strings for character types and makes PopulateDataTypes
        /// enable the Unicode option.
        /// </summary>
        internal bool FDefaultCharSetIsUnicode;
        /// <summary>
        /// Name of the vendor property that SetContext queries; it is not a charset value itself.
        /// </summary>
        internal const string DefaultCharsetIsUnicode = "UnicodeEncoding";
        /// <summary>
        /// Character that ComputeNullable expects at the start of the Null column of the older
        /// column listing.
        /// </summary>
        internal const Char YForYes = 'Y';
        internal const Char AForAscending = 'A';
        /// <summary>
        /// Substring that ComputeAutoIncrement searches for in the Extra column of the column
        /// listing.
        /// </summary>
        internal const string FAuto_increment = "auto_increment";
        internal const string IntegerType = "integer";
        internal const string IntType = "int";
        internal const string DecimalType = "decimal";
        internal const string DecType = "dec";
        /// <summary>
        /// Used two ways: FetchTables requires it as a substring of any table-type filter, and
        /// TDBXMySql4TablesCursor writes it as the fixed table type.
        /// </summary>
        internal const string Table = "TABLE";
        /// <summary>
        /// ParseForeignKey matches these keywords in this order: CONSTRAINT, a name, FOREIGN, KEY,
        /// a column list, REFERENCES, a table name and a second column list.
        /// </summary>
        internal const string Constraint = "CONSTRAINT";
        internal const string Foreign = "FOREIGN";
        internal const string Key = "KEY";
        internal const string References = "REFERENCES";
        internal const Char Quote = '\'';
        /// <summary>
        /// Type name whose defaults ComputeDefaultValue quotes, even though the type maps to Int32.
        /// </summary>
        internal const string FYear = "year";
        /// <summary>
        /// A default equal to this text passes through ComputeDefaultValue without quotes.
        /// </summary>
        internal const string CurrentTimestamp = "CURRENT_TIMESTAMP";
        /// <summary>
        /// An index is reported as the primary key only when it is unique and has exactly this
        /// name.
        /// </summary>
        internal const string Primary = "PRIMARY";
        /// <summary>
        /// Keyword texts that InitScanner registers, each paired with the token number of the same
        /// name below. Utf8 is also compared with the charset column in
        /// TDBXMySqlColumnsTableCursor.Next.
        /// </summary>
        internal const string Procedure = "PROCEDURE";
        internal const string Function = "FUNCTION";
        internal const string Begin = "BEGIN";
        internal const string Create = "CREATE";
        internal const string Definer = "DEFINER";
        internal const string Returns = "RETURNS";
        internal const string Character = "CHARACTER";
        internal const string Set = "SET";
        internal const string Utf8 = "utf8";
        internal const string In = "IN";
        internal const string Out = "OUT";
        internal const string Inout = "INOUT";
        internal const string Unsigned = "UNSIGNED";
        internal const string Not = "NOT";
        internal const string NullSpec = "NULL";
        internal const string Binary = "BINARY";
        internal const string Varbinary = "VARBINARY";
        /// <summary>
        /// String size that FindStringSize reports in the cursors for output columns with no
        /// matching source column.
        /// </summary>
        internal const Byte DefaultVarcharPrecision = 128;
        /// <summary>
        /// Token numbers 1 to 16 that the scanner returns for the keywords above. They are
        /// positive, so they stay apart from the negative codes (-1 to -9) that the parsing code
        /// compares against.
        /// </summary>
        internal const Byte TokenProcedure = 1;
        internal const Byte TokenFunction = 2;
        internal const Byte TokenReturns = 3;
        internal const Byte TokenBegin = 4;
        internal const Byte TokenIn = 5;
        internal const Byte TokenOut = 6;
        internal const Byte TokenInout = 7;
        internal const Byte TokenCharacter = 8;
        internal const Byte TokenSet = 9;
        internal const Byte TokenUtf8 = 10;
        internal const Byte TokenUnsigned = 11;
        internal const Byte TokenCreate = 12;
        internal const Byte TokenDefiner = 13;
        internal const Byte TokenNot = 14;
        internal const Byte TokenNull = 15;
        internal const Byte TokenBinary = 16;
        /// <summary>
        /// Frees the scanner and then runs the base cleanup; Disposed_ makes a second call do
        /// nothing. The value passes through an Object variable because FreeAndNil takes an Object
        /// by reference and sets it to null; copying it back leaves FScanner null.
        /// </summary>
        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Object tempVar = FScanner;
                SysUtils.FreeAndNil(ref tempVar);
                FScanner = (TDBXSqlScanner)tempVar;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Servers at or above 05.00.0000 use the inherited query. Older ones get an empty cursor
        /// with the standard schema columns, so callers still receive a table of the expected shape
        /// with no rows.
        /// </summary>
        public override TDBXTable FetchSchemas([In]  String Catalog)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchSchemas(Catalog);
            }
            else
            {
                TDBXValueType[] SchemasColumns;
                SchemasColumns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
                Result = new TDBXEmptyTableCursor("Schemas", SchemasColumns);
            }
            return Result;
        }
        
        /// <summary>
        /// Below 05.00.0000 only base tables are listed, using the SqlForTables statement; the
        /// result is wrapped so that it fits the standard Tables columns.
        /// </summary>
        public override TDBXTable FetchTables([In]  String Catalog, [In]  String Schema, [In]  String TableName, [In]  String TableType)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchTables(Catalog, Schema, TableName, TableType);
            }
            else
            {
                TDBXValueType[] TablesColumns;
                TablesColumns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
                // Nothing on this path has a type other than TABLE, so a filter without that
                // substring returns an empty cursor. For example, "VIEW" gives no rows, while
                // "TABLE;VIEW" or a nil filter runs the query.
                if ((!DBXPlatform.StringIsNil(TableType)) && DBXPlatform.StringIndexOf(TableType, Table) < 0)
                {
                    Result = new TDBXEmptyTableCursor("Tables", TablesColumns);
                }
                else
                {
                    TDBXTable ShowCursor;
                    String Sql;
                    Sql = SqlForTables;
                    // The table name becomes a LIKE pattern inside single quotes. Backslashes and
                    // single quotes are doubled, so a name a'b is sent as like 'a''b'. Percent and
                    // underscore keep their LIKE meaning.
                    if (!DBXPlatform.StringIsNil(TableName))
                        Sql = Sql + " like '" + TableName.Replace("\\", "\\\\").Replace("'", "''") + "'";
                    // This query takes no named parameters, so both arrays are null.
                    ShowCursor = Context.ExecuteQuery(Sql, null, null);
                    // The wrapper takes over the show cursor and maps its first column to the
                    // table-name ordinal.
                    Result = new TDBXMySqlCustomMetaDataReader.TDBXMySql4TablesCursor(this, TablesColumns, ShowCursor);
                }
            }
            return Result;
        }
        
        public override TDBXTable FetchViews([In]  String Catalog, [In]  String Schema, [In]  String View)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchViews(Catalog, Schema, View);
            }
            else
            {
                TDBXValueType[] ViewsColumns;
                ViewsColumns = TDBXMetaDataCollectionColumns.CreateViewsColumns();
                Result = new TDBXEmptyTableCursor("Views", ViewsColumns);
            }
            return Result;
        }
        
        /// <summary>
        /// Both branches end in a TDBXMySqlColumnsTableCursor, which adds the Unicode and unsigned
        /// flags and the unsigned type mapping on top of a base columns cursor. The first argument
        /// tells it which vendor ordinals to read from Original.
        /// </summary>
        public override TDBXTable FetchColumns([In]  String Catalog, [In]  String Schema, [In]  String Table)
        {
            TDBXTable Result;
            TDBXTable ColumnsCursor;
            TDBXTable ColumnValues;
            TDBXValueType[] ColumnsColumns;
            ColumnsColumns = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
            String[] names = null ;
            String[] values = null ;
            // From 05.00.0000, SqlForColumns is run with catalog, schema and table as named
            // parameters. The raw cursor is kept as Original, so that TDBXMySqlColumnsTableCursor
            // can read vendor ordinals 12 and 13 that the standard layout does not expose.
            if (CompareVersion("05.00.0000") >= 0)
            {
                // Names and values pair up by index. A nil Catalog, Schema or Table is handed to
                // ExecuteQuery unchanged.
                names = new String[3];
                names[0] = "CATALOG_NAME";
                names[1] = "SCHEMA_NAME";
                names[2] = "TABLE_NAME";
                values = new String[3];
                values[0] = Catalog;
                values[1] = Schema;
                values[2] = Table;
                ColumnsCursor = Context.ExecuteQuery(SqlForColumns, names, values);
                ColumnValues = new TDBXMySqlCustomMetaDataReader.TDBXMySqlColumnsTableCursor(this, true, ColumnsCursor,
                  new TDBXCustomMetaDataTable(Context, "Columns", ColumnsColumns, ColumnsCursor));
            }
            else
            {
                // On older servers SqlForColumns is a template whose TABLE_NAME marker is replaced
                // once per table; a nil Table makes the cursor walk every table from GetTables.
                // The same cursor serves as both Original and Sanitized.
                ColumnsCursor = new TDBXMySqlCustomMetaDataReader.TDBXMySql4ColumnsCursor(this, ColumnsColumns, SqlForColumns, Table);
                ColumnValues = new TDBXMySqlCustomMetaDataReader.TDBXMySqlColumnsTableCursor(this, false, ColumnsCursor, ColumnsCursor);
            }
            Result = ColumnValues;
            return Result;
        }
        
        /// <summary>
        /// Older servers get TDBXMySql4IndexesCursor, which runs SqlForIndexes per table and emits
        /// one row per distinct index name.
        /// </summary>
        public override TDBXTable FetchIndexes([In]  String Catalog, [In]  String Schema, [In]  String Table)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchIndexes(Catalog, Schema, Table);
            }
            else
            {
                TDBXValueType[] IndexesColumns;
                IndexesColumns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
                Result = new TDBXMySqlCustomMetaDataReader.TDBXMySql4IndexesCursor(this, IndexesColumns, SqlForIndexes, Table);
            }
            return Result;
        }
        
        /// <summary>
        /// Older servers get a cursor that runs SqlForIndexes per table and emits one row per index
        /// column. When Index is given, it keeps only the rows of that index.
        /// </summary>
        public override TDBXTable FetchIndexColumns([In]  String Catalog, [In]  String Schema, [In]  String Table, [In]  String Index)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchIndexColumns(Catalog, Schema, Table, Index);
            }
            else
            {
                TDBXValueType[] IndexColumnsColumns;
                IndexColumnsColumns = TDBXMetaDataCollectionColumns.CreateIndexColumnsColumns();
                Result = new TDBXMySqlCustomMetaDataReader.TDBXMySql4IndexColumnsCursor(this, IndexColumnsColumns, SqlForIndexColumns, Table, Index);
            }
            return Result;
        }
        
        /// <summary>
        /// Older servers get foreign keys by parsing CREATE TABLE text. SqlForForeignKeys runs per
        /// table, and each CONSTRAINT clause that parses as a foreign key becomes one row.
        /// </summary>
        public override TDBXTable FetchForeignKeys([In]  String Catalog, [In]  String Schema, [In]  String Table)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
            {
                Result = base.FetchForeignKeys(Catalog, Schema, Table);
            }
            else
            {
                TDBXValueType[] ForeignKeysColumns;
                ForeignKeysColumns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
                Result = new TDBXMySqlCustomMetaDataReader.TDBXMySql4ForeignKeyCursor(this, ForeignKeysColumns, SqlForForeignKeys, Table);
            }
            return Result;
        }
        
        /// <summary>
        /// The version threshold here is 05.00.0006, not 05.00.0000. Below it, the cursor parses
        /// CREATE TABLE text and filters by ForeignKeyName and PrimaryTable; Catalog, Schema,
        /// PrimaryCatalog and PrimarySchema are not passed on.
        /// </summary>
        public override TDBXTable FetchForeignKeyColumns([In]  String Catalog, [In]  String Schema, [In]  String Table, [In]  String ForeignKeyName, [In]  String PrimaryCatalog, [In]  String PrimarySchema, [In]  String PrimaryTable, [In]  String PrimaryKeyName)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0006") >= 0)
            {
                Result = base.FetchForeignKeyColumns(Catalog, Schema, Table, ForeignKeyName, PrimaryCatalog, PrimarySchema,
                  PrimaryTable, PrimaryKeyName);
            }
            else
            {
                TDBXValueType[] ForeignKeyColumnsColumns;
                ForeignKeyColumnsColumns = TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
                Result = new TDBXMySqlCustomMetaDataReader.TDBXMySql4ForeignKeyColumnsCursor(this, ForeignKeyColumnsColumns,
                  SqlForForeignKeys, Table, ForeignKeyName, PrimaryTable, PrimaryKeyName);
            }
            return Result;
        }
        
        /// <summary>
        /// Below 05.00.0006 no procedures are reported. GetProcedures goes through this method, so
        /// the procedure cursors would see an empty list on such servers.
        /// </summary>
        public override TDBXTable FetchProcedures([In]  String Catalog, [In]  String Schema, [In]  String ProcedureName, [In]  String ProcType)
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0006") >= 0)
            {
                Result = base.FetchProcedures(Catalog, Schema, ProcedureName, ProcType);
            }
            else
            {
                TDBXValueType[] ProceduresColumns;
                ProceduresColumns = TDBXMetaDataCollectionColumns.CreateProceduresColumns();
                Result = new TDBXEmptyTableCursor("Procedures", ProceduresColumns);
            }
            return Result;
        }
        
        /// <summary>
        /// From 05.00.0006, the sources cursor lists matching routines through FetchProcedures and
        /// reads each definition with SqlForProcedureSources; Catalog is not used.
        /// </summary>
        public override TDBXTable FetchProcedureSources([In]  String Catalog, [In]  String Schema, [In]  String Procedure)
        {
            TDBXTable Result;
            TDBXValueType[] ProcedureSourcesColumns;
            ProcedureSourcesColumns = TDBXMetaDataCollectionColumns.CreateProcedureSourcesColumns();
            if (CompareVersion("05.00.0006") >= 0)
                Result = new TDBXMySqlCustomMetaDataReader.TDBXMySqlProcedureSourcesCursor(this, ProcedureSourcesColumns, SqlForProcedureSources, Schema, Procedure);
            else
                Result = new TDBXEmptyTableCursor("ProcedureSources", ProcedureSourcesColumns);
            return Result;
        }
        
        public override TDBXTable FetchProcedureParameters([In]  String Catalog, [In]  String Schema, [In]  String Procedure, [In]  String Parameter)
        {
            TDBXTable Result;
            TDBXValueType[] ProcedureParametersColumns;
            ProcedureParametersColumns = TDBXMetaDataCollectionColumns.CreateProcedureParametersColumns();
            // Parameters are parsed from the same per-routine definition text that
            // FetchProcedureSources reads, which is why SqlForProcedureSources is passed here. The
            // parsed rows are wrapped in a TDBXColumnsTableCursor.
            if (CompareVersion("05.00.0006") >= 0)
            {
                Result = new TDBXColumnsTableCursor(this, true, new TDBXMySqlCustomMetaDataReader.TDBXMySqlProcedureParametersCursor(this, ProcedureParametersColumns, SqlForProcedureSources, Schema, Procedure, Parameter));
            }
            else
            {
                Result = new TDBXEmptyTableCursor("ProcedureParameters", ProcedureParametersColumns);
            }
            return Result;
        }
        
        /// <summary>
        /// Below 05.00.0000 the users list is an empty cursor with the standard Users columns.
        /// </summary>
        public override TDBXTable FetchUsers()
        {
            TDBXTable Result;
            if (CompareVersion("05.00.0000") >= 0)
                Result = base.FetchUsers();
            else
            {
                TDBXValueType[] UsersColumns;
                UsersColumns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
                Result = new TDBXEmptyTableCursor("Users", UsersColumns);
            }
            return Result;
        }
        
        /// <summary>
        /// The base context is set first, because the vendor property is read through the context
        /// afterwards.
        /// </summary>
        protected internal override void SetContext([In]  TDBXProviderContext Context)
        {
            base.SetContext(Context);
            // Only the exact text "true" counts, compared ordinally, so "True" or "1" leave the
            // flag false. A null property also gives false, because CompareOrdinal ranks null
            // below any string.
            FDefaultCharSetIsUnicode = 
              String.CompareOrdinal(Context.GetVendorProperty(DefaultCharsetIsUnicode), "true") ==
              0;
        }
        
        /// <summary>
        /// Reads through the virtual IsDefaultCharSetUnicode, so an override changes what this
        /// property reports. The type tables still follow FDefaultCharSetIsUnicode directly.
        /// </summary>
        [Browsable(false)]
        public Boolean DefaultCharSetUnicode
        {
            get
            {
                Boolean Result;
                Result = IsDefaultCharSetUnicode();
                return Result;
            }
        }

        /// <summary>
        /// Each read runs GetTables again and returns a new list that the caller owns. The cursor
        /// classes keep it in FTables and free it in Close.
        /// </summary>
        internal TStringList Tables
        {
            get
            {
                TStringList Result;
                Result = GetTables();
                return Result;
            }
        }

        protected internal virtual Boolean IsDefaultCharSetUnicode()
        {
            Boolean Result;
            Result = FDefaultCharSetIsUnicode;
            return Result;
        }
        
        /// <summary>
        /// Marks the ansi and wide string descriptions as supporting the Unicode option when the
        /// default charset is Unicode or the server is 05.00.0000 or newer. The flag is set on the
        /// description objects in Descr before the base call, so the base sees the updated values.
        /// </summary>
        protected internal override void PopulateDataTypes([In]  TDBXObjectStore Hash, [In]  ArrayList Types, [In]  TDBXDataTypeDescription[] Descr)
        {
            TDBXDataTypeDescription T;
            if (FDefaultCharSetIsUnicode || CompareVersion("05.00.0000") >= 0)
            {
                foreach (TDBXDataTypeDescription tempLoopVar_T in Descr)
                {
                    T = tempLoopVar_T;
                    if (T.DbxDataType == TDBXDataTypes.AnsiStringType || T.DbxDataType == TDBXDataTypes.WideStringType)
                    {
                        T.UnicodeOptionSupported = true;
                    }
                }
            }
            base.PopulateDataTypes(Hash, Types, Descr);
        }

        /// <summary>
        /// Returns a fixed table of 32 descriptions. Every character type (char, varchar, the text
        /// types, enum and set) uses StringType, which is wide only when FDefaultCharSetIsUnicode
        /// is set.
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            TDBXDataTypeDescription[] Result;
            Int32 StringType;
            StringType = TDBXDataTypes.AnsiStringType;
            if (FDefaultCharSetIsUnicode)
            {
                StringType = TDBXDataTypes.WideStringType;
            }
            // Entries are positional, so adding a type also means growing the array length.
            Result = new TDBXDataTypeDescription[32];
            Result[0] = new TDBXDataTypeDescription("tinyint", TDBXDataTypes.Int8Type, 3L, "tinyint", null, -1, -1, null, null, null, null, 16599);
            Result[1] = new TDBXDataTypeDescription("smallint", TDBXDataTypes.Int16Type, 5L, "smallint", null, -1, -1, null, null, null, null, 16599);
            // ParseType rewrites "integer" to this same name, so both spellings end up under one
            // description.
            Result[2] = new TDBXDataTypeDescription(IntType, TDBXDataTypes.Int32Type, 10L, IntType, null, -1, -1, null, null, null, null, 16599);
            Result[3] = new TDBXDataTypeDescription("mediumint", TDBXDataTypes.Int32Type, 7L, "mediumint", null, -1, -1, null, null, null, null, 16597);
            Result[4] = new TDBXDataTypeDescription("bigint", TDBXDataTypes.Int64Type, 19L, "bigint", null, -1, -1, null, null, null, null, 16599);
            Result[5] = new TDBXDataTypeDescription("float", TDBXDataTypes.SingleType, 23L, "float", null, -1, -1, null, null, null, null, 198);
            Result[6] = new TDBXDataTypeDescription("double", TDBXDataTypes.DoubleType, 53L, "double", null, -1, -1, null, null, null, null, 198);
            // ParseType substitutes this name for "dec" as well.
            Result[7] = new TDBXDataTypeDescription(DecimalType, TDBXDataTypes.BcdType, 64L, "decimal({0}, {1})", "Precision, Scale", 64, 0, null, null, null, null, 198);
            Result[8] = new TDBXDataTypeDescription("numeric", TDBXDataTypes.BcdType, 64L, "numeric({0}, {1})", "Precision, Scale", 64, 0, null, null, null, null, 196);
            Result[9] = new TDBXDataTypeDescription("timestamp", TDBXDataTypes.TimeStampType, 4L, "timestamp", null, -1, -1, "{ts '", "'}", null, null, 1156);
            Result[10] = new TDBXDataTypeDescription("datetime", TDBXDataTypes.TimeStampType, 8L, "datetime", null, -1, -1, "{ts '", "'}", null, null, 454);
            Result[11] = new TDBXDataTypeDescription("date", TDBXDataTypes.DateType, 3L, "date", null, -1, -1, "{ts '", "'}", null, null, 454);
            Result[12] = new TDBXDataTypeDescription("time", TDBXDataTypes.TimeType, 3L, "time", null, -1, -1, "{ts '", "'}", null, null, 454);
            // year maps to Int32 but takes the date literal prefix and suffix; ComputeDefaultValue
            // also quotes year defaults.
            Result[13] = new TDBXDataTypeDescription(FYear, TDBXDataTypes.Int32Type, 1L, FYear, null, -1, -1, "{ts '", "'}", null, null, 452);
            Result[14] = new TDBXDataTypeDescription("binary", TDBXDataTypes.BytesType, 255L, "binary({0})", "Precision", -1, -1, "0x", null, null, "05.00.0000", 198);
            // varbinary and varchar each appear twice, with sizes 254 and 65533. Each pair carries
            // a version string in a different argument slot, so which entry applies depends on how
            // the base compares those strings with the server version.
            Result[15] = new TDBXDataTypeDescription("varbinary", TDBXDataTypes.VarBytesType, 254L, "varbinary({0})", "Precision", -1, -1, "0x", null, "05.00.0002", null, 194);
            Result[16] = new TDBXDataTypeDescription("varbinary", TDBXDataTypes.VarBytesType, 65533L, "varbinary({0})", "Precision", -1, -1, "0x", null, null, "05.00.0003", 194);
            Result[17] = new TDBXDataTypeDescription("char", StringType, 255L, "char({0})", "Precision", -1, -1, "'", "'", null, "05.00.0000", 454);
            Result[18] = new TDBXDataTypeDescription("varchar", StringType, 254L, "varchar({0})", "Precision", -1, -1, "'", "'", "05.00.0002", null, 450);
            Result[19] = new TDBXDataTypeDescription("varchar", StringType, 65533L, "varchar({0})", "Precision", -1, -1, "'", "'", null, "05.00.0003", 450);
            Result[20] = new TDBXDataTypeDescription("tinytext", StringType, 254L, "tinytext", null, -1, -1, "'", "'", null, null, 354);
            Result[21] = new TDBXDataTypeDescription("text", StringType, 65533L, "text", null, -1, -1, "'", "'", null, null, 354);
            Result[22] = new TDBXDataTypeDescription("mediumtext", StringType, 16777212L, "mediumtext", null, -1, -1, "'", "'", null, null, 352);
            Result[23] = new TDBXDataTypeDescription("longtext", StringType, 4294967291L, "longtext", null, -1, -1, "'", "'", null, null, 354);
            Result[24] = new TDBXDataTypeDescription("tinyblob", TDBXDataTypes.BlobType, 254L, "tinyblob", null, -1, -1, "'", "'", null, null, 98);
            Result[25] = new TDBXDataTypeDescription("blob", TDBXDataTypes.BlobType, 65533L, "blob", null, -1, -1, "'", "'", null, null, 98);
            Result[26] = new TDBXDataTypeDescription("mediumblob", TDBXDataTypes.BlobType, 16777212L, "mediumblob", null, -1, -1, "'", "'", null, null, 96);
            Result[27] = new TDBXDataTypeDescription("longblob", TDBXDataTypes.BlobType, 4294967291L, "longblob", null, -1, -1, "'", "'", null, null, 98);
            Result[28] = new TDBXDataTypeDescription("bool", TDBXDataTypes.BooleanType, 1L, "bool", null, -1, -1, "'", "'", null, null, 98);
            Result[29] = new TDBXDataTypeDescription("enum", StringType, 65535L, "enum", null, -1, -1, "'", "'", null, "05.00.0003", 448);
            Result[30] = new TDBXDataTypeDescription("set", StringType, 64L, "set", null, -1, -1, "'", "'", null, "05.00.0003", 456);
            Result[31] = new TDBXDataTypeDescription("bit", TDBXDataTypes.VarBytesType, 8L, "bit({0})", "Precision", -1, -1, null, null, null, "05.00.0003", 194);
            return Result;
        }

        /// <summary>
        /// Runs SqlForTables and copies column 0 of every row into a new list. The cursor is closed
        /// and freed before returning, so only the strings remain. An empty result gives an empty
        /// list, not null.
        /// </summary>
        protected internal TStringList GetTables()
        {
            TStringList Result;
            TDBXTable TablesCursor;
            TablesCursor = Context.ExecuteQuery(SqlForTables, null, null);
            Result = new TStringList();
            while (TablesCursor.Next())
            {
                Result.Add(TablesCursor[0].AsString);
            }
            TablesCursor.Close();
            TablesCursor.Free();
            return Result;
        }

        /// <summary>
        /// Looks the name up in DataTypeHash as given, with no case folding here. A name that is
        /// missing, or that maps to something other than a description, gives UnknownType.
        /// ParseType lower-cases names before they reach this method.
        /// </summary>
        protected internal virtual Int32 FindDataType([In]  String TypeName)
        {
            Int32 Result;
            TDBXDataTypeDescription D;
            D = DataTypeHash[TypeName] as TDBXDataTypeDescription;
            if (D != null)
            {
                Result = D.DbxDataType;
            }
            else
            {
                Result = TDBXDataTypes.UnknownType;
            }
            return Result;
        }
        /// <summary>
        /// Builds the scanner only when FScanner is null, so repeated calls keep the current one
        /// and its position. The quote settings come from the reader. The 16 registered keywords
        /// let NextToken report these words by their Token numbers.
        /// </summary>
        internal void InitScanner()
        {
            if (FScanner == null)
            {
                FScanner = new TDBXSqlScanner(SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
                FScanner.RegisterId(Procedure, TokenProcedure);
                FScanner.RegisterId(Function, TokenFunction);
                FScanner.RegisterId(Returns, TokenReturns);
                FScanner.RegisterId(Begin, TokenBegin);
                FScanner.RegisterId(In, TokenIn);
                FScanner.RegisterId(Out, TokenOut);
                FScanner.RegisterId(Inout, TokenInout);
                FScanner.RegisterId(Character, TokenCharacter);
                FScanner.RegisterId(Set, TokenSet);
                FScanner.RegisterId(Utf8, TokenUtf8);
                FScanner.RegisterId(Unsigned, TokenUnsigned);
                FScanner.RegisterId(Create, TokenCreate);
                FScanner.RegisterId(Definer, TokenDefiner);
                FScanner.RegisterId(Not, TokenNot);
                FScanner.RegisterId(NullSpec, TokenNull);
                FScanner.RegisterId(Binary, TokenBinary);
            }
        }
        /// <summary>
        /// Fills the two caller-owned lists in parallel from columns 2 and 3 of FetchProcedures, so
        /// index i refers to the same routine in both lists. Entries are appended to whatever the
        /// lists already hold, and the catalog and type filters are passed as null.
        /// </summary>
        internal void GetProcedures([In]  String SchemaName, [In]  String ProcedureName, [In]  TStringList Procedures, [In]  TStringList ProcedureTypes)
        {
            TDBXTable Sources;
            Sources = FetchProcedures(null , SchemaName, ProcedureName, null );
            while (Sources.Next())
            {
                Procedures.Add(Sources[2].AsString);
                ProcedureTypes.Add(Sources[3].AsString);
            }
            // The procedures cursor is closed and freed before returning; only the copied strings
            // remain.
            Sources.Close();
            Sources.Free();
        }
        /// <summary>
        /// Accepts only this exact token sequence: CREATE, DEFINER, a -9 token whose Symbol is '=',
        /// then a -2 token. It returns that last token's Id; any other start returns null. The
        /// shared scanner is re-initialised on Definition, which discards any scan in progress.
        /// </summary>
        internal String ParseProcedureDefiner([In]  String Definition)
        {
            String Result;
            Int32 Token;
            Result = null;
            InitScanner();
            FScanner.Init(Definition);
            Token = FScanner.NextToken();
            if (Token == TokenCreate)
            {
                Token = FScanner.NextToken();
                if (Token == TokenDefiner)
                {
                    Token = FScanner.NextToken();
                    if (Token == -9 && FScanner.Symbol == '=')
                    {
                        Token = FScanner.NextToken();
                        if (Token == -2)
                        {
                            Result = FScanner.Id;
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Rebuilds Params from a routine definition. The Type comparison with FUNCTION is ordinal,
        /// so only that exact spelling adds the return entry. Parameters get ordinals 1, 2, 3 and
        /// so on in the order they appear.
        /// </summary>
        internal void ParseProcedure([In]  String Definition, [In]  String Type, [In]  ArrayList Params)
        {
            TMySqlParameter Param;
            TMySqlParameter Return;
            Int32 Ordinal;
            Int32 Token;
            Return = null;
            Params.Clear();
            // A function's return value comes first, with ordinal 0 and mode RESULT. Its type is
            // filled in only if a RETURNS token follows the parameter list.
            if (String.CompareOrdinal(Type, Function) == 0)
            {
                Return = new TMySqlParameter();
                Return.FName = "RETURN_VALUE";
                Return.FMode = "RESULT";
                Return.FOrdinal = 0;
                Params.Add(Return);
            }
            InitScanner();
            FScanner.Init(Definition);
            Ordinal = 1;
            // Tokens before the first -6 are skipped, so CREATE, DEFINER and the routine name
            // never become parameters.
            do
            {
                Token = FScanner.NextToken();
            }
            while (Token != -6);
            // Each pass builds one parameter, and the loop runs at least once. The mode defaults
            // to IN. If IN, OUT or INOUT comes first, the keyword's own text becomes the mode and
            // one more token is read to reach the name.
            do 
            {
                Param = new TMySqlParameter();
                Param.FMode = In;
                Token = FScanner.NextToken();
                if (Token == TokenIn || Token == TokenOut || Token == TokenInout)
                {
                    Param.FMode = FScanner.Id;
                    FScanner.NextToken();
                }
                Param.FName = FScanner.Id;
                Param.FOrdinal = Ordinal;
                // ParseType is called with null, so it continues the current scan and returns the
                // token that stopped it. -3 means another parameter follows. For example, IN a
                // int, -3, OUT b int gives a (IN, ordinal 1) and b (OUT, ordinal 2).
                Token = ParseType(null , Param);
                Params.Add(Param);
                DBXPlatform.IncrAfter(ref Ordinal);
            }
            while (Token == -3);
            // RETURNS is handled only when a return entry exists. ParseType again receives null,
            // so it reads the type from the current position.
            Token = FScanner.NextToken();
            if (Return != null && Token == TokenReturns)
            {
                ParseType(null , Return);
            }
        }

        /// <summary>
        /// Reads one type from the scanner. The scanner is re-initialised on Definition only when
        /// Definition is non-empty; with nil the scan continues, as ParseProcedure needs. Every
        /// field of Type is reset first, so values from a previous call never carry over.
        /// </summary>
        internal Int32 ParseType([In]  String Definition, [In]  TMySqlColumnType Type)
        {
            Int32 Token;
            if (!DBXPlatform.StringIsNil(Definition))
            {
                InitScanner();
                FScanner.Init(Definition);
            }
            FScanner.NextToken();
            Type.FDataType = SysUtils.WideLowerCase(FScanner.Id);
            Type.FPrecision = 0;
            Type.FScale = 0;
            Type.FUnsigned = false;
            Type.FUnicode = false;
            Type.FNotnull = false;
            // Normalises spellings so that lookups by name find one entry: "integer" becomes "int"
            // and "dec" becomes "decimal".
            if (String.CompareOrdinal(Type.FDataType, IntegerType) == 0)
            {
                Type.FDataType = IntType;
            }
            if (String.CompareOrdinal(Type.FDataType, DecType) == 0)
            {
                Type.FDataType = DecimalType;
            }
            // If -6 follows the name, up to two -8 tokens separated by -3 are read through ToInt
            // as precision and scale, and everything up to the next -7 is skipped. For example,
            // -6, -8 (Id 10), -3, -8 (Id 2), -7 gives precision 10 and scale 2. A -6 followed by
            // anything other than -8 leaves both at 0.
            Token = FScanner.NextToken();
            if (Token == -6)
            {
                Token = FScanner.NextToken();
                if (Token == -8)
                {
                    Type.FPrecision = ToInt(FScanner.Id);
                    Token = FScanner.NextToken();
                    if (Token == -3)
                    {
                        Token = FScanner.NextToken();
                        if (Token == -8)
                        {
                            Type.FScale = ToInt(FScanner.Id);
                            Token = FScanner.NextToken();
                        }
                    }
                }
                while (Token != -7)
                {
                    Token = FScanner.NextToken();
                }
                Token = FScanner.NextToken();
            }
            // Attributes are read until -3, -1 or BEGIN, and that token is returned to the caller.
            // UNSIGNED and utf8 set their flags; other tokens are passed over.
            while (Token != -3 && Token != -1 && Token != TokenBegin)
            {
                if (Token == TokenUnsigned)
                {
                    Type.FUnsigned = true;
                }
                else if (Token == TokenUtf8)
                {
                    Type.FUnicode = true;
                }
                else if (Token == TokenBinary)
                {
                    // BINARY turns varchar into varbinary and char into binary. For any other type
                    // it has no effect.
                    if (String.CompareOrdinal(Type.FDataType, "varchar") == 0)
                        Type.FDataType = SysUtils.WideLowerCase(Varbinary);
                    else if (String.CompareOrdinal(Type.FDataType, "char") == 0)
                        Type.FDataType = SysUtils.WideLowerCase(Binary);
                }
                else if (Token == TokenNot)
                {
                    // After NOT one extra token is consumed. If that token is -3 or BEGIN, it ends
                    // the type at once and is returned, so the caller still sees the token that
                    // stopped the scan.
                    Token = FScanner.NextToken();
                    if (Token == TokenNull)
                        Type.FNotnull = false;
                    else if (Token == -3 || Token == TokenBegin)
                        return Token;
                }
                Token = FScanner.NextToken();
            }
            return Token;
        }

        /// <summary>
        /// Puts ActualValue in place of the last occurrence of ParameterName, but only when the
        /// character just before it is the first character of SqlDefaultParameterMarker; the marker
        /// is removed along with the name. No occurrence, an occurrence at position 0, or one
        /// without the marker leaves Sql unchanged. For example, with marker M, "show index from
        /// MTABLE_NAME" and value t give "show index from " followed by t.
        /// </summary>
        internal String ReplaceIdentifier([In]  String Sql, [In]  String ParameterName, [In]  String ActualValue, [In]  Boolean MakeQuotes)
        {
            String Result;
            Int32 Index;
            Int32 EndIndex;
            String Value;
            Result = Sql;
            Index = DBXPlatform.StringLastIndexOf(Sql, ParameterName);
            EndIndex = Index + (ParameterName == null ? 0 : ParameterName.Length);
            if (Index > 0 && Sql[Index - 1] == SqlDefaultParameterMarker[0])
            {
                Index = Index - 1;
                Value = ActualValue;
                // With MakeQuotes the value is wrapped using the reader's identifier quote
                // settings. Without it, the value is inserted as plain text.
                if (MakeQuotes)
                    Value = TDBXMetaDataUtil.QuoteIdentifier(Value, SqlIdentifierQuoteChar, SqlIdentifierQuotePrefix, SqlIdentifierQuoteSuffix);
                Result = Sql.Substring(0, Index) + Value + Sql.Substring(EndIndex);
            }
            return Result;
        }

        /// <summary>
        /// Returns -1 instead of throwing when StrToInt fails: ToInt("10") is 10 and ToInt("x") is
        /// -1. A precision or scale of -1 therefore means the digits could not be read.
        /// </summary>
        internal Int32 ToInt([In]  String Value)
        {
            Int32 Result;
            try
            {
                Result = SysUtils.StrToInt(Value);
            }
            catch (Exception)
            {
                Result = -1;
            }
            return Result;
        }

        /// <summary>
        /// Reads a list that must start with -6, continue with one or more -2 tokens separated by
        /// -3, and end with -7; each Id is appended to List. For example, -6, -2 a, -3, -2 b, -7
        /// adds a and b and returns true. The first unexpected token returns false, and names
        /// already added stay in List.
        /// </summary>
        internal Boolean ParseIdList([In]  TDBXSqlScanner Scanner, [In]  TStringList List)
        {
            Int32 Token;
            Token = Scanner.NextToken();
            if (Token != -6)
                return false;
            Token = Scanner.NextToken();
            if (Token != -2)
                return false;
            List.Add(Scanner.Id);
            Token = Scanner.NextToken();
            while (Token == -3)
            {
                Token = Scanner.NextToken();
                if (Token != -2)
                    return false;
                List.Add(Scanner.Id);
                Token = Scanner.NextToken();
            }
            return Token == -7;
        }

        /// <summary>
        /// Fills ForeignKey part by part as each piece matches, so a mismatch returns false with
        /// only the earlier fields set. Each keyword test uses IsKeyword on the current token,
        /// which is why exactly one NextToken call comes before each test.
        /// </summary>
        internal Boolean ParseForeignKey([In]  TDBXSqlScanner Scanner, [In]  TMySqlForeignKey ForeignKey)
        {
            Boolean Result;
            Result = false;
            Scanner.NextToken();
            if (Scanner.IsKeyword(Constraint) && Scanner.NextToken() == -2)
            {
                ForeignKey.FConstraintName = Scanner.Id;
                Scanner.NextToken();
                if (Scanner.IsKeyword(Foreign))
                {
                    Scanner.NextToken();
                    if (Scanner.IsKeyword(Key) && ParseIdList(Scanner, ForeignKey.FKeyColumns))
                    {
                        Scanner.NextToken();
                        if (Scanner.IsKeyword(References) && Scanner.NextToken() == -2)
                        {
                            ForeignKey.FReferencedTableName = Scanner.Id;
                            Result = ParseIdList(Scanner, ForeignKey.FReferencedColumns);
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Finds the next CONSTRAINT at or after InStartIndex that parses as a foreign key and
        /// returns the position just past that keyword, or -1 when none remains. For example, a
        /// parsing CONSTRAINT at 40 returns 40 + 10 = 50, and a call starting at 50 then searches
        /// beyond it.
        /// </summary>
        internal Int32 ParseCreateTableForNextForeignKey([In]  String Sql, [In]  Int32 InStartIndex, [In]  TMySqlForeignKey Key)
        {
            Int32 Result;
            Int32 StartIndex;
            Int32 Index;
            Result = -1;
            StartIndex = InStartIndex;
            Index = DBXPlatform.StringIndexOf(Sql, Constraint, StartIndex);
            InitScanner();
            // The loop ends once a key parses or the search finds no further occurrence above
            // position 0. Key is reset before every attempt, so a failed attempt leaves no partial
            // names for the next one.
            while (Result < 0 && Index > 0)
            {
                StartIndex = Index + Constraint.Length;
                FScanner.Init(Sql, Index);
                Key.Reset();
                if (ParseForeignKey(FScanner, Key))
                    Result = StartIndex;
                else
                    Index = DBXPlatform.StringIndexOf(Sql, Constraint, StartIndex);
            }
            // The scanner is freed on every exit, so the next user gets a new one from
            // InitScanner.
            Object tempVar = FScanner;
            SysUtils.FreeAndNil(ref tempVar);
            FScanner = (TDBXSqlScanner)tempVar;
            return Result;
        }
        
        /// <summary>
        /// Holds the result of ParseType: the lower-cased type name, precision and scale (0 when
        /// absent, -1 when unreadable), and flags set by UNSIGNED, utf8 and NOT.
        /// </summary>
        public class TMySqlColumnType
        {
            
            public String FDataType;
            public Int32 FPrecision;
            public Int32 FScale;
            public Boolean FUnsigned;
            public Boolean FUnicode;
            public Boolean FNotnull;
        }

        /// <summary>
        /// Adds the parameter name, the mode text (IN, OUT, INOUT or RESULT) and the 1-based
        /// ordinal; a function's RETURN_VALUE uses ordinal 0.
        /// </summary>
        public class TMySqlParameter : TMySqlColumnType
        {
            
            public String FName;
            public String FMode;
            public Int32 FOrdinal;
        }
        
        /// <summary>
        /// Holds one parsed foreign key. The two lists are created in the constructor and freed in
        /// Dispose, and SetValues reads both at the same index, so each key column pairs with the
        /// referenced column in the same position.
        /// </summary>
        public class TMySqlForeignKey : IDisposable
        {
            protected internal Boolean Disposed_;
            
            
            public TMySqlForeignKey()
            {
                FKeyColumns = new TStringList();
                FReferencedColumns = new TStringList();
            }
            
            public String FConstraintName;
            public TStringList FKeyColumns;
            public String FReferencedTableName;
            public TStringList FReferencedColumns;
            
            [TIdentifier("Destroy")]
            public virtual void Dispose()
            {
                if (!Disposed_)
                {
                    Object tempVar = FKeyColumns;
                    SysUtils.FreeAndNil(ref tempVar);
                    FKeyColumns = (TStringList)tempVar;
                    tempVar = FReferencedColumns;
                    SysUtils.FreeAndNil(ref tempVar);
                    FReferencedColumns = (TStringList)tempVar;
                    Disposed_ = true;
                }
            }
            
            /// <summary>
            /// Clears the parsed parts but keeps the list objects, so one instance can be reused
            /// for every search.
            /// </summary>
            public virtual void Reset()
            {
                FConstraintName = null ;
                FKeyColumns.Clear();
                FReferencedColumns.Clear();
            }
        }

        /// <summary>
        /// Fits the one-column table listing into the standard Tables layout. Ordinal 2 reads
        /// source column 0, ordinal 3 returns a value fixed to TABLE, and every other ordinal
        /// returns one shared null value.
        /// </summary>
        public class TDBXMySql4TablesCursor : TDBXCustomMetaDataTable
        {
            
            public TDBXWritableValue FTableValue;
            public TDBXWritableValue FNullValue;
            internal const byte ShowTablesTableNameOrdinal = 0;
            /// <summary>
            /// Frees both values it created, then runs the base cleanup, which handles the wrapped
            /// show cursor.
            /// </summary>
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Object tempVar = FTableValue;
                    SysUtils.FreeAndNil(ref tempVar);
                    FTableValue = (TDBXWritableValue)tempVar;
                    tempVar = FNullValue;
                    SysUtils.FreeAndNil(ref tempVar);
                    FNullValue = (TDBXWritableValue)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            /// <summary>
            /// Both extra values are created from clones of column 3's type, so they have the type
            /// of the table-type column they stand in for.
            /// </summary>
            protected internal TDBXMySql4TablesCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  TDBXTable Cursor)
                : base(Reader.Context, "Tables", Columns, Cursor)
            {
                FNullValue = TDBXValue.CreateValue(Columns[3].Clone());
                FNullValue.SetNull();
                FTableValue = TDBXValue.CreateValue(Columns[3].Clone());
                FTableValue.AsString = Table;
            }
            
            /// <summary>
            /// Only the table-name ordinal takes its size from the source column; all other
            /// ordinals report 128.
            /// </summary>
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                if (Ordinal == 2)
                {
                    Result = (Int32)SourceColumns[0].Size;
                }
                else
                {
                    Result = DefaultVarcharPrecision;
                }
                return Result;
            }
            
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal == 2)
                {
                    Result = base.GetWritableValue(0);
                }
                else if (Ordinal == 3)
                {
                    Result = FTableValue;
                }
                else
                {
                    Result = FNullValue;
                }
                return Result;
            }
        }
        
        /// <summary>
        /// Wraps a columns cursor. Ordinals 12, 14 and 16 come from a private row recomputed on
        /// each Next; all other ordinals come from the wrapped cursor. Original is the cursor whose
        /// vendor columns are read, and Sanitized is the one the base class walks.
        /// </summary>
        public class TDBXMySqlColumnsTableCursor : TDBXColumnsTableCursor
        {
            
            public TDBXSingleValueRow FRow;
            internal TDBXTable FOriginal;
            internal Boolean FVersion5;
            /// <summary>
            /// Vendor ordinals of the 05.00.0000+ column query: the charset text and the unsigned
            /// flag.
            /// </summary>
            internal const byte MysqlIsUnicode = 12;
            internal const byte MysqlIsUnsigned = 13;
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            /// <summary>
            /// FRow copies the column definitions, so its values have the same types as the base
            /// columns.
            /// </summary>
            public TDBXMySqlColumnsTableCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  Boolean Version5, [In]  TDBXTable Original, [In]  TDBXTable Sanitized)
                : base(Reader, false, Sanitized)
            {
                FOriginal = Original;
                FVersion5 = Version5;
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            /// <summary>
            /// Does nothing extra once the base cursor has no more rows.
            /// </summary>
            public override Boolean Next()
            {
                Boolean Result;
                Boolean Unsigned;
                TDBXWritableValue TargetUnsigned;
                TDBXWritableValue TargetUnicode;
                Int32 DbxDataType;
                Result = base.Next();
                if (Result)
                {
                    // The Unicode flag is true only on 05.00.0000 or newer, and only when the
                    // charset text is exactly utf8; older servers always get false.
                    TargetUnicode = FRow[14];
                    if (FVersion5)
                        TargetUnicode.SetBoolean(String.CompareOrdinal(FOriginal[MysqlIsUnicode].AsString, Utf8) ==
                          0);
                    else
                        TargetUnicode.AsBoolean = false;
                    // Newer servers give the unsigned flag at vendor ordinal 13. On older servers
                    // Original is the TDBXMySql4ColumnsCursor, whose ordinal 16 holds the flag
                    // from ParseType.
                    TargetUnsigned = FRow[16];
                    if (FVersion5)
                        Unsigned = FOriginal[MysqlIsUnsigned].AsBoolean;
                    else
                        Unsigned = FOriginal[16].GetBoolean();
                    TargetUnsigned.AsBoolean = Unsigned;
                    // The base value is read directly because this cursor's own ordinal 12 returns
                    // FRow, which still holds the previous row's result. For unsigned columns,
                    // Int8, Int16, Int32 and Int64 become UInt8, UInt16, UInt32 and UInt64, so an
                    // unsigned int is reported as UInt32. Other types are left alone.
                    DbxDataType = base.GetWritableValue(12).AsInt32;
                    if (Unsigned)
                    {
                        if (DbxDataType == TDBXDataTypes.Int8Type)
                        {
                            DbxDataType = TDBXDataTypes.UInt8Type;
                        }
                        else if (DbxDataType == TDBXDataTypes.Int16Type)
                        {
                            DbxDataType = TDBXDataTypes.UInt16Type;
                        }
                        else if (DbxDataType == TDBXDataTypes.Int32Type)
                        {
                            DbxDataType = TDBXDataTypes.UInt32Type;
                        }
                        else if (DbxDataType == TDBXDataTypes.Int64Type)
                        {
                            DbxDataType = TDBXDataTypes.UInt64Type;
                        }
                    }
                    FRow[12].AsInt32 = DbxDataType;
                }
                return Result;
            }
            
            /// <summary>
            /// These three ordinals come from the recomputed row; every other ordinal goes to the
            /// base.
            /// </summary>
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                switch (Ordinal)
                {
                    case 12:
                    case 14:
                    case 16:
                        Result = FRow[Ordinal];
                        break;
                    default:
                        Result = base.GetWritableValue(Ordinal);
                        break;
                
                }
                return Result;
            }
        }

        /// <summary>
        /// Builds column rows for older servers from a per-table column listing whose ordinals are
        /// given by the ShowColumns constants. When no table name is given, FTables holds every
        /// table and FTableIndex walks through it. InitNextCursor opens the listing for the current
        /// table and opens the next one when it runs out.
        /// </summary>
        public class TDBXMySql4ColumnsCursor : TDBXCustomMetaDataTable
        {
            
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FTables;
            internal Int32 FTableIndex;
            internal String FSql;
            internal String FTableName;
            /// <summary>
            /// 1-based position of the column within its table. It is reset to 0 when a table's
            /// listing opens and increased before each row is filled.
            /// </summary>
            internal Int32 FColumnNumber;
            internal TMySqlColumnType FColumnType;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowColumnsFieldOrdinal = 0;
            internal const byte ShowColumnsTypeOrdinal = 1;
            internal const byte ShowColumnsNullOrdinal = 2;
            internal const byte ShowColumnsKeyOrdinal = 3;
            internal const byte ShowColumnsDefaultOrdinal = 4;
            internal const byte ShowColumnsExtraOrdinal = 5;
            /// <summary>
            /// Close runs first, so the source cursor, the table list and the type holder are
            /// released before FRow and the base.
            /// </summary>
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            /// <summary>
            /// Frees the source cursor, the table list and the type holder. Next treats a null
            /// FCursor as the end, so a closed cursor reports no more rows.
            /// </summary>
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FTables;
                SysUtils.FreeAndNil(ref tempVar);
                FTables = (TStringList)tempVar;
                tempVar = FColumnType;
                SysUtils.FreeAndNil(ref tempVar);
                FColumnType = (TMySqlColumnType)tempVar;
            }
            
            /// <summary>
            /// When the current listing runs out it is freed and the next table is opened. With a
            /// single table (FTables null), at the end of the list, or when the next query fails,
            /// Next returns false. A table with an empty listing is skipped by the same loop.
            /// </summary>
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    while (!FCursor.Next())
                    {
                        FCursor.Close();
                        FCursor.Free();
                        FCursor = null;
                        if (FTables == null || !InitNextCursor())
                        {
                            return false;
                        }
                    }
                    DBXPlatform.IncrAfter(ref FColumnNumber);
                    // The type is parsed before the row is filled, because ComputeDefaultValue
                    // reads FColumnType.FDataType for the current column.
                    FReader.ParseType(FCursor[ShowColumnsTypeOrdinal].AsString, FColumnType);
                    FRow[0].SetNull();
                    FRow[1].SetNull();
                    FRow[2].AsString = FTableName;
                    FRow[3].AsString = FCursor[ShowColumnsFieldOrdinal].AsString;
                    FRow[8].AsString = ComputeDefaultValue();
                    FRow[4].AsString = FColumnType.FDataType;
                    FRow[7].AsInt32 = FColumnNumber;
                    FRow[5].AsInt32 = FColumnType.FPrecision;
                    FRow[6].AsInt32 = FColumnType.FScale;
                    FRow[10].AsBoolean = ComputeAutoIncrement();
                    FRow[9].AsBoolean = ComputeNullable();
                    FRow[16].AsBoolean = FColumnType.FUnsigned;
                    // The older listing has no charset column, so the Unicode flag is always false
                    // here.
                    FRow[14].AsBoolean = false;
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// The base gets no cursor; InitNextCursor sets FCursor and runs once here so the first
            /// Next has a source. If it fails, FCursor stays null and the cursor is empty.
            /// </summary>
            protected internal TDBXMySql4ColumnsCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String TableName)
                : base(Reader.Context, "Columns", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FTableName = TableName;
                if (DBXPlatform.StringIsNil(TableName))
                {
                    FTables = Reader.Tables;
                    FTableIndex = -1;
                }
                FColumnType = new TMySqlColumnType();
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            /// <summary>
            /// The column name and the default value take their sizes from the listing's Field and
            /// Default columns; every other string reports 128.
            /// </summary>
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                switch (Ordinal)
                {
                    case 3:
                        Result = (Int32)SourceColumns[ShowColumnsFieldOrdinal].Size;
                        break;
                    case 8:
                        Result = (Int32)SourceColumns[ShowColumnsDefaultOrdinal].Size;
                        break;
                    default:
                        Result = DefaultVarcharPrecision;
                        break;
                
                }
                return Result;
            }
            
            /// <summary>
            /// Ordinals 0 to 10, 14 and 16 come from the private row filled in Next; the rest go to
            /// the base.
            /// </summary>
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 10 || Ordinal == 14 || Ordinal == 16)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            /// <summary>
            /// Moves to the next table when a list is present, puts the table name, quoted as an
            /// identifier, in place of the TABLE_NAME marker, and runs the query. Any exception
            /// from the query is caught and turned into false, which ends Next's walk, including
            /// for tables later in the list.
            /// </summary>
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Name;
                if (FTables != null)
                {
                    DBXPlatform.IncrAfter(ref FTableIndex);
                    if (FTableIndex >= FTables.Count)
                    {
                        return false;
                    }
                    FTableName = FTables[FTableIndex];
                }
                Name = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
                try
                {
                    FCursor = FReader.Context.ExecuteQuery(Name, null, null);
                }
                catch (Exception)
                {
                    FCursor = null;
                }
                FColumnNumber = 0;
                Result = !(FCursor == null);
                return Result;
            }
            
            /// <summary>
            /// Returns the default as a literal. Null and empty text give null, and
            /// CURRENT_TIMESTAMP is returned as is. Values of string, date, time, timestamp and
            /// year types are wrapped in single quotes; other types stay unquoted. For example, abc
            /// on a varchar gives 'abc' and 0 on an int gives 0. A type name missing from
            /// DataTypeHash gives UnknownType and stays unquoted.
            /// </summary>
            internal String ComputeDefaultValue()
            {
                String Result;
                Int32 DbxDataType;
                String DefaultString;
                DefaultString = null;
                if (!FCursor[ShowColumnsDefaultOrdinal].IsNull())
                {
                    DefaultString = FCursor[ShowColumnsDefaultOrdinal].AsString;
                }
                if (!DBXPlatform.StringIsNil(DefaultString) && String.CompareOrdinal(DefaultString, CurrentTimestamp) !=
                  0)
                {
                    if ((DefaultString == null) || DefaultString.Length == 0)
                        DefaultString = null;
                    else
                    {
                        DbxDataType = FReader.FindDataType(FColumnType.FDataType);
                        switch (DbxDataType)
                        {
                            case TDBXDataTypes.AnsiStringType:
                            case TDBXDataTypes.DateType:
                            case TDBXDataTypes.TimeType:
                            case TDBXDataTypes.TimeStampType:
                            case TDBXDataTypes.WideStringType:
                                DefaultString = "'" + DefaultString + "'";
                                break;
                            case TDBXDataTypes.Int32Type:
                                if (String.CompareOrdinal(FColumnType.FDataType, FYear) == 0)
                                {
                                    DefaultString = "'" + DefaultString + "'";
                                }
                                break;
                        }
                    }
                }
                Result = DefaultString;
                return Result;
            }
            
            /// <summary>
            /// True only when Extra is not null and contains auto_increment.
            /// </summary>
            internal Boolean ComputeAutoIncrement()
            {
                Boolean Result;
                if (FCursor[ShowColumnsExtraOrdinal].IsNull() || DBXPlatform.StringIndexOf(FCursor[ShowColumnsExtraOrdinal].AsString, FAuto_increment) < 0)
                    Result = false;
                else
                    Result = true;
                return Result;
            }
            
            internal Boolean ComputeNullable()
            {
                Boolean Result;
                // The column is nullable when the Null column starts with 'Y' ("YES").
                if (FCursor[ShowColumnsNullOrdinal].IsNull() || !FCursor[ShowColumnsNullOrdinal].AsString.StartsWith(YForYes.ToString(), StringComparison.Ordinal))
                    Result = false;
                else
                    Result = true;
                return Result;
            }
        }

        /// <summary>
        /// Produces one row per index. The listing has one row per index column, so consecutive
        /// rows with the same table and key name are merged into one. This cursor fills only
        /// ordinals 0 to 7.
        /// </summary>
        public class TDBXMySql4IndexesCursor : TDBXCustomMetaDataTable
        {
            
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FTables;
            internal Int32 FTableIndex;
            internal String FSql;
            internal String FTableName;
            internal Boolean FUniqueIndex;
            internal String FIndexName;
            internal String FPrevIndexName;
            internal String FPrevTableName;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowIndexTableOrdinal = 0;
            internal const byte ShowIndexNonUniqueOrdinal = 1;
            internal const byte ShowIndexKeyNameOrdinal = 2;
            internal const byte ShowIndexSeqInIndexOrdinal = 3;
            internal const byte ShowIndexColumnNameOrdinal = 4;
            internal const byte ShowIndexCollationOrdinal = 5;
            internal const byte ShowIndexCardinalityOrdinal = 6;
            internal const byte ShowIndexSubPartOrdinal = 7;
            internal const byte ShowIndexPackedOrdinal = 8;
            internal const byte ShowIndexNullOrdinal = 9;
            internal const byte ShowIndexIndexTypeOrdinal = 10;
            internal const byte ShowIndexCommentOrdinal = 11;
            /// <summary>
            /// Dispose relies on Close to free FRow, which this Close does, unlike the column
            /// cursor's.
            /// </summary>
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FTables;
                SysUtils.FreeAndNil(ref tempVar);
                FTables = (TStringList)tempVar;
                tempVar = FRow;
                SysUtils.FreeAndNil(ref tempVar);
                FRow = (TDBXSingleValueRow)tempVar;
            }
            
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    // The previous table and index names are remembered so that the loop skips
                    // further rows of the same index. For example, key names PRIMARY, PRIMARY,
                    // idx_a in one table give two rows: PRIMARY and idx_a.
                    FPrevTableName = FTableName;
                    FPrevIndexName = FIndexName;
                    do 
                    {
                        while (!FCursor.Next())
                        {
                            FCursor.Close();
                            FCursor.Free();
                            FCursor = null;
                            if (FTables == null || !InitNextCursor())
                            {
                                return false;
                            }
                        }
                        // An index counts as unique only when the non-unique value is present and
                        // false; a null value counts as non-unique.
                        FUniqueIndex = !FCursor[ShowIndexNonUniqueOrdinal].IsNull() && !FCursor[ShowIndexNonUniqueOrdinal].AsBoolean;
                        FIndexName = FCursor[ShowIndexKeyNameOrdinal].AsString;
                    }
                    while ((String.CompareOrdinal(FTableName, FPrevTableName) == 0) && String.CompareOrdinal(FIndexName, FPrevIndexName) ==
                      0);
                    FRow[0].SetNull();
                    FRow[1].SetNull();
                    // Only unique indexes get a constraint name, which is the index name itself.
                    if (!FUniqueIndex)
                        FRow[4].SetNull();
                    else
                        FRow[4].AsString = ComputeConstraintName();
                    FRow[2].AsString = FTableName;
                    FRow[3].AsString = FIndexName;
                    FRow[5].AsBoolean = FUniqueIndex && String.CompareOrdinal(Primary, FIndexName) == 0;
                    FRow[6].AsBoolean = FUniqueIndex;
                    FRow[7].AsBoolean = true;
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// A nil TableName makes the cursor walk every table from GetTables, starting at index
            /// -1 so that the first InitNextCursor picks entry 0.
            /// </summary>
            protected internal TDBXMySql4IndexesCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String TableName)
                : base(Reader.Context, "Indexes", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FTableName = TableName;
                if (DBXPlatform.StringIsNil(TableName))
                {
                    FTables = Reader.Tables;
                    FTableIndex = -1;
                }
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            /// <summary>
            /// The index name and the constraint name both take their size from the listing's
            /// key-name column.
            /// </summary>
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                switch (Ordinal)
                {
                    case 3:
                    case 4:
                        Result = (Int32)SourceColumns[ShowIndexKeyNameOrdinal].Size;
                        break;
                    default:
                        Result = DefaultVarcharPrecision;
                        break;
                
                }
                return Result;
            }
            
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 7)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            /// <summary>
            /// Same table-advancing logic as the columns cursor. A failed query yields false and
            /// ends the walk.
            /// </summary>
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Name;
                if (FTables != null)
                {
                    DBXPlatform.IncrAfter(ref FTableIndex);
                    if (FTableIndex >= FTables.Count)
                    {
                        return false;
                    }
                    FTableName = FTables[FTableIndex];
                }
                Name = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
                try
                {
                    FCursor = FReader.Context.ExecuteQuery(Name, null, null);
                }
                catch (Exception)
                {
                    FCursor = null;
                }
                Result = !(FCursor == null);
                return Result;
            }
            
            /// <summary>
            /// Returns the index name for a unique index and null otherwise. Next calls it only for
            /// unique indexes.
            /// </summary>
            internal String ComputeConstraintName()
            {
                String Result;
                String Name;
                Name = null;
                if (FUniqueIndex)
                {
                    Name = FIndexName;
                }
                Result = Name;
                return Result;
            }
        }

        /// <summary>
        /// Produces one row per index column. When an index name is wanted, rows of other indexes
        /// are skipped, across tables as well. The sequence number is copied straight from the
        /// listing.
        /// </summary>
        public class TDBXMySql4IndexColumnsCursor : TDBXCustomMetaDataTable
        {
            
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FTables;
            internal Int32 FTableIndex;
            internal String FSql;
            internal String FWantedIndexName;
            internal String FTableName;
            internal String FIndexName;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowIndexTableOrdinal = 0;
            internal const byte ShowIndexNonUniqueOrdinal = 1;
            internal const byte ShowIndexKeyNameOrdinal = 2;
            internal const byte ShowIndexSeqInIndexOrdinal = 3;
            internal const byte ShowIndexColumnNameOrdinal = 4;
            internal const byte ShowIndexCollationOrdinal = 5;
            internal const byte ShowIndexCardinalityOrdinal = 6;
            internal const byte ShowIndexSubPartOrdinal = 7;
            internal const byte ShowIndexPackedOrdinal = 8;
            internal const byte ShowIndexNullOrdinal = 9;
            internal const byte ShowIndexIndexTypeOrdinal = 10;
            internal const byte ShowIndexCommentOrdinal = 11;
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FTables;
                SysUtils.FreeAndNil(ref tempVar);
                FTables = (TStringList)tempVar;
            }
            
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    do 
                    {
                        while (!FCursor.Next())
                        {
                            FCursor.Close();
                            FCursor.Free();
                            FCursor = null;
                            if (FTables == null || !InitNextCursor())
                            {
                                return false;
                            }
                        }
                        FIndexName = FCursor[ShowIndexKeyNameOrdinal].AsString;
                    }
                    // A nil wanted name accepts every row. Otherwise the names must match exactly
                    // in an ordinal comparison, so ix and IX differ.
                    while (!DBXPlatform.StringIsNil(FWantedIndexName) && String.CompareOrdinal(FWantedIndexName, FIndexName) !=
                      0);
                    FRow[0].SetNull();
                    FRow[1].SetNull();
                    FRow[2].AsString = FTableName;
                    FRow[3].AsString = FIndexName;
                    FRow[4].AsString = FCursor[ShowIndexColumnNameOrdinal].AsString;
                    FRow[5].AsInt32 = FCursor[ShowIndexSeqInIndexOrdinal].AsInt32;
                    FRow[6].AsBoolean = true;
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// The wanted index name is kept apart from FIndexName, which Next overwrites with each
            /// row's key name.
            /// </summary>
            protected internal TDBXMySql4IndexColumnsCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String TableName, [In]  String IndexName)
                : base(Reader.Context, "IndexColumns", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FTableName = TableName;
                FWantedIndexName = IndexName;
                if (DBXPlatform.StringIsNil(TableName))
                {
                    FTables = Reader.Tables;
                    FTableIndex = -1;
                }
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                switch (Ordinal)
                {
                    case 3:
                        Result = (Int32)SourceColumns[ShowIndexKeyNameOrdinal].Size;
                        break;
                    case 4:
                        Result = (Int32)SourceColumns[ShowIndexColumnNameOrdinal].Size;
                        break;
                    default:
                        Result = DefaultVarcharPrecision;
                        break;
                
                }
                return Result;
            }
            
            /// <summary>
            /// Ordinals 0 to 6 come from the private row filled in Next.
            /// </summary>
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 6)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Name;
                if (FTables != null)
                {
                    DBXPlatform.IncrAfter(ref FTableIndex);
                    if (FTableIndex >= FTables.Count)
                    {
                        return false;
                    }
                    FTableName = FTables[FTableIndex];
                }
                Name = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
                try
                {
                    FCursor = FReader.Context.ExecuteQuery(Name, null, null);
                }
                catch (Exception)
                {
                    FCursor = null;
                }
                Result = !(FCursor == null);
                return Result;
            }
        }

        /// <summary>
        /// Lists foreign keys on older servers. For each table, the CREATE TABLE text in column 1
        /// of the query result is searched clause by clause. FParseIndex records where the next
        /// search starts, and -1 means a new row must be fetched first.
        /// </summary>
        public class TDBXMySql4ForeignKeyCursor : TDBXCustomMetaDataTable
        {
            
            public TMySqlForeignKey FKey;
            public TDBXSingleValueRow FRow;
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FTables;
            internal Int32 FTableIndex;
            internal String FSql;
            internal String FTableName;
            internal String FSqlCreateTable;
            internal Int32 FParseIndex;
            internal const byte ShowCreateTableSqlOrdinal = 1;
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FTables;
                SysUtils.FreeAndNil(ref tempVar);
                FTables = (TStringList)tempVar;
                tempVar = FKey;
                SysUtils.FreeAndNil(ref tempVar);
                FKey = (TMySqlForeignKey)tempVar;
            }
            
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    // Loops until a foreign key is found. A negative FParseIndex fetches the next
                    // source row or opens the next table, and each search resumes after the
                    // previous CONSTRAINT. A table without foreign keys returns -1 at once and
                    // moves the loop on.
                    do 
                    {
                        if (FParseIndex < 0)
                        {
                            while (!FCursor.Next())
                            {
                                FCursor.Close();
                                FCursor.Free();
                                FCursor = null;
                                if (FTables == null || !InitNextCursor())
                                {
                                    return false;
                                }
                            }
                            // Parsing restarts at position 0 for every new CREATE TABLE text.
                            FSqlCreateTable = FCursor[ShowCreateTableSqlOrdinal].AsString;
                            FParseIndex = 0;
                        }
                        FParseIndex = FReader.ParseCreateTableForNextForeignKey(FSqlCreateTable, FParseIndex, FKey);
                    }
                    while (FParseIndex < 0);
                    FRow[0].SetNull();
                    FRow[1].SetNull();
                    FRow[2].AsString = FTableName;
                    FRow[3].AsString = FKey.FConstraintName;
                    Result = true;
                }
                return Result;
            }
            
            protected internal TDBXMySql4ForeignKeyCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String TableName)
                : base(Reader.Context, "ForeignKeys", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FTableName = TableName;
                if (DBXPlatform.StringIsNil(TableName))
                {
                    FTables = Reader.Tables;
                    FTableIndex = -1;
                }
                // One key holder is created before the first query and reused, through Reset, for
                // every search.
                FKey = new TMySqlForeignKey();
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            /// <summary>
            /// Every string column reports 128, because the output values come from parsed text
            /// rather than from sized source columns.
            /// </summary>
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                Result = DefaultVarcharPrecision;
                return Result;
            }
            
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 3)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            /// <summary>
            /// Besides opening the next table, this resets FParseIndex to -1 so that Next fetches a
            /// row before searching.
            /// </summary>
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Name;
                if (FTables != null)
                {
                    DBXPlatform.IncrAfter(ref FTableIndex);
                    if (FTableIndex >= FTables.Count)
                    {
                        return false;
                    }
                    FTableName = FTables[FTableIndex];
                }
                Name = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
                try
                {
                    FCursor = FReader.Context.ExecuteQuery(Name, null, null);
                }
                catch (Exception)
                {
                    FCursor = null;
                }
                FParseIndex = -1;
                Result = !(FCursor == null);
                return Result;
            }
        }
        
        /// <summary>
        /// Emits one row per column of each matching foreign key. FKeyIndex walks the current key's
        /// column lists; only when they run out is the CREATE TABLE text searched for the next key
        /// that passes the name and referenced-table filters.
        /// </summary>
        public class TDBXMySql4ForeignKeyColumnsCursor : TDBXCustomMetaDataTable
        {
            
            public TMySqlForeignKey FKey;
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FTables;
            internal Int32 FTableIndex;
            internal String FSql;
            internal String FTableName;
            internal String FForeignKeyName;
            internal String FPrimaryTableName;
            internal String FPrimaryKeyName;
            internal String FSqlCreateTable;
            internal Int32 FParseIndex;
            internal Int32 FKeyIndex;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowCreateTableSqlOrdinal = 1;
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FTables;
                SysUtils.FreeAndNil(ref tempVar);
                FTables = (TStringList)tempVar;
                tempVar = FKey;
                SysUtils.FreeAndNil(ref tempVar);
                FKey = (TMySqlForeignKey)tempVar;
            }
            
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    // FKeyIndex starts at 0 and the first Next raises it to 1 while FKey is still
                    // empty, so the first call always takes the search branch, which sets it back
                    // to 0.
                    DBXPlatform.IncrAfter(ref FKeyIndex);
                    if (FKeyIndex < FKey.FKeyColumns.Count)
                    {
                        SetValues();
                        Result = true;
                    }
                    else
                    {
                        while (true)
                        {
                            if (FParseIndex < 0)
                            {
                                while (!FCursor.Next())
                                {
                                    FCursor.Close();
                                    FCursor.Free();
                                    FCursor = null;
                                    if (FTables == null || !InitNextCursor())
                                    {
                                        return false;
                                    }
                                }
                                FSqlCreateTable = FCursor[ShowCreateTableSqlOrdinal].AsString;
                                FParseIndex = 0;
                            }
                            FParseIndex = FReader.ParseCreateTableForNextForeignKey(FSqlCreateTable, FParseIndex, FKey);
                            // A found key is skipped when it has no columns, when ForeignKeyName
                            // is given and differs from the constraint name, or when
                            // PrimaryTableName is given and differs from the referenced table.
                            // Both continue and falling through resume the search at FParseIndex,
                            // and a result of -1 makes the next pass fetch another row.
                            if (FParseIndex >= 0)
                            {
                                if (FKey.FKeyColumns.Count > 0)
                                {
                                    if (!DBXPlatform.StringIsNil(FForeignKeyName))
                                    {
                                        if (String.CompareOrdinal(FForeignKeyName, FKey.FConstraintName) != 0)
                                        {
                                            continue;
                                        }
                                    }
                                    if (DBXPlatform.StringIsNil(FPrimaryTableName) || String.CompareOrdinal(FPrimaryTableName, FKey.FReferencedTableName) == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        FKeyIndex = 0;
                        SetValues();
                        Result = true;
                    }
                }
                return Result;
            }
            
            protected internal TDBXMySql4ForeignKeyColumnsCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String TableName, [In]  String ForeignKeyName, [In]  String PrimaryTableName, [In]  String PrimaryKeyName)
                : base(Reader.Context, "ForeignKeyColumns", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FTableName = TableName;
                FForeignKeyName = ForeignKeyName;
                FPrimaryTableName = PrimaryTableName;
                FPrimaryKeyName = PrimaryKeyName;
                if (DBXPlatform.StringIsNil(TableName))
                {
                    FTables = Reader.Tables;
                    FTableIndex = -1;
                }
                FKey = new TMySqlForeignKey();
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                Result = DefaultVarcharPrecision;
                return Result;
            }
            
            /// <summary>
            /// Ordinals 0 to 10 come from the private row that SetValues fills.
            /// </summary>
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 10)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Name;
                if (FTables != null)
                {
                    DBXPlatform.IncrAfter(ref FTableIndex);
                    if (FTableIndex >= FTables.Count)
                    {
                        return false;
                    }
                    FTableName = FTables[FTableIndex];
                }
                Name = FReader.ReplaceIdentifier(FSql, "TABLE_NAME", FTableName, true);
                try
                {
                    FCursor = FReader.Context.ExecuteQuery(Name, null, null);
                }
                catch (Exception)
                {
                    FCursor = null;
                }
                FParseIndex = -1;
                Result = !(FCursor == null);
                return Result;
            }
            
            /// <summary>
            /// Fills one row from FKey at FKeyIndex, reading both column lists at the same index.
            /// Ordinal 10 is the 1-based position, so the second column of a two-column key gives
            /// 2. Ordinals 0, 1, 5, 6 and 8 are always null.
            /// </summary>
            internal void SetValues()
            {
                FRow[0].SetNull();
                FRow[1].SetNull();
                FRow[5].SetNull();
                FRow[6].SetNull();
                FRow[8].SetNull();
                FRow[2].AsString = FTableName;
                FRow[3].AsString = FKey.FConstraintName;
                FRow[7].AsString = FKey.FReferencedTableName;
                FRow[4].AsString = FKey.FKeyColumns[FKeyIndex];
                FRow[9].AsString = FKey.FReferencedColumns[FKeyIndex];
                FRow[10].AsInt32 = FKeyIndex + 1;
            }
        }
        
        /// <summary>
        /// For each routine reported by FetchProcedures, runs the template with its name and type
        /// filled in and emits one row per result row. The definer and a reshaped definition are
        /// taken from column 2.
        /// </summary>
        public class TDBXMySqlProcedureSourcesCursor : TDBXCustomMetaDataTable
        {
            
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FProcedures;
            internal TStringList FProcedureTypes;
            internal Int32 FProcedureIndex;
            internal String FSql;
            internal String FProcedureName;
            internal String FProcedureType;
            internal String FDefiner;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowCreateProcedureSqlOrdinal = 2;
            internal const String DefinerString = "DEFINER=";
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Object tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                    FCursor.Free();
                }
                FCursor = null;
                Object tempVar = FProcedures;
                SysUtils.FreeAndNil(ref tempVar);
                FProcedures = (TStringList)tempVar;
                tempVar = FProcedureTypes;
                SysUtils.FreeAndNil(ref tempVar);
                FProcedureTypes = (TStringList)tempVar;
            }
            
            /// <summary>
            /// When one routine's cursor runs out, the next routine is tried whatever the table
            /// list says. InitNextCursor does not catch query errors, so a failure reaches the
            /// caller.
            /// </summary>
            public override Boolean Next()
            {
                Boolean Result;
                if (FCursor == null)
                {
                    Result = false;
                }
                else
                {
                    while (!FCursor.Next())
                    {
                        FCursor.Close();
                        FCursor.Free();
                        FCursor = null;
                        if (!InitNextCursor())
                        {
                            return false;
                        }
                    }
                    FDefiner = ComputeDefiner();
                    FRow[0].SetNull();
                    FRow[5].SetNull();
                    if (DBXPlatform.StringIsNil(FDefiner))
                    {
                        FRow[1].SetNull();
                    }
                    else
                        FRow[1].AsString = FDefiner;
                    FRow[2].AsString = FProcedureName;
                    FRow[3].AsString = FProcedureType;
                    FRow[4].AsString = ComputeDefinition();
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// The routine lists are gathered once, up front. FProcedureIndex starts at -1 so that
            /// the first InitNextCursor picks entry 0; an empty list leaves FCursor null and the
            /// cursor empty.
            /// </summary>
            protected internal TDBXMySqlProcedureSourcesCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String SchemaName, [In]  String ProcedureName)
                : base(Reader.Context, "ProcedureSources", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FProcedureName = ProcedureName;
                FProcedureType = Procedure;
                FProcedures = new TStringList();
                FProcedureTypes = new TStringList();
                FReader.GetProcedures(SchemaName, ProcedureName, FProcedures, FProcedureTypes);
                FProcedureIndex = -1;
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                Result = DefaultVarcharPrecision;
                return Result;
            }
            
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                if (Ordinal <= 5)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            /// <summary>
            /// Each routine's name and type are copied into the fields that Next writes to ordinals
            /// 2 and 3.
            /// </summary>
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Sql;
                DBXPlatform.IncrAfter(ref FProcedureIndex);
                if (FProcedureIndex >= FProcedures.Count)
                {
                    Result = false;
                }
                else
                {
                    FProcedureName = FProcedures[FProcedureIndex];
                    FProcedureType = FProcedureTypes[FProcedureIndex];
                    Sql = FSql;
                    // The name is quoted as an identifier, while the type text is inserted as is.
                    Sql = FReader.ReplaceIdentifier(Sql, "PROCEDURE_NAME", FProcedureName, true);
                    Sql = FReader.ReplaceIdentifier(Sql, "PROCEDURE_TYPE", FProcedureType, false);
                    FCursor = FReader.Context.ExecuteQuery(Sql, null, null);
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// Drops everything before the first occurrence of the routine type word and puts
            /// CREATE followed by a double-quote character in front of the rest. When the word is
            /// absent, the text is returned unchanged.
            /// </summary>
            internal String ComputeDefinition()
            {
                String Result;
                Int32 Index;
                String ActualDefinition;
                ActualDefinition = FCursor[ShowCreateProcedureSqlOrdinal].AsString;
                Index = DBXPlatform.StringIndexOf(ActualDefinition, FProcedureType);
                if (Index >= 0)
                    ActualDefinition = "CREATE\"" + ActualDefinition.Substring(Index, ActualDefinition.Length - Index);
                Result = ActualDefinition;
                return Result;
            }
            
            /// <summary>
            /// Takes the text that starts one character after DEFINER= and ends just before the
            /// next identifier quote suffix. For example, DEFINER= at 7 (length 8) starts reading
            /// at 16. No DEFINER=, or no suffix after it, gives null.
            /// </summary>
            internal String ComputeDefiner()
            {
                String Result;
                Int32 Index;
                Int32 Index2;
                String Name;
                Result = null;
                Name = FCursor[ShowCreateProcedureSqlOrdinal].AsString;
                Index = DBXPlatform.StringIndexOf(Name, DefinerString);
                if (Index >= 0)
                {
                    Index = Index + DefinerString.Length + 1;
                    Index2 = DBXPlatform.StringIndexOf(Name, FReader.SqlIdentifierQuoteSuffix, Index);
                    if (Index2 > 0)
                        Result = Name.Substring(Index, Index2 - Index);
                }
                return Result;
            }
        }
        
        /// <summary>
        /// Emits one row per parameter of each routine. ComputeParams parses each definition row
        /// into FParams, and Next walks that list, filtering by FParameterName, before pulling the
        /// next row or routine.
        /// </summary>
        public class TDBXMySqlProcedureParametersCursor : TDBXCustomMetaDataTable
        {
            
            internal TDBXMySqlCustomMetaDataReader FReader;
            internal TStringList FProcedures;
            internal TStringList FProcedureTypes;
            internal Int32 FProcedureIndex;
            internal Int32 FParameterIndex;
            internal String FSql;
            internal String FProcedureName;
            internal String FParameterName;
            internal String FProcedureType;
            internal String FDefiner;
            internal ArrayList FParams;
            internal TMySqlParameter FParameter;
            internal TDBXSingleValueRow FRow;
            internal const byte ShowCreateProcedureSqlOrdinal = 2;
            internal const String DefinerString = "DEFINER=";
            /// <summary>
            /// Frees every parsed parameter before the list itself, since FParams holds objects
            /// created by ParseProcedure.
            /// </summary>
            [TIdentifier("Destroy")]
            public override void Dispose()
            {
                if (!Disposed_)
                {
                    Close();
                    Int32 i;
                    if (FParams != null)
                    {
                        for (i = 0; i < FParams.Count; i++)
                        {
                            TObjectHelper.Free(FParams[i]);
                        }
                        FParams.Clear();
                    }
                    Object tempVar = FParams;
                    SysUtils.FreeAndNil(ref tempVar);
                    FParams = (ArrayList)tempVar;
                    tempVar = FRow;
                    SysUtils.FreeAndNil(ref tempVar);
                    FRow = (TDBXSingleValueRow)tempVar;
                    base.Dispose();
                    Disposed_ = true;
                }
            }
            
            public override void Close()
            {
                if (FCursor != null)
                {
                    FCursor.Close();
                }
                Object tempVar = FCursor;
                SysUtils.FreeAndNil(ref tempVar);
                FCursor = (TDBXTable)tempVar;
                tempVar = FProcedures;
                SysUtils.FreeAndNil(ref tempVar);
                FProcedures = (TStringList)tempVar;
                tempVar = FProcedureTypes;
                SysUtils.FreeAndNil(ref tempVar);
                FProcedureTypes = (TStringList)tempVar;
            }
            
            /// <summary>
            /// FParameterIndex is raised first so that each call resumes after the row last
            /// returned. On the first call FParams is empty, so control goes straight to reading a
            /// definition. For example, parameters a and b with filter b make the first call skip a
            /// and return b; the next call runs off the list and moves on.
            /// </summary>
            public override Boolean Next()
            {
                if (FCursor == null)
                {
                    return false;
                }
                DBXPlatform.IncrAfter(ref FParameterIndex);
                while (true)
                {
                    while (FParameterIndex < FParams.Count)
                    {
                        FParameter = FParams[FParameterIndex] as TMySqlParameter;
                        if (DBXPlatform.StringIsNil(FParameterName) || String.CompareOrdinal(FParameterName, FParameter.FName) ==
                          0)
                        {
                            SetValues();
                            return true;
                        }
                        DBXPlatform.IncrAfter(ref FParameterIndex);
                    }
                    // FreeAndNil leaves FCursor null before InitNextCursor, so once no routine
                    // remains, later calls return false at once.
                    while (!FCursor.Next())
                    {
                        FCursor.Close();
                        Object tempVar = FCursor;
                        SysUtils.FreeAndNil(ref tempVar);
                        FCursor = (TDBXTable)tempVar;
                        if (!InitNextCursor())
                        {
                            return false;
                        }
                    }
                    // ComputeParams sets the index back to 0, so the outer loop scans the new list
                    // from its start.
                    ComputeParams();
                }
            }
            
            protected internal TDBXMySqlProcedureParametersCursor([In]  TDBXMySqlCustomMetaDataReader Reader, [In]  TDBXValueType[] Columns, [In]  String Sql, [In]  String SchemaName, [In]  String ProcedureName, [In]  String ParameterName)
                : base(Reader.Context, "ProcedureParameters", Columns, null)
            {
                FReader = Reader;
                FSql = Sql;
                FProcedureName = ProcedureName;
                FParameterName = ParameterName;
                FProcedureType = Procedure;
                FProcedures = new TStringList();
                FProcedureTypes = new TStringList();
                FReader.GetProcedures(SchemaName, ProcedureName, FProcedures, FProcedureTypes);
                FProcedureIndex = -1;
                FParams = new ArrayList();
                InitNextCursor();
                FRow = new TDBXSingleValueRow();
                FRow.Columns = CopyColumns();
            }
            
            protected internal override Int32 FindStringSize([In]  Int32 Ordinal, [In]  TDBXValueType[] SourceColumns)
            {
                Int32 Result;
                Result = DefaultVarcharPrecision;
                return Result;
            }
            
            protected internal override TDBXWritableValue GetWritableValue([In]  Int32 Ordinal)
            {
                TDBXWritableValue Result;
                // Ordinals 0 to 14 come from the private row that SetValues fills.
                if (Ordinal <= 14)
                {
                    Result = FRow[Ordinal];
                }
                else
                {
                    Result = base.GetWritableValue(Ordinal);
                }
                return Result;
            }
            
            internal Boolean InitNextCursor()
            {
                Boolean Result;
                String Sql;
                DBXPlatform.IncrAfter(ref FProcedureIndex);
                if (FProcedureIndex >= FProcedures.Count)
                {
                    Result = false;
                }
                else
                {
                    FProcedureName = FProcedures[FProcedureIndex];
                    FProcedureType = FProcedureTypes[FProcedureIndex];
                    Sql = FSql;
                    Sql = FReader.ReplaceIdentifier(Sql, "PROCEDURE_NAME", FProcedureName, true);
                    Sql = FReader.ReplaceIdentifier(Sql, "PROCEDURE_TYPE", FProcedureType, false);
                    FCursor = FReader.Context.ExecuteQuery(Sql, null, null);
                    Result = true;
                }
                return Result;
            }
            
            /// <summary>
            /// The definer goes to ordinal 0, and nullability is the inverse of FNotnull. Ordinals
            /// 1, 10, 11 and 13 are always null.
            /// </summary>
            internal void SetValues()
            {
                FRow[1].SetNull();
                FRow[10].SetNull();
                FRow[11].SetNull();
                FRow[13].SetNull();
                if (DBXPlatform.StringIsNil(FDefiner))
                {
                    FRow[0].SetNull();
                }
                else
                    FRow[0].AsString = FDefiner;
                FRow[2].AsString = FProcedureName;
                FRow[3].AsString = FParameter.FName;
                FRow[4].AsString = FParameter.FMode;
                FRow[5].AsString = FParameter.FDataType;
                FRow[6].AsInt32 = FParameter.FPrecision;
                FRow[7].AsInt32 = FParameter.FScale;
                FRow[8].AsInt32 = FParameter.FOrdinal;
                FRow[9].AsBoolean = !FParameter.FNotnull;
                FRow[12].AsBoolean = FParameter.FUnicode;
                FRow[14].AsBoolean = FParameter.FUnsigned;
            }
            
            /// <summary>
            /// Parses the definer and the parameters from column 2 of the current row.
            /// FProcedureType decides whether a RETURN_VALUE entry is added, and setting
            /// FParameterIndex to 0 lets Next walk the new list.
            /// </summary>
            internal void ComputeParams()
            {
                String Definition;
                Definition = FCursor[ShowCreateProcedureSqlOrdinal].AsString;
                FDefiner = FReader.ParseProcedureDefiner(Definition);
                FReader.ParseProcedure(Definition, FProcedureType, FParams);
                FParameterIndex = 0;
            }
        }
    }
}
