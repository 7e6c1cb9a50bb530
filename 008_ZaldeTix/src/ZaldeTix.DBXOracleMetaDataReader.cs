/*
 * Supplies the Oracle-specific parts of a metadata reader: SQL text over the ALL_* data dictionary
 * views for each kind of metadata, a table of Oracle data types, a reserved-word list, the product
 * name and two capability flags. Catalogs and column constraints are not queried; they come back
 * as empty cursors with the standard column layout. Every query except users and roles returns
 * NULL as its first, catalog column. Most filters take the form "column = :PARAM OR :PARAM IS
 * NULL", so a parameter left NULL turns its filter off and callers narrow results only by the
 * parameters they set.
 */
namespace ZaldeTix
{
    using System.Data.Common;
    using System.Runtime.InteropServices;
    using ZaldeTix.Common;
    using ZaldeTix.Schema;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    [TUnitName("ZaldeTix.DBXOracleMetaDataReader")]
    public class TDBXOracleMetaDataReader : TDBXOracleCustomMetaDataReader
    {
        /// <summary>
        /// No SQL is run here: the result is a cursor with no rows that still carries the standard
        /// catalog columns, so callers can read its layout as usual.
        /// </summary>
        public override TDBXTableStorage FetchCatalogs()
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] TableColumns;
            TableColumns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            Result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(2, "Catalogs", TableColumns);
            return Result;
        }

        /// <summary>
        /// Like FetchCatalogs, this ignores all three name arguments and always returns an empty
        /// cursor with the column-constraint layout.
        /// </summary>
        public override TDBXTableStorage FetchColumnConstraints([In] string CatalogName, [In] string SchemaName, [In] string TableName)
        {
            TDBXTableStorage Result;
            TDBXColumnDescriptor[] TableColumns;
            TableColumns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            Result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(8, "ColumnConstraints", TableColumns);
            return Result;
        }

        /// <summary>
        /// A fixed name; it does not depend on the connected server.
        /// </summary>
        protected internal override string GetProductName()
        {
            string Result;
            string ProductName;
            ProductName = "Oracle";
            Result = ProductName;
            return Result;
        }

        /// <summary>
        /// Fixed to true with no check of the server version; IsSetRowSizeSupported below does the
        /// same.
        /// </summary>
        protected internal override bool IsNestedTransactionsSupported()
        {
            bool Result;
            bool IsNestedTransactionsSupported;
            IsNestedTransactionsSupported = true;
            Result = IsNestedTransactionsSupported;
            return Result;
        }

        protected internal override bool IsSetRowSizeSupported()
        {
            bool Result;
            bool IsSetRowSizeSupported;
            IsSetRowSizeSupported = true;
            Result = IsSetRowSizeSupported;
            return Result;
        }

        protected internal override string GetSqlForSchemas()
        {
            string Result;
            string SqlForSchemas;
            // Lists each owner with at least one object visible in ALL_OBJECTS; DISTINCT removes
            // repeats, so an owner with no visible objects does not appear. The test 1<2 is always
            // true, so :CATALOG_NAME is bound but never narrows the rows; the same clause appears
            // in the queries below.
            SqlForSchemas = "SELECT DISTINCT NULL, OWNER FROM ALL_OBJECTS" + " WHERE (1<2 OR (:CATALOG_NAME IS NULL))" + " ORDER BY 1";
            Result = SqlForSchemas;
            return Result;
        }

        protected internal override string GetSqlForTables()
        {
            string Result;
            string SqlForTables;
            // The fourth column is the object type, prefixed with 'SYSTEM ' when the owner is in
            // the fixed list. A TABLE owned by SYS gives 'SYSTEM TABLE', and a VIEW owned by any
            // unlisted user gives 'VIEW'. The filter compares that same text with :TABLES, :VIEWS,
            // :SYSTEM_TABLES, :SYSTEM_VIEWS and :SYNONYMS, so a kind is returned only when one of
            // those parameters holds exactly its text. Owner matches ignore case through LOWER,
            // but OBJECT_NAME must match exactly.
            SqlForTables = "SELECT NULL, OWNER, OBJECT_NAME, CASE WHEN OWNER IN ('SYS','SYSTEM','CTXSYS','DMSYS','EXFSYS','OLAPSYS','ORDSYS','MDSYS','WKSYS','WK_TEST','WMSYS','XDB') THEN 'SYSTEM ' ELSE '' END || OBJECT_TYPE" + " FROM ALL_OBJECTS" + " WHERE OBJECT_TYPE IN ('VIEW','TABLE','SYNONYM') " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (OBJECT_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) " + " AND ((CASE WHEN OWNER IN ('SYS','SYSTEM','CTXSYS','DMSYS','EXFSYS','OLAPSYS','ORDSYS','MDSYS','WKSYS','WK_TEST','WMSYS','XDB') THEN 'SYSTEM ' ELSE '' END) || OBJECT_TYPE IN (:TABLES,:VIEWS,:SYSTEM_TABLES,:SYSTEM_VIEWS,:SYNONYMS))" + " ORDER BY 2, 3";
            Result = SqlForTables;
            return Result;
        }

        protected internal override string GetSqlForViews()
        {
            string Result;
            string SqlForViews;
            // TEXT is the view's defining query. As elsewhere, the owner is compared
            // case-insensitively and the view name exactly.
            SqlForViews = "SELECT NULL, OWNER, VIEW_NAME, TEXT" + " FROM SYS.ALL_VIEWS" + " WHERE (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (VIEW_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL))" + " ORDER BY 2, 3";
            Result = SqlForViews;
            return Result;
        }

        protected internal override string GetSqlForColumns()
        {
            string Result;
            string SqlForColumns;
            // The size column takes the first non-null of precision, declared character length and
            // byte length. NUMBER(10,2) gives 10 from DATA_PRECISION, and VARCHAR2(30) has no
            // precision, so it gives 30 from CHAR_COL_DECL_LENGTH. NULLABLE of 'Y' or 'YES'
            // becomes 1, and anything else becomes 0. Rows come out in COLUMN_ID order within each
            // table.
            SqlForColumns = "SELECT NULL, OWNER, TABLE_NAME, COLUMN_NAME, DATA_TYPE, COALESCE(DATA_PRECISION,CHAR_COL_DECL_LENGTH,DATA_LENGTH), DATA_SCALE, COLUMN_ID, DATA_DEFAULT, DECODE(NULLABLE,'Y',1,'YES',1,0), 0, NULL" + " FROM SYS.ALL_TAB_COLUMNS" + " WHERE (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + " ORDER BY 2, 3, COLUMN_ID";
            Result = SqlForColumns;
            return Result;
        }

        protected internal override string GetSqlForIndexes()
        {
            string Result;
            string SqlForIndexes;
            // The (+) outer joins keep indexes that back no constraint; such rows have a NULL
            // constraint name and a 0 primary flag. The primary flag is 1 only for a 'P'
            // constraint, and the unique flag is 1 only when UNIQUENESS is 'UNIQUE'.
            SqlForIndexes = "SELECT NULL, I.TABLE_OWNER, I.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, CASE WHEN C.CONSTRAINT_TYPE = 'P' THEN 1 ELSE 0 END, CASE WHEN I.UNIQUENESS = 'UNIQUE' THEN 1 ELSE 0 END, 1" + " FROM SYS.ALL_INDEXES I, SYS.ALL_CONSTRAINTS C" + " WHERE I.TABLE_OWNER=C.OWNER(+) AND I.INDEX_NAME=C.INDEX_NAME(+) AND I.TABLE_NAME=C.TABLE_NAME(+) " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(I.TABLE_OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (I.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + " ORDER BY 2, 3, 4";
            Result = SqlForIndexes;
            return Result;
        }

        protected internal override string GetSqlForIndexColumns()
        {
            string Result;
            string SqlForIndexColumns;
            // The outer join to ALL_IND_EXPRESSIONS on owner, index and position adds the
            // expression text for function-based columns. The ascending flag is 0 only for DESC
            // columns. The last column is 1 when there is no expression. Ordering by
            // COLUMN_POSITION keeps each index's columns in key order.
            SqlForIndexColumns = "SELECT NULL, C.TABLE_OWNER, C.TABLE_NAME, C.INDEX_NAME, C.COLUMN_NAME, C.COLUMN_POSITION, CASE WHEN C.DESCEND = 'DESC' THEN 0 ELSE 1 END, E.COLUMN_EXPRESSION, CASE WHEN E.COLUMN_EXPRESSION IS NULL THEN 1 ELSE 0 END" + " FROM ALL_IND_COLUMNS C, ALL_IND_EXPRESSIONS E" + " WHERE C.INDEX_OWNER=E.INDEX_OWNER(+) AND C.INDEX_NAME=E.INDEX_NAME(+) AND C.COLUMN_POSITION=E.COLUMN_POSITION(+) " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(C.TABLE_OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (C.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + " AND (C.INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL))" + " ORDER BY 2, 3, 4, 6";
            Result = SqlForIndexColumns;
            return Result;
        }

        protected internal override string GetSqlForForeignKeys()
        {
            string Result;
            string SqlForForeignKeys;
            // Only referential constraints (type 'R') are returned, one row per foreign key.
            SqlForForeignKeys = "SELECT NULL, OWNER, TABLE_NAME, CONSTRAINT_NAME" + " FROM ALL_CONSTRAINTS" + " WHERE CONSTRAINT_TYPE = 'R' " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + " ORDER BY 2, 3, 4";
            Result = SqlForForeignKeys;
            return Result;
        }

        protected internal override string GetSqlForForeignKeyColumns()
        {
            string Result;
            string SqlForForeignKeyColumns;
            // Each foreign-key column (FC) is paired with a referenced column (PC). The pairing
            // goes through F.R_OWNER and F.R_CONSTRAINT_NAME to the referenced constraint P, then
            // matches equal POSITION. For a two-column key, position 1 pairs with position 1 and
            // position 2 with position 2. The foreign and primary sides each have their own
            // optional name filters.
            SqlForForeignKeyColumns = "SELECT NULL, FC.OWNER, FC.TABLE_NAME, FC.CONSTRAINT_NAME, FC.COLUMN_NAME, NULL, PC.OWNER, PC.TABLE_NAME, PC.CONSTRAINT_NAME, PC.COLUMN_NAME, FC.POSITION" + " FROM ALL_CONS_COLUMNS FC, ALL_CONSTRAINTS F, ALL_CONSTRAINTS P, ALL_CONS_COLUMNS PC" + " WHERE F.CONSTRAINT_TYPE = 'R' " + " AND F.OWNER=FC.OWNER AND F.TABLE_NAME=FC.TABLE_NAME AND F.CONSTRAINT_NAME=FC.CONSTRAINT_NAME " + " AND F.R_OWNER=P.OWNER AND F.R_CONSTRAINT_NAME=P.CONSTRAINT_NAME " + " AND P.OWNER=PC.OWNER AND P.TABLE_NAME=PC.TABLE_NAME AND P.CONSTRAINT_NAME=PC.CONSTRAINT_NAME " + " AND FC.POSITION=PC.POSITION " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(FC.OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (FC.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + " AND (FC.CONSTRAINT_NAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " + " AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL))" + " AND (LOWER(PC.OWNER) = LOWER(:PRIMARY_SCHEMA_NAME) OR (:PRIMARY_SCHEMA_NAME IS NULL))" + " AND (PC.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL))" + " AND (PC.CONSTRAINT_NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL))" + " ORDER BY 2, 3, 4, FC.POSITION";
            Result = SqlForForeignKeyColumns;
            return Result;
        }

        protected internal override string GetSqlForSynonyms()
        {
            string Result;
            string SqlForSynonyms;
            // One row per synonym; the fourth column is always NULL, and the last two give the
            // owner and name of the object the synonym points to.
            SqlForSynonyms = "SELECT NULL, OWNER, SYNONYM_NAME, NULL, TABLE_OWNER, TABLE_NAME" + " FROM ALL_SYNONYMS" + " WHERE (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (SYNONYM_NAME = :SYNONYM_NAME OR (:SYNONYM_NAME IS NULL))" + " ORDER BY 2,3";
            Result = SqlForSynonyms;
            return Result;
        }

        protected internal override string GetSqlForProcedures()
        {
            string Result;
            string SqlForProcedures;
            // Only standalone FUNCTION and PROCEDURE objects are listed. :PROCEDURE_TYPE must
            // equal one of those two words to filter, or be NULL to keep both.
            SqlForProcedures = "SELECT NULL, OWNER, OBJECT_NAME, OBJECT_TYPE" + " FROM ALL_OBJECTS" + " WHERE OBJECT_TYPE IN ('FUNCTION','PROCEDURE') " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (OBJECT_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + " AND (OBJECT_TYPE = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL))" + " ORDER BY 2,3";
            Result = SqlForProcedures;
            return Result;
        }

        protected internal override string GetSqlForProcedureSources()
        {
            string Result;
            string SqlForProcedureSources;
            // ALL_SOURCE holds one row per source line. Ordering by LINE lets a caller join TEXT
            // in order to rebuild each routine's source.
            SqlForProcedureSources = "SELECT NULL, OWNER, NAME, TYPE, TEXT, NULL, LINE AS SOURCE_LINE_NUMBER" + " FROM ALL_SOURCE S" + " WHERE TYPE IN ('FUNCTION','PROCEDURE') " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + " ORDER BY OWNER,NAME,LINE";
            Result = SqlForProcedureSources;
            return Result;
        }

        protected internal override string GetSqlForProcedureParameters()
        {
            string Result;
            string SqlForProcedureParameters;
            // PACKAGE_NAME IS NULL keeps standalone routines only. DATA_LEVEL=0 keeps top-level
            // arguments, and rows without a DATA_TYPE are dropped. The mode column maps POSITION 0
            // to 'RESULT' and 'IN/OUT' to 'INOUT'; other values such as 'IN' or 'OUT' pass through
            // unchanged.
            SqlForProcedureParameters = "SELECT NULL, OWNER, OBJECT_NAME, ARGUMENT_NAME, CASE WHEN POSITION=0 THEN 'RESULT' WHEN IN_OUT='IN/OUT' THEN 'INOUT' ELSE IN_OUT END, DATA_TYPE, NULL, NULL, POSITION, 1" + " FROM ALL_ARGUMENTS" + " WHERE PACKAGE_NAME IS NULL AND DATA_LEVEL=0 AND DATA_TYPE IS NOT NULL " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (OBJECT_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + " AND (ARGUMENT_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL))" + " ORDER BY OWNER,OBJECT_NAME,POSITION";
            Result = SqlForProcedureParameters;
            return Result;
        }

        protected internal override string GetSqlForPackages()
        {
            string Result;
            string SqlForPackages;
            // Lists objects whose type is exactly PACKAGE.
            SqlForPackages = "SELECT NULL, OWNER, OBJECT_NAME" + " FROM ALL_OBJECTS" + " WHERE OBJECT_TYPE IN ('PACKAGE') " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (OBJECT_NAME = :PACKAGE_NAME OR (:PACKAGE_NAME IS NULL))" + " ORDER BY 2,3";
            Result = SqlForPackages;
            return Result;
        }

        protected internal override string GetSqlForPackageSources()
        {
            string Result;
            string SqlForPackageSources;
            // The exact match on TYPE 'PACKAGE' returns the specification lines only; rows typed
            // PACKAGE BODY are not included. Lines come in LINE order per package.
            SqlForPackageSources = "SELECT NULL, OWNER, NAME, TEXT, LINE AS SOURCE_LINE_NUMBER" + " FROM ALL_SOURCE S" + " WHERE TYPE IN ('PACKAGE') " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (NAME = :PACKAGE_NAME OR (:PACKAGE_NAME IS NULL))" + " ORDER BY OWNER,NAME,LINE";
            Result = SqlForPackageSources;
            return Result;
        }

        protected internal override string GetSqlForPackageProcedures()
        {
            string Result;
            string SqlForPackageProcedures;
            // Argument rows are grouped per owner, package and routine. A group whose smallest
            // POSITION is 0 has a return value and is reported as FUNCTION; any other group is
            // reported as PROCEDURE. The type only exists after grouping, so the :PROCEDURE_TYPE
            // test sits in HAVING instead of WHERE. This query has no ORDER BY.
            SqlForPackageProcedures = "SELECT NULL, OWNER, PACKAGE_NAME, OBJECT_NAME, CASE WHEN MIN(POSITION)=0 THEN 'FUNCTION' ELSE 'PROCEDURE' END" + " FROM ALL_ARGUMENTS" + " WHERE PACKAGE_NAME IS NOT NULL " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (PACKAGE_NAME = :PACKAGE_NAME OR (:PACKAGE_NAME IS NULL))" + " AND (OBJECT_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + " GROUP BY OWNER, PACKAGE_NAME, OBJECT_NAME HAVING (CASE WHEN MIN(POSITION)=0 THEN 'FUNCTION' ELSE 'PROCEDURE' END = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL))";
            Result = SqlForPackageProcedures;
            return Result;
        }

        protected internal override string GetSqlForPackageProcedureParameters()
        {
            string Result;
            string SqlForPackageProcedureParameters;
            // Same mapping and filters as GetSqlForProcedureParameters, but limited to arguments
            // that belong to a package. It also has a :PACKAGE_NAME filter and orders by package
            // as well.
            SqlForPackageProcedureParameters = "SELECT NULL, OWNER, PACKAGE_NAME, OBJECT_NAME, ARGUMENT_NAME, CASE WHEN POSITION=0 THEN 'RESULT' WHEN IN_OUT='IN/OUT' THEN 'INOUT' ELSE IN_OUT END, DATA_TYPE, NULL, NULL, POSITION, 1" + " FROM ALL_ARGUMENTS" + " WHERE PACKAGE_NAME IS NOT NULL AND DATA_LEVEL=0 AND DATA_TYPE IS NOT NULL " + " AND (1<2 OR (:CATALOG_NAME IS NULL))" + " AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL))" + " AND (PACKAGE_NAME = :PACKAGE_NAME OR (:PACKAGE_NAME IS NULL))" + " AND (OBJECT_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + " AND (ARGUMENT_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL))" + " ORDER BY OWNER,PACKAGE_NAME,OBJECT_NAME,POSITION";
            Result = SqlForPackageProcedureParameters;
            return Result;
        }

        protected internal override string GetSqlForUsers()
        {
            string Result;
            string SqlForUsers;
            // Unlike the other queries, this one has no catalog column and takes no parameters.
            SqlForUsers = "SELECT USERNAME FROM ALL_USERS ORDER BY 1";
            Result = SqlForUsers;
            return Result;
        }

        protected internal override string GetSqlForRoles()
        {
            string Result;
            string SqlForRoles;
            // SESSION_ROLES holds the roles enabled in the current session, not every role defined
            // in the database.
            SqlForRoles = "SELECT ROLE FROM SESSION_ROLES ORDER BY 1";
            Result = SqlForRoles;
            return Result;
        }

        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            TDBXDataTypeDescription[] Result;
            TDBXDataTypeDescription[] SOracleDataTypeDescriptions;
            // A new array is built on every call. Each entry gives a type name, a format string
            // whose {0} and {1} are filled from the listed parameters, and a prefix and suffix
            // that wrap literal values. A NUMBER with precision 10 and scale 2 formats as
            // NUMBER(10,2), and a DATE literal is wrapped as TO_DATE('...','YYYY-MM-DD
            // HH24:MI:SS').
            SOracleDataTypeDescriptions = new TDBXDataTypeDescription[] { new TDBXDataTypeDescription("BFILE", 3, 0x100000000, "BFILE", null, -1, -1, null, null, null, null, 96), new TDBXDataTypeDescription("BLOB", 3, 0x100000000, "BLOB", null, -1, -1, null, null, null, null, 96), new TDBXDataTypeDescription("CHAR", 1, 2000, "CHAR({0})", "Precision", -1, -1, "'", "'", null, null, 2508), new TDBXDataTypeDescription("CLOB", 1, 0x100000000, "CLOB", null, -1, -1, null, null, null, null, 106), new TDBXDataTypeDescription("DATE", 24, 19, "DATE", null, -1, -1, "TO_DATE('", "','YYYY-MM-DD HH24:MI:SS')", null, null, 2246), new TDBXDataTypeDescription("FLOAT", 8, 126, "FLOAT({0})", "Precision", -1, -1, null, null, null, null, 2240), new TDBXDataTypeDescription("BINARY_FLOAT", 27, 7, "BINARY_FLOAT", null, -1, -1, "", "", null, null, 2246), new TDBXDataTypeDescription("BINARY_DOUBLE", 7, 53, "BINARY_DOUBLE", null, -1, -1, "", "", null, null, 2246), new TDBXDataTypeDescription("INTERVAL DAY TO SECOND", 32, 0, "INTERVAL DAY({0}) TO SECOND({1})", "Precision,Scale", -1, -1, "TO_DSINTERVAL('", "')", null, null, 2246), new TDBXDataTypeDescription("INTERVAL YEAR TO MONTH", 32, 0, "INTERVAL YEAR({0}) TO MONTH", "Precision", -1, -1, "TO_YMINTERVAL('", "')", null, null, 2244), new TDBXDataTypeDescription("LONG", 1, 0x7fffffff, "LONG", null, -1, -1, null, null, null, null, 32), new TDBXDataTypeDescription("LONG RAW", 9, 0x7fffffff, "LONG RAW", null, -1, -1, null, null, null, null, 96), new TDBXDataTypeDescription("NCHAR", 26, 2000, "NCHAR({0})", "Precision", -1, -1, "N'", "'", null, null, 6604), new TDBXDataTypeDescription("NCLOB", 26, 0x100000000, "NCLOB", null, -1, -1, null, null, null, null, 4200), new TDBXDataTypeDescription("NUMBER", 8, 0x26, "NUMBER({0},{1})", "Precision,Scale", 0x7f, -0x54, "", "", null, null, 2242), new TDBXDataTypeDescription("NVARCHAR2", 26, 0xfa0, "NVARCHAR2({0})", "Precision", -1, -1, "N'", "'", null, null, 6344), new TDBXDataTypeDescription("RAW", 9, 0x7d0, "RAW({0})", "Precision", -1, -1, "HEXTORAW('", "')", null, null, 2246), new TDBXDataTypeDescription("TIMESTAMP", 24, 0x1b, "TIMESTAMP({0})", "Precision", -1, -1, "TO_TIMESTAMP('", "','YYYY-MM-DD HH24:MI:SS.FF')", null, null, 2244), new TDBXDataTypeDescription("TIMESTAMP WITH LOCAL TIME ZONE", 24, 0x1b, "TIMESTAMP({0} WITH LOCAL TIME ZONE)", "Precision", -1, -1, "TO_TIMESTAMP_TZ('", "','YYYY-MM-DD HH24:MI:SS.FF')", null, null, 2244), new TDBXDataTypeDescription("TIMESTAMP WITH TIME ZONE", 24, 0x22, "TIMESTAMP({0} WITH TIME ZONE)", "Precision", -1, -1, "TO_TIMESTAMP_TZ('", "','YYYY-MM-DD HH24:MI:SS.FF TZH:TZM')", null, null, 2244), new TDBXDataTypeDescription("VARCHAR2", 1, 0xfa0, "VARCHAR2({0})", "Precision", -1, -1, "'", "'", null, null, 2496), new TDBXDataTypeDescription("XMLTYPE", 1, 0xfa0, "XMLTYPE({0})", "Precision", -1, -1, "XMLType('", "')", null, null, 2048) };
            Result = SOracleDataTypeDescriptions;
            return Result;
        }

        protected internal override string[] GetReservedWords()
        {
            string[] Result;
            string[] SOracleReservedWords;
            // A fixed list in upper case; a new array is built on every call.
            SOracleReservedWords = new string[] { "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "BETWEEN", "BY", "CHAR", "CHECK", "CLUSTER", "COMPRESS", "CONNECT", "CREATE", "DATE", "DECIMAL", "DEFAULT", "DELETE", "DESC", "DISTINCT", "DROP", "ELSE", "EXCLUSIVE", "EXISTS", "FLOAT", "FOR", "FROM", "GRANT", "GROUP", "HAVING", "IDENTIFIED", "IN", "INDEX", "INSERT", "INTEGER", "INTERSECT", "INTO", "IS", "LIKE", "LOCK", "LONG", "MINUS", "MODE", "NOCOMPRESS", "NOT", "NOWAIT", "NULL", "NUMBER", "OF", "ON", "OPTION", "OR", "ORDER", "PCTFREE", "PRIOR", "PUBLIC", "RAW", "RENAME", "RESOURCE", "REVOKE", "SELECT", "SET", "SHARE", "SIZE", "SMALLINT", "START", "SYNONYM", "TABLE", "THEN", "TO", "TRIGGER", "UNION", "UNIQUE", "UPDATE", "VALUES", "VARCHAR", "VARCHAR2", "VIEW", "WHERE", "WITH" };
            Result = SOracleReservedWords;
            return Result;
        }
    }
}
