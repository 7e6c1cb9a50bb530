/*
 * Supplies the MySQL-specific details for the metadata reader by overriding hooks of
 * TDBXMySqlCustomMetaDataReader. Collections such as catalogs, schemas, synonyms, packages and
 * roles are answered without touching the server, built only from each collection's standard
 * column set. The remaining methods return constants: identifier quoting, capability flags, a data
 * type table and reserved words, plus SQL text per metadata collection. Most SQL getters compare
 * the server Version string with a padded literal and return an INFORMATION_SCHEMA query for newer
 * servers and a SHOW statement or the text "EmptyTable" for older ones.
 */
using System;
using Elrevia.Delphi.Units;
using System.Runtime.InteropServices;
using ZaldeTix.Common;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXMySqlMetaDataReader")]
    public class TDBXMySqlMetaDataReader : TDBXMySqlCustomMetaDataReader
    {
        /// <summary>
        /// No query is run; the result is built from the catalogs column layout alone, so it does
        /// not vary with the server.
        /// </summary>
        public override TDBXTableStorage FetchCatalogs()
        {
            return new TDBXEmptyTableCursor(2, "Catalogs", TDBXMetaDataCollectionColumns.CreateCatalogsColumns());
        }

        /// <summary>
        /// CatalogName is not used; the same column-only result comes back for any argument,
        /// including null.
        /// </summary>
        public override TDBXTableStorage FetchSchemas([In] string CatalogName)
        {
            return new TDBXEmptyTableCursor(3, "Schemas", TDBXMetaDataCollectionColumns.CreateSchemasColumns());
        }

        /// <summary>
        /// All three name arguments are ignored; the result depends only on the column-constraints
        /// layout.
        /// </summary>
        public override TDBXTableStorage FetchColumnConstraints([In] string CatalogName, [In] string SchemaName, [In] string TableName)
        {
            return new TDBXEmptyTableCursor(8, "ColumnConstraints", TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns());
        }

        public override TDBXTableStorage FetchSynonyms([In] string CatalogName, [In] string SchemaName, [In] string SynonymName)
        {
            return new TDBXEmptyTableCursor(6, "Synonyms", TDBXMetaDataCollectionColumns.CreateSynonymsColumns());
        }

        /// <summary>
        /// Package-related collections are answered the same way: the name arguments are ignored
        /// and only the matching column set is used.
        /// </summary>
        public override TDBXTableStorage FetchPackages([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
        {
            return new TDBXEmptyTableCursor(16, "Packages", TDBXMetaDataCollectionColumns.CreatePackagesColumns());
        }

        public override TDBXTableStorage FetchPackageProcedures([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ProcedureType)
        {
            return new TDBXEmptyTableCursor(17, "PackageProcedures", TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns());
        }

        public override TDBXTableStorage FetchPackageProcedureParameters([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ParameterName)
        {
            return new TDBXEmptyTableCursor(18, "PackageProcedureParameters", TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns());
        }

        public override TDBXTableStorage FetchPackageSources([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
        {
            return new TDBXEmptyTableCursor(19, "PackageSources", TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns());
        }

        /// <summary>
        /// Roles are not read from the server; only the roles column layout is supplied.
        /// </summary>
        public override TDBXTableStorage FetchRoles()
        {
            return new TDBXEmptyTableCursor(21, "Roles", TDBXMetaDataCollectionColumns.CreateRolesColumns());
        }

        protected internal override string GetProductName()
        {
            return "MySQL";
        }

        /// <summary>
        /// Prefix, suffix and quote char are all the backtick, so an identifier such as order is
        /// quoted as `order`.
        /// </summary>
        protected internal override string GetSqlIdentifierQuotePrefix()
        {
            return "`";
        }

        protected internal override string GetSqlIdentifierQuoteSuffix()
        {
            return "`";
        }

        protected internal override string GetSqlIdentifierQuoteChar()
        {
            return "`";
        }

        /// <summary>
        /// "BASE TABLE" is the TABLE_TYPE value that GetSqlForTables rewrites to 'TABLE' in its
        /// result.
        /// </summary>
        protected internal override string GetTableType()
        {
            return "BASE TABLE";
        }

        protected internal override bool IsDescendingIndexColumnsSupported()
        {
            return false;
        }

        /// <summary>
        /// Lower case is reported as supported and upper case as not, so the two flags must be
        /// changed together to stay consistent.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported()
        {
            return true;
        }

        protected internal override bool IsUpperCaseIdentifiersSupported()
        {
            return false;
        }

        /// <summary>
        /// Reported as false, so a caller reading this flag should send one statement per command.
        /// </summary>
        protected internal override bool IsMultipleCommandsSupported()
        {
            return false;
        }

        protected internal override string GetSqlForTables()
        {
            // Version is compared as text with a zero-padded literal, which orders correctly only
            // when both share that format: "04.01.0020" sorts below "05.00.0000" because '4' < '5'
            // at the second character.
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // TABLE_SCHEMA fills the catalog column and schema is always NULL. Each filter of
                // the form X = :P OR :P IS NULL is skipped when its parameter is null. "1=1 OR
                // :SCHEMA_NAME IS NULL" is always true, so the schema parameter is accepted but
                // never filters. TABLE_TYPE must match one of the four type parameters.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, CASE TABLE_TYPE WHEN 'BASE TABLE' THEN 'TABLE' ELSE TABLE_TYPE END FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (TABLE_TYPE IN (:TABLES,:VIEWS,:SYSTEM_VIEWS,:SYSTEM_TABLES)) ORDER BY 1,2,3";
            }
            else
            {
                // Below the version gate only a bare SHOW TABLES is returned, so none of the name
                // or type parameters can apply.
                return "SHOW TABLES";
            }
        }

        protected internal override string GetSqlForViews()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // Same column and filter pattern as the table query, with VIEW_DEFINITION as the
                // fourth column and :VIEW_NAME as the name filter.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 1,2,3";
            }
            else
            {
                // Older servers get the literal text "EmptyTable" in place of a query.
                return "EmptyTable";
            }
        }

        protected internal override string GetSqlForColumns()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // Precision comes from NUMERIC_PRECISION, or CHARACTER_MAXIMUM_LENGTH for
                // character columns. Defaults are wrapped in quotes for character and date/time
                // types unless they equal CURRENT_TIMESTAMP: a varchar default abc becomes 'abc',
                // while an int default 0 stays 0. Nullable, auto-increment and unsigned are
                // booleans from IS_NULLABLE, EXTRA and COLUMN_TYPE. The -1 is a constant column.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, COLUMN_NAME, DATA_TYPE, COALESCE(NUMERIC_PRECISION,CHARACTER_MAXIMUM_LENGTH), NUMERIC_SCALE, ORDINAL_POSITION, CAST(CASE WHEN COLUMN_DEFAULT IS NOT NULL AND COLUMN_DEFAULT <> 'CURRENT_TIMESTAMP' AND DATA_TYPE IN ('char','varchar','timestamp','datetime','date','time','year') THEN CONCAT(\"'\",COLUMN_DEFAULT,\"'\") ELSE COLUMN_DEFAULT END AS CHAR(255)), IS_NULLABLE='YES', LOCATE('auto_increment',EXTRA) > 0, -1, CHARACTER_SET_NAME, (LOCATE('unsigned',COLUMN_TYPE) > 0) FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1,2,3,ORDINAL_POSITION";
            }
            else
            {
                // The table name is placed directly into the SHOW statement, not used as a filter
                // value.
                return "SHOW COLUMNS FROM :TABLE_NAME";
            }
        }

        protected internal override string GetSqlForIndexes()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // STATISTICS has one row per index column; GROUP BY 1,2,3,4 folds them into one
                // row per index. The constraint name is given only for unique indexes (NON_UNIQUE
                // = 0), the primary flag is true only for the index named PRIMARY, and the last
                // column is constant true.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, INDEX_NAME, CASE WHEN NON_UNIQUE = 0 THEN INDEX_NAME ELSE NULL END, INDEX_NAME='PRIMARY', NON_UNIQUE=0, 1=1 FROM INFORMATION_SCHEMA.STATISTICS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) GROUP BY 1, 2, 3 ,4 ORDER BY 1, 2, 3, 4";
            }
            else
            {
                return "SHOW INDEX FROM :TABLE_NAME";
            }
        }

        protected internal override string GetSqlForIndexColumns()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // Rows stay per column and are ordered by SEQ_IN_INDEX, so a two-column index
                // lists positions 1 then 2. The ascending flag is true only when COLLATION is 'A'.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, INDEX_NAME, COLUMN_NAME, SEQ_IN_INDEX, COLLATION='A' FROM INFORMATION_SCHEMA.STATISTICS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4, SEQ_IN_INDEX";
            }
            else
            {
                // Shares its text with GetSqlForIndexes for older servers, so the same SHOW INDEX
                // result serves both collections.
                return "SHOW INDEX FROM :TABLE_NAME";
            }
        }

        protected internal override string GetSqlForForeignKeys()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // Only KEY_COLUMN_USAGE rows with POSITION_IN_UNIQUE_CONSTRAINT set are kept, and
                // the grouping yields one row per constraint rather than one per column.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, CONSTRAINT_NAME FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE POSITION_IN_UNIQUE_CONSTRAINT IS NOT NULL  AND (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) GROUP BY 1,2,3,4 ORDER BY 1,2,3,4";
            }
            else
            {
                // Older servers get the CREATE TABLE text of a single table rather than rows.
                return "SHOW CREATE TABLE :TABLE_NAME";
            }
        }

        protected internal override string GetSqlForForeignKeyColumns()
        {
            // The gate here is "05.00.0006", not "05.00.0000", so a server reporting "05.00.0003"
            // gets the SHOW CREATE TABLE text for foreign key columns but the INFORMATION_SCHEMA
            // query for foreign keys.
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0006") >= 0)
            {
                // The referenced key name is always the literal 'PRIMARY', so a :PRIMARY_KEY_NAME
                // filter matches only when it is 'PRIMARY' or null. The referenced schema is NULL
                // and its parameter never filters. Rows are ordered by ORDINAL_POSITION within
                // each constraint.
                return "SELECT TABLE_SCHEMA, NULL, TABLE_NAME, CONSTRAINT_NAME, COLUMN_NAME, REFERENCED_TABLE_SCHEMA, NULL, REFERENCED_TABLE_NAME, 'PRIMARY', REFERENCED_COLUMN_NAME, ORDINAL_POSITION FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE POSITION_IN_UNIQUE_CONSTRAINT IS NOT NULL  AND (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND (REFERENCED_TABLE_SCHEMA = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (1=1 OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (REFERENCED_TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND ('PRIMARY' = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1,2,3,4,ORDINAL_POSITION";
            }
            else
            {
                return "SHOW CREATE TABLE :TABLE_NAME";
            }
        }

        protected internal override string GetSqlForProcedures()
        {
            // Routines use the same "05.00.0006" threshold as foreign key columns.
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0006") >= 0)
            {
                // ROUTINE_TYPE is returned as the procedure type and can be filtered with
                // :PROCEDURE_TYPE.
                return "SELECT ROUTINE_SCHEMA, NULL, ROUTINE_NAME, ROUTINE_TYPE FROM INFORMATION_SCHEMA.ROUTINES WHERE (ROUTINE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR (:SCHEMA_NAME IS NULL)) AND (ROUTINE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (ROUTINE_TYPE = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 1, 2, 3";
            }
            else
            {
                return "EmptyTable";
            }
        }

        protected internal override string GetSqlForProcedureSources()
        {
            // No version check; the routine type and name are placed into the statement itself.
            return "SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME";
        }

        protected internal override string GetSqlForProcedureParameters()
        {
            // Returns the same statement as GetSqlForProcedureSources, so both collections start
            // from the routine's CREATE text.
            return "SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME";
        }

        protected internal override string GetSqlForUsers()
        {
            if (Elrevia.Delphi.Units.System.CompareStr(this.Version, "05.00.0000") >= 0)
            {
                // Above the version gate the user list is read from MYSQL.USER; older servers get
                // "EmptyTable".
                return "SELECT USER FROM MYSQL.USER";
            }
            else
            {
                return "EmptyTable";
            }
        }

        /// <summary>
        /// Builds a new array on each call. Decimal and numeric use format strings with {0} and {1}
        /// filled from "Precision, Scale", so precision 10 and scale 2 give decimal(10, 2). Date
        /// and time types use "{ts '" as literal prefix, binary types "0x", and text types a single
        /// quote on each side. varbinary and varchar each appear twice: once with size 254 and
        /// "05.00.0002" as the ninth argument, and once with 65533 and "05.00.0003" as the tenth.
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            return new TDBXDataTypeDescription[]
			{
				new TDBXDataTypeDescription("tinyint", 28, 3L, "tinyint", null, -1, -1, null, null, null, null, 16599),
				new TDBXDataTypeDescription("smallint", 5, 5L, "smallint", null, -1, -1, null, null, null, null, 16599),
				new TDBXDataTypeDescription("int", 6, 10L, "int", null, -1, -1, null, null, null, null, 16599),
				new TDBXDataTypeDescription("mediumint", 6, 7L, "mediumint", null, -1, -1, null, null, null, null, 16597),
				new TDBXDataTypeDescription("bigint", 18, 19L, "bigint", null, -1, -1, null, null, null, null, 16599),
				new TDBXDataTypeDescription("float", 27, 23L, "float", null, -1, -1, null, null, null, null, 198),
				new TDBXDataTypeDescription("double", 7, 53L, "double", null, -1, -1, null, null, null, null, 198),
				new TDBXDataTypeDescription("decimal", 8, 64L, "decimal({0}, {1})", "Precision, Scale", 64, 0, null, null, null, null, 198),
				new TDBXDataTypeDescription("numeric", 8, 64L, "numeric({0}, {1})", "Precision, Scale", 64, 0, null, null, null, null, 196),
				new TDBXDataTypeDescription("timestamp", 24, 4L, "timestamp", null, -1, -1, "{ts '", "'}", null, null, 1156),
				new TDBXDataTypeDescription("datetime", 24, 8L, "datetime", null, -1, -1, "{ts '", "'}", null, null, 454),
				new TDBXDataTypeDescription("date", 2, 3L, "date", null, -1, -1, "{ts '", "'}", null, null, 454),
				new TDBXDataTypeDescription("time", 10, 3L, "time", null, -1, -1, "{ts '", "'}", null, null, 454),
				new TDBXDataTypeDescription("year", 6, 1L, "year", null, -1, -1, "{ts '", "'}", null, null, 452),
				new TDBXDataTypeDescription("binary", 9, 255L, "binary({0})", "Precision", -1, -1, "0x", null, null, "05.00.0000", 198),
				new TDBXDataTypeDescription("varbinary", 15, 254L, "varbinary({0})", "Precision", -1, -1, "0x", null, "05.00.0002", null, 194),
				new TDBXDataTypeDescription("varbinary", 15, 65533L, "varbinary({0})", "Precision", -1, -1, "0x", null, null, "05.00.0003", 194),
				new TDBXDataTypeDescription("char", 1, 255L, "char({0})", "Precision", -1, -1, "'", "'", null, "05.00.0000", 454),
				new TDBXDataTypeDescription("varchar", 1, 254L, "varchar({0})", "Precision", -1, -1, "'", "'", "05.00.0002", null, 450),
				new TDBXDataTypeDescription("varchar", 1, 65533L, "varchar({0})", "Precision", -1, -1, "'", "'", null, "05.00.0003", 450),
				new TDBXDataTypeDescription("tinytext", 1, 254L, "tinytext", null, -1, -1, "'", "'", null, null, 354),
				new TDBXDataTypeDescription("text", 1, 65533L, "text", null, -1, -1, "'", "'", null, null, 354),
				new TDBXDataTypeDescription("mediumtext", 1, 16777212L, "mediumtext", null, -1, -1, "'", "'", null, null, 352),
				new TDBXDataTypeDescription("longtext", 1, 4294967291L, "longtext", null, -1, -1, "'", "'", null, null, 354),
				new TDBXDataTypeDescription("tinyblob", 3, 254L, "tinyblob", null, -1, -1, "'", "'", null, null, 98),
				new TDBXDataTypeDescription("blob", 3, 65533L, "blob", null, -1, -1, "'", "'", null, null, 98),
				new TDBXDataTypeDescription("mediumblob", 3, 16777212L, "mediumblob", null, -1, -1, "'", "'", null, null, 96),
				new TDBXDataTypeDescription("longblob", 3, 4294967291L, "longblob", null, -1, -1, "'", "'", null, null, 98),
				new TDBXDataTypeDescription("bool", 4, 1L, "bool", null, -1, -1, "'", "'", null, null, 98)
			};
        }

        /// <summary>
        /// Builds a new array on each call. Every entry is upper case, and new words should be
        /// written the same way.
        /// </summary>
        protected internal override string[] GetReservedWords()
        {
            return new string[]
			{
				"ADD",
				"ALL",
				"ALTER",
				"ANALYZE",
				"AND",
				"AS",
				"ASC",
				"ASENSITIVE",
				"BEFORE",
				"BETWEEN",
				"BIGINT",
				"BINARY",
				"BLOB",
				"BOTH",
				"BY",
				"CALL",
				"CASCADE",
				"CASE",
				"CHANGE",
				"CHAR",
				"CHARACTER",
				"CHECK",
				"COLLATE",
				"COLUMN",
				"CONDITION",
				"CONNECTION",
				"CONSTRAINT",
				"CONTINUE",
				"CONVERT",
				"CREATE",
				"CROSS",
				"CURRENT_DATE",
				"CURRENT_TIME",
				"CURRENT_TIMESTAMP",
				"CURRENT_USER",
				"CURSOR",
				"DATABASE",
				"DATABASES",
				"DAY_HOUR",
				"DAY_MICROSECOND",
				"DAY_MINUTE",
				"DAY_SECOND",
				"DEC",
				"DECIMAL",
				"DECLARE",
				"DEFAULT",
				"DELAYED",
				"DELETE",
				"DESC",
				"DESCRIBE",
				"DETERMINISTIC",
				"DISTINCT",
				"DISTINCTROW",
				"DIV",
				"DOUBLE",
				"DROP",
				"DUAL",
				"EACH",
				"ELSE",
				"ELSEIF",
				"ENCLOSED",
				"ESCAPED",
				"EXISTS",
				"EXIT",
				"EXPLAIN",
				"FALSE",
				"FETCH",
				"FLOAT",
				"FLOAT4",
				"FLOAT8",
				"FOR",
				"FORCE",
				"FOREIGN",
				"FROM",
				"FULLTEXT",
				"GOTO",
				"GRANT",
				"GROUP",
				"HAVING",
				"HIGH_PRIORITY",
				"HOUR_MICROSECOND",
				"HOUR_MINUTE",
				"HOUR_SECOND",
				"IF",
				"IGNORE",
				"IN",
				"INDEX",
				"INFILE",
				"INNER",
				"INOUT",
				"INSENSITIVE",
				"INSERT",
				"INT",
				"INT1",
				"INT2",
				"INT3",
				"INT4",
				"INT8",
				"INTEGER",
				"INTERVAL",
				"INTO",
				"IS",
				"ITERATE",
				"JOIN",
				"KEY",
				"KEYS",
				"KILL",
				"LABEL",
				"LEADING",
				"LEAVE",
				"LEFT",
				"LIKE",
				"LIMIT",
				"LINES",
				"LOAD",
				"LOCALTIME",
				"LOCALTIMESTAMP",
				"LOCK",
				"LONG",
				"LONGBLOB",
				"LONGTEXT",
				"LOOP",
				"LOW_PRIORITY",
				"MATCH",
				"MEDIUMBLOB",
				"MEDIUMINT",
				"MEDIUMTEXT",
				"MIDDLEINT",
				"MINUTE_MICROSECOND",
				"MINUTE_SECOND",
				"MOD",
				"MODIFIES",
				"NATURAL",
				"NO_WRITE_TO_BINLOG",
				"NOT",
				"NULL",
				"NUMERIC",
				"ON",
				"OPTIMIZE",
				"OPTION",
				"OPTIONALLY",
				"OR",
				"ORDER",
				"OUT",
				"OUTER",
				"OUTFILE",
				"PRECISION",
				"PRIMARY",
				"PROCEDURE",
				"PURGE",
				"RAID0",
				"READ",
				"READS",
				"REAL",
				"REFERENCES",
				"REGEXP",
				"RELEASE",
				"RENAME",
				"REPEAT",
				"REPLACE",
				"REQUIRE",
				"RESTRICT",
				"RETURN",
				"REVOKE",
				"RIGHT",
				"RLIKE",
				"SCHEMA",
				"SCHEMAS",
				"SECOND_MICROSECOND",
				"SELECT",
				"SENSITIVE",
				"SEPARATOR",
				"SET",
				"SHOW",
				"SMALLINT",
				"SONAME",
				"SPATIAL",
				"SPECIFIC",
				"SQL",
				"SQL_BIG_RESULT",
				"SQL_CALC_FOUND_ROWS",
				"SQL_SMALL_RESULT",
				"SQLEXCEPTION",
				"SQLSTATE",
				"SQLWARNING",
				"SSL",
				"STARTING",
				"STRAIGHT_JOIN",
				"TABLE",
				"TERMINATED",
				"THEN",
				"TINYBLOB",
				"TINYINT",
				"TINYTEXT",
				"TO",
				"TRAILING",
				"TRIGGER",
				"TRUE",
				"UNDO",
				"UNION",
				"UNIQUE",
				"UNLOCK",
				"UNSIGNED",
				"UPDATE",
				"UPGRADE",
				"USAGE",
				"USE",
				"USING",
				"UTC_DATE",
				"UTC_TIME",
				"UTC_TIMESTAMP",
				"VALUES",
				"VARBINARY",
				"VARCHAR",
				"VARCHARACTER",
				"VARYING",
				"WHEN",
				"WHERE",
				"WHILE",
				"WITH",
				"WRITE",
				"X509",
				"XOR",
				"YEAR_MONTH",
				"ZEROFILL"
			};
        }
    }
}
