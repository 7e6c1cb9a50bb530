/*
 * Supplies Db2-specific metadata answers as overrides of TDBXBaseMetaDataReader: a product name,
 * object type codes, catalog query text, a data type table and a reserved word list. Each
 * GetSqlFor method returns a parameterized query over the SYSCAT catalog views. Its named
 * placeholders, such as :SCHEMA_NAME, each pair with an OR ... IS NULL test, so a NULL binding
 * turns that filter off. The Fetch overrides for catalogs, column constraints, packages, package
 * routines and sources, and users run no SQL and return an empty cursor with the standard column
 * layout for that collection. The class declares no fields, so no method depends on an earlier
 * call.
 */
using System;
using TDBXTableStorage = ZaldeTix.TDBXTable;

// TDBXColumnDescriptor, the older name of TDBXValueType, is the pool's column record in this version
namespace ZaldeTix {
    /// <summary>
    /// Db2 metadata reader. Its answers are fixed strings, arrays and empty cursors built fresh on
    /// each call.
    /// </summary>
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDb2MetaDataReader")]
    public class TDBXDb2MetaDataReader : TDBXBaseMetaDataReader {
        /// <summary>
        /// Returns a cursor named "Catalogs" with no rows. Only the column layout comes from
        /// TDBXMetaDataCollectionColumns, so callers still see the expected columns.
        /// </summary>
        public override TDBXTableStorage FetchCatalogs() {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("Catalogs", columns);
            return result;
        }
        
        /// <summary>
        /// The catalog, schema and table arguments are never read. The result is an empty
        /// "ColumnConstraints" cursor whatever names are passed, including null.
        /// </summary>
        public override TDBXTableStorage FetchColumnConstraints([global::System.Runtime.InteropServices.InAttribute()] string CatalogName, [global::System.Runtime.InteropServices.InAttribute()] string SchemaName, [global::System.Runtime.InteropServices.InAttribute()] string TableName) {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("ColumnConstraints", columns);
            return result;
        }
        
        /// <summary>
        /// Same pattern as the other empty collections: the filter arguments are ignored and only
        /// the Packages column layout is returned.
        /// </summary>
        public override TDBXTableStorage FetchPackages([global::System.Runtime.InteropServices.InAttribute()] string CatalogName, [global::System.Runtime.InteropServices.InAttribute()] string SchemaName, [global::System.Runtime.InteropServices.InAttribute()] string PackageName) {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("Packages", columns);
            return result;
        }
        
        /// <summary>
        /// Returns no package procedure rows for any combination of names or procedure type. Only
        /// the column definitions are populated.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedures([global::System.Runtime.InteropServices.InAttribute()] string CatalogName, [global::System.Runtime.InteropServices.InAttribute()] string SchemaName, [global::System.Runtime.InteropServices.InAttribute()] string PackageName, [global::System.Runtime.InteropServices.InAttribute()] string ProcedureName, [global::System.Runtime.InteropServices.InAttribute()] string ProcedureType) {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("PackageProcedures", columns);
            return result;
        }
        
        /// <summary>
        /// Every argument is unused, and the cursor holds only the PackageProcedureParameters
        /// columns.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedureParameters([global::System.Runtime.InteropServices.InAttribute()] string CatalogName, [global::System.Runtime.InteropServices.InAttribute()] string SchemaName, [global::System.Runtime.InteropServices.InAttribute()] string PackageName, [global::System.Runtime.InteropServices.InAttribute()] string ProcedureName, [global::System.Runtime.InteropServices.InAttribute()] string ParameterName) {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("PackageProcedureParameters", columns);
            return result;
        }
        
        /// <summary>
        /// Empty "PackageSources" result. The three name filters have no effect.
        /// </summary>
        public override TDBXTableStorage FetchPackageSources([global::System.Runtime.InteropServices.InAttribute()] string CatalogName, [global::System.Runtime.InteropServices.InAttribute()] string SchemaName, [global::System.Runtime.InteropServices.InAttribute()] string PackageName) {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("PackageSources", columns);
            return result;
        }
        
        /// <summary>
        /// Users are not queried from the server. The cursor has the Users columns and zero rows.
        /// </summary>
        public override TDBXTableStorage FetchUsers() {
            TDBXTableStorage result;
            TDBXValueType[] columns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
            result = new global::ZaldeTix.TDBXEmptyTableCursor("Users", columns);
            return result;
        }
        
        protected internal override string GetProductName() {
            String result;
            result = "Db2";
            return result;
        }
        
        /// <summary>
        /// "T" is the same TYPE code that the SYSCAT.TABLES query below tests for base tables.
        /// </summary>
        protected internal override string GetTableType() {
            String result;
            result = "T";
            return result;
        }
        
        /// <summary>
        /// "V" matches the TYPE code for views tested in the SYSCAT.TABLES query.
        /// </summary>
        protected internal override string GetViewType() {
            String result;
            result = "V";
            return result;
        }
        
        /// <summary>
        /// System tables share the "T" code with user tables. The tables query tells them apart
        /// only by schema (SYSIBM, SYSCAT or SYSSTAT), not by this code.
        /// </summary>
        protected internal override string GetSystemTableType() {
            String result;
            result = "T";
            return result;
        }
        
        protected internal override string GetSqlProcedureQuoteChar() {
            String result;
            result = "";
            return result;
        }
        
        protected internal override bool IsSetRowSizeSupported() {
            bool result;
            result = true;
            return result;
        }
        
        /// <summary>
        /// The first column is a NULL VARCHAR(1) standing in for the catalog name. This query has
        /// no placeholders, so every schema is returned, ordered by schema name.
        /// </summary>
        protected internal override string GetSqlForSchemas() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), SCHEMANAME FROM SYSCAT.SCHEMATA ORDER BY 1";
            return result;
        }
        
        /// <summary>
        /// Catalog filtering is inert, because 1&lt;2 is always true. The schema match folds both
        /// sides to lower case, so a :SCHEMA_NAME of 'myschema' finds TABSCHEMA 'MYSCHEMA'; the
        /// table name must match exactly. The type label is built from two CASE parts: a SYSCAT row
        /// of type 'V' becomes 'SYSTEM VIEW', and a user row of type 'T' becomes 'TABLE'. A row
        /// passes the last filter only when its TYPE equals the :TABLES/:VIEWS binding, or
        /// :SYSTEM_TABLES/:SYSTEM_VIEWS for the three system schemas.
        /// </summary>
        protected internal override string GetSqlForTables() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), TABSCHEMA, TABNAME, CASE WHEN TABSCHEMA IN (\'SYSIBM\',\'SYSCAT\',\'SYSSTAT\') THEN \'SYSTEM \' ELSE \'\' END || CASE TYPE WHEN \'T\' THEN \'TABLE\' ELSE \'VIEW\' END FROM SYSCAT.TABLES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND (TYPE IN (\'T\',\'V\'))  AND (TYPE=CASE WHEN TABSCHEMA IN (\'SYSIBM\',\'SYSCAT\',\'SYSSTAT\') THEN CAST(:SYSTEM_TABLES AS VARCHAR(12)) ELSE CAST(:TABLES AS VARCHAR(12)) END OR TYPE=CASE WHEN TABSCHEMA IN (\'SYSIBM\',\'SYSCAT\',\'SYSSTAT\') THEN CAST(:SYSTEM_VIEWS AS VARCHAR(12)) ELSE CAST(:VIEWS AS VARCHAR(12)) END) ORDER BY 2,3";
            return result;
        }
        
        /// <summary>
        /// Unlike the other queries, the schema here is compared without LOWER, so :SCHEMA_NAME
        /// must match VIEWSCHEMA exactly in case. TEXT supplies the view definition column.
        /// </summary>
        protected internal override string GetSqlForViews() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), VIEWSCHEMA, VIEWNAME, TEXT FROM SYSCAT.VIEWS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (VIEWSCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (VIEWNAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 2,3";
            return result;
        }
        
        /// <summary>
        /// COLNO is zero-based, so COLNO+1 reports the first column as ordinal 1. NULLS 'Y' and
        /// IDENTITY 'Y' become 1, and anything else becomes 0. The last column is always a NULL
        /// integer. Rows are ordered by schema, table and COLNO, so columns keep their table order.
        /// </summary>
        protected internal override string GetSqlForColumns() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), TABSCHEMA, TABNAME, COLNAME, TYPENAME, LENGTH, SCALE, COLNO+1, DEFAULT, CASE WHEN NULLS=\'Y\' THEN 1 ELSE 0 END, CASE WHEN IDENTITY=\'Y\' THEN 1 ELSE 0 END, CAST(NULL AS INTEGER) FROM SYSCAT.COLUMNS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2, 3, COLNO";
            return result;
        }
        
        /// <summary>
        /// The fifth column is NULL for indexes with USER_DEFINED=1 and repeats INDNAME otherwise.
        /// UNIQUERULE 'P' gives 1 in the sixth column. The seventh column is 0 only for 'D', so
        /// both 'U' and 'P' indexes report 1 there. The final column is the constant 1 for every
        /// row.
        /// </summary>
        protected internal override string GetSqlForIndexes() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), TABSCHEMA, TABNAME, INDNAME, CASE WHEN USER_DEFINED=1 THEN CAST(NULL AS VARCHAR(1)) ELSE INDNAME END, CASE WHEN UNIQUERULE=\'P\' THEN 1 ELSE 0 END, CASE WHEN UNIQUERULE=\'D\' THEN 0 ELSE 1 END, 1 FROM SYSCAT.INDEXES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2, 3, 4";
            return result;
        }
        
        /// <summary>
        /// Index columns are joined to SYSCAT.INDEXES on both INDSCHEMA and INDNAME, so same-named
        /// indexes in different schemas are not mixed. COLORDER 'A' maps to 1, 'D' maps to 0, and
        /// any other value maps to NULL. Ordering by COLSEQ keeps key columns in index position
        /// order.
        /// </summary>
        protected internal override string GetSqlForIndexColumns() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), I.TABSCHEMA, I.TABNAME, I.INDNAME, C.COLNAME, C.COLSEQ, CASE WHEN COLORDER=\'A\' THEN 1 WHEN COLORDER=\'D\' THEN 0 ELSE CAST (NULL AS INTEGER) END FROM SYSCAT.INDEXES I, SYSCAT.INDEXCOLUSE C WHERE I.INDSCHEMA = C.INDSCHEMA AND I.INDNAME = C.INDNAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(I.TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (I.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (I.INDNAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 2, 3, 4, 6";
            return result;
        }
        
        /// <summary>
        /// Lists one row per foreign key constraint, with no column detail. Schema matching ignores
        /// case; table names must match exactly.
        /// </summary>
        protected internal override string GetSqlForForeignKeys() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), TABSCHEMA, TABNAME, CONSTNAME FROM SYSCAT.REFERENCES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2,3,4";
            return result;
        }
        
        /// <summary>
        /// SYSCAT.KEYCOLUSE is joined twice. FC holds the columns of the foreign key constraint,
        /// and PC holds the columns of the referenced key named by REFKEYNAME. FC.COLSEQ =
        /// PC.COLSEQ pairs them by position, so the second column of the foreign key lines up with
        /// the second column of the referenced key. The :PRIMARY_ placeholders filter the
        /// referenced side the same way the plain ones filter the referencing side.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumns() {
            String result;
            result = "SELECT CAST(NULL AS VARCHAR(1)), FK.TABSCHEMA, FK.TABNAME, FK.CONSTNAME, FC.COLNAME, CAST(NULL AS VARCHAR(1)), FK.REFTABSCHEMA, FK.REFTABNAME, FK.REFKEYNAME, PC.COLNAME, FC.COLSEQ FROM SYSCAT.REFERENCES FK, SYSCAT.KEYCOLUSE FC, SYSCAT.KEYCOLUSE PC WHERE  FK.TABSCHEMA = FC.TABSCHEMA  AND   FK.TABNAME = FC.TABNAME  AND   FK.CONSTNAME = FC.CONSTNAME  AND   FK.REFTABSCHEMA = PC.TABSCHEMA  AND   FK.REFTABNAME = PC.TABNAME  AND   FK.REFKEYNAME = PC.CONSTNAME  AND   FC.COLSEQ = PC.COLSEQ  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(FK.TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (FK.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FK.CONSTNAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (LOWER(FK.REFTABSCHEMA) = LOWER(CAST(:PRIMARY_SCHEMA_NAME AS VARCHAR(128))) OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (FK.REFTABNAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (FK.REFKEYNAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 2,3,4,FC.COLSEQ";
            return result;
        }
        
        protected internal override string GetSqlForSynonyms() {
            String result;
            // Synonyms are the SYSCAT.TABLES rows whose TYPE is 'A'. BASE_TABSCHEMA and
            // BASE_TABNAME give the object they stand for, and the catalog slots on both sides are
            // NULL.
            result = "SELECT CAST(NULL AS VARCHAR(1)), TABSCHEMA, TABNAME, CAST(NULL AS VARCHAR(1)), BASE_TABSCHEMA, BASE_TABNAME FROM SYSCAT.TABLES WHERE  TYPE = \'A\'  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(TABSCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :SYNONYM_NAME OR (:SYNONYM_NAME IS NULL)) ORDER BY 2,3";
            return result;
        }
        
        protected internal override string GetSqlForProcedures() {
            String result;
            // ROUTINETYPE 'P' is reported as 'PROCEDURE', and every other routine type as
            // 'FUNCTION'. The filter repeats the same CASE, so a :PROCEDURE_TYPE of 'FUNCTION' is
            // compared against the mapped word, not the raw code.
            result = "SELECT CAST(NULL AS VARCHAR(1)), ROUTINESCHEMA, ROUTINENAME, CASE WHEN ROUTINETYPE=\'P\' THEN \'PROCEDURE\' ELSE \'FUNCTION\' END FROM SYSCAT.ROUTINES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(ROUTINESCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (ROUTINENAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND ((CASE WHEN ROUTINETYPE=\'P\' THEN \'PROCEDURE\' ELSE \'FUNCTION\' END) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 2,3";
            return result;
        }
        
        protected internal override string GetSqlForProcedureSources() {
            String result;
            // Same routine type mapping as the procedures query, with TEXT as the source body and
            // a trailing NULL column. There is no procedure type filter here.
            result = "SELECT CAST(NULL AS VARCHAR(1)), ROUTINESCHEMA, ROUTINENAME, CASE WHEN ROUTINETYPE=\'P\' THEN \'PROCEDURE\' ELSE \'FUNCTION\' END, TEXT, CAST(NULL AS VARCHAR(1)) FROM SYSCAT.ROUTINES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(ROUTINESCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (ROUTINENAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 2,3";
            return result;
        }
        
        protected internal override string GetSqlForProcedureParameters() {
            String result;
            // ROWTYPE 'P' maps to IN, 'O' to OUT, 'B' to INOUT, and any other code to RESULT.
            // Parameters are ordered by ORDINAL within each routine, and the final column is the
            // constant 1 for every row.
            result = "SELECT CAST(NULL AS VARCHAR(1)), ROUTINESCHEMA, ROUTINENAME, PARMNAME, CASE WHEN ROWTYPE=\'P\' THEN \'IN\' WHEN ROWTYPE=\'O\' THEN \'OUT\' WHEN ROWTYPE=\'B\' THEN \'INOUT\' ELSE \'RESULT\' END, TYPENAME, LENGTH, SCALE, ORDINAL, 1 FROM SYSCAT.ROUTINEPARMS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(ROUTINESCHEMA) = LOWER(CAST(:SCHEMA_NAME AS VARCHAR(128))) OR (:SCHEMA_NAME IS NULL)) AND (ROUTINENAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (PARMNAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) ORDER BY 2,3,ORDINAL";
            return result;
        }
        
        protected internal override string GetSqlForRoles() {
            String result;
            // Takes no placeholders and applies no ordering; it returns every NGNAME in
            // SYSCAT.NODEGROUPS.
            result = "SELECT NGNAME FROM SYSCAT.NODEGROUPS";
            return result;
        }
        
        /// <summary>
        /// Returns query text rather than a version string. The query joins three DBINFO parts with
        /// dots, so parts 9, 7 and 2 would read "9.7.2".
        /// </summary>
        protected internal override string GetVersion() {
            String result;
            result = "SELECT FIRST 1 DBINFO(\'version\',\'major\')||\'.\'||DBINFO(\'version\',\'minor\')||\'.\'||DBINFO(\'version\',\'level\') FROM SYSTABLES";
            return result;
        }
        
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions() {
            // The array is sized for exactly 14 entries, indexes 0 to 13, and each slot is filled
            // below. Adding a type means raising this size as well.
            TDBXDataTypeDescription[] descriptions = new TDBXDataTypeDescription[14];
            descriptions[0] = new TDBXDataTypeDescription("SMALLINT", 5, 5L, "SMALLINT", null, -1, -1, null, null, null, null, 215);
            descriptions[1] = new TDBXDataTypeDescription("INTEGER", 6, 10L, "INTEGER", null, -1, -1, null, null, null, null, 215);
            descriptions[2] = new TDBXDataTypeDescription("BIGINT", 18, 19L, "BIGINT", null, -1, -1, null, null, null, null, 215);
            descriptions[3] = new TDBXDataTypeDescription("REAL", 27, 7L, "REAL", null, -1, -1, null, null, null, null, 198);
            descriptions[4] = new TDBXDataTypeDescription("DOUBLE", 7, 53L, "DOUBLE", null, -1, -1, null, null, null, null, 198);
            // DECIMAL and the two character types below carry a format pattern with {0} and {1}
            // slots, named by the parameter list string "Precision, Scale" or "Precision". The
            // other types use a fixed type name with no slots.
            descriptions[5] = new TDBXDataTypeDescription("DECIMAL", 8, 38L, "DECIMAL({0}, {1})", "Precision, Scale", 38, 0, null, null, null, null, 199);
            // The quote-character arguments are given only for CHARACTER, VARCHAR, LONG VARCHAR,
            // DATE, TIME and TIMESTAMP. The numeric and LOB types pass null there.
            descriptions[6] = new TDBXDataTypeDescription("CHARACTER", 1, 4000L, "CHARACTER({0})", "Precision", -1, -1, "\'", "\'", null, null, 454);
            descriptions[7] = new TDBXDataTypeDescription("VARCHAR", 1, 4000L, "VARCHAR({0})", "Precision", -1, -1, "\'", "\'", null, null, 450);
            descriptions[8] = new TDBXDataTypeDescription("LONG VARCHAR", 1, 32700L, "LONG VARCHAR", null, -1, -1, "\'", "\'", null, null, 226);
            descriptions[9] = new TDBXDataTypeDescription("BLOB", 3, 2147483647L, "BLOB", null, -1, -1, null, null, null, null, 224);
            descriptions[10] = new TDBXDataTypeDescription("CLOB", 3, 2147483647L, "CLOB", null, -1, -1, null, null, null, null, 32992);
            descriptions[11] = new TDBXDataTypeDescription("DATE", 2, 4L, "DATE", null, -1, -1, "\'", "\'", null, null, 198);
            descriptions[12] = new TDBXDataTypeDescription("TIME", 10, 3L, "TIME", null, -1, -1, "\'", "\'", null, null, 198);
            descriptions[13] = new TDBXDataTypeDescription("TIMESTAMP", 24, 10L, "TIMESTAMP", null, -1, -1, "\'", "\'", null, null, 198);
            return descriptions;
        }
        
        protected internal override string[] GetReservedWords() {
            // The words are uppercase and include hyphenated tokens such as END-EXEC. Entries are
            // not in strict ordinal order (END follows END-EXEC1), so a lookup that needs a sorted
            // list must sort a copy first.
            String[] words = new String[] {
                "ADD", "AFTER", "ALIAS", "ALL", "ALLOCATE", "ALLOW", "ALTER", "AND", "ANY", "APPLICATION",
                "AS", "ASSOCIATE", "ASUTIME", "AUDIT", "AUTHORIZATION", "AUX", "AUXILIARY", "BEFORE", "BEGIN", "BETWEEN",
                "BINARY", "BUFFERPOOL", "BY", "CACHE", "CALL", "CALLED", "CAPTURE", "CARDINALITY", "CASCADED", "CASE",
                "CAST", "CCSID", "CHAR", "CHARACTER", "CHECK", "CLOSE", "CLUSTER", "COLLECTION", "COLLID", "COLUMN",
                "COMMENT", "COMMIT", "CONCAT", "CONDITION", "CONNECT", "CONNECTION", "CONSTRAINT", "CONTAINS", "CONTINUE", "COUNT",
                "COUNT_BIG", "CREATE", "CROSS", "CURRENT", "CURRENT_DATE", "CURRENT_LC_CTYPE", "CURRENT_PATH", "CURRENT_SERVER", "CURRENT_TIME", "CURRENT_TIMESTAMP",
                "CURRENT_TIMEZONE", "CURRENT_USER", "CURSOR", "CYCLE", "DATA", "DATABASE", "DAY", "DAYS", "DB2GENERAL", "DB2GENRL",
                "DB2SQL", "DBINFO", "DECLARE", "DEFAULT", "DEFAULTS", "DEFINITION", "DELETE", "DESCRIPTOR", "DETERMINISTIC", "DISALLOW",
                "DISCONNECT", "DISTINCT", "DO", "DOUBLE", "DROP", "DSNHATTR", "DSSIZE", "DYNAMIC", "EACH", "EDITPROC",
                "ELSE", "ELSEIF", "ENCODING", "END-EXEC", "END-EXEC1", "END", "ERASE", "ESCAPE", "EXCEPT", "EXCEPTION",
                "EXCLUDING", "EXECUTE", "EXISTS", "EXIT", "EXTERNAL", "FENCED", "FETCH", "FIELDPROC", "FILE", "FINAL",
                "FOR", "FOREIGN", "FREE", "FROM", "FULL", "FUNCTION", "GENERAL", "GENERATED", "GET", "GLOBAL",
                "GO", "GOTO", "GRANT", "GRAPHIC", "GROUP", "HANDLER", "HAVING", "HOLD", "HOUR", "HOURS",
                "IDENTITY", "IF", "IMMEDIATE", "IN", "INCLUDING", "INCREMENT", "INDEX", "INDICATOR", "INHERIT", "INNER",
                "INOUT", "INSENSITIVE", "INSERT", "INTEGRITY", "INTO", "IS", "ISOBID", "ISOLATION", "ITERATE", "JAR",
                "JAVA", "JOIN", "KEY", "LABEL", "LANGUAGE", "LC_CTYPE", "LEAVE", "LEFT", "LIKE", "LINKTYPE",
                "LOCAL", "LOCALE", "LOCATOR", "LOCATORS", "LOCK", "LOCKMAX", "LOCKSIZE", "LONG", "LOOP", "MAXVALUE",
                "MICROSECOND", "MICROSECONDS", "MINUTE", "MINUTES", "MINVALUE", "MODE", "MODIFIES", "MONTH", "MONTHS", "NEW",
                "NEW_TABLE", "NO", "NOCACHE", "NOCYCLE", "NODENAME", "NODENUMBER", "NOMAXVALUE", "NOMINVALUE", "NOORDER", "NOT",
                "NULL", "NULLS", "NUMPARTS", "OBID", "OF", "OLD", "OLD_TABLE", "ON", "OPEN", "OPTIMIZATION",
                "OPTIMIZE", "OPTION", "OR", "ORDER", "OUT", "OUTER", "OVERRIDING", "PACKAGE", "PARAMETER", "PART",
                "PARTITION", "PATH", "PIECESIZE", "PLAN", "POSITION", "PRECISION", "PREPARE", "PRIMARY", "PRIQTY", "PRIVILEGES",
                "PROCEDURE", "PROGRAM", "PSID", "QUERYNO", "READ", "READS", "RECOVERY", "REFERENCES", "REFERENCING", "RELEASE",
                "RENAME", "REPEAT", "RESET", "RESIGNAL", "RESTART", "RESTRICT", "RESULT", "RESULT_SET_LOCATOR", "RETURN", "RETURNS",
                "REVOKE", "RIGHT", "ROLLBACK", "ROUTINE", "ROW", "ROWS", "RRN", "RUN", "SAVEPOINT", "SCHEMA",
                "SCRATCHPAD", "SECOND", "SECONDS", "SECQTY", "SECURITY", "SELECT", "SENSITIVE", "SET", "SIGNAL", "SIMPLE",
                "SOME", "SOURCE", "SPECIFIC", "SQL", "SQLID", "STANDARD", "START", "STATIC", "STAY", "STOGROUP",
                "STORES", "STYLE", "SUBPAGES", "SUBSTRING", "SYNONYM", "SYSFUN", "SYSIBM", "SYSPROC", "SYSTEM", "TABLE",
                "TABLESPACE", "THEN", "TO", "TRANSACTION", "TRIGGER", "TRIM", "TYPE", "UNDO", "UNION", "UNIQUE",
                "UNTIL", "UPDATE", "USAGE", "USER", "USING", "VALIDPROC", "VALUES", "VARIABLE", "VARIANT", "VCAT",
                "VIEW", "VOLUMES", "WHEN", "WHERE", "WHILE", "WITH", "WLM", "WRITE", "YEAR", "YEARS"
            };
            return words;
        }
        
        /// <summary>
        /// Runs the type initializer of ZaldeTix.Units.DBXDb2MetaDataReader before this class is
        /// first used, so anything that type sets up already exists when a reader is created.
        /// </summary>
        static TDBXDb2MetaDataReader() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDb2MetaDataReader).TypeHandle);
        }
        
        public TDBXDb2MetaDataReader() : base() {
        }
    }
}
