/*
 * Describes a Firebird database to the metadata layer through overrides of the base reader.
 * Catalogs, schemas, column constraints, synonyms, packages, package procedures, package procedure
 * parameters and package sources come back as empty cursors that still carry the standard column
 * layout for their collection. Tables, views, columns, indexes, keys, procedures, parameters,
 * users and roles are described by SQL text over the RDB$ system tables. Named parameters in that
 * SQL follow one pattern: a value narrows the rows, a NULL matches every row, and the catalog and
 * schema tests always pass. The flag methods, product name and reserved word list give fixed
 * answers that ask nothing of the server.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXFirebirdMetaDataReader")]
    public partial class TDBXFirebirdMetaDataReader : TDBXFirebirdCustomMetaDataReader
    {

        /// <remarks>
        ///   Return an empty table of catalogs.
        /// </remarks>
        public override TDBXTable FetchCatalogs()
        {
        TDBXTable dBXTable6;
        TDBXValueType[] tDBXValueTypeArray7;
        // The column definitions give the empty result the same shape as a filled catalogs table,
        // so a consumer sees the expected columns even though no rows follow.
        tDBXValueTypeArray7 = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
        dBXTable6 = new TDBXEmptyTableCursor("Catalogs", tDBXValueTypeArray7);
        return dBXTable6;
        }

        /// <remarks>
        ///   Return an empty table of schemas.
        /// </remarks>
        public override TDBXTable FetchSchemas(
        [In] string CatalogName)
        {
        TDBXTable dBXTable8;
        TDBXValueType[] tDBXValueTypeArray9;
        // CatalogName is not consulted; the result is empty whatever value, including null, is
        // passed.
        tDBXValueTypeArray9 = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
        dBXTable8 = new TDBXEmptyTableCursor("Schemas", tDBXValueTypeArray9);
        return dBXTable8;
        }

/// <remarks>
///   Return an empty table of column constraints.
/// </remarks>
        public override TDBXTable FetchColumnConstraints(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string TableName)
        {
        TDBXTable dBXTable10;
        TDBXValueType[] tDBXValueTypeArray11;
        // None of the three name arguments is used, so every call yields the same empty layout.
        tDBXValueTypeArray11 = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
        dBXTable10 = new TDBXEmptyTableCursor("ColumnConstraints", tDBXValueTypeArray11);
        return dBXTable10;
        }

/// <remarks>
///   Return an empty table of synonyms.
/// </remarks>
        public override TDBXTable FetchSynonyms(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string SynonymName)
        {
        TDBXTable dBXTable12;
        TDBXValueType[] tDBXValueTypeArray13;
        // As with the other empty collections, the filters are ignored and no query is sent.
        tDBXValueTypeArray13 = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
        dBXTable12 = new TDBXEmptyTableCursor("Synonyms", tDBXValueTypeArray13);
        return dBXTable12;
        }

/// <remarks>
///   Return an empty table of packages.
/// </remarks>
        public override TDBXTable FetchPackages(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string PackageName)
        {
        TDBXTable dBXTable14;
        TDBXValueType[] tDBXValueTypeArray15;
        // Package lookups never reach the server; the arguments only satisfy the override
        // signature.
        tDBXValueTypeArray15 = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
        dBXTable14 = new TDBXEmptyTableCursor("Packages", tDBXValueTypeArray15);
        return dBXTable14;
        }

/// <remarks>
///   Return an empty table of package procedures.
/// </remarks>
        public override TDBXTable FetchPackageProcedures(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string PackageName, 
        [In] string ProcedureName, 
        [In] string ProcedureType)
        {
        TDBXTable dBXTable16;
        TDBXValueType[] tDBXValueTypeArray17;
        // ProcedureType and the other filters are ignored and no rows are produced.
        tDBXValueTypeArray17 = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
        dBXTable16 = new TDBXEmptyTableCursor("PackageProcedures", tDBXValueTypeArray17);
        return dBXTable16;
        }

/// <remarks>
///   Return an empty table of package procedure parameters.
/// </remarks>
        public override TDBXTable FetchPackageProcedureParameters(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string PackageName, 
        [In] string ProcedureName, 
        [In] string ParameterName)
        {
        TDBXTable dBXTable18;
        TDBXValueType[] tDBXValueTypeArray19;
        // ParameterName and the other filters have no effect on this empty result.
        tDBXValueTypeArray19 = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
        dBXTable18 = new TDBXEmptyTableCursor("PackageProcedureParameters", tDBXValueTypeArray19);
        return dBXTable18;
        }

/// <remarks>
///   Return an empty table of package sources.
/// </remarks>
        public override TDBXTable FetchPackageSources(
        [In] string CatalogName, 
        [In] string SchemaName, 
        [In] string PackageName)
        {
        TDBXTable dBXTable20;
        TDBXValueType[] tDBXValueTypeArray21;
        // Returns the package sources layout with no rows, whatever names are given.
        tDBXValueTypeArray21 = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
        dBXTable20 = new TDBXEmptyTableCursor("PackageSources", tDBXValueTypeArray21);
        return dBXTable20;
        }
/// <remarks>
///   Return database product name.
/// </remarks>
        protected internal override string GetProductName()
        {
        string RetValue2;
        // A constant, so the same name is reported for every connection and server.
        RetValue2 = "Firebird";
        return RetValue2;
        }

/// <remarks>
///   Return true if database supports descending indexes.
/// </remarks>
        protected internal override bool IsDescendingIndexSupported()
        {
        bool RetValue2;
        // Index-level descending order is reported as supported, while the next method reports
        // per-column direction as unsupported.
        RetValue2 = true;
        return RetValue2;
        }

/// <remarks>
///   Return true if database supports descending columns indexes.
/// </remarks>
        protected internal override bool IsDescendingIndexColumnsSupported()
        {
        bool RetValue2;
        // Answers false, so direction is reported as a property of the whole index, not of its
        // individual columns.
        RetValue2 = false;
        return RetValue2;
        }

/// <remarks>
///   Return true if database supports nested transactions.
/// </remarks>
        protected internal override bool IsNestedTransactionsSupported()
        {
        bool RetValue2;
        // A fixed answer; no server setting is checked.
        RetValue2 = true;
        return RetValue2;
        }

/// <remarks>
///   Return true if database supports parameter metadata.
/// </remarks>
        protected internal override bool IsParameterMetadataSupported()
        {
        bool RetValue2;
        // A fixed answer, matching the parameter rows that GetSqlForProcedureParameters produces.
        RetValue2 = true;
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard TABLE metadata command.
/// </remarks>
        protected internal override string GetSqlForTables()
        {
        string RetValue2;
        // Each relation is put in one category: a system flag above 0 gives 'SYSTEM TABLE',
        // otherwise a non-null view source gives 'VIEW', otherwise 'TABLE'. The :SYSTEM_TABLES,
        // :VIEWS and :TABLES parameters each switch one category on only when set to that exact
        // literal. For example, :TABLES='TABLE' with the other two NULL returns only rows with
        // system flag 0 and no view source. The catalog and schema tests are always true because
        // 1<2 holds, and rows are sorted by relation name.
        RetValue2 = "SELECT NULL, NULL, RDB$RELATION_NAME, CASE WHEN RDB$SYSTEM_FLAG > 0 THEN 'SYSTEM TABLE' WHEN RDB$VIEW_SOURCE IS NOT NULL THEN 'VIEW' ELSE 'TABLE' END AS TABLE_TYPE FROM RDB$RELATIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND ((RDB$SYSTEM_FLAG > 0 AND :SYSTEM_TABLES='SYSTEM TABLE') OR (RDB$VIEW_SOURCE IS NOT NULL AND :VIEWS='VIEW') OR (RDB$SYSTEM_FLAG = 0 AND RDB$VIEW_SOURCE IS NULL AND :TABLES='TABLE')) ORDER BY 3";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard VIEW metadata command.
/// </remarks>
        protected internal override string GetSqlForViews()
        {
        string RetValue2;
        // Only relations with view source text are returned, and the fourth column carries that
        // source; a NULL :VIEW_NAME lists every view, sorted by name.
        RetValue2 = "SELECT NULL, NULL, RDB$RELATION_NAME, RDB$VIEW_SOURCE FROM RDB$RELATIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$RELATION_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) AND (RDB$VIEW_SOURCE IS NOT NULL) ORDER BY 3";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard COLUMN metadata command.
/// </remarks>
        protected internal override string GetSqlForColumns()
        {
        string RetValue2;
        // Each relation field is joined to its RDB$FIELDS entry through RDB$FIELD_SOURCE. The size
        // column takes the first non-null of precision, character length and field length.
        // Position is shifted to be 1-based, so stored position 0 is reported as 1. Nullability is
        // inverted from the null flag: a flag of 1 gives 0, and 0 or NULL gives 1. Rows are sorted
        // by relation, then field position.
        RetValue2 = "SELECT NULL, NULL, RF.RDB$RELATION_NAME, RF.RDB$FIELD_NAME, F.RDB$FIELD_TYPE, COALESCE(F.RDB$FIELD_PRECISION,F.RDB$CHARACTER_LENGTH,F.RDB$FIELD_LENGTH), F.RDB$FIELD_SCALE, RF.RDB$FIELD_POSITION+1, RF.RDB$DEFAULT_SOURCE, CASE WHEN RF.RDB$NULL_FLAG=1 THEN 0 ELSE 1 END, 0, NULL, F.RDB$FIELD_SUB_TYPE, F.RDB$CHARACTER_SET_ID FROM RDB$RELATION_FIELDS RF, RDB$FIELDS F WHERE (RF.RDB$FIELD_SOURCE = F.RDB$FIELD_NAME)  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RF.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3, RF.RDB$FIELD_POSITION";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard INDEX metadata command.
/// </remarks>
        protected internal override string GetSqlForIndexes()
        {
        string RetValue2;
        // The reported index name is the constraint name when the index backs a constraint,
        // otherwise the index's own name. The LEFT OUTER JOIN keeps indexes that have no
        // constraint. A 'PRIMARY KEY' constraint gives 1 in the primary column, and a NULL unique
        // flag becomes 0. The last column maps index type 0 to 1, 1 to 0, and NULL to 1.
        RetValue2 = "SELECT NULL, NULL, I.RDB$RELATION_NAME, CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END, C.RDB$CONSTRAINT_NAME, CASE WHEN C.RDB$CONSTRAINT_TYPE='PRIMARY KEY' THEN 1 ELSE 0 END, COALESCE(I.RDB$UNIQUE_FLAG,0), COALESCE(1-I.RDB$INDEX_TYPE,1) FROM RDB$INDICES I LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS C ON I.RDB$INDEX_NAME = C.RDB$INDEX_NAME WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (I.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3, 4";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard INDEX FIELD metadata command.
/// </remarks>
        protected internal override string GetSqlForIndexColumns()
        {
        string RetValue2;
        // The name expression from the index query is repeated in the SELECT and in the
        // :INDEX_NAME test, so a caller filters by the same name it was shown, for example a
        // constraint name rather than its backing index name. Segment positions are shifted to be
        // 1-based, and the final constant 1 is reported for every column. Rows are sorted by
        // table, index name and column position.
        RetValue2 = "SELECT NULL, NULL, I.RDB$RELATION_NAME, CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END, S.RDB$FIELD_NAME, S.RDB$FIELD_POSITION+1, 1 FROM RDB$INDICES I LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS C ON I.RDB$INDEX_NAME = C.RDB$INDEX_NAME, RDB$INDEX_SEGMENTS S WHERE I.RDB$INDEX_NAME = S.RDB$INDEX_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (I.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 3, 4, 6";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard FOREIGN KEY metadata command.
/// </remarks>
        protected internal override string GetSqlForForeignKeys()
        {
        string RetValue2;
        // Only constraints of type 'FOREIGN KEY' qualify, filtered by owning table and sorted by
        // table, then constraint name.
        RetValue2 = "SELECT NULL, NULL, FK.RDB$RELATION_NAME, FK.RDB$CONSTRAINT_NAME FROM RDB$RELATION_CONSTRAINTS FK WHERE  FK.RDB$CONSTRAINT_TYPE = 'FOREIGN KEY'  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (FK.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3,4";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard FOREIGN KEY FIELD metadata command.
/// </remarks>
        protected internal override string GetSqlForForeignKeyColumns()
        {
        string RetValue2;
        // A foreign key constraint leads through RDB$REF_CONSTRAINTS to the unique or primary
        // constraint it references, and from both constraints to their index segments. Segments
        // are paired by equal field position, so the nth foreign key column lines up with the nth
        // referenced column. The foreign side is filtered by :TABLE_NAME and :FOREIGN_KEY_NAME,
        // the referenced side by :PRIMARY_TABLE_NAME and :PRIMARY_KEY_NAME. Positions are reported
        // 1-based, and rows are sorted by table, constraint and position.
        RetValue2 = "SELECT NULL, NULL, FK.RDB$RELATION_NAME, FK.RDB$CONSTRAINT_NAME, ISF.RDB$FIELD_NAME, NULL, NULL, PK.RDB$RELATION_NAME, PK.RDB$CONSTRAINT_NAME, ISP.RDB$FIELD_NAME, ISP.RDB$FIELD_POSITION + 1 FROM RDB$RELATION_CONSTRAINTS PK, RDB$RELATION_CONSTRAINTS FK, RDB$REF_CONSTRAINTS FRC, RDB$REF_CONSTRAINTS PRC, RDB$INDEX_SEGMENTS ISP, RDB$INDEX_SEGMENTS ISF WHERE  FK.RDB$CONSTRAINT_TYPE = 'FOREIGN KEY'  AND   FK.RDB$CONSTRAINT_NAME = FRC.RDB$CONSTRAINT_NAME  AND   FRC.RDB$CONST_NAME_UQ = PK.RDB$CONSTRAINT_NAME  AND   PK.RDB$INDEX_NAME = ISP.RDB$INDEX_NAME  AND   ISF.RDB$INDEX_NAME = FK.RDB$INDEX_NAME  AND   ISP.RDB$FIELD_POSITION = ISF.RDB$FIELD_POSITION  AND   PRC.RDB$CONSTRAINT_NAME = FK.RDB$CONSTRAINT_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (FK.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FK.RDB$CONSTRAINT_NAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (1<2 OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (PK.RDB$RELATION_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (PK.RDB$CONSTRAINT_NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 3,4,ISP.RDB$FIELD_POSITION";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard PROCEDURE metadata command.
/// </remarks>
        protected internal override string GetSqlForProcedures()
        {
        string RetValue2;
        // Procedures and functions are merged with UNION ALL, each branch tagging its rows with a
        // type literal. :PROCEDURE_TYPE selects a branch: 'FUNCTION' makes the first branch return
        // nothing, while NULL keeps both. The CAST to VARCHAR(10) gives both branches the same
        // column type. The final ORDER BY 3 sorts the merged rows by name.
        RetValue2 = "SELECT NULL, NULL, RDB$PROCEDURE_NAME, CAST('PROCEDURE' AS VARCHAR(10)) FROM RDB$PROCEDURES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (CAST('PROCEDURE' AS VARCHAR(10)) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) UNION ALL SELECT NULL, NULL, RDB$FUNCTION_NAME, CAST('FUNCTION' AS VARCHAR(10)) FROM RDB$FUNCTIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$FUNCTION_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (CAST('FUNCTION' AS VARCHAR(10)) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 3";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard PROCEDURE SOURCE metadata command.
/// </remarks>
        protected internal override string GetSqlForProcedureSources()
        {
        string RetValue2;
        // Only stored procedures are read here, each tagged 'PROCEDURE' with its source text; the
        // last column is always NULL.
        RetValue2 = "SELECT NULL, NULL, RDB$PROCEDURE_NAME, 'PROCEDURE', RDB$PROCEDURE_SOURCE, NULL FROM RDB$PROCEDURES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 3";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard PROCEDURE PARAMETER metadata command.
/// </remarks>
        protected internal override string GetSqlForProcedureParameters()
        {
        string RetValue2;
        // In the procedure branch, a parameter type above 0 gives 'OUT', otherwise 'IN'. Numbers
        // are shifted to be 1-based, and nullability is 1 minus the null flag, defaulting to 1. In
        // the function branch, the parameter name column holds the function name, and position 0
        // is reported as 'OUT' with no shift. Such rows are filtered by a synthetic 'ARG' name
        // built from position + 1, so position 2 matches 'ARG3'. Nullability there is always 0.
        // Both directions are CHAR(6), so ORDER BY 5, 9 puts 'IN' rows before 'OUT' rows, then
        // sorts by position.
        RetValue2 = "SELECT NULL, NULL, P.RDB$PROCEDURE_NAME, P.RDB$PARAMETER_NAME, CASE WHEN P.RDB$PARAMETER_TYPE > 0 THEN CAST('OUT' AS CHAR(6)) ELSE CAST('IN' AS CHAR(6)) END, C.RDB$FIELD_TYPE, COALESCE(C.RDB$FIELD_PRECISION,C.RDB$CHARACTER_LENGTH,C.RDB$FIELD_LENGTH), C.RDB$FIELD_SCALE, CAST(P.RDB$PARAMETER_NUMBER+1 AS SMALLINT), CAST(COALESCE(1-C.RDB$NULL_FLAG,1) AS INTEGER), C.RDB$FIELD_SUB_TYPE, C.RDB$CHARACTER_SET_ID FROM RDB$PROCEDURE_PARAMETERS P, RDB$FIELDS C WHERE P.RDB$FIELD_SOURCE = C.RDB$FIELD_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (P.RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (P.RDB$PARAMETER_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) UNION ALL SELECT NULL, NULL, F.RDB$FUNCTION_NAME, F.RDB$FUNCTION_NAME, CASE WHEN F.RDB$ARGUMENT_POSITION = 0 THEN CAST('OUT' AS CHAR(6)) ELSE CAST('IN' AS CHAR(6)) END, F.RDB$FIELD_TYPE,  COALESCE(F.RDB$FIELD_PRECISION,F.RDB$CHARACTER_LENGTH,F.RDB$FIELD_LENGTH), F.RDB$FIELD_SCALE,  F.RDB$ARGUMENT_POSITION, CAST (0 AS INTEGER), F.RDB$FIELD_SUB_TYPE, F.RDB$CHARACTER_SET_ID FROM RDB$FUNCTION_ARGUMENTS F WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (CAST('ARG' || (F.RDB$ARGUMENT_POSITION+1) AS CHAR(67)) = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) AND (F.RDB$FUNCTION_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 5, 9";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard USERS metadata command.
/// </remarks>
        protected internal override string GetSqlForUsers()
        {
        string RetValue2;
        // Users are taken from privilege grants, so DISTINCT collapses users holding several
        // privileges into one row, sorted by name.
        RetValue2 = "SELECT DISTINCT RDB$USER FROM RDB$USER_PRIVILEGES ORDER BY 1";
        return RetValue2;
        }

/// <remarks>
///   Return sql for standard ROLES metadata command.
/// </remarks>
        protected internal override string GetSqlForRoles()
        {
        string RetValue2;
        // Lists every role name, sorted by name, with no filter parameters.
        RetValue2 = "SELECT RDB$ROLE_NAME FROM RDB$ROLES ORDER BY 1";
        return RetValue2;
        }

/// <remarks>
///   Return the list of reserved keywords for the database driver.
/// </remarks>
        protected internal override string[] GetReservedWords()
        {
        // The words are kept in upper case.
        string[] reservedWords = new string[]
        {
            "ACTION", "ACTIVE", "ADD", "ADMIN", "AFTER", "ALL", "ALTER", "AND", "ANY", "AS",
            "ASC", "ASCENDING", "AT", "AUTO", "AUTODDL", "AVG", "BASED", "BASENAME", "BASE_NAME", "BEFORE",
            "BEGIN", "BETWEEN", "BLOB", "BLOBEDIT", "BOOLEAN", "BUFFER", "BY", "CACHE", "CASCADE", "CAST",
            "CHAR", "CHARACTER", "CHARACTER_LENGTH", "CHAR_LENGTH", "CHECK", "CHECK_POINT_LEN", "CHECK_POINT_LENGTH", "COLLATE", "COLLATION", "COLUMN",
            "COMMIT", "COMMITTED", "COMPILETIME", "COMPUTED", "CLOSE", "CONDITIONAL", "CONNECT", "CONSTRAINT", "CONTAINING", "CONTINUE",
            "COUNT", "CREATE", "CSTRING", "CURRENT", "CURRENT_DATE", "CURRENT_TIME", "CURRENT_TIMESTAMP", "CURSOR", "DATABASE", "DATE",
            "DAY", "DB_KEY", "DEBUG", "DEC", "DECIMAL", "DECLARE", "DEFAULT", "DELETE", "DESC", "DESCENDING",
            "DESCRIBE", "DESCRIPTOR", "DISCONNECT", "DISPLAY", "DISTINCT", "DO", "DOMAIN", "DOUBLE", "DROP", "ECHO",
            "EDIT", "ELSE", "END", "ENTRY_POINT", "ESCAPE", "EVENT", "EXCEPTION", "EXECUTE", "EXISTS", "EXIT",
            "EXTERN", "EXTERNAL", "EXTRACT", "FALSE", "FETCH", "FILE", "FILTER", "FLOAT", "FOR", "FOREIGN",
            "FOUND", "FREE_IT", "FROM", "FULL", "FUNCTION", "GDSCODE", "GENERATOR", "GEN_ID", "GLOBAL", "GOTO",
            "GRANT", "GROUP", "GROUP_COMMIT_WAIT", "GROUP_COMMIT_WAIT_TIME", "HAVING", "HELP", "HOUR", "IF", "IMMEDIATE", "IN",
            "INACTIVE", "INDEX", "INDICATOR", "INIT", "INNER", "INPUT", "INPUT_TYPE", "INSERT", "INT", "INTEGER",
            "INTO", "IS", "ISOLATION", "ISQL", "JOIN", "KEY", "LC_MESSAGES", "LC_TYPE", "LEFT", "LENGTH",
            "LEV", "LEVEL", "LIKE", "LOGFILE", "LOG_BUFFER_SIZE", "LOG_BUF_SIZE", "LONG", "MANUAL", "MAX", "MAXIMUM",
            "MAXIMUM_SEGMENT", "MAX_SEGMENT", "MERGE", "MESSAGE", "MIN", "MINIMUM", "MINUTE", "MODULE_NAME", "MONTH", "NAMES",
            "NATIONAL", "NATURAL", "NCHAR", "NO", "NOAUTO", "NOT", "NULL", "NUMERIC", "NUM_LOG_BUFS", "NUM_LOG_BUFFERS",
            "OCTET_LENGTH", "OF", "ON", "ONLY", "OPEN", "OPTION", "OR", "ORDER", "OUTER", "OUTPUT",
            "OUTPUT_TYPE", "OVERFLOW", "PAGE", "PAGELENGTH", "PAGES", "PAGE_SIZE", "PARAMETER", "PASSWORD", "PERCENT", "PLAN",
            "POSITION", "POST_EVENT", "PRECISION", "PREPARE", "PRESERVE", "PROCEDURE", "PROTECTED", "PRIMARY", "PRIVILEGES", "PUBLIC",
            "QUIT", "RAW_PARTITIONS", "RDB$DB_KEY", "READ", "REAL", "RECORD_VERSION", "REFERENCES", "RELEASE", "RESERV", "RESERVING",
            "RESTRICT", "RETAIN", "RETURN", "RETURNING_VALUES", "RETURNS", "REVOKE", "RIGHT", "ROLE", "ROLLBACK", "ROWS",
            "RUNTIME", "SCHEMA", "SECOND", "SEGMENT", "SELECT", "SET", "SHADOW", "SHARED", "SHELL", "SHOW",
            "SINGULAR", "SIZE", "SMALLINT", "SNAPSHOT", "SOME", "SORT", "SQLCODE", "SQLERROR", "SQLWARNING", "STABILITY",
            "STARTING", "STARTS", "STATEMENT", "STATIC", "STATISTICS", "SUB_TYPE", "SUM", "SUSPEND", "TABLE", "TEMPORARY",
            "TERMINATOR", "THEN", "TIES", "TIME", "TIMESTAMP", "TO", "TRANSACTION", "TRANSLATE", "TRANSLATION", "TRIGGER",
            "TRIM", "TRUE", "TYPE", "UNCOMMITTED", "UNION", "UNIQUE", "UNKNOWN", "UPDATE", "UPPER", "USER",
            "USING", "VALUE", "VALUES", "VARCHAR", "VARIABLE", "VARYING", "VERSION", "VIEW", "WAIT", "WEEKDAY",
            "WHEN", "WHENEVER", "WHERE", "WHILE", "WITH", "WORK", "WRITE", "YEAR", "YEARDAY"
        };
        // The array is allocated anew on each call, so a caller that changes it does not affect
        // later calls.
        return reservedWords;
        }

    static TDBXFirebirdMetaDataReader()
    {
    // Forces the unit type's static constructor to run before this reader is used; the runtime
    // runs it at most once.
    RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXFirebirdMetaDataReader).TypeHandle);
    }

}
}
