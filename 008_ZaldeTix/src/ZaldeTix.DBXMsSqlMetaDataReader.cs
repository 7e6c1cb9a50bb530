/*
 * Supplies the SQL Server answers a metadata reader needs: fixed facts such as identifier quote
 * characters and object-type codes, the SQL text that lists catalogs, schemas, tables, columns,
 * constraints, indexes, foreign keys, synonyms, routines, users and roles, a table of data-type
 * descriptions, and a reserved-word list. Most query getters choose between two statements by
 * comparing the inherited Version string with "09.00.0000". The newer statement reads the sys.*
 * catalog views and SCHEMA_NAME, and the older one reads the sysobjects-style tables and
 * USER_NAME. Name filters are written as "column = :NAME OR (:NAME IS NULL)", so a null parameter
 * switches that filter off. Package requests yield empty cursors with the standard package column
 * layouts.
 */
using System;
using TDBXTableStorage = ZaldeTix.TDBXTable;
namespace ZaldeTix
{
    /// <summary>
    /// Holds no fields of its own. Every member builds its result from literals, and the query
    /// getters also read the inherited Version, so each call is independent of call order.
    /// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXMsSqlMetaDataReader")]
    public class TDBXMsSqlMetaDataReader : TDBXMsSqlCustomMetaDataReader
    {

        /// <summary>
        /// Ignores all three filter arguments and returns a cursor named "Packages" with no rows.
        /// Its columns come from the shared packages column set, so callers that read the column
        /// layout still get the expected shape.
        /// </summary>
        public override TDBXTableStorage FetchPackages(
            /*[In]*/ string CatalogName,
            /*[In]*/ string SchemaName,
            /*[In]*/ string PackageName)
        {
            TDBXTableStorage Result;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            Result = new TDBXEmptyTableCursor("Packages", Columns);
            return Result;
        }

        /// <summary>
        /// Same pattern as FetchPackages: none of the five filters is used, and the result is a
        /// row-less cursor named "PackageProcedures" with the shared package-procedure columns.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedures(
            /*[In]*/ string CatalogName,
            /*[In]*/ string SchemaName,
            /*[In]*/ string PackageName,
            /*[In]*/ string ProcedureName,
            /*[In]*/ string ProcedureType)
        {
            TDBXTableStorage Result;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedures", Columns);
            return Result;
        }

        /// <summary>
        /// Returns a row-less "PackageProcedureParameters" cursor whatever arguments are passed;
        /// only the column layout carries information.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedureParameters(
            /*[In]*/ string CatalogName,
            /*[In]*/ string SchemaName,
            /*[In]*/ string PackageName,
            /*[In]*/ string ProcedureName,
            /*[In]*/ string ParameterName)
        {
            TDBXTableStorage Result;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedureParameters", Columns);
            return Result;
        }

        /// <summary>
        /// Returns a row-less "PackageSources" cursor with the shared package-source columns; the
        /// catalog, schema and package names are not consulted.
        /// </summary>
        public override TDBXTableStorage FetchPackageSources(
            /*[In]*/ string CatalogName,
            /*[In]*/ string SchemaName,
            /*[In]*/ string PackageName)
        {
            TDBXTableStorage Result;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            Result = new TDBXEmptyTableCursor("PackageSources", Columns);
            return Result;
        }

        /// <summary>
        /// Fixed product name, returned regardless of Version.
        /// </summary>
        protected internal override string GetProductName()
        {
            string Result = "Microsoft SQL Server";
            return Result;
        }

        /// <summary>
        /// The opening bracket pairs with the "]" from GetSqlIdentifierQuoteSuffix, so a name with
        /// a space, such as Order Details, is written [Order Details].
        /// </summary>
        protected internal override string GetSqlIdentifierQuotePrefix()
        {
            string Result = "[";
            return Result;
        }

        protected internal override string GetSqlIdentifierQuoteSuffix()
        {
            string Result = "]";
            return Result;
        }

        /// <summary>
        /// "U" matches the 'U' literal that both table queries label TABLE.
        /// </summary>
        protected internal override string GetTableType()
        {
            string Result = "U";
            return Result;
        }

        /// <summary>
        /// "V" matches the 'V' literal that the table queries label VIEW.
        /// </summary>
        protected internal override string GetViewType()
        {
            string Result = "V";
            return Result;
        }

        /// <summary>
        /// "S" matches the 'S' literal that the table queries label SYSTEM TABLE.
        /// </summary>
        protected internal override string GetSystemTableType()
        {
            string Result = "S";
            return Result;
        }

        /// <summary>
        /// Returns the same "V" as GetViewType. In the newer table query, system views are told
        /// apart from user views by the join to sys.system_objects, not by this code; the older
        /// query has no separate system-view case.
        /// </summary>
        protected internal override string GetSystemViewType()
        {
            string Result = "V";
            return Result;
        }

        /// <summary>
        /// Two-character code, matching the 'SN' literal that the table queries label SYNONYM.
        /// </summary>
        protected internal override string GetSynonymType()
        {
            string Result = "SN";
            return Result;
        }

        /// <summary>
        /// Answered as supported without regard to Version.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Also a fixed answer, with no Version check.
        /// </summary>
        protected internal override bool IsSetRowSizeSupported()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Reads MASTER..SYSDATABASES, so its rows are not tied to DB_NAME() as the catalog column
        /// of the other queries is. It takes no parameters and does not branch on Version.
        /// </summary>
        protected internal override string GetSqlForCatalogs()
        {
            string Result = "SELECT NAME FROM MASTER..SYSDATABASES";
            return Result;
        }

        /// <summary>
        /// Version is compared ordinally as text. For example, "10.50.1600" beats "09.00.0000" at
        /// the first character ('1' &gt; '0') and takes the sys.objects branch, while "08.00.2039"
        /// is smaller and takes dbo.sysobjects. The test depends on a two-digit, zero-padded major
        /// number. The result is one row per distinct (catalog, schema) pair that owns at least one
        /// object of the listed types.
        /// </summary>
        protected internal override string GetSqlForSchemas()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                // In the newer catalog the schema comes from SCHEMA_NAME(schema_id); the older
                // branch uses the owning user, USER_NAME(uid), as the schema.
                Result = "SELECT DISTINCT DB_NAME(), SCHEMA_NAME(schema_id) FROM  sys.objects WHERE type IN ('U', 'V', 'S', 'P', 'FN', 'IF', 'TF') ORDER BY 1, 2";
            }
            else
            {
                Result = "SELECT DISTINCT DB_NAME(), USER_NAME(uid) FROM  dbo.sysobjects WHERE type IN ('U', 'V', 'S', 'P', 'FN', 'IF', 'TF') ORDER BY 1, 2";
            }
            return Result;
        }

        /// <summary>
        /// Returns catalog, schema, name and a type label, ordered by the first three columns.
        /// Unlike the name filters, the type parameters have no IS NULL escape, and "x = NULL" is
        /// never true, so a kind whose parameter is null is left out of the result.
        /// </summary>
        protected internal override string GetSqlForTables()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                // The LEFT JOIN fills s.type only for objects found in sys.system_objects. The
                // CASE tests s.type='V' before a.type='V', so a system view is labelled SYSTEM
                // VIEW, not VIEW. In the filter, :VIEWS admits a view only when s.type IS NULL,
                // and system views enter through s.type = :SYSTEM_VIEWS, so no view is returned
                // under both labels.
                Result = "SELECT DB_NAME(), SCHEMA_NAME(a.schema_id), a.name, CASE WHEN a.type='U' THEN 'TABLE' WHEN s.type='V' THEN 'SYSTEM VIEW' WHEN a.type='V' THEN 'VIEW' WHEN a.type='S' THEN 'SYSTEM TABLE' WHEN a.type='SN' THEN 'SYNONYM' END FROM  sys.all_objects a LEFT OUTER JOIN sys.system_objects s ON a.object_id=s.object_id WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(a.schema_id) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (a.name = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND  (a.type = :TABLES OR (a.type = :VIEWS AND s.type IS NULL) OR a.type = :SYSTEM_TABLES OR s.type = :SYSTEM_VIEWS OR a.type = :SYNONYMS) ORDER BY 1, 2, 3";
            }
            else
            {
                // The older catalog has no system-view category: all 'V' objects are labelled
                // VIEW, and only four type parameters are tested. An object whose type matches no
                // CASE branch would get a NULL label, but the type filter already keeps such rows
                // out.
                Result = "SELECT DB_NAME(), USER_NAME(uid), name, CASE type WHEN 'U' THEN 'TABLE' WHEN 'V' THEN 'VIEW' WHEN 'S' THEN 'SYSTEM TABLE' WHEN 'SN' THEN 'SYNONYM' END FROM  dbo.sysobjects WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (name = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND  (type = :TABLES OR type = :VIEWS OR type = :SYSTEM_TABLES OR type = :SYNONYMS) ORDER BY 1, 2, 3";
            }
            return Result;
        }

        /// <summary>
        /// Uses INFORMATION_SCHEMA.VIEWS on every version. The view text is the fourth column.
        /// </summary>
        protected internal override string GetSqlForViews()
        {
            string Result = "SELECT TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE (TABLE_CATALOG = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (TABLE_SCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (TABLE_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 1,2,3";
            return Result;
        }

        /// <summary>
        /// Returns twelve columns: catalog, schema, table, column name, type name, precision,
        /// scale, ordinal (COLID), cleaned default text, nullable bit, identity bit and a constant
        /// NULL. Only user tables and views qualify, because the two OBJECTPROPERTY flags must sum
        /// above zero. The LEFT JOIN to SYSCOMMENTS keeps columns that have no default; their
        /// default value is NULL.
        /// </summary>
        protected internal override string GetSqlForColumns()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                // Newer servers wrap numeric defaults twice. "((0))" has length 5, so
                // SUBSTRING(text,3,1) gives "0". A quoted default such as "('abc')" fails '((%))'
                // and hits the second branch: SUBSTRING(text,2,5) gives "'abc'", which keeps the
                // quotes.
                Result = "SELECT DB_NAME(), SCHEMA_NAME(O.UID), O.NAME, C.NAME, T.NAME, CONVERT(INT,C.PREC), CONVERT(INT,C.SCALE), CONVERT(INT,C.COLID), CASE WHEN COM.TEXT LIKE '((%))' THEN SUBSTRING(COM.TEXT,3,LEN(COM.TEXT)-4) WHEN COM.TEXT LIKE '(''%'')' THEN SUBSTRING(COM.TEXT,2,LEN(COM.TEXT)-2) ELSE COM.TEXT END AS DEFAULT_VALUE, CONVERT(BIT, C.ISNULLABLE), CONVERT(BIT, COLUMNPROPERTY(O.ID, C.NAME, 'ISIDENTITY')), NULL FROM SYSOBJECTS O INNER JOIN SYSCOLUMNS C ON O.ID=C.ID INNER JOIN SYSTYPES T ON C.XUSERTYPE = T.XUSERTYPE LEFT OUTER JOIN SYSCOMMENTS COM ON CDEFAULT=COM.ID WHERE OBJECTPROPERTY(O.ID,'IsView')+OBJECTPROPERTY(O.ID,'IsUserTable') > 0 AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, C.COLID";
            }
            else
            {
                // Here a single layer is stripped: "(0)" gives SUBSTRING(text,2,1) = "0". A quoted
                // default "('abc')" already matches '(%)' in the first branch and yields the same
                // "'abc'" that the second branch would.
                Result = "SELECT DB_NAME(), USER_NAME(O.UID), O.NAME, C.NAME, T.NAME, CONVERT(INT,C.PREC), CONVERT(INT,C.SCALE), CONVERT(INT,C.COLID), CASE WHEN COM.TEXT LIKE '(%)' THEN SUBSTRING(COM.TEXT,2,LEN(COM.TEXT)-2) WHEN COM.TEXT LIKE '(''%'')' THEN SUBSTRING(COM.TEXT,2,LEN(COM.TEXT)-2) ELSE COM.TEXT END AS DEFAULT_VALUE, CONVERT(BIT, C.ISNULLABLE), CONVERT(BIT, COLUMNPROPERTY(O.ID, C.NAME, 'ISIDENTITY')), NULL FROM SYSOBJECTS O INNER JOIN SYSCOLUMNS C ON O.ID=C.ID INNER JOIN SYSTYPES T ON C.XUSERTYPE = T.XUSERTYPE LEFT OUTER JOIN SYSCOMMENTS COM ON CDEFAULT=COM.ID WHERE OBJECTPROPERTY(O.ID,'IsView')+OBJECTPROPERTY(O.ID,'IsUserTable') > 0 AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, C.COLID";
            }
            return Result;
        }

        /// <summary>
        /// Links each table to the constraint objects whose id appears as some column's CDEFAULT,
        /// giving one row per default constraint with its column name. There is no ORDER BY, so row
        /// order is whatever the server returns.
        /// </summary>
        protected internal override string GetSqlForColumnConstraints()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                Result = "SELECT DB_NAME(), SCHEMA_NAME(T.UID), T.NAME, CON.NAME AS CONSTRAINT_NAME, COL.NAME AS COLUMN_NAME FROM SYSOBJECTS T, SYSCOLUMNS COL, SYSOBJECTS CON WHERE T.ID=CON.PARENT_OBJ AND CON.ID=COL.CDEFAULT  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(T.UID)=:SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.NAME=:TABLE_NAME OR (:TABLE_NAME IS NULL))";
            }
            else
            {
                Result = "SELECT DB_NAME(), USER_NAME(T.UID), T.NAME, CON.NAME AS CONSTRAINT_NAME, COL.NAME AS COLUMN_NAME FROM SYSOBJECTS T, SYSCOLUMNS COL, SYSOBJECTS CON WHERE T.ID=CON.PARENT_OBJ AND CON.ID=COL.CDEFAULT  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.UID)=:SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.NAME=:TABLE_NAME OR (:TABLE_NAME IS NULL))";
            }
            return Result;
        }

        /// <summary>
        /// Joining SYSINDEXKEYS produces one row per key column, and DISTINCT collapses them to one
        /// row per index. The fifth column repeats the index name only when INDEXPROPERTY reports
        /// it unique, otherwise it is NULL. COALESCE turns a NULL property into a 0 bit, and the
        /// last column is always a 1 bit. Only tables of type 'U' are scanned.
        /// </summary>
        protected internal override string GetSqlForIndexes()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                Result = "SELECT DISTINCT DB_NAME(), SCHEMA_NAME(O.UID), O.NAME, I.NAME, CASE WHEN INDEXPROPERTY(I.ID, I.NAME,  'IsUnique') > 0 THEN I.NAME ELSE NULL END, CONVERT(BIT, COALESCE(OBJECTPROPERTY(OBJECT_ID(I.NAME), 'IsPrimaryKey'), 0)), CONVERT(BIT, COALESCE(INDEXPROPERTY(I.ID, I.NAME,  'IsUnique'), 0)), CONVERT(BIT, 1) FROM SYSOBJECTS O, SYSINDEXES I, SYSINDEXKEYS IK WHERE O.TYPE IN ('U') and I.ID = O.ID AND O.ID = IK.ID AND I.INDID = IK.INDID AND IK.KEYNO <= I.KEYCNT  AND (DB_NAME() = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            }
            else
            {
                // Identical to the newer text except that it uses USER_NAME for the schema and
                // adds a filter on a bit of I.STATUS that the newer branch lacks.
                Result = "SELECT DISTINCT DB_NAME(), USER_NAME(O.UID), O.NAME, I.NAME, CASE WHEN INDEXPROPERTY(I.ID, I.NAME,  'IsUnique') > 0 THEN I.NAME ELSE NULL END, CONVERT(BIT, COALESCE(OBJECTPROPERTY(OBJECT_ID(I.NAME), 'IsPrimaryKey'), 0)), CONVERT(BIT, COALESCE(INDEXPROPERTY(I.ID, I.NAME,  'IsUnique'), 0)), CONVERT(BIT, 1) FROM SYSOBJECTS O, SYSINDEXES I, SYSINDEXKEYS IK WHERE O.TYPE IN ('U') and I.ID = O.ID AND O.ID = IK.ID AND I.INDID = IK.INDID AND IK.KEYNO <= I.KEYCNT  AND I.STATUS & 0x800000 = 0  AND (DB_NAME() = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (USER_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            }
            return Result;
        }

        /// <summary>
        /// Produces one row per key column. C.COLID = IK.COLID maps each key slot to its column,
        /// and KEYNO gives the position and the sort order. The last column is 1 minus the
        /// IsDescending flag, so a descending key (1) becomes 0 and an ascending key (0) becomes 1.
        /// </summary>
        protected internal override string GetSqlForIndexColumns()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                Result = "SELECT DISTINCT DB_NAME(), SCHEMA_NAME(O.UID), O.NAME, I.NAME, C.NAME, CONVERT(INT, IK.KEYNO), CONVERT(BIT, 1 - INDEXKEY_PROPERTY(O.ID, I.INDID, IK.KEYNO, 'IsDescending')) FROM SYSOBJECTS O, SYSINDEXES I, SYSINDEXKEYS IK, SYSCOLUMNS C WHERE O.TYPE IN ('U') AND I.ID = O.ID AND O.ID = IK.ID AND O.ID = C.ID AND C.COLID = IK.COLID AND I.INDID = IK.INDID AND IK.KEYNO <= I.KEYCNT AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (I.NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4, 6";
            }
            else
            {
                Result = "SELECT DISTINCT DB_NAME(), USER_NAME(O.UID), O.NAME, I.NAME, C.NAME, CONVERT(INT, IK.KEYNO), CONVERT(BIT, 1 - INDEXKEY_PROPERTY(O.ID, I.INDID, IK.KEYNO, 'IsDescending')) FROM SYSOBJECTS O, SYSINDEXES I, SYSINDEXKEYS IK, SYSCOLUMNS C WHERE O.TYPE IN ('U') AND I.ID = O.ID AND O.ID = IK.ID AND O.ID = C.ID AND C.COLID = IK.COLID AND I.INDID = IK.INDID AND IK.KEYNO <= I.KEYCNT AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(O.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (O.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (I.NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4, 6";
            }
            return Result;
        }

        /// <summary>
        /// Returns one row per foreign-key constraint, with the catalog, schema and name of the
        /// table that owns it. Unlike the column query, this one has no foreign-key-name parameter.
        /// </summary>
        protected internal override string GetSqlForForeignKeys()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                // sys.foreign_keys links directly to the owning table through PARENT_OBJECT_ID.
                Result = "SELECT DB_NAME(), SCHEMA_NAME(FT.SCHEMA_ID), FT.NAME, FK.NAME FROM SYS.FOREIGN_KEYS FK, SYS.TABLES FT WHERE FK.PARENT_OBJECT_ID = FT.OBJECT_ID  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(FT.SCHEMA_ID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            }
            else
            {
                // The older catalog needs SYSREFERENCES to connect the constraint (R.CONSTID) and
                // the owning table (R.FKEYID), each looked up in SYSOBJECTS.
                Result = "SELECT DB_NAME(), USER_NAME(FT.UID), FT.NAME, FK.NAME FROM SYSREFERENCES R, SYSOBJECTS FK, SYSOBJECTS FT WHERE R.FKEYID=FT.ID AND R.CONSTID=FK.ID  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            }
            return Result;
        }

        /// <summary>
        /// Returns one row per column pair. The foreign side gives catalog, schema, table,
        /// constraint and column; the primary side gives catalog, schema, table, the name of the
        /// index the key refers to, and column; the last column is the position in the key. Both
        /// catalog columns are DB_NAME(), and :PRIMARY_KEY_NAME is compared with that index name.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumns()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                // FK.KEY_INDEX_ID selects the referenced index, and FKC.CONSTRAINT_COLUMN_ID
                // orders the columns within each constraint.
                Result = "SELECT DB_NAME(), SCHEMA_NAME(FT.SCHEMA_ID), FT.NAME, FK.NAME, FC.NAME, DB_NAME(), SCHEMA_NAME(PT.SCHEMA_ID), PT.NAME, I.NAME, PC.NAME, FKC.CONSTRAINT_COLUMN_ID FROM SYS.FOREIGN_KEYS FK, SYS.FOREIGN_KEY_COLUMNS FKC, SYS.TABLES PT, SYS.TABLES FT, SYS.COLUMNS PC, SYS.COLUMNS FC, SYS.INDEXES I WHERE FK.PARENT_OBJECT_ID = FT.OBJECT_ID AND FK.REFERENCED_OBJECT_ID = PT.OBJECT_ID AND FKC.CONSTRAINT_OBJECT_ID = FK.OBJECT_ID AND FKC.REFERENCED_COLUMN_ID = PC.COLUMN_ID  AND FKC.PARENT_OBJECT_ID = FT.OBJECT_ID AND FKC.PARENT_COLUMN_ID = FC.COLUMN_ID AND PC.OBJECT_ID = PT.OBJECT_ID AND FC.OBJECT_ID = FT.OBJECT_ID AND PC.OBJECT_ID = I.OBJECT_ID AND FK.KEY_INDEX_ID = I.INDEX_ID  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(FT.SCHEMA_ID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FK.NAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(PT.SCHEMA_ID) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (PT.NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (I.NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1,2,3,4,FKC.CONSTRAINT_COLUMN_ID";
            }
            else
            {
                // SYSFOREIGNKEYS holds column ids (FKEY, RKEY) that are resolved through
                // SYSCOLUMNS, and SYSREFERENCES.RKEYINDID identifies the referenced index. F.KEYNO
                // supplies the position and the ordering.
                Result = "SELECT DB_NAME(), USER_NAME(FT.UID), FT.NAME, FK.NAME, FC.NAME, DB_NAME(), USER_NAME(PT.UID), PT.NAME, I.NAME, PC.NAME, F.KEYNO FROM SYSFOREIGNKEYS F, SYSOBJECTS FK, SYSOBJECTS FT, SYSCOLUMNS FC, SYSOBJECTS PT, SYSCOLUMNS PC, SYSREFERENCES R, SYSINDEXES I WHERE F.CONSTID=FK.ID AND F.FKEYID=FT.ID AND F.RKEYID=PT.ID AND F.FKEYID=FC.ID AND F.FKEY=FC.COLID AND F.RKEYID=PC.ID AND F.RKEY=PC.COLID  AND R.CONSTID=F.CONSTID AND F.RKEYID=I.ID AND R.RKEYINDID=I.INDID  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.UID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FK.NAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (USER_NAME(PT.UID) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (PT.NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (I.NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1,2,3,4,F.KEYNO";
            }
            return Result;
        }

        /// <summary>
        /// The newer branch returns catalog, schema, synonym name and BASE_OBJECT_NAME from
        /// sys.synonyms.
        /// </summary>
        protected internal override string GetSqlForSynonyms()
        {
            string Result = default;
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                Result = "SELECT DB_NAME(), SCHEMA_NAME(SCHEMA_ID), NAME, BASE_OBJECT_NAME FROM SYS.SYNONYMS WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (SCHEMA_NAME(SCHEMA_ID) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (NAME = :SYNONYM_NAME OR (:SYNONYM_NAME IS NULL)) ORDER BY 1,2,3";
            }
            else
            {
                // The condition 1=2 makes this return no rows. It still yields four columns,
                // matching the newer result, and still mentions all three named parameters, so
                // both branches accept the same parameter set.
                Result = "SELECT NULL, NULL, NULL, NULL FROM SYSOBJECTS WHERE (:CATALOG_NAME IS NULL) AND (:SCHEMA_NAME IS NULL) AND (:SYNONYM_NAME IS NULL)  AND 1=2";
            }
            return Result;
        }

        /// <summary>
        /// Uses INFORMATION_SCHEMA.ROUTINES on every version. :PROCEDURE_TYPE is compared with
        /// ROUTINE_TYPE as an exact match unless it is null.
        /// </summary>
        protected internal override string GetSqlForProcedures()
        {
            string Result = "SELECT SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, ROUTINE_TYPE FROM INFORMATION_SCHEMA.ROUTINES WHERE (SPECIFIC_CATALOG = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (SPECIFIC_SCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (SPECIFIC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (ROUTINE_TYPE = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY ROUTINE_CATALOG, ROUTINE_SCHEMA, ROUTINE_NAME";
            return Result;
        }

        protected internal override string GetSqlForProcedureSources()
        {
            //  The different versions of SQLServer
            //  produce the procedure text differently!
            //  In order to allow it to fit in the VARCHAR
            //  we must truncate ourselves!
            string Result = default;
            // With the newer cap, a 5000-character definition is cut to its first 4000 characters
            // plus " ...", giving 4004 characters. EXTERNAL_NAME follows as the sixth column.
            if (string.CompareOrdinal(Version, "09.00.0000") >= 0)
            {
                Result = "SELECT SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, ROUTINE_TYPE, CASE WHEN LEN(ROUTINE_DEFINITION) > 4000 THEN LEFT(ROUTINE_DEFINITION,4000)+' ...' ELSE ROUTINE_DEFINITION END, EXTERNAL_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE (SPECIFIC_CATALOG = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (SPECIFIC_SCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (SPECIFIC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY ROUTINE_CATALOG, ROUTINE_SCHEMA, ROUTINE_NAME";
            }
            else
            {
                // The older branch caps at 3000 characters before adding " ...", so a
                // 5000-character definition becomes 3004 characters.
                Result = "SELECT SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, ROUTINE_TYPE, CASE WHEN LEN(ROUTINE_DEFINITION) > 3000 THEN LEFT(ROUTINE_DEFINITION,3000)+' ...' ELSE ROUTINE_DEFINITION END, EXTERNAL_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE (SPECIFIC_CATALOG = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (SPECIFIC_SCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (SPECIFIC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY ROUTINE_CATALOG, ROUTINE_SCHEMA, ROUTINE_NAME";
            }
            return Result;
        }

        /// <summary>
        /// A parameter flagged IS_RESULT='YES' is reported with mode RESULT instead of its
        /// PARAMETER_MODE. The size column uses the character length when there is one and falls
        /// back to numeric precision: nvarchar(50) gives 50, and decimal(10,2) gives 10 with scale
        /// 2. The last column is always a 1 bit.
        /// </summary>
        protected internal override string GetSqlForProcedureParameters()
        {
            string Result = "SELECT SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, PARAMETER_NAME, CASE WHEN IS_RESULT='YES' THEN 'RESULT' ELSE PARAMETER_MODE END, DATA_TYPE, COALESCE(CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION), NUMERIC_SCALE, ORDINAL_POSITION, CONVERT(BIT,1) FROM INFORMATION_SCHEMA.PARAMETERS WHERE (SPECIFIC_CATALOG = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (SPECIFIC_SCHEMA = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (SPECIFIC_NAME = :PROCEDURE_NAME or (:PROCEDURE_NAME IS NULL)) AND (PARAMETER_NAME = :PARAMETER_NAME or (:PARAMETER_NAME IS NULL)) ORDER BY SPECIFIC_CATALOG, SPECIFIC_SCHEMA, SPECIFIC_NAME, ORDINAL_POSITION";
            return Result;
        }

        /// <summary>
        /// Keeps only SYSUSERS rows flagged as logins that also have a SID.
        /// </summary>
        protected internal override string GetSqlForUsers()
        {
            string Result = "SELECT NAME FROM SYSUSERS WHERE ISLOGIN=1 AND (SID IS NOT NULL) ORDER BY 1";
            return Result;
        }

        /// <summary>
        /// Skips UID 0 and keeps only rows flagged as SQL roles or application roles.
        /// </summary>
        protected internal override string GetSqlForRoles()
        {
            string Result = "SELECT NAME FROM SYSUSERS WHERE UID != 0 AND (ISSQLROLE=1 OR ISAPPROLE=1) ORDER BY 1";
            return Result;
        }

        /// <summary>
        /// The array length 31 must equal the number of entries; adding a type means raising it.
        /// Each entry gives a name, a numeric code, a maximum size, a create format with {0}/{1}
        /// placeholders, the parameter names that fill them, two integers that are -1 except for
        /// decimal and numeric, a literal prefix and suffix, two version strings and a final
        /// integer. For example, "decimal({0}, {1})" with 10 and 2 produces "decimal(10, 2)".
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            TDBXDataTypeDescription[] Result = new TDBXDataTypeDescription[31];
            Result[0] = new TDBXDataTypeDescription("smallint", 5, 5L, "smallint", null, -1, -1, null, null, null, null, 215);
            Result[1] = new TDBXDataTypeDescription("int", 6, 10L, "int", null, -1, -1, null, null, null, null, 215);
            Result[2] = new TDBXDataTypeDescription("real", 27, 7L, "real", null, -1, -1, null, null, null, null, 198);
            Result[3] = new TDBXDataTypeDescription("float", 7, 53L, "float({0})", "Precision", -1, -1, null, null, null, null, 198);
            Result[4] = new TDBXDataTypeDescription("money", 8, 19L, "money", null, -1, -1, null, null, null, null, 212);
            Result[5] = new TDBXDataTypeDescription("smallmoney", 8, 10L, "smallmoney", null, -1, -1, null, null, null, null, 212);
            Result[6] = new TDBXDataTypeDescription("bit", 4, 1L, "bit", null, -1, -1, null, null, null, null, 196);
            Result[7] = new TDBXDataTypeDescription("tinyint", 29, 3L, "tinyint", null, -1, -1, null, null, null, null, 727);
            Result[8] = new TDBXDataTypeDescription("bigint", 18, 19L, "bigint", null, -1, -1, null, null, null, null, 215);
            // Binary-valued types (timestamp, binary, image, varbinary) use "0x" as the literal
            // prefix with no suffix.
            Result[9] = new TDBXDataTypeDescription("timestamp", 15, 8L, "timestamp", null, -1, -1, "0x", null, null, null, 1156);
            Result[10] = new TDBXDataTypeDescription("binary", 9, 8000L, "binary({0})", "Precision", -1, -1, "0x", null, null, null, 198);
            Result[11] = new TDBXDataTypeDescription("image", 3, 2147483647L, "image", null, -1, -1, "0x", null, null, null, 98);
            Result[12] = new TDBXDataTypeDescription("text", 1, 2147483647L, "text", null, -1, -1, "'", "'", null, null, 354);
            Result[13] = new TDBXDataTypeDescription("ntext", 26, 1073741823L, "ntext", null, -1, -1, "N'", "'", null, null, 4450);
            Result[14] = new TDBXDataTypeDescription("decimal", 8, 38L, "decimal({0}, {1})", "Precision, Scale", 38, 0, null, null, null, null, 199);
            Result[15] = new TDBXDataTypeDescription("numeric", 8, 38L, "numeric({0}, {1})", "Precision, Scale", 38, 0, null, null, null, null, 199);
            // Both datetime types use the "{ts '" ... "'}" literal form.
            Result[16] = new TDBXDataTypeDescription("datetime", 24, 23L, "datetime", null, -1, -1, "{ts '", "'}", null, null, 454);
            Result[17] = new TDBXDataTypeDescription("smalldatetime", 24, 16L, "smalldatetime", null, -1, -1, "{ts '", "'}", null, null, 454);
            Result[18] = new TDBXDataTypeDescription("sql_variant", 30, 0L, "sql_variant", null, -1, -1, null, null, null, null, 194);
            // xml is the only single entry carrying a version string; "09.00.0000" sits in the
            // second version slot.
            Result[19] = new TDBXDataTypeDescription("xml", 26, 2147483647L, "xml", null, -1, -1, null, null, null, "09.00.0000", 96);
            // From here to index 29, types come in same-name pairs. The first of each pair has
            // "08.99.9999" in the first version slot and the smaller size (8000, or 4000 for the
            // n-types); the second has "09.00.0000" in the second slot and the larger size.
            Result[20] = new TDBXDataTypeDescription("varchar", 1, 8000L, "varchar({0})", "Precision", -1, -1, "'", "'", "08.99.9999", null, 450);
            Result[21] = new TDBXDataTypeDescription("varchar", 1, 2147483647L, "varchar({0})", "Precision", -1, -1, "'", "'", null, "09.00.0000", 450);
            Result[22] = new TDBXDataTypeDescription("char", 1, 8000L, "char({0})", "Precision", -1, -1, "'", "'", "08.99.9999", null, 454);
            Result[23] = new TDBXDataTypeDescription("char", 1, 2147483647L, "char({0})", "Precision", -1, -1, "'", "'", null, "09.00.0000", 454);
            // The national character types use "N'" as the literal prefix, and their larger size
            // is 1073741823 rather than the 2147483647 used for varchar and char.
            Result[24] = new TDBXDataTypeDescription("nchar", 26, 4000L, "nchar({0})", "Precision", -1, -1, "N'", "'", "08.99.9999", null, 4550);
            Result[25] = new TDBXDataTypeDescription("nchar", 26, 1073741823L, "nchar({0})", "Precision", -1, -1, "N'", "'", null, "09.00.0000", 4550);
            Result[26] = new TDBXDataTypeDescription("nvarchar", 26, 4000L, "nvarchar({0})", "Precision", -1, -1, "N'", "'", "08.99.9999", null, 4546);
            Result[27] = new TDBXDataTypeDescription("nvarchar", 26, 1073741823L, "nvarchar({0})", "Precision", -1, -1, "N'", "'", null, "09.00.0000", 4546);
            Result[28] = new TDBXDataTypeDescription("varbinary", 15, 8000L, "varbinary({0})", "Precision", -1, -1, "0x", null, "08.99.9999", null, 194);
            Result[29] = new TDBXDataTypeDescription("varbinary", 15, 1073741823L, "varbinary({0})", "Precision", -1, -1, "0x", null, null, "09.00.0000", 194);
            // uniqueidentifier literals are quoted with single quotes, like the character types.
            Result[30] = new TDBXDataTypeDescription("uniqueidentifier", 1, 16L, "uniqueidentifier", null, -1, -1, "'", "'", null, null, 198);
            return Result;
        }

        /// <summary>
        /// Indexes run from 0 to 392, so the array length 393 must move with any added or removed
        /// word. All entries are uppercase.
        /// </summary>
        protected internal override string[] GetReservedWords()
        {
            string[] Result = new string[393];
            Result[0] = "ADD";
            Result[1] = "EXCEPT";
            Result[2] = "PERCENT";
            Result[3] = "ALL";
            Result[4] = "EXEC";
            Result[5] = "PLAN";
            Result[6] = "ALTER";
            Result[7] = "EXECUTE";
            Result[8] = "PRECISION";
            Result[9] = "AND";
            Result[10] = "EXISTS";
            Result[11] = "PRIMARY";
            Result[12] = "ANY";
            Result[13] = "EXIT";
            Result[14] = "PRINT";
            Result[15] = "AS";
            Result[16] = "FETCH";
            Result[17] = "PROC";
            Result[18] = "ASC";
            Result[19] = "FILE";
            Result[20] = "PROCEDURE";
            Result[21] = "AUTHORIZATION";
            Result[22] = "FILLFACTOR";
            Result[23] = "PUBLIC";
            Result[24] = "BACKUP";
            Result[25] = "FOR";
            Result[26] = "RAISERROR";
            Result[27] = "BEGIN";
            Result[28] = "FOREIGN";
            Result[29] = "READ";
            Result[30] = "BETWEEN";
            Result[31] = "FREETEXT";
            Result[32] = "READTEXT";
            Result[33] = "BREAK";
            Result[34] = "FREETEXTTABLE";
            Result[35] = "RECONFIGURE";
            Result[36] = "BROWSE";
            Result[37] = "FROM";
            Result[38] = "REFERENCES";
            Result[39] = "BULK";
            Result[40] = "FULL";
            Result[41] = "REPLICATION";
            Result[42] = "BY";
            Result[43] = "FUNCTION";
            Result[44] = "RESTORE";
            Result[45] = "CASCADE";
            Result[46] = "GOTO";
            Result[47] = "RESTRICT";
            Result[48] = "CASE";
            Result[49] = "GRANT";
            Result[50] = "RETURN";
            Result[51] = "CHECK";
            Result[52] = "GROUP";
            Result[53] = "REVOKE";
            Result[54] = "CHECKPOINT";
            Result[55] = "HAVING";
            Result[56] = "RIGHT";
            Result[57] = "CLOSE";
            Result[58] = "HOLDLOCK";
            Result[59] = "ROLLBACK";
            Result[60] = "CLUSTERED";
            Result[61] = "IDENTITY";
            Result[62] = "ROWCOUNT";
            Result[63] = "COALESCE";
            Result[64] = "IDENTITY_INSERT";
            Result[65] = "ROWGUIDCOL";
            Result[66] = "COLLATE";
            Result[67] = "IDENTITYCOL";
            Result[68] = "RULE";
            Result[69] = "COLUMN";
            Result[70] = "IF";
            Result[71] = "SAVE";
            Result[72] = "COMMIT";
            Result[73] = "IN";
            Result[74] = "SCHEMA";
            Result[75] = "COMPUTE";
            Result[76] = "INDEX";
            Result[77] = "SELECT";
            Result[78] = "CONSTRAINT";
            Result[79] = "INNER";
            Result[80] = "SESSION_USER";
            Result[81] = "CONTAINS";
            Result[82] = "INSERT";
            Result[83] = "SET";
            Result[84] = "CONTAINSTABLE";
            Result[85] = "INTERSECT";
            Result[86] = "SETUSER";
            Result[87] = "CONTINUE";
            Result[88] = "INTO";
            Result[89] = "SHUTDOWN";
            Result[90] = "CONVERT";
            Result[91] = "IS";
            Result[92] = "SOME";
            Result[93] = "CREATE";
            Result[94] = "JOIN";
            Result[95] = "STATISTICS";
            Result[96] = "CROSS";
            Result[97] = "KEY";
            Result[98] = "SYSTEM_USER";
            Result[99] = "CURRENT";
            Result[100] = "KILL";
            Result[101] = "TABLE";
            Result[102] = "CURRENT_DATE";
            Result[103] = "LEFT";
            Result[104] = "TEXTSIZE";
            Result[105] = "CURRENT_TIME";
            Result[106] = "LIKE";
            Result[107] = "THEN";
            Result[108] = "CURRENT_TIMESTAMP";
            Result[109] = "LINENO";
            Result[110] = "TO";
            Result[111] = "CURRENT_USER";
            Result[112] = "LOAD";
            Result[113] = "TOP";
            Result[114] = "CURSOR";
            Result[115] = "NATIONAL";
            Result[116] = "TRAN";
            Result[117] = "DATABASE";
            Result[118] = "NOCHECK";
            Result[119] = "TRANSACTION";
            Result[120] = "DBCC";
            Result[121] = "NONCLUSTERED";
            Result[122] = "TRIGGER";
            Result[123] = "DEALLOCATE";
            Result[124] = "NOT";
            Result[125] = "TRUNCATE";
            Result[126] = "DECLARE";
            Result[127] = "NULL";
            Result[128] = "TSEQUAL";
            Result[129] = "DEFAULT";
            Result[130] = "NULLIF";
            Result[131] = "UNION";
            Result[132] = "DELETE";
            Result[133] = "OF";
            Result[134] = "UNIQUE";
            Result[135] = "DENY";
            Result[136] = "OFF";
            Result[137] = "UPDATE";
            Result[138] = "DESC";
            Result[139] = "OFFSETS";
            Result[140] = "UPDATETEXT";
            Result[141] = "DISK";
            Result[142] = "ON";
            Result[143] = "USE";
            Result[144] = "DISTINCT";
            Result[145] = "OPEN";
            Result[146] = "USER";
            Result[147] = "DISTRIBUTED";
            Result[148] = "OPENDATASOURCE";
            Result[149] = "VALUES";
            Result[150] = "DOUBLE";
            Result[151] = "OPENQUERY";
            Result[152] = "VARYING";
            Result[153] = "DROP";
            Result[154] = "OPENROWSET";
            Result[155] = "VIEW";
            Result[156] = "DUMMY";
            Result[157] = "OPENXML";
            Result[158] = "WAITFOR";
            Result[159] = "DUMP";
            Result[160] = "OPTION";
            Result[161] = "WHEN";
            Result[162] = "ELSE";
            Result[163] = "OR";
            Result[164] = "WHERE";
            Result[165] = "END";
            Result[166] = "ORDER";
            Result[167] = "WHILE";
            Result[168] = "ERRLVL";
            Result[169] = "OUTER";
            Result[170] = "WITH";
            Result[171] = "ESCAPE";
            Result[172] = "OVER";
            Result[173] = "WRITETEXT";
            Result[174] = "ABSOLUTE";
            Result[175] = "FOUND";
            Result[176] = "PRESERVE";
            Result[177] = "ACTION";
            Result[178] = "FREE";
            Result[179] = "PRIOR";
            Result[180] = "ADMIN";
            Result[181] = "GENERAL";
            Result[182] = "PRIVILEGES";
            Result[183] = "AFTER";
            Result[184] = "GET";
            Result[185] = "READS";
            Result[186] = "AGGREGATE";
            Result[187] = "GLOBAL";
            Result[188] = "REAL";
            Result[189] = "ALIAS";
            Result[190] = "GO";
            Result[191] = "RECURSIVE";
            Result[192] = "ALLOCATE";
            Result[193] = "GROUPING";
            Result[194] = "REF";
            Result[195] = "ARE";
            Result[196] = "HOST";
            Result[197] = "REFERENCING";
            Result[198] = "ARRAY";
            Result[199] = "HOUR";
            Result[200] = "RELATIVE";
            Result[201] = "ASSERTION";
            Result[202] = "IGNORE";
            Result[203] = "RESULT";
            Result[204] = "AT";
            Result[205] = "IMMEDIATE";
            Result[206] = "RETURNS";
            Result[207] = "BEFORE";
            Result[208] = "INDICATOR";
            Result[209] = "ROLE";
            Result[210] = "BINARY";
            Result[211] = "INITIALIZE";
            Result[212] = "ROLLUP";
            Result[213] = "BIT";
            Result[214] = "INITIALLY";
            Result[215] = "ROUTINE";
            Result[216] = "BLOB";
            Result[217] = "INOUT";
            Result[218] = "ROW";
            Result[219] = "BOOLEAN";
            Result[220] = "INPUT";
            Result[221] = "ROWS";
            Result[222] = "BOTH";
            Result[223] = "INT";
            Result[224] = "SAVEPOINT";
            Result[225] = "BREADTH";
            Result[226] = "INTEGER";
            Result[227] = "SCROLL";
            Result[228] = "CALL";
            Result[229] = "INTERVAL";
            Result[230] = "SCOPE";
            Result[231] = "CASCADED";
            Result[232] = "ISOLATION";
            Result[233] = "SEARCH";
            Result[234] = "CAST";
            Result[235] = "ITERATE";
            Result[236] = "SECOND";
            Result[237] = "CATALOG";
            Result[238] = "LANGUAGE";
            Result[239] = "SECTION";
            Result[240] = "CHAR";
            Result[241] = "LARGE";
            Result[242] = "SEQUENCE";
            Result[243] = "CHARACTER";
            Result[244] = "LAST";
            Result[245] = "SESSION";
            Result[246] = "CLASS";
            Result[247] = "LATERAL";
            Result[248] = "SETS";
            Result[249] = "CLOB";
            Result[250] = "LEADING";
            Result[251] = "SIZE";
            Result[252] = "COLLATION";
            Result[253] = "LESS";
            Result[254] = "SMALLINT";
            Result[255] = "COMPLETION";
            Result[256] = "LEVEL";
            Result[257] = "SPACE";
            Result[258] = "CONNECT";
            Result[259] = "LIMIT";
            Result[260] = "SPECIFIC";
            Result[261] = "CONNECTION";
            Result[262] = "LOCAL";
            Result[263] = "SPECIFICTYPE";
            Result[264] = "CONSTRAINTS";
            Result[265] = "LOCALTIME";
            Result[266] = "SQL";
            Result[267] = "CONSTRUCTOR";
            Result[268] = "LOCALTIMESTAMP";
            Result[269] = "SQLEXCEPTION";
            Result[270] = "CORRESPONDING";
            Result[271] = "LOCATOR";
            Result[272] = "SQLSTATE";
            Result[273] = "CUBE";
            Result[274] = "MAP";
            Result[275] = "SQLWARNING";
            Result[276] = "CURRENT_PATH";
            Result[277] = "MATCH";
            Result[278] = "START";
            Result[279] = "CURRENT_ROLE";
            Result[280] = "MINUTE";
            Result[281] = "STATE";
            Result[282] = "CYCLE";
            Result[283] = "MODIFIES";
            Result[284] = "STATEMENT";
            Result[285] = "DATA";
            Result[286] = "MODIFY";
            Result[287] = "STATIC";
            Result[288] = "DATE";
            Result[289] = "MODULE";
            Result[290] = "STRUCTURE";
            Result[291] = "DAY";
            Result[292] = "MONTH";
            Result[293] = "TEMPORARY";
            Result[294] = "DEC";
            Result[295] = "NAMES";
            Result[296] = "TERMINATE";
            Result[297] = "DECIMAL";
            Result[298] = "NATURAL";
            Result[299] = "THAN";
            Result[300] = "DEFERRABLE";
            Result[301] = "NCHAR";
            Result[302] = "TIME";
            Result[303] = "DEFERRED";
            Result[304] = "NCLOB";
            Result[305] = "TIMESTAMP";
            Result[306] = "DEPTH";
            Result[307] = "NEW";
            Result[308] = "TIMEZONE_HOUR";
            Result[309] = "DEREF";
            Result[310] = "NEXT";
            Result[311] = "TIMEZONE_MINUTE";
            Result[312] = "DESCRIBE";
            Result[313] = "NO";
            Result[314] = "TRAILING";
            Result[315] = "DESCRIPTOR";
            Result[316] = "NONE";
            Result[317] = "TRANSLATION";
            Result[318] = "DESTROY";
            Result[319] = "NUMERIC";
            Result[320] = "TREAT";
            Result[321] = "DESTRUCTOR";
            Result[322] = "OBJECT";
            Result[323] = "TRUE";
            Result[324] = "DETERMINISTIC";
            Result[325] = "OLD";
            Result[326] = "UNDER";
            Result[327] = "DICTIONARY";
            Result[328] = "ONLY";
            Result[329] = "UNKNOWN";
            Result[330] = "DIAGNOSTICS";
            Result[331] = "OPERATION";
            Result[332] = "UNNEST";
            Result[333] = "DISCONNECT";
            Result[334] = "ORDINALITY";
            Result[335] = "USAGE";
            Result[336] = "DOMAIN";
            Result[337] = "OUT";
            Result[338] = "USING";
            Result[339] = "DYNAMIC";
            Result[340] = "OUTPUT";
            Result[341] = "VALUE";
            Result[342] = "EACH";
            Result[343] = "PAD";
            Result[344] = "VARCHAR";
            // This entry contains a hyphen, so it can never match a plain identifier that has no
            // quotes.
            Result[345] = "END-EXEC";
            Result[346] = "PARAMETER";
            Result[347] = "VARIABLE";
            Result[348] = "EQUALS";
            Result[349] = "PARAMETERS";
            Result[350] = "WHENEVER";
            Result[351] = "EVERY";
            Result[352] = "PARTIAL";
            Result[353] = "WITHOUT";
            Result[354] = "EXCEPTION";
            Result[355] = "PATH";
            Result[356] = "WORK";
            Result[357] = "EXTERNAL";
            Result[358] = "POSTFIX";
            Result[359] = "WRITE";
            Result[360] = "FALSE";
            Result[361] = "PREFIX";
            Result[362] = "YEAR";
            Result[363] = "FIRST";
            Result[364] = "PREORDER";
            Result[365] = "ZONE";
            Result[366] = "FLOAT";
            Result[367] = "PREPARE";
            Result[368] = "ADA";
            Result[369] = "AVG";
            Result[370] = "BIT_LENGTH";
            Result[371] = "CHAR_LENGTH";
            Result[372] = "CHARACTER_LENGTH";
            Result[373] = "COUNT";
            Result[374] = "EXTRACT";
            Result[375] = "FORTRAN";
            Result[376] = "INCLUDE";
            Result[377] = "INSENSITIVE";
            Result[378] = "LOWER";
            Result[379] = "MAX";
            Result[380] = "MIN";
            Result[381] = "OCTET_LENGTH";
            Result[382] = "OVERLAPS";
            Result[383] = "PASCAL";
            Result[384] = "POSITION";
            Result[385] = "SQLCA";
            Result[386] = "SQLCODE";
            Result[387] = "SQLERROR";
            Result[388] = "SUBSTRING";
            Result[389] = "SUM";
            Result[390] = "TRANSLATE";
            Result[391] = "TRIM";
            // Index 392 fills the last slot of the 393-element array; the method returns the array
            // with every slot assigned.
            Result[392] = "UPPER";
            return Result;
        }
    }
}
