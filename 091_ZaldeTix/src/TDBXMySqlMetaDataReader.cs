/*
 * Describes a MySQL server to the metadata layer by overriding the hooks of
 * TDBXMySqlCustomMetaDataReader. The Fetch overrides for catalogs, schemas, column constraints,
 * synonyms, packages and roles build no SQL. Each hands back a TDBXEmptyTableCursor with the
 * matching standard column layout. The GetSqlFor overrides return query text chosen by an ordinal
 * comparison of the inherited Version string: at or above a threshold they use an
 * INFORMATION_SCHEMA query, and below it a SHOW statement or the marker "EmptyTable". The
 * remaining overrides report fixed dialect facts: product name, backtick quoting, identifier case,
 * table type and a reserved-word list.
 */
namespace ZaldeTix
{
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

/// <summary>
/// The class declares no fields. Each answer depends only on constants, the inherited Version value
/// and the inherited members read by GetReservedWords.
/// </summary>
[TUnitNameAttribute("ZaldeTix.DBXMySqlMetaDataReader")]
public class TDBXMySqlMetaDataReader : TDBXMySqlCustomMetaDataReader
{
    /// <summary>
    /// The collection name "Catalogs" is paired with the layout from CreateCatalogsColumns, and no
    /// statement is built or run. The Fetch overrides below repeat this pattern, each with its own
    /// name and column factory.
    /// </summary>
    public override TDBXTable FetchCatalogs()
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
        Result = new TDBXEmptyTableCursor("Catalogs", Columns);
        return Result;
    }
    
    /// <summary>
    /// CatalogName is never read, so every call gets the same Schemas layout. This agrees with the
    /// GetSqlFor queries, which all emit a NULL schema column.
    /// </summary>
    public override TDBXTable FetchSchemas([In] string CatalogName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
        Result = new TDBXEmptyTableCursor("Schemas", Columns);
        return Result;
    }
    
    /// <summary>
    /// None of the three name arguments is read, so asking for a particular table's constraints
    /// changes nothing in the result.
    /// </summary>
    public override TDBXTable FetchColumnConstraints(
        [In] string CatalogName, [In] string SchemaName, [In] string TableName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
        Result = new TDBXEmptyTableCursor("ColumnConstraints", Columns);
        return Result;
    }
    
    /// <summary>
    /// The synonym name and its qualifiers are accepted but ignored.
    /// </summary>
    public override TDBXTable FetchSynonyms(
        [In] string CatalogName, [In] string SchemaName, [In] string SynonymName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
        Result = new TDBXEmptyTableCursor("Synonyms", Columns);
        return Result;
    }
    
    /// <summary>
    /// This package collection and the package procedure, parameter and source collections after it
    /// share one shape: the arguments are taken but never used.
    /// </summary>
    public override TDBXTable FetchPackages(
        [In] string CatalogName, [In] string SchemaName, [In] string PackageName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
        Result = new TDBXEmptyTableCursor("Packages", Columns);
        return Result;
    }
    
    /// <summary>
    /// ProcedureType is ignored here as well, unlike GetSqlForProcedures, where a matching
    /// parameter filters on ROUTINE_TYPE.
    /// </summary>
    public override TDBXTable FetchPackageProcedures(
        [In] string CatalogName, [In] string SchemaName, [In] string PackageName, 
        [In] string ProcedureName, [In] string ProcedureType)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
        Result = new TDBXEmptyTableCursor("PackageProcedures", Columns);
        return Result;
    }
    
    public override TDBXTable FetchPackageProcedureParameters(
        [In] string CatalogName, [In] string SchemaName, [In] string PackageName, 
        [In] string ProcedureName, [In] string ParameterName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
        Result = new TDBXEmptyTableCursor("PackageProcedureParameters", Columns);
        return Result;
    }
    
    /// <summary>
    /// The collection label passed to the cursor must match the collection being answered, as in
    /// each sibling method.
    /// </summary>
    public override TDBXTable FetchPackageSources(
        [In] string CatalogName, [In] string SchemaName, [In] string PackageName)
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
        Result = new TDBXEmptyTableCursor("PackageSources", Columns);
        return Result;
    }
    
    /// <summary>
    /// Takes no arguments and supplies only the Roles column layout.
    /// </summary>
    public override TDBXTable FetchRoles()
    {
        TDBXTable Result;
        TDBXValueType[] Columns;
        Columns = TDBXMetaDataCollectionColumns.CreateRolesColumns();
        Result = new TDBXEmptyTableCursor("Roles", Columns);
        return Result;
    }
    
    /// <summary>
    /// The name is a constant and does not vary with Version.
    /// </summary>
    protected internal override string GetProductName()
    {
        string Result;
        Result = /*'MySQL'*/"MySQL";
        // 'MySQL'
        return Result;
    }
    
    /// <summary>
    /// Names are quoted with a backtick on both sides, so the identifier order becomes `order` when
    /// quoted.
    /// </summary>
    protected internal override string GetSqlIdentifierQuotePrefix()
    {
        string Result;
        Result = /*'`'*/"`";
        // '`'
        return Result;
    }
    
    protected internal override string GetSqlIdentifierQuoteSuffix()
    {
        string Result;
        Result = /*'`'*/"`";
        // '`'
        return Result;
    }
    
    /// <summary>
    /// Returns the same one-character string as the prefix and suffix overrides above.
    /// </summary>
    protected internal override string GetSqlIdentifierQuoteChar()
    {
        string Result;
        Result = /*'`'*/"`";
        // '`'
        return Result;
    }
    
    /// <summary>
    /// This value is the TABLE_TYPE that GetSqlForTables renames to TABLE in its result rows.
    /// </summary>
    protected internal override string GetTableType()
    {
        string Result;
        Result = /*'BASE TABLE'*/"BASE TABLE";
        // 'BASE TABLE'
        return Result;
    }
    
    /// <summary>
    /// False agrees with GetSqlForIndexColumns, whose last column only tests whether COLLATION
    /// equals 'A'.
    /// </summary>
    protected internal override bool IsDescendingIndexColumnsSupported()
    {
        bool Result;
        Result = false;
        // False
        return Result;
    }
    
    /// <summary>
    /// Lower case is reported as supported, and upper case as unsupported in the next override;
    /// only these constants decide it.
    /// </summary>
    protected internal override bool IsLowerCaseIdentifiersSupported()
    {
        bool Result;
        Result = true;
        // True
        return Result;
    }
    
    protected internal override bool IsUpperCaseIdentifiersSupported()
    {
        bool Result;
        Result = false;
        // False
        return Result;
    }
    
    /// <summary>
    /// Reports that a single command cannot carry several statements.
    /// </summary>
    protected internal override bool IsMultipleCommandsSupported()
    {
        bool Result;
        Result = false;
        // False
        return Result;
    }
    
    /// <summary>
    /// Every filter has the form (COL = :P OR :P IS NULL), so binding a parameter to null removes
    /// that filter. The clause (1=1 OR :SCHEMA_NAME IS NULL) is always true, so the schema never
    /// narrows the rows, and the schema column is emitted as a NULL CHAR(1).
    /// </summary>
    protected internal override string GetSqlForTables()
    {
        // The IN list matches only table types whose parameter is bound. If :VIEWS is null, for
        // example, a VIEW row compares against NULL, which is never true, so views drop out.
        string Result;
        // string.CompareOrdinal compares character codes left to right, so this orders versions
        // only when Version uses the same zero-padded dotted form. "04.01.0020" sorts below
        // "05.00.0000" and gets SHOW TABLES, while "05.01.0030" sorts at or above it and gets the
        // INFORMATION_SCHEMA query.
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, CASE TABLE_TYPE WHEN 'BASE TABLE' THEN 'TABLE' ELSE TABLE_TYPE END" +
                    " FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
                    " AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                    " AND (TABLE_TYPE IN (:TABLES,:VIEWS,:SYSTEM_VIEWS,:SYSTEM_TABLES)) ORDER BY 1,2,3";
        else
            Result = /*'SHOW TABLES'*/"SHOW TABLES";
        return Result;
    }
    
    protected internal override string GetSqlForViews()
    {
        string Result;
        // VIEW_DEFINITION is the fourth column. Below the threshold, the marker string
        // "EmptyTable" is returned instead of SQL.
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS" +
                    " WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL)" +
                    " AND (TABLE_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 1,2,3";
        else
            Result = "EmptyTable";
        return Result;
    }
    
    /// <summary>
    /// COALESCE yields the numeric precision for number types and the maximum character length
    /// otherwise. IS_NULLABLE='YES', the auto_increment search in EXTRA and the unsigned search in
    /// COLUMN_TYPE each become boolean columns. For example, a COLUMN_TYPE of int(10) unsigned
    /// gives true. The constant -1 fills one column for every row.
    /// </summary>
    protected internal override string GetSqlForColumns()
    {
        string Result;
        // Defaults of character and date-time types are wrapped in single quotes unless they are
        // CURRENT_TIMESTAMP. A varchar default abc comes back as 'abc', and a timestamp default
        // CURRENT_TIMESTAMP and an int default 0 stay unquoted. The result is cast to CHAR(255).
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, COLUMN_NAME, DATA_TYPE," +
                    " COALESCE(NUMERIC_PRECISION,CHARACTER_MAXIMUM_LENGTH), NUMERIC_SCALE, ORDINAL_POSITION," +
                    " CAST(CASE WHEN COLUMN_DEFAULT IS NOT NULL AND COLUMN_DEFAULT <> 'CURRENT_TIMESTAMP'" +
                    " AND DATA_TYPE IN ('char','varchar','timestamp','datetime','date','time','year')" +
                    " THEN CONCAT(\"'\",COLUMN_DEFAULT,\"'\") ELSE COLUMN_DEFAULT END AS CHAR(255))," +
                    " IS_NULLABLE='YES', LOCATE('auto_increment',EXTRA) > 0, -1, CHARACTER_SET_NAME," +
                    " (LOCATE('unsigned',COLUMN_TYPE) > 0) FROM INFORMATION_SCHEMA.COLUMNS" +
                    " WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL)" +
                    " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1,2,3,ORDINAL_POSITION";
        else
            Result = /*'SHOW COLUMNS FROM :TABLE_NAME'*/"SHOW COLUMNS FROM :TABLE_NAME";
        // The older SHOW form carries :TABLE_NAME in the statement itself, so each call can list
        // the columns of one table only.
        return Result;
    }
    
    /// <summary>
    /// INFORMATION_SCHEMA.STATISTICS has one row per index column, and GROUP BY 1-4 folds them into
    /// one row per index. The constraint-name column repeats INDEX_NAME only for unique indexes,
    /// INDEX_NAME='PRIMARY' flags the primary key, and 1=1 is a constant true column.
    /// </summary>
    protected internal override string GetSqlForIndexes()
    {
        string Result;
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, INDEX_NAME," +
                    " CASE WHEN NON_UNIQUE = 0 THEN INDEX_NAME ELSE NULL END, INDEX_NAME='PRIMARY', NON_UNIQUE=0, 1=1" +
                    " FROM INFORMATION_SCHEMA.STATISTICS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
                    " AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                    " GROUP BY 1, 2, 3 ,4 ORDER BY 1, 2, 3, 4";
        else
            Result = /*'SHOW INDEX FROM :TABLE_NAME'*/"SHOW INDEX FROM :TABLE_NAME";
        return Result;
    }
    
    /// <summary>
    /// Columns come out in SEQ_IN_INDEX order within each index. COLLATION='A' is true for
    /// ascending columns and false otherwise, including when COLLATION is NULL.
    /// </summary>
    protected internal override string GetSqlForIndexColumns()
    {
        string Result;
        // The extra (INDEX_NAME = :INDEX_NAME OR :INDEX_NAME IS NULL) filter lets one index be
        // selected. Below the threshold, the same SHOW INDEX statement as GetSqlForIndexes is
        // used.
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, INDEX_NAME, COLUMN_NAME, SEQ_IN_INDEX, COLLATION='A'" +
                    " FROM INFORMATION_SCHEMA.STATISTICS WHERE (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
                    " AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                    " AND (INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4, SEQ_IN_INDEX";
        else
            Result = /*'SHOW INDEX FROM :TABLE_NAME'*/"SHOW INDEX FROM :TABLE_NAME";
        return Result;
    }
    
    /// <summary>
    /// In KEY_COLUMN_USAGE, POSITION_IN_UNIQUE_CONSTRAINT is non-null only for columns of foreign
    /// keys, so this keeps foreign-key rows. GROUP BY 1-4 then reduces them to one row per
    /// constraint.
    /// </summary>
    protected internal override string GetSqlForForeignKeys()
    {
        string Result;
        // Older servers get SHOW CREATE TABLE for the named table instead of a catalog query.
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, CONSTRAINT_NAME FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE" +
                    " WHERE POSITION_IN_UNIQUE_CONSTRAINT IS NOT NULL  AND (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
                    " AND (1=1 OR :SCHEMA_NAME IS NULL) AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                    " GROUP BY 1,2,3,4 ORDER BY 1,2,3,4";
        else
            Result = /*'SHOW CREATE TABLE :TABLE_NAME'*/"SHOW CREATE TABLE :TABLE_NAME";
        return Result;
    }
    
    /// <summary>
    /// This threshold is "05.00.0006", higher than in the foreign-key query, so a Version of
    /// "05.00.0003" uses INFORMATION_SCHEMA for GetSqlForForeignKeys but SHOW CREATE TABLE here.
    /// </summary>
    protected internal override string GetSqlForForeignKeyColumns()
    {
        string Result;
        // The referenced key name is the literal 'PRIMARY', so :PRIMARY_KEY_NAME keeps rows only
        // when it is null or exactly 'PRIMARY'. Any other value, such as a unique key's name,
        // returns no rows. Rows are ordered by ORDINAL_POSITION within each constraint.
        if (string.CompareOrdinal(Version, "05.00.0006") >= 0)
            Result = "SELECT TABLE_SCHEMA, CAST(NULL AS CHAR(1)), TABLE_NAME, CONSTRAINT_NAME, COLUMN_NAME, REFERENCED_TABLE_SCHEMA," +
                    " CAST(NULL AS CHAR(1)), REFERENCED_TABLE_NAME, 'PRIMARY', REFERENCED_COLUMN_NAME, ORDINAL_POSITION" +
                    " FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE POSITION_IN_UNIQUE_CONSTRAINT IS NOT NULL " +
                    " AND (TABLE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR :SCHEMA_NAME IS NULL)" +
                    " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) " +
                    " AND (REFERENCED_TABLE_SCHEMA = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL))" +
                    " AND (1=1 OR (:PRIMARY_SCHEMA_NAME IS NULL))" +
                    " AND (REFERENCED_TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL))" +
                    " AND ('PRIMARY' = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1,2,3,4,ORDINAL_POSITION";
        else
            Result = /*'SHOW CREATE TABLE :TABLE_NAME'*/"SHOW CREATE TABLE :TABLE_NAME";
        return Result;
    }
    
    /// <summary>
    /// The second column is a bare NULL rather than a cast CHAR(1). ROUTINE_TYPE can be filtered
    /// through :PROCEDURE_TYPE. Versions below "05.00.0006" get the "EmptyTable" marker.
    /// </summary>
    protected internal override string GetSqlForProcedures()
    {
        string Result;
        if (string.CompareOrdinal(Version, "05.00.0006") >= 0)
            Result = "SELECT ROUTINE_SCHEMA, NULL, ROUTINE_NAME, ROUTINE_TYPE FROM INFORMATION_SCHEMA.ROUTINES" +
                    " WHERE (ROUTINE_SCHEMA = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (1=1 OR (:SCHEMA_NAME IS NULL))" +
                    " AND (ROUTINE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" +
                    " AND (ROUTINE_TYPE = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 1, 2, 3";
        else
            Result = "EmptyTable";
        return Result;
    }
    
    /// <summary>
    /// There is no version branch here. Both placeholders sit in the statement text, so the routine
    /// kind and name are part of the command rather than a filter.
    /// </summary>
    protected internal override string GetSqlForProcedureSources()
    {
        string Result;
        Result = /*'SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME'*/"SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME";
        return Result;
    }
    
    /// <summary>
    /// Returns exactly the same statement as GetSqlForProcedureSources, so parameters and sources
    /// are both read from SHOW CREATE output.
    /// </summary>
    protected internal override string GetSqlForProcedureParameters()
    {
        string Result;
        Result = /*'SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME'*/"SHOW CREATE :PROCEDURE_TYPE :PROCEDURE_NAME";
        return Result;
    }
    
    /// <summary>
    /// Reads the USER column of the MYSQL.USER table, and below the threshold gives the
    /// "EmptyTable" marker.
    /// </summary>
    protected internal override string GetSqlForUsers()
    {
        string Result;
        if (string.CompareOrdinal(Version, "05.00.0000") >= 0)
            Result = /*'SELECT USER FROM MYSQL.USER'*/"SELECT USER FROM MYSQL.USER";
        else
            Result = "EmptyTable";
        return Result;
    }
    
    /// <summary>
    /// Builds a new 225-slot array on every call, filled slot by slot from index 0 to 224. The
    /// literal words are listed alphabetically.
    /// </summary>
    protected internal override string[] GetReservedWords()
    {
        string[] Result;
        Result = new string[225];
        Result[0] = /*'ADD'*/"ADD";
        Result[1] = /*'ALL'*/"ALL";
        Result[2] = /*'ALTER'*/"ALTER";
        Result[3] = /*'ANALYZE'*/"ANALYZE";
        Result[4] = /*'AND'*/"AND";
        Result[5] = /*'AS'*/"AS";
        Result[6] = /*'ASC'*/"ASC";
        Result[7] = /*'ASENSITIVE'*/"ASENSITIVE";
        Result[8] = /*'BEFORE'*/"BEFORE";
        Result[9] = /*'BETWEEN'*/"BETWEEN";
        Result[10] = /*'BIGINT'*/"BIGINT";
        // A few slots, such as this one, take their word from an inherited member instead of a
        // literal. Their text comes from that member, not from this method.
        Result[11] = Binary;
        Result[12] = /*'BLOB'*/"BLOB";
        Result[13] = /*'BOTH'*/"BOTH";
        Result[14] = /*'BY'*/"BY";
        Result[15] = /*'CALL'*/"CALL";
        Result[16] = /*'CASCADE'*/"CASCADE";
        Result[17] = /*'CASE'*/"CASE";
        Result[18] = /*'CHANGE'*/"CHANGE";
        Result[19] = /*'CHAR'*/"CHAR";
        Result[20] = Character;
        Result[21] = /*'CHECK'*/"CHECK";
        Result[22] = /*'COLLATE'*/"COLLATE";
        Result[23] = /*'COLUMN'*/"COLUMN";
        Result[24] = /*'CONDITION'*/"CONDITION";
        Result[25] = /*'CONNECTION'*/"CONNECTION";
        Result[26] = Constraint;
        Result[27] = /*'CONTINUE'*/"CONTINUE";
        Result[28] = /*'CONVERT'*/"CONVERT";
        Result[29] = Create;
        Result[30] = /*'CROSS'*/"CROSS";
        Result[31] = /*'CURRENT_DATE'*/"CURRENT_DATE";
        Result[32] = /*'CURRENT_TIME'*/"CURRENT_TIME";
        Result[33] = CurrentTimestamp;
        Result[34] = /*'CURRENT_USER'*/"CURRENT_USER";
        Result[35] = /*'CURSOR'*/"CURSOR";
        Result[36] = /*'DATABASE'*/"DATABASE";
        Result[37] = /*'DATABASES'*/"DATABASES";
        Result[38] = /*'DAY_HOUR'*/"DAY_HOUR";
        Result[39] = /*'DAY_MICROSECOND'*/"DAY_MICROSECOND";
        Result[40] = /*'DAY_MINUTE'*/"DAY_MINUTE";
        Result[41] = /*'DAY_SECOND'*/"DAY_SECOND";
        Result[42] = /*'DEC'*/"DEC";
        Result[43] = /*'DECIMAL'*/"DECIMAL";
        Result[44] = /*'DECLARE'*/"DECLARE";
        Result[45] = /*'DEFAULT'*/"DEFAULT";
        Result[46] = /*'DELAYED'*/"DELAYED";
        Result[47] = /*'DELETE'*/"DELETE";
        Result[48] = /*'DESC'*/"DESC";
        Result[49] = /*'DESCRIBE'*/"DESCRIBE";
        Result[50] = /*'DETERMINISTIC'*/"DETERMINISTIC";
        Result[51] = /*'DISTINCT'*/"DISTINCT";
        Result[52] = /*'DISTINCTROW'*/"DISTINCTROW";
        Result[53] = /*'DIV'*/"DIV";
        Result[54] = /*'DOUBLE'*/"DOUBLE";
        Result[55] = /*'DROP'*/"DROP";
        Result[56] = /*'DUAL'*/"DUAL";
        Result[57] = /*'EACH'*/"EACH";
        Result[58] = /*'ELSE'*/"ELSE";
        Result[59] = /*'ELSEIF'*/"ELSEIF";
        Result[60] = /*'ENCLOSED'*/"ENCLOSED";
        Result[61] = /*'ESCAPED'*/"ESCAPED";
        Result[62] = /*'EXISTS'*/"EXISTS";
        Result[63] = /*'EXIT'*/"EXIT";
        Result[64] = /*'EXPLAIN'*/"EXPLAIN";
        Result[65] = /*'FALSE'*/"FALSE";
        Result[66] = /*'FETCH'*/"FETCH";
        Result[67] = /*'FLOAT'*/"FLOAT";
        Result[68] = /*'FLOAT4'*/"FLOAT4";
        Result[69] = /*'FLOAT8'*/"FLOAT8";
        Result[70] = /*'FOR'*/"FOR";
        Result[71] = /*'FORCE'*/"FORCE";
        Result[72] = Foreign;
        Result[73] = /*'FROM'*/"FROM";
        Result[74] = /*'FULLTEXT'*/"FULLTEXT";
        Result[75] = /*'GOTO'*/"GOTO";
        Result[76] = /*'GRANT'*/"GRANT";
        Result[77] = /*'GROUP'*/"GROUP";
        Result[78] = /*'HAVING'*/"HAVING";
        Result[79] = /*'HIGH_PRIORITY'*/"HIGH_PRIORITY";
        Result[80] = /*'HOUR_MICROSECOND'*/"HOUR_MICROSECOND";
        Result[81] = /*'HOUR_MINUTE'*/"HOUR_MINUTE";
        Result[82] = /*'HOUR_SECOND'*/"HOUR_SECOND";
        Result[83] = /*'IF'*/"IF";
        Result[84] = /*'IGNORE'*/"IGNORE";
        // Like Binary above, In, Inout, Key, Not, NullSpec, Out and the other inherited names fill
        // their slots at the matching position in the sequence.
        Result[85] = In;
        Result[86] = /*'INDEX'*/"INDEX";
        Result[87] = /*'INFILE'*/"INFILE";
        Result[88] = /*'INNER'*/"INNER";
        Result[89] = Inout;
        Result[90] = /*'INSENSITIVE'*/"INSENSITIVE";
        Result[91] = /*'INSERT'*/"INSERT";
        Result[92] = /*'INT'*/"INT";
        Result[93] = /*'INT1'*/"INT1";
        Result[94] = /*'INT2'*/"INT2";
        Result[95] = /*'INT3'*/"INT3";
        Result[96] = /*'INT4'*/"INT4";
        Result[97] = /*'INT8'*/"INT8";
        Result[98] = /*'INTEGER'*/"INTEGER";
        Result[99] = /*'INTERVAL'*/"INTERVAL";
        Result[100] = /*'INTO'*/"INTO";
        Result[101] = /*'IS'*/"IS";
        Result[102] = /*'ITERATE'*/"ITERATE";
        Result[103] = /*'JOIN'*/"JOIN";
        Result[104] = Key;
        Result[105] = /*'KEYS'*/"KEYS";
        Result[106] = /*'KILL'*/"KILL";
        Result[107] = /*'LABEL'*/"LABEL";
        Result[108] = /*'LEADING'*/"LEADING";
        Result[109] = /*'LEAVE'*/"LEAVE";
        Result[110] = /*'LEFT'*/"LEFT";
        Result[111] = /*'LIKE'*/"LIKE";
        Result[112] = /*'LIMIT'*/"LIMIT";
        Result[113] = /*'LINES'*/"LINES";
        Result[114] = /*'LOAD'*/"LOAD";
        Result[115] = /*'LOCALTIME'*/"LOCALTIME";
        Result[116] = /*'LOCALTIMESTAMP'*/"LOCALTIMESTAMP";
        Result[117] = /*'LOCK'*/"LOCK";
        Result[118] = /*'LONG'*/"LONG";
        Result[119] = /*'LONGBLOB'*/"LONGBLOB";
        Result[120] = /*'LONGTEXT'*/"LONGTEXT";
        Result[121] = /*'LOOP'*/"LOOP";
        Result[122] = /*'LOW_PRIORITY'*/"LOW_PRIORITY";
        Result[123] = /*'MATCH'*/"MATCH";
        Result[124] = /*'MEDIUMBLOB'*/"MEDIUMBLOB";
        Result[125] = /*'MEDIUMINT'*/"MEDIUMINT";
        Result[126] = /*'MEDIUMTEXT'*/"MEDIUMTEXT";
        Result[127] = /*'MIDDLEINT'*/"MIDDLEINT";
        Result[128] = /*'MINUTE_MICROSECOND'*/"MINUTE_MICROSECOND";
        Result[129] = /*'MINUTE_SECOND'*/"MINUTE_SECOND";
        Result[130] = /*'MOD'*/"MOD";
        Result[131] = /*'MODIFIES'*/"MODIFIES";
        Result[132] = /*'NATURAL'*/"NATURAL";
        Result[133] = /*'NO_WRITE_TO_BINLOG'*/"NO_WRITE_TO_BINLOG";
        Result[134] = Not;
        Result[135] = NullSpec;
        Result[136] = /*'NUMERIC'*/"NUMERIC";
        Result[137] = /*'ON'*/"ON";
        Result[138] = /*'OPTIMIZE'*/"OPTIMIZE";
        Result[139] = /*'OPTION'*/"OPTION";
        Result[140] = /*'OPTIONALLY'*/"OPTIONALLY";
        Result[141] = /*'OR'*/"OR";
        Result[142] = /*'ORDER'*/"ORDER";
        Result[143] = Out;
        Result[144] = /*'OUTER'*/"OUTER";
        Result[145] = /*'OUTFILE'*/"OUTFILE";
        Result[146] = /*'PRECISION'*/"PRECISION";
        Result[147] = Primary;
        Result[148] = Procedure;
        Result[149] = /*'PURGE'*/"PURGE";
        Result[150] = /*'RAID0'*/"RAID0";
        Result[151] = /*'READ'*/"READ";
        Result[152] = /*'READS'*/"READS";
        Result[153] = /*'REAL'*/"REAL";
        Result[154] = References;
        Result[155] = /*'REGEXP'*/"REGEXP";
        Result[156] = /*'RELEASE'*/"RELEASE";
        Result[157] = /*'RENAME'*/"RENAME";
        Result[158] = /*'REPEAT'*/"REPEAT";
        Result[159] = /*'REPLACE'*/"REPLACE";
        Result[160] = /*'REQUIRE'*/"REQUIRE";
        Result[161] = /*'RESTRICT'*/"RESTRICT";
        Result[162] = /*'RETURN'*/"RETURN";
        Result[163] = /*'REVOKE'*/"REVOKE";
        Result[164] = /*'RIGHT'*/"RIGHT";
        Result[165] = /*'RLIKE'*/"RLIKE";
        Result[166] = /*'SCHEMA'*/"SCHEMA";
        Result[167] = /*'SCHEMAS'*/"SCHEMAS";
        Result[168] = /*'SECOND_MICROSECOND'*/"SECOND_MICROSECOND";
        Result[169] = /*'SELECT'*/"SELECT";
        Result[170] = /*'SENSITIVE'*/"SENSITIVE";
        Result[171] = /*'SEPARATOR'*/"SEPARATOR";
        Result[172] = Set;
        Result[173] = /*'SHOW'*/"SHOW";
        Result[174] = /*'SMALLINT'*/"SMALLINT";
        Result[175] = /*'SONAME'*/"SONAME";
        Result[176] = /*'SPATIAL'*/"SPATIAL";
        Result[177] = /*'SPECIFIC'*/"SPECIFIC";
        Result[178] = /*'SQL'*/"SQL";
        Result[179] = /*'SQL_BIG_RESULT'*/"SQL_BIG_RESULT";
        Result[180] = /*'SQL_CALC_FOUND_ROWS'*/"SQL_CALC_FOUND_ROWS";
        Result[181] = /*'SQL_SMALL_RESULT'*/"SQL_SMALL_RESULT";
        Result[182] = /*'SQLEXCEPTION'*/"SQLEXCEPTION";
        Result[183] = /*'SQLSTATE'*/"SQLSTATE";
        Result[184] = /*'SQLWARNING'*/"SQLWARNING";
        Result[185] = /*'SSL'*/"SSL";
        Result[186] = /*'STARTING'*/"STARTING";
        Result[187] = /*'STRAIGHT_JOIN'*/"STRAIGHT_JOIN";
        Result[188] = Table;
        Result[189] = /*'TERMINATED'*/"TERMINATED";
        Result[190] = /*'THEN'*/"THEN";
        Result[191] = /*'TINYBLOB'*/"TINYBLOB";
        Result[192] = /*'TINYINT'*/"TINYINT";
        Result[193] = /*'TINYTEXT'*/"TINYTEXT";
        Result[194] = /*'TO'*/"TO";
        Result[195] = /*'TRAILING'*/"TRAILING";
        Result[196] = /*'TRIGGER'*/"TRIGGER";
        Result[197] = /*'TRUE'*/"TRUE";
        Result[198] = /*'UNDO'*/"UNDO";
        Result[199] = /*'UNION'*/"UNION";
        Result[200] = /*'UNIQUE'*/"UNIQUE";
        Result[201] = /*'UNLOCK'*/"UNLOCK";
        Result[202] = Unsigned;
        Result[203] = /*'UPDATE'*/"UPDATE";
        Result[204] = /*'UPGRADE'*/"UPGRADE";
        Result[205] = /*'USAGE'*/"USAGE";
        Result[206] = /*'USE'*/"USE";
        Result[207] = /*'USING'*/"USING";
        Result[208] = /*'UTC_DATE'*/"UTC_DATE";
        Result[209] = /*'UTC_TIME'*/"UTC_TIME";
        Result[210] = /*'UTC_TIMESTAMP'*/"UTC_TIMESTAMP";
        Result[211] = /*'VALUES'*/"VALUES";
        Result[212] = Varbinary;
        Result[213] = /*'VARCHAR'*/"VARCHAR";
        Result[214] = /*'VARCHARACTER'*/"VARCHARACTER";
        Result[215] = /*'VARYING'*/"VARYING";
        Result[216] = /*'WHEN'*/"WHEN";
        Result[217] = /*'WHERE'*/"WHERE";
        Result[218] = /*'WHILE'*/"WHILE";
        Result[219] = /*'WITH'*/"WITH";
        Result[220] = /*'WRITE'*/"WRITE";
        Result[221] = /*'X509'*/"X509";
        Result[222] = /*'XOR'*/"XOR";
        Result[223] = /*'YEAR_MONTH'*/"YEAR_MONTH";
        // The highest index must equal the array size minus one. Adding a word means raising the
        // size at the top as well, otherwise the extra assignment throws IndexOutOfRangeException;
        // a size left larger leaves null entries at the end.
        Result[224] = /*'ZEROFILL'*/"ZEROFILL";
        return Result;
    }
}

}
