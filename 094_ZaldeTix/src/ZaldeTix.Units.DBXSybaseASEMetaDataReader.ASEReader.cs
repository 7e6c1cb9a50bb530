/*
 * Describes a Sybase ASE server to a metadata layer by overriding its hooks. Fixed getters give
 * the product name, object type codes and capability flags, while the GetSqlFor methods return
 * catalog queries over the dbo system tables (sysobjects, syscolumns, systypes, sysindexes,
 * sysreferences, syscomments and sysusers). Most queries take named parameters written as ':NAME',
 * and a NULL value for one of them switches that filter off. Collections this reader does not
 * support, such as catalogs, synonyms and packages, come back as empty cursors that still carry
 * their column layout. Two methods build fixed arrays of data type descriptions and reserved
 * words, and no member keeps state, so the overrides can be called in any order.
 */
using ZaldeTix;

namespace ZaldeTix {
    [Elrevia.Delphi.TUnitNameAttribute(@"ZaldeTix.DBXSybaseASEMetaDataReader")]
    public partial class TDBXSybaseASEMetaDataReader : TDBXSybaseASECustomMetaDataReader {
        /// <summary>
        /// Forces the static constructor of the ZaldeTix.Units.DBXSybaseASEMetaDataReader type to
        /// run before this class is first used. The runtime runs a class constructor at most once,
        /// so this call costs nothing after the first time and keeps that type's static setup ahead
        /// of any override below.
        /// </summary>
        static TDBXSybaseASEMetaDataReader() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
        }

        /// <summary>
        /// Returns a cursor with no rows but with the standard catalog columns, so code reading the
        /// result by column still finds the layout it expects. Catalog names for the other
        /// collections come from DB_NAME() in the queries instead.
        /// </summary>
        public override TDBXTable FetchCatalogs() {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("Catalogs", TDBXMetaDataCollectionColumns.CreateCatalogsColumns());
            return result;
        }

        /// <summary>
        /// All arguments are ignored; the result is always an empty "ColumnConstraints" cursor
        /// built from the shared column definitions, whatever names are passed, including null.
        /// </summary>
        public override TDBXTable FetchColumnConstraints([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string TableName) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("ColumnConstraints", TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns());
            return result;
        }

        /// <summary>
        /// The name filters are ignored and an empty cursor with the synonym column layout is
        /// returned, so a lookup by any synonym name yields zero rows and never fails.
        /// </summary>
        public override TDBXTable FetchSynonyms([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string SynonymName) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("Synonyms", TDBXMetaDataCollectionColumns.CreateSynonymsColumns());
            return result;
        }

        /// <summary>
        /// Package collections have no query here; this and the next three overrides each create a
        /// new empty cursor per call, named after the collection and shaped by the matching
        /// Create...Columns helper.
        /// </summary>
        public override TDBXTable FetchPackages([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string PackageName) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("Packages", TDBXMetaDataCollectionColumns.CreatePackagesColumns());
            return result;
        }

        /// <summary>
        /// ProcedureType is accepted only to match the base signature; like the other filters it
        /// plays no part in the empty result.
        /// </summary>
        public override TDBXTable FetchPackageProcedures([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string PackageName, [System.Runtime.InteropServices.In] string ProcedureName, [System.Runtime.InteropServices.In] string ProcedureType) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("PackageProcedures", TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns());
            return result;
        }

        /// <summary>
        /// Returns an empty "PackageProcedureParameters" cursor regardless of the five name
        /// arguments.
        /// </summary>
        public override TDBXTable FetchPackageProcedureParameters([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string PackageName, [System.Runtime.InteropServices.In] string ProcedureName, [System.Runtime.InteropServices.In] string ParameterName) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("PackageProcedureParameters", TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns());
            return result;
        }

        /// <summary>
        /// Returns an empty "PackageSources" cursor; no syscomments lookup is made for packages,
        /// unlike views and procedures.
        /// </summary>
        public override TDBXTable FetchPackageSources([System.Runtime.InteropServices.In] string CatalogName, [System.Runtime.InteropServices.In] string SchemaName, [System.Runtime.InteropServices.In] string PackageName) {
            TDBXTable result;
            result = new TDBXEmptyTableCursor("PackageSources", TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns());
            return result;
        }

        /// <summary>
        /// A fixed product name string; nothing in this class reads it back.
        /// </summary>
        protected internal override string GetProductName() {
            return "Sybase SQL Server";
        }

        /// <summary>
        /// The type codes from this getter and the two below are the same letters the table, column
        /// and index queries test against sysobjects.type, so changing one without the SQL literals
        /// would make the two disagree.
        /// </summary>
        protected internal override string GetTableType() {
            return "U";
        }

        /// <summary>
        /// Code for views; the views query selects only sysobjects rows of this type.
        /// </summary>
        protected internal override string GetViewType() {
            return "V";
        }

        /// <summary>
        /// Code for system tables; the tables query reports every type other than 'U' and 'V' among
        /// its listed types as 'SYSTEM TABLE'.
        /// </summary>
        protected internal override string GetSystemTableType() {
            return "S";
        }

        /// <summary>
        /// This flag and the upper-case flag below both return true, so neither case is reported as
        /// unsupported.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported() {
            return true;
        }

        protected internal override bool IsUpperCaseIdentifiersSupported() {
            return true;
        }

        /// <summary>
        /// Reports nested transactions as supported; the value is constant and does not depend on
        /// the connection.
        /// </summary>
        protected internal override bool IsNestedTransactionsSupported() {
            return true;
        }

        protected internal override string GetSqlIdentifierQuoteChar() {
            return "";
        }

        protected internal override string GetSqlProcedureQuoteChar() {
            return "";
        }

        protected internal override string GetSqlIdentifierQuotePrefix() {
            return "";
        }

        protected internal override string GetSqlIdentifierQuoteSuffix() {
            return "";
        }

        /// <summary>
        /// Constant capability flag; it does not query the server.
        /// </summary>
        protected internal override bool IsSetRowSizeSupported() {
            return true;
        }

        /// <summary>
        /// Reports parameter metadata as available, which fits the procedure parameters query
        /// further down that reads syscolumns rows of procedures.
        /// </summary>
        protected internal override bool IsParameterMetadataSupported() {
            return true;
        }

        /// <summary>
        /// Lists each distinct pair of current database name and owner name among objects of the
        /// listed types, sorted by both columns. It takes no parameters, and an owner who owns none
        /// of those object types does not appear.
        /// </summary>
        protected internal override string GetSqlForSchemas() {
            return "SELECT DISTINCT DB_NAME(), USER_NAME(uid) FROM  dbo.sysobjects WHERE type IN ('U', 'V', 'S', 'P', 'FN', 'IF', 'TF') ORDER BY 1, 2";
        }

        /// <summary>
        /// Filters on catalog, schema and table name, each of which is dropped when its parameter
        /// is NULL. The type test instead needs :TABLES, :VIEWS and :SYSTEM_TABLES, and a row
        /// matches when its type equals any of them. For example, binding 'U' and 'V' with the
        /// third left NULL returns tables and views only, because a comparison with NULL never
        /// succeeds. The fourth column maps 'U' to TABLE, 'V' to VIEW and the rest to SYSTEM TABLE.
        /// </summary>
        protected internal override string GetSqlForTables() {
            return "SELECT DB_NAME(), USER_NAME(uid), name, CASE WHEN type='U' THEN 'TABLE' WHEN type='V' THEN 'VIEW' ELSE 'SYSTEM TABLE' END FROM  dbo.sysobjects WHERE type IN ('U', 'V', 'S')  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (name = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND  (type = :TABLES OR type = :VIEWS OR type = :SYSTEM_TABLES) ORDER BY 1, 2, 3";
        }

        /// <summary>
        /// Joins each view to its syscomments rows, so a long view definition comes back as several
        /// rows, one per text chunk, with colid as SOURCE_LINE_NUMBER. The ORDER BY on column 5
        /// keeps the chunks of one view in sequence so they can be joined in order.
        /// </summary>
        protected internal override string GetSqlForViews() {
            return "SELECT DB_NAME(), USER_NAME(uid), name, text, colid AS SOURCE_LINE_NUMBER FROM dbo.sysobjects o, dbo.syscomments c WHERE o.id = c.id AND type = 'V'  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (name = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 1,2,3,5";
        }

        /// <summary>
        /// Returns one row per column of tables, views and system tables, sorted by column position
        /// (colid). The type name 'float' is reported as 'double precision' to match the type
        /// description of that name, and size is prec when present, else length. A default's text
        /// loses a leading 'DEFAULT' plus two spaces, nine characters: for 'DEFAULT  0', of length
        /// 10, SUBSTRING(text, 10, 1) yields '0'. The LEFT OUTER JOIN gives NULL for columns
        /// without a default. The two status values are returned masked but not converted to
        /// booleans, so they are zero or the mask value.
        /// </summary>
        protected internal override string GetSqlForColumns() {
            return "SELECT DB_NAME(), USER_NAME(o.uid), o.name, c.name, CASE WHEN t.name='float' THEN 'double precision' ELSE t.name END, COALESCE(c.prec,c.length), c.scale, c.colid, CASE WHEN com.text LIKE 'DEFAULT  %' THEN SUBSTRING(com.text,10,CHAR_LENGTH(com.text)-9) ELSE com.text END, c.status & 8, c.status & 128, NULL FROM dbo.sysobjects o INNER JOIN dbo.syscolumns c ON o.id=c.id INNER JOIN dbo.systypes t ON c.usertype = t.usertype LEFT OUTER JOIN dbo.syscomments com ON cdefault=com.id WHERE o.type IN ('U','V','S')  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(o.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (o.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, c.colid";
        }

        /// <summary>
        /// Only index rows with a nonzero keycnt are kept, and only for 'U' and 'S' objects, so
        /// views yield no indexes. The fifth column repeats the index name when status bit 2 is set
        /// and is NULL otherwise; the next two columns are the raw masked status values and the
        /// last is the constant 1.
        /// </summary>
        protected internal override string GetSqlForIndexes() {
            return "SELECT DB_NAME(), USER_NAME(o.uid), o.name, i.name, CASE WHEN status&2 > 0 THEN i.name ELSE NULL END, status&2048, status&2, 1 FROM dbo.sysobjects o, dbo.sysindexes i WHERE o.type IN ('U','S') AND i.id = o.id and keycnt <> 0  AND (DB_NAME() = :CATALOG_NAME or (:CATALOG_NAME IS NULL)) AND (USER_NAME(o.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (o.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
        }

        /// <summary>
        /// No column list table is used; instead the rows of sysobjects aliased cn serve as a
        /// counter, with cn.id taken as a key position from 1 up to keycnt, less one when indid is
        /// not 1. For an index with indid 2 and keycnt 3 that gives positions 1 and 2, and
        /// index_col returns the column name at each. The ascending test becomes 1 or 0, and
        /// sorting by column 6 lists the key columns in position order.
        /// </summary>
        protected internal override string GetSqlForIndexColumns() {
            return "SELECT DB_NAME(), USER_NAME(o.uid), o.name, i.name, index_col(o.name, i.indid, cn.id, o.uid), cn.id, CASE WHEN index_colorder(o.name, i.indid, cn.id, o.uid) = 'ASC' THEN 1 ELSE 0 END FROM dbo.sysobjects o, dbo.sysindexes i, dbo.sysobjects cn WHERE o.type IN ('U','S') AND i.id = o.id AND cn.id > 0 AND cn.id <= i.keycnt - CASE WHEN i.indid=1 THEN 0 ELSE 1 END  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(o.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (o.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (i.name = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4, 6";
        }

        /// <summary>
        /// Lists each foreign key constraint by joining sysreferences to the constraint object (fk)
        /// and the referencing table (ft); the filters apply to the referencing side only.
        /// </summary>
        protected internal override string GetSqlForForeignKeys() {
            return "SELECT DB_NAME(), USER_NAME(ft.uid), ft.name, fk.name FROM dbo.sysreferences r, dbo.sysobjects fk, dbo.sysobjects ft WHERE r.tableid=ft.id AND r.constrid=fk.id  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(ft.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (ft.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
        }

        /// <summary>
        /// Gives, for each reference, the referencing table, constraint name, referenced table and
        /// the referenced index found by matching r.indexid to sysindexes.indid. The sixteen CASE
        /// columns turn fokey1 to fokey16 into column names of the referencing table by colid, and
        /// a zero slot gives NULL, so a two-column key yields two names then fourteen NULLs.
        /// r.keycnt is returned alongside, so a reader can stop after that many slots. The two NULL
        /// columns are fixed placeholders.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumns() {
            return "SELECT DB_NAME(), USER_NAME(ft.uid), ft.name, fk.name, NULL, DB_NAME(), USER_NAME(pt.uid), pt.name, pi.name, NULL, r.keycnt,    CASE WHEN r.fokey1=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey1) END,    CASE WHEN r.fokey2=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey2) END,    CASE WHEN r.fokey3=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey3) END,    CASE WHEN r.fokey4=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey4) END,    CASE WHEN r.fokey5=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey5) END,    CASE WHEN r.fokey6=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey6) END,    CASE WHEN r.fokey7=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey7) END,    CASE WHEN r.fokey8=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey8) END,    CASE WHEN r.fokey9=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey9) END,    CASE WHEN r.fokey10=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey10) END,    CASE WHEN r.fokey11=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey11) END,    CASE WHEN r.fokey12=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey12) END,    CASE WHEN r.fokey13=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey13) END,    CASE WHEN r.fokey14=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey14) END,    CASE WHEN r.fokey15=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey15) END,    CASE WHEN r.fokey16=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=ft.id AND c.colid=r.fokey16) END FROM dbo.sysreferences r, dbo.sysobjects fk, dbo.sysobjects ft, dbo.sysobjects pt, dbo.sysindexes pi WHERE r.tableid=ft.id AND r.constrid=fk.id AND r.reftabid=pt.id AND r.reftabid=pi.id AND r.indexid=pi.indid  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(ft.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (ft.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (fk.name = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (USER_NAME(pt.uid) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (pt.name = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (pi.name = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
        }

        /// <summary>
        /// Same joins, filters and ORDER BY as the query above, but the sixteen slots read refkey1
        /// to refkey16 and look the names up in the referenced table (pt) instead of ft. Rows of
        /// both results can therefore be matched on their first four columns, pairing each
        /// referencing column with the referenced column in the same slot.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumnsPart2() {
            return "SELECT DB_NAME(), USER_NAME(ft.uid), ft.name, fk.name, NULL, DB_NAME(), USER_NAME(pt.uid), pt.name, pi.name, NULL, r.keycnt,    CASE WHEN r.refkey1=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey1) END,    CASE WHEN r.refkey2=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey2) END,    CASE WHEN r.refkey3=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey3) END,    CASE WHEN r.refkey4=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey4) END,    CASE WHEN r.refkey5=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey5) END,    CASE WHEN r.refkey6=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey6) END,    CASE WHEN r.refkey7=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey7) END,    CASE WHEN r.refkey8=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey8) END,    CASE WHEN r.refkey9=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey9) END,    CASE WHEN r.refkey10=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey10) END,    CASE WHEN r.refkey11=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey11) END,    CASE WHEN r.refkey12=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey12) END,    CASE WHEN r.refkey13=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey13) END,    CASE WHEN r.refkey14=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey14) END,    CASE WHEN r.refkey15=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey15) END,    CASE WHEN r.refkey16=0 THEN NULL ELSE (SELECT c.name from dbo.syscolumns c where c.id=pt.id AND c.colid=r.refkey16) END FROM dbo.sysreferences r, dbo.sysobjects fk, dbo.sysobjects ft, dbo.sysobjects pt, dbo.sysindexes pi WHERE r.tableid=ft.id AND r.constrid=fk.id AND r.reftabid=pt.id AND r.reftabid=pi.id AND r.indexid=pi.indid  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(ft.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (ft.name = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (fk.name = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (USER_NAME(pt.uid) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (pt.name = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (pi.name = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
        }

        /// <summary>
        /// Objects of type 'F' are labelled FUNCTION and both 'P' and 'XP' are labelled PROCEDURE.
        /// The :PROCEDURE_TYPE filter compares against that same CASE expression, so it must be
        /// bound to one of those two words or to NULL; binding a raw type code such as 'P' matches
        /// nothing.
        /// </summary>
        protected internal override string GetSqlForProcedures() {
            return "SELECT DB_NAME(), USER_NAME(uid), name, CASE WHEN type='F' THEN 'FUNCTION' ELSE 'PROCEDURE' END FROM dbo.sysobjects WHERE type in ('P', 'F', 'XP')  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (name = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (CASE WHEN type='F' THEN 'FUNCTION' ELSE 'PROCEDURE' END = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 1,2,3";
        }

        /// <summary>
        /// Returns one row per syscomments chunk of each procedure or function, ordered by colid so
        /// the pieces of one body arrive in sequence. The sixth column is a fixed NULL, and the
        /// procedure type is worked out with the same CASE as in the procedures query.
        /// </summary>
        protected internal override string GetSqlForProcedureSources() {
            return "SELECT DB_NAME(), USER_NAME(uid), name, CASE WHEN type='F' THEN 'FUNCTION' ELSE 'PROCEDURE' END, text, NULL, colid AS SOURCE_LINE_NUMBER FROM dbo.sysobjects o, dbo.syscomments c WHERE o.id = c.id AND type IN ('P','F','XP')  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(o.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (o.name = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 1,2,3,colid";
        }

        /// <summary>
        /// Reads parameters from syscolumns rows that belong to procedure objects, sorted by colid
        /// to keep declaration order. A status2 value of exactly 2 is reported as OUT and any other
        /// value, including NULL, as IN. Types get the same float to double precision mapping and
        /// prec-or-length size as table columns, and the last column is the constant 1.
        /// </summary>
        protected internal override string GetSqlForProcedureParameters() {
            return "SELECT DB_NAME(), USER_NAME(o.uid), o.name, c.name, case c.status2 when 2 then 'OUT' else 'IN' end, CASE WHEN t.name='float' THEN 'double precision' ELSE t.name END, COALESCE(c.prec,c.length), c.scale, c.colid, 1 FROM dbo.sysobjects o, dbo.syscolumns c, dbo.systypes t WHERE o.id = c.id AND o.type IN ('P','F','XP') AND t.usertype = c.usertype  AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(o.uid) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (o.name = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (c.name = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) ORDER BY 1,2,3,c.colid";
        }

        /// <summary>
        /// Takes no parameters and has no ORDER BY, so rows come back in whatever order the server
        /// returns them. It keeps sysusers rows with uid above 0 and suid of -1 or higher.
        /// </summary>
        protected internal override string GetSqlForUsers() {
            return "SELECT name FROM dbo.sysusers WHERE uid > 0 AND suid >= -1";
        }

        /// <summary>
        /// Reads the same sysusers table but keeps only rows with suid below -10, so no row can
        /// appear in both this result and the users result.
        /// </summary>
        protected internal override string GetSqlForRoles() {
            return "SELECT name FROM dbo.sysusers WHERE suid < -10";
        }

        /// <summary>
        /// Builds a new 29-element array on every call, indexed 0 to 28; adding an entry means
        /// raising the size and renumbering. Several types appear twice, once with a smaller
        /// maximum size and the string '12.04.9999' in one version-like argument, and once with a
        /// larger size and '12.05.0000' in the next argument, so both rows of a pair must be kept
        /// together when editing. The fourth argument is a format pattern whose placeholders follow
        /// the comma-separated names given in the fifth, and the following string arguments hold
        /// literal prefixes and suffixes.
        /// </summary>
        protected internal override ZaldeTix.TDBXDataTypeDescription[] GetDataTypeDescriptions() {
            ZaldeTix.TDBXDataTypeDescription[] result;
            result = new ZaldeTix.TDBXDataTypeDescription[29];
            // The first of the binary pair: size 1960 with the '12.04.9999' string set and the
            // other version argument null, while the next row sets only '12.05.0000' and allows
            // 7960. Values of this type take the prefix '0x' and no suffix.
            result[0] = new ZaldeTix.TDBXDataTypeDescription("binary", 9, (long)1960, "binary({0})", "Precision", -1, -1, "0x", null, "12.04.9999", null, 196);
            result[1] = new ZaldeTix.TDBXDataTypeDescription("binary", 9, (long)7960, "binary({0})", "Precision", -1, -1, "0x", null, null, "12.05.0000", 196);
            // bit takes no size or pattern arguments, so its name string and create pattern are
            // the same text and both literal strings are null.
            result[2] = new ZaldeTix.TDBXDataTypeDescription("bit", 4, (long)1, "bit", null, -1, -1, null, null, null, null, 132);
            // char literals are wrapped in single quotes, given as both the prefix and the suffix;
            // the pair of rows mirrors the binary pair, 1960 then 7960.
            result[3] = new ZaldeTix.TDBXDataTypeDescription("char", 1, (long)1960, "char({0})", "Precision", -1, -1, "'", "'", "12.04.9999", null, 460);
            result[4] = new ZaldeTix.TDBXDataTypeDescription("char", 1, (long)7960, "char({0})", "Precision", -1, -1, "'", "'", null, "12.05.0000", 460);
            // datetime and smalldatetime literals use the '{ts ' prefix and a closing brace
            // suffix, the ODBC timestamp escape form, instead of plain quotes.
            result[5] = new ZaldeTix.TDBXDataTypeDescription("datetime", 24, (long)23, "datetime", null, -1, -1, "{ts \'", "\'}", null, null, 452);
            // decimal, and numeric below, are the only rows with two placeholders, for precision
            // and scale, and the only ones with 38 and 0 in the two integer slots after the name
            // list; every other row has -1 in both.
            result[6] = new ZaldeTix.TDBXDataTypeDescription("decimal", 8, (long)38, "decimal({0}, {1})", "Precision,Scale", 38, 0, null, null, null, null, 212);
            // Named 'double precision' rather than 'float', matching the CASE mapping in the
            // column and parameter queries so that reported type names can be found in this array.
            result[7] = new ZaldeTix.TDBXDataTypeDescription("double precision", 7, (long)53, "double precision", null, -1, -1, null, null, null, null, 196);
            // image and text carry a size of 2147483647, Int32.MaxValue, and have no size
            // placeholder in their patterns.
            result[8] = new ZaldeTix.TDBXDataTypeDescription("image", 3, (long)2147483647, "image", null, -1, -1, "0x", null, null, null, 96);
            result[9] = new ZaldeTix.TDBXDataTypeDescription("int", 6, (long)10, "int", null, -1, -1, null, null, null, null, 212);
            result[10] = new ZaldeTix.TDBXDataTypeDescription("money", 8, (long)19, "money", null, -1, -1, null, null, null, null, 212);
            result[11] = new ZaldeTix.TDBXDataTypeDescription("numeric", 8, (long)38, "numeric({0}, {1})", "Precision,Scale", 38, 0, null, null, null, null, 213);
            // The unicode pairs use the prefix N' with a closing quote and allow 960 then 3960 in
            // their two rows, smaller limits than the single-byte types.
            result[12] = new ZaldeTix.TDBXDataTypeDescription("unichar", 26, (long)960, "unichar({0})", "Precision", -1, -1, "N\'", "\'", "12.04.9999", null, 4548);
            result[13] = new ZaldeTix.TDBXDataTypeDescription("unichar", 26, (long)3960, "unichar({0})", "Precision", -1, -1, "N\'", "\'", null, "12.05.0000", 4548);
            result[14] = new ZaldeTix.TDBXDataTypeDescription("univarchar", 26, (long)960, "univarchar({0})", "Precision", -1, -1, "N\'", "\'", "12.04.9999", null, 4544);
            result[15] = new ZaldeTix.TDBXDataTypeDescription("univarchar", 26, (long)3960, "univarchar({0})", "Precision", -1, -1, "N\'", "\'", null, "12.05.0000", 4544);
            result[16] = new ZaldeTix.TDBXDataTypeDescription("real", 27, (long)7, "real", null, -1, -1, null, null, null, null, 196);
            result[17] = new ZaldeTix.TDBXDataTypeDescription("smalldatetime", 24, (long)16, "smalldatetime", null, -1, -1, "{ts \'", "\'}", null, null, 452);
            result[18] = new ZaldeTix.TDBXDataTypeDescription("smallint", 5, (long)5, "smallint", null, -1, -1, null, null, null, null, 212);
            result[19] = new ZaldeTix.TDBXDataTypeDescription("smallmoney", 8, (long)10, "smallmoney", null, -1, -1, null, null, null, null, 212);
            // sysname has a fixed size of 30 and no placeholder, but is quoted like the other
            // character types.
            result[20] = new ZaldeTix.TDBXDataTypeDescription("sysname", 1, (long)30, "sysname", null, -1, -1, "\'", "\'", null, null, 456);
            result[21] = new ZaldeTix.TDBXDataTypeDescription("text", 1, (long)2147483647, "text", null, -1, -1, "\'", "\'", null, null, 96);
            // unitext has a single row with '15.00.0000' in the same argument where the larger row
            // of each pair carries '12.05.0000', and a size of 1073741823.
            result[22] = new ZaldeTix.TDBXDataTypeDescription("unitext", 26, (long)1073741823, "unitext", null, -1, -1, "\'", "\'", null, "15.00.0000", 4192);
            // timestamp uses the binary literal prefix '0x' with a size of 8.
            result[23] = new ZaldeTix.TDBXDataTypeDescription("timestamp", 9, (long)8, "timestamp", null, -1, -1, "0x", null, null, null, 132);
            result[24] = new ZaldeTix.TDBXDataTypeDescription("tinyint", 29, (long)3, "tinyint", null, -1, -1, null, null, null, null, 724);
            result[25] = new ZaldeTix.TDBXDataTypeDescription("varbinary", 15, (long)1960, "varbinary({0})", "Precision", -1, -1, "0x", null, "12.04.9999", null, 192);
            result[26] = new ZaldeTix.TDBXDataTypeDescription("varbinary", 15, (long)7960, "varbinary({0})", "Precision", -1, -1, "0x", null, null, "12.05.0000", 192);
            result[27] = new ZaldeTix.TDBXDataTypeDescription("varchar", 1, (long)1960, "varchar({0})", "Precision", -1, -1, "\'", "\'", "12.04.9999", null, 448);
            result[28] = new ZaldeTix.TDBXDataTypeDescription("varchar", 1, (long)7960, "varchar({0})", "Precision", -1, -1, "\'", "\'", null, "12.05.0000", 448);
            return result;
        }

        /// <summary>
        /// Builds a fresh 322-element array on each call; entries are lower-case words and indexes
        /// run without gaps from 0 to 321. Inserting a word means raising the array size and
        /// shifting every later index by one, or a slot is left null or an IndexOutOfRangeException
        /// is thrown.
        /// </summary>
        protected internal override string[] GetReservedWords() {
            string[] result;
            result = new string[322];
            // Entries run from "absolute" to "zone" in alphabetical order, which keeps a duplicate
            // easy to spot before adding one.
            result[0] = "absolute";
            result[1] = "action";
            result[2] = "add";
            result[3] = "all";
            result[4] = "allocate";
            result[5] = "alter";
            result[6] = "and";
            result[7] = "any";
            result[8] = "are";
            result[9] = "arith_overflow";
            result[10] = "as";
            result[11] = "asc";
            result[12] = "assertion";
            result[13] = "at";
            result[14] = "authorization";
            result[15] = "avg";
            result[16] = "begin";
            result[17] = "between";
            result[18] = "bit";
            result[19] = "bit_length";
            result[20] = "both";
            result[21] = "break";
            result[22] = "browse";
            result[23] = "bulk";
            result[24] = "by";
            result[25] = "cascade";
            result[26] = "cascaded";
            result[27] = "case";
            result[28] = "cast";
            result[29] = "catalog";
            result[30] = "char";
            result[31] = "char_convert";
            result[32] = "char_length";
            result[33] = "character";
            result[34] = "character_length";
            result[35] = "check";
            result[36] = "checkpoint";
            result[37] = "close";
            result[38] = "clustered";
            result[39] = "coalesce";
            result[40] = "collate";
            result[41] = "collation";
            result[42] = "column";
            result[43] = "commit";
            result[44] = "compute";
            result[45] = "confirm";
            result[46] = "connect";
            result[47] = "connection";
            result[48] = "constraint";
            result[49] = "constraints";
            result[50] = "continue";
            result[51] = "controlrow";
            result[52] = "convert";
            result[53] = "corresponding";
            result[54] = "count";
            result[55] = "create";
            result[56] = "cross";
            result[57] = "current";
            result[58] = "current_date";
            result[59] = "current_time";
            result[60] = "current_timestamp";
            result[61] = "current_user";
            result[62] = "cursor";
            result[63] = "database";
            result[64] = "date";
            result[65] = "day";
            result[66] = "dbcc";
            result[67] = "deallocate";
            result[68] = "dec";
            result[69] = "decimal";
            result[70] = "declare";
            result[71] = "default";
            result[72] = "deferrable";
            result[73] = "deferred";
            result[74] = "delete";
            result[75] = "desc";
            result[76] = "describe";
            result[77] = "descriptor";
            result[78] = "deterministic";
            result[79] = "diagnostics";
            result[80] = "disconnect";
            result[81] = "disk";
            result[82] = "distinct";
            result[83] = "domain";
            result[84] = "double";
            result[85] = "drop";
            result[86] = "dummy";
            result[87] = "dump";
            result[88] = "else";
            result[89] = "end";
            result[90] = "end-exec";
            // Words such as "trigger", "union" and "update" in this stretch appear both here and
            // in the queries above, where they are used as plain keywords.
            result[91] = "endtran";
            result[92] = "errlvl";
            result[93] = "errordata";
            result[94] = "errorexit";
            result[95] = "escape";
            result[96] = "except";
            result[97] = "exception";
            result[98] = "exclusive";
            result[99] = "exec";
            result[100] = "execute";
            result[101] = "exists";
            result[102] = "exit";
            result[103] = "exp_row_size";
            result[104] = "external";
            result[105] = "extract";
            result[106] = "false";
            result[107] = "fetch";
            result[108] = "fillfactor";
            result[109] = "first";
            result[110] = "float";
            result[111] = "for";
            result[112] = "foreign";
            result[113] = "found";
            result[114] = "from";
            result[115] = "full";
            result[116] = "func";
            result[117] = "get";
            result[118] = "global";
            result[119] = "go";
            result[120] = "goto";
            result[121] = "grant";
            result[122] = "group";
            result[123] = "having";
            result[124] = "holdlock";
            result[125] = "hour";
            result[126] = "identity";
            result[127] = "identity_gap";
            result[128] = "identity_insert";
            result[129] = "identity_start";
            result[130] = "if";
            result[131] = "immediate";
            result[132] = "in";
            result[133] = "index";
            result[134] = "indicator";
            result[135] = "initially";
            result[136] = "inner";
            result[137] = "inout";
            result[138] = "input";
            result[139] = "insensitive";
            result[140] = "insert";
            result[141] = "install";
            result[142] = "int";
            result[143] = "integer";
            result[144] = "intersect";
            result[145] = "interval";
            result[146] = "into";
            result[147] = "is";
            result[148] = "isolation";
            result[149] = "jar";
            result[150] = "join";
            result[151] = "key";
            result[152] = "kill";
            result[153] = "language";
            result[154] = "last";
            result[155] = "leading";
            result[156] = "left";
            result[157] = "level";
            result[158] = "like";
            result[159] = "lineno";
            result[160] = "load";
            result[161] = "local";
            result[162] = "lock";
            result[163] = "lower";
            result[164] = "match";
            result[165] = "max";
            result[166] = "max_rows_per_page";
            result[167] = "min";
            result[168] = "minute";
            result[169] = "mirror";
            result[170] = "mirrorexit";
            result[171] = "modify";
            result[172] = "module";
            result[173] = "month";
            result[174] = "names";
            result[175] = "national";
            result[176] = "natural";
            result[177] = "nchar";
            result[178] = "new";
            result[179] = "next";
            result[180] = "no";
            result[181] = "noholdlock";
            result[182] = "nonclustered";
            result[183] = "not";
            result[184] = "null";
            result[185] = "nullif";
            result[186] = "numeric";
            result[187] = "numeric_truncation";
            result[188] = "octet_length";
            result[189] = "of";
            result[190] = "off";
            result[191] = "offsets";
            result[192] = "on";
            result[193] = "once";
            result[194] = "online";
            result[195] = "only";
            result[196] = "open";
            result[197] = "option";
            result[198] = "or";
            result[199] = "order";
            result[200] = "out";
            result[201] = "outer";
            result[202] = "output";
            result[203] = "over";
            result[204] = "overlaps";
            result[205] = "pad";
            result[206] = "partial";
            result[207] = "partition";
            result[208] = "perm";
            result[209] = "permanent";
            result[210] = "plan";
            result[211] = "position";
            result[212] = "precision";
            result[213] = "prepare";
            result[214] = "preserve";
            result[215] = "primary";
            result[216] = "print";
            result[217] = "prior";
            result[218] = "privileges";
            result[219] = "proc";
            result[220] = "procedure";
            result[221] = "processexit";
            result[222] = "proxy_table";
            result[223] = "public";
            result[224] = "quiesce";
            result[225] = "raiserror";
            result[226] = "read";
            result[227] = "readpast";
            result[228] = "readtext";
            result[229] = "real";
            result[230] = "reconfigure";
            result[231] = "references remove";
            result[232] = "relative";
            result[233] = "reorg";
            result[234] = "replace";
            result[235] = "replication";
            result[236] = "reservepagegap";
            result[237] = "restrict";
            result[238] = "return";
            result[239] = "returns";
            result[240] = "revoke";
            result[241] = "right";
            result[242] = "role";
            result[243] = "rollback";
            result[244] = "rowcount";
            result[245] = "rows";
            result[246] = "rule";
            result[247] = "save";
            result[248] = "schema";
            result[249] = "scroll";
            result[250] = "second";
            result[251] = "section";
            result[252] = "select";
            result[253] = "session_user";
            result[254] = "set";
            result[255] = "setuser";
            result[256] = "shared";
            result[257] = "shutdown";
            result[258] = "size";
            result[259] = "smallint";
            result[260] = "some";
            result[261] = "space";
            result[262] = "sql";
            result[263] = "sqlcode";
            result[264] = "sqlerror";
            result[265] = "sqlstate";
            result[266] = "statistics";
            result[267] = "stringsize";
            result[268] = "stripe";
            result[269] = "substring";
            result[270] = "sum";
            result[271] = "syb_identity";
            result[272] = "syb_restree";
            result[273] = "syb_terminate";
            result[274] = "system_user";
            result[275] = "table";
            result[276] = "temp";
            result[277] = "temporary";
            result[278] = "textsize";
            result[279] = "then";
            result[280] = "time";
            result[281] = "timestamp";
            result[282] = "timezone_hour";
            result[283] = "timezone_minute";
            result[284] = "to";
            result[285] = "trailing";
            result[286] = "tran";
            result[287] = "transaction";
            result[288] = "translate";
            result[289] = "translation";
            result[290] = "trigger";
            result[291] = "trim";
            result[292] = "true";
            result[293] = "truncate";
            result[294] = "tsequal";
            result[295] = "union";
            result[296] = "unique";
            result[297] = "unknown";
            result[298] = "unpartition";
            result[299] = "update";
            result[300] = "upper";
            result[301] = "usage";
            result[302] = "use";
            result[303] = "user";
            result[304] = "user_option";
            result[305] = "using";
            result[306] = "value";
            result[307] = "values";
            result[308] = "varchar";
            result[309] = "varying";
            result[310] = "view";
            result[311] = "waitfor";
            result[312] = "when";
            result[313] = "whenever";
            result[314] = "where";
            result[315] = "while";
            result[316] = "with";
            result[317] = "work";
            result[318] = "write";
            result[319] = "writetext";
            result[320] = "year";
            // Last slot, index 321, which fills the array exactly; any new word beyond it needs
            // the size raised first.
            result[321] = "zone";
            return result;
        }
    }
}
