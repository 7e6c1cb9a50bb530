/*
 * Supplies the catalog metadata for one database dialect to the shared metadata framework, mostly
 * as SQL text that other code runs. The reader is a set of overrides: catalogs, column
 * constraints, synonyms and packages come back as row-less cursors, while schemas, tables, views,
 * columns, indexes, keys, procedures, users and roles each get a SELECT over the SYS catalog
 * tables. Named parameters such as :CATALOG_NAME are left for the caller to bind, and binding null
 * to one turns that filter off. The index and foreign-key getters read the inherited Version and
 * choose between two catalog layouts.
 */
using System;
using ZaldeTix.Common;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXSybaseASAMetaDataReader")]
    public partial class TDBXSybaseASAMetaDataReader: TDBXSybaseASACustomMetaDataReader
    {
        /// <summary>
        /// Runs no query; the caller gets a cursor with the standard catalog columns and zero rows,
        /// so code that reads it sees an empty result, not a null.
        /// </summary>
        public override TDBXTable FetchCatalogs()
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            Result = new TDBXEmptyTableCursor("Catalogs", Columns);
            return Result;
        }
        /// <summary>
        /// The three name arguments are ignored; any call returns the same empty cursor, built on
        /// the standard column-constraint layout.
        /// </summary>
        public override TDBXTable FetchColumnConstraints([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string TableName)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            Result = new TDBXEmptyTableCursor("ColumnConstraints", Columns);
            return Result;
        }
        /// <summary>
        /// The arguments are ignored; the result has the synonym columns and never holds a row,
        /// whatever names are passed.
        /// </summary>
        public override TDBXTable FetchSynonyms([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string SynonymName)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
            Result = new TDBXEmptyTableCursor("Synonyms", Columns);
            return Result;
        }
        /// <summary>
        /// Like the other package fetches, this gives an empty cursor with the package column set
        /// and does not touch the database.
        /// </summary>
        public override TDBXTable FetchPackages([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string PackageName)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            Result = new TDBXEmptyTableCursor("Packages", Columns);
            return Result;
        }
        /// <summary>
        /// All five filter arguments, the procedure type among them, are ignored; the cursor has
        /// the package-procedure columns and no rows.
        /// </summary>
        public override TDBXTable FetchPackageProcedures([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string PackageName, [System.Runtime.InteropServices.In]string ProcedureName, [System.Runtime.InteropServices.In]string ProcedureType)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedures", Columns);
            return Result;
        }
        /// <summary>
        /// Returns an empty cursor with the package-procedure-parameter columns; the filter
        /// arguments have no effect.
        /// </summary>
        public override TDBXTable FetchPackageProcedureParameters([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string PackageName, [System.Runtime.InteropServices.In]string ProcedureName, [System.Runtime.InteropServices.In]string ParameterName)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedureParameters", Columns);
            return Result;
        }
        /// <summary>
        /// Returns an empty cursor with the package-source columns; nothing is queried and the
        /// arguments are unused.
        /// </summary>
        public override TDBXTable FetchPackageSources([System.Runtime.InteropServices.In]string CatalogName, [System.Runtime.InteropServices.In]string SchemaName, [System.Runtime.InteropServices.In]string PackageName)
        {
            TDBXTable Result = null;
            TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            Result = new TDBXEmptyTableCursor("PackageSources", Columns);
            return Result;
        }
        /// <summary>
        /// Returns a fixed product-name string, independent of the connected server or Version.
        /// </summary>
        protected internal override string GetProductName()
        {
            string Result = "Adaptive Server Anywhere";
            return Result;
        }
        /// <summary>
        /// "BASE" is the TABLE_TYPE value that the tables query maps to 'TABLE'; the system-table
        /// getter below returns the same text.
        /// </summary>
        protected internal override string GetTableType()
        {
            string Result = "BASE";
            return Result;
        }
        /// <summary>
        /// "VIEW" is the second TABLE_TYPE value the tables query accepts; the system-view getter
        /// returns the same text.
        /// </summary>
        protected internal override string GetViewType()
        {
            string Result = "VIEW";
            return Result;
        }
        /// <summary>
        /// The same string as GetTableType; in the tables query, system and user tables are told
        /// apart by creator, not by TABLE_TYPE.
        /// </summary>
        protected internal override string GetSystemTableType()
        {
            string Result = "BASE";
            return Result;
        }
        /// <summary>
        /// Same text as GetViewType; system views are recognised by their creator in the tables
        /// query, not by a separate type value.
        /// </summary>
        protected internal override string GetSystemViewType()
        {
            string Result = "VIEW";
            return Result;
        }
        /// <summary>
        /// Both this and the upper-case getter below return true, so neither case is reported as
        /// the only one supported.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported()
        {
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Reports row-size setting as supported; the value is a constant and does not depend on
        /// Version.
        /// </summary>
        protected internal override bool IsSetRowSizeSupported()
        {
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Returns true as well, matching the lower-case getter above.
        /// </summary>
        protected internal override bool IsUpperCaseIdentifiersSupported()
        {
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Lists each user with RESOURCEAUTH='Y' as a schema, pairing it with DB_NAME() as the
        /// catalog; this query takes no parameters.
        /// </summary>
        protected internal override string GetSqlForSchemas()
        {
            string Result = "SELECT DB_NAME(), NAME FROM SYS.SYSUSERLIST WHERE RESOURCEAUTH='Y' ORDER BY 1, 2";
            return Result;
        }
        /// <summary>
        /// The fifth column joins an optional 'SYSTEM ' prefix with 'TABLE' or 'VIEW', e.g. a BASE
        /// table created by SYS yields 'SYSTEM TABLE' and a VIEW from another creator yields
        /// 'VIEW'. For rows whose creator is SYS or rs_systabgroup, TABLE_TYPE must equal
        /// :SYSTEM_TABLES or :SYSTEM_VIEWS; for all other rows it must equal :TABLES or :VIEWS.
        /// Binding a kind's parameter to a value that matches no TABLE_TYPE drops that kind.
        /// </summary>
        protected internal override string GetSqlForTables()
        {
            string Result = "SELECT DB_NAME(), USER_NAME(CREATOR), TABLE_NAME, CASE WHEN USER_NAME(CREATOR) = 'SYS' OR USER_NAME(CREATOR) = 'rs_systabgroup' THEN 'SYSTEM ' ELSE '' END || CASE TABLE_TYPE WHEN 'BASE' THEN 'TABLE' ELSE 'VIEW' END FROM SYS.SYSTABLE WHERE TABLE_TYPE IN ('BASE','VIEW') " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) " + "" + " AND (TABLE_TYPE=CASE WHEN USER_NAME(CREATOR) = 'SYS' OR USER_NAME(CREATOR) = 'rs_systabgroup' THEN :SYSTEM_TABLES ELSE :TABLES END OR" + " TABLE_TYPE=CASE WHEN USER_NAME(CREATOR) = 'SYS' OR USER_NAME(CREATOR) = 'rs_systabgroup' THEN :SYSTEM_VIEWS ELSE :VIEWS END) ORDER BY 1,2,3";
            return Result;
        }
        /// <summary>
        /// The schema filter compares VCREATOR, a name column, directly, where the other queries go
        /// through USER_NAME(CREATOR); the fourth column carries the view's definition text.
        /// </summary>
        protected internal override string GetSqlForViews()
        {
            string Result = "SELECT DB_NAME(), VCREATOR, VIEWNAME, VIEWTEXT FROM SYS.SYSVIEWS WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (VCREATOR = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (VIEWNAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 1,2,3";
            return Result;
        }
        /// <summary>
        /// A column whose DEFAULT is 'autoincrement' reports a NULL default and 1 in the eleventh
        /// column; any other default is passed through with 0 there. NULLS='Y' becomes 1, anything
        /// else 0. The trailing NULL fills a column this catalog does not provide, and sorting by
        /// COLUMN_ID keeps each table's columns in defined order.
        /// </summary>
        protected internal override string GetSqlForColumns()
        {
            string Result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, C.COLUMN_NAME, D.DOMAIN_NAME, C.WIDTH, C.SCALE, C.COLUMN_ID, CASE WHEN C.\"DEFAULT\" = 'autoincrement' THEN NULL ELSE C.\"DEFAULT\" END, CASE WHEN C.NULLS='Y' THEN 1 ELSE 0 END, CASE WHEN C.\"DEFAULT\"='autoincrement' THEN 1 ELSE 0 END, NULL " + "FROM SYS.SYSCOLUMN C" + ", SYS.SYSTABLE T" + ", SYS.SYSDOMAIN D" + " WHERE C.TABLE_ID=T.TABLE_ID AND C.DOMAIN_ID=D.DOMAIN_ID " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " ORDER BY 1,2,3,C.COLUMN_ID";
            return Result;
        }
        /// <summary>
        /// Version is read once as text for the branch test below.
        /// </summary>
        protected internal override string GetSqlForIndexes()
        {
            string Result = null;
            String VersionText = Version;
            // CompareStr compares Version as text against "10.00.0000"; a result of zero or more,
            // e.g. Version equal to "10.00.0000", picks the SYSIDX/SYSTAB query, which keeps
            // INDEX_CATEGORY 1 and 3 and sets the sixth column to 1 only for category 1. The other
            // branch reads SYSINDEX with 0 in the sixth column, then UNION ALLs one row per
            // CONSTRAINT_TYPE='P' constraint that uses the constraint name as the index name, with
            // 1,1 in the flag columns. In both, the seventh column is 1 for the listed UNIQUE
            // values.
            if (Elrevia.Delphi.Units.System.CompareStr(VersionText, "10.00.0000") >= 0) Result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, CASE I.INDEX_CATEGORY WHEN 1 THEN 1 ELSE 0 END, CASE WHEN I.\"UNIQUE\" IN (1,2) THEN 1 ELSE 0 END, 1 " + "FROM SYS.SYSIDX I JOIN SYS.SYSTAB T ON I.TABLE_ID=T.TABLE_ID LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON C.TABLE_OBJECT_ID=T.OBJECT_ID AND C.REF_OBJECT_ID=I.OBJECT_ID " + "WHERE I.TABLE_ID=T.TABLE_ID AND I.INDEX_CATEGORY IN (1,3) " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " ORDER BY 1,2,3,4"; else Result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, 0, CASE WHEN I.\"UNIQUE\" IN ('Y','U') THEN 1 ELSE 0 END, 1 " + "FROM SYS.SYSINDEX I LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON C.TABLE_ID=I.TABLE_ID AND C.INDEX_ID=I.INDEX_ID" + ", SYS.SYSTABLE T " + "WHERE I.TABLE_ID=T.TABLE_ID " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) " + "" + "UNION ALL " + "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, C.CONSTRAINT_NAME, C.CONSTRAINT_NAME, 1, 1, 1 " + "FROM SYS.SYSCONSTRAINT C" + ", SYS.SYSTABLE T " + "WHERE C.TABLE_ID=T.TABLE_ID AND C.CONSTRAINT_TYPE='P' " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " ORDER BY 1,2,3,4";
            return Result;
        }
        protected internal override string GetSqlForIndexColumns()
        {
            string Result = null;
            String VersionText = Version;
            // The same text test on Version chooses the catalog tables. Positions come from
            // IC.SEQUENCE+1, so a stored sequence of 0 is reported as 1. The older branch adds the
            // PKEY='Y' columns of each 'P' constraint, using COLUMN_ID as their position and 1 as
            // the eighth... no, as the seventh value. Sorting on column 6 keeps each index's
            // columns in position order.
            if (Elrevia.Delphi.Units.System.CompareStr(VersionText, "10.00.0000") >= 0) Result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.COLUMN_NAME, IC.SEQUENCE+1, CASE WHEN IC.\"ORDER\"='A' THEN 1 ELSE 0 END " + "FROM SYS.SYSIDXCOL IC, SYS.SYSIDX I, SYS.SYSTABCOL C, SYS.SYSTAB T WHERE IC.TABLE_ID=I.TABLE_ID AND IC.INDEX_ID=I.INDEX_ID AND IC.TABLE_ID=T.TABLE_ID AND " + "C.COLUMN_ID=IC.COLUMN_ID AND C.TABLE_ID=T.TABLE_ID " + "" + " AND I.INDEX_CATEGORY IN (1,3) " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " AND (I.INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL))" + "" + " ORDER BY 1,2,3,4,6"; else Result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.COLUMN_NAME, IC.SEQUENCE+1, CASE WHEN IC.\"ORDER\"='A' THEN 1 ELSE 0 END " + "FROM SYS.SYSIXCOL IC, SYS.SYSINDEX I" + ", SYS.SYSCOLUMN C, SYS.SYSTABLE T " + "WHERE IC.TABLE_ID=I.TABLE_ID AND IC.INDEX_ID=I.INDEX_ID AND IC.TABLE_ID=T.TABLE_ID AND " + "C.COLUMN_ID=IC.COLUMN_ID AND C.TABLE_ID=T.TABLE_ID " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " AND (I.INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) " + "" + "UNION ALL " + "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, SC.CONSTRAINT_NAME, C.COLUMN_NAME, C.COLUMN_ID, 1 " + "FROM SYS.SYSCOLUMN C, SYS.SYSTABLE T, SYS.SYSCONSTRAINT SC WHERE C.TABLE_ID=T.TABLE_ID AND T.TABLE_ID=SC.TABLE_ID AND SC.CONSTRAINT_TYPE='P' AND C.PKEY='Y' " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " AND (SC.CONSTRAINT_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1,2,3,4,6";
            return Result;
        }
        protected internal override string GetSqlForForeignKeys()
        {
            string Result = null;
            String VersionText = Version;
            // Since SYSCONSTRAINT is left-joined, a key with no matching constraint row is named
            // after its foreign index: COALESCE picks CONSTRAINT_NAME when present, else
            // INDEX_NAME. Below "10.00.0000" by text comparison, the key name is FK.ROLE instead.
            // Both branches return four columns in the same order.
            if (Elrevia.Delphi.Units.System.CompareStr(VersionText, "10.00.0000") >= 0) Result = "SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, COALESCE(FKC.CONSTRAINT_NAME,FI.INDEX_NAME) " + "FROM " + "SYS.SYSFKEY FK " + "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " + "  JOIN SYS.SYSIDX FI ON FK.FOREIGN_TABLE_ID=FI.TABLE_ID AND FK.FOREIGN_INDEX_ID=FI.INDEX_ID " + "  LEFT JOIN SYS.SYSCONSTRAINT FKC ON FT.OBJECT_ID=FKC.TABLE_OBJECT_ID AND FI.OBJECT_ID=FKC.REF_OBJECT_ID" + " WHERE" + " (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " ORDER BY 1,2,3,4"; else Result = "SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, FK.ROLE " + "FROM SYS.SYSFOREIGNKEY FK" + ", SYS.SYSTABLE FT" + " WHERE FK.FOREIGN_TABLE_ID=FT.TABLE_ID " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " ORDER BY 1,2,3,4";
            return Result;
        }
        protected internal override string GetSqlForForeignKeyColumns()
        {
            string Result = null;
            String VersionText = Version;
            // In the newer branch each foreign-index column is paired with the primary-index
            // column at the same SEQUENCE, so the first key column matches the first referenced
            // column. Key names on both sides fall back from constraint name to index name. The
            // older branch joins SYSFKCOL pairs directly, takes the position from IC.SEQUENCE+1
            // or, when no index column matches, from PC.COLUMN_ID, and adds I.INDEX_ID as a
            // twelfth column. Both sort by column 11, the position.
            if (Elrevia.Delphi.Units.System.CompareStr(VersionText, "10.00.0000") >= 0) Result = "SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, COALESCE(FKC.CONSTRAINT_NAME,FI.INDEX_NAME), FC.COLUMN_NAME, DB_NAME(), USER_NAME(PT.CREATOR), PT.TABLE_NAME, COALESCE(PKC.CONSTRAINT_NAME,PI.INDEX_NAME), PC.COLUMN_NAME, FIC.SEQUENCE+1 " + "FROM " + "SYS.SYSFKEY FK " + "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " + "  JOIN SYS.SYSTABLE PT ON FK.PRIMARY_TABLE_ID=PT.TABLE_ID " + "  JOIN SYS.SYSIDX FI ON FK.FOREIGN_TABLE_ID=FI.TABLE_ID AND FK.FOREIGN_INDEX_ID=FI.INDEX_ID " + "  JOIN SYS.SYSIDX PI ON FK.PRIMARY_TABLE_ID=PI.TABLE_ID AND FK.PRIMARY_INDEX_ID=PI.INDEX_ID " + "  JOIN SYS.SYSIDXCOL FIC ON FI.TABLE_ID=FIC.TABLE_ID AND FI.INDEX_ID=FIC.INDEX_ID " + "  JOIN SYS.SYSIDXCOL PIC ON PI.TABLE_ID=PIC.TABLE_ID AND PI.INDEX_ID=PIC.INDEX_ID AND PIC.SEQUENCE=FIC.SEQUENCE " + "  JOIN SYS.SYSCOLUMN FC ON FIC.TABLE_ID=FC.TABLE_ID AND FIC.COLUMN_ID=FC.COLUMN_ID " + "  JOIN SYS.SYSCOLUMN PC ON PIC.TABLE_ID=PC.TABLE_ID AND PIC.COLUMN_ID=PC.COLUMN_ID " + "  LEFT JOIN SYS.SYSCONSTRAINT FKC ON FT.OBJECT_ID=FKC.TABLE_OBJECT_ID AND FI.OBJECT_ID=FKC.REF_OBJECT_ID" + "  LEFT JOIN SYS.SYSCONSTRAINT PKC ON PT.OBJECT_ID=PKC.TABLE_OBJECT_ID AND PI.OBJECT_ID=PKC.REF_OBJECT_ID " + "WHERE" + " (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " AND (COALESCE(FKC.CONSTRAINT_NAME,FI.INDEX_NAME) = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " + " AND " + " (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (USER_NAME(PT.CREATOR) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL))" + "" + " AND (PT.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL))" + "" + " AND (COALESCE(PKC.CONSTRAINT_NAME,PI.INDEX_NAME) = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) " + "" + "ORDER BY 1,2,3,4,11"; else Result = "SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, FK.ROLE, FC.COLUMN_NAME, DB_NAME(), USER_NAME(PT.CREATOR), PT.TABLE_NAME, COALESCE(I.INDEX_NAME,C.CONSTRAINT_NAME), PC.COLUMN_NAME, COALESCE(IC.SEQUENCE+1,PC.COLUMN_ID), I.INDEX_ID " + "FROM SYS.SYSFKCOL FKC " + "  JOIN SYS.SYSFOREIGNKEY FK ON FKC.FOREIGN_TABLE_ID=FK.FOREIGN_TABLE_ID AND FKC.FOREIGN_KEY_ID=FK.FOREIGN_KEY_ID " + "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " + "  JOIN SYS.SYSCOLUMN FC ON FT.TABLE_ID=FC.TABLE_ID AND FKC.FOREIGN_COLUMN_ID=FC.COLUMN_ID " + "  JOIN SYS.SYSTABLE PT ON FK.PRIMARY_TABLE_ID=PT.TABLE_ID " + "  JOIN SYS.SYSCOLUMN PC ON PT.TABLE_ID=PC.TABLE_ID AND FKC.PRIMARY_COLUMN_ID=PC.COLUMN_ID " + "  LEFT OUTER JOIN SYS.SYSIXCOL IC ON FK.PRIMARY_TABLE_ID=IC.TABLE_ID AND FK.PRIMARY_INDEX_ID=IC.INDEX_ID AND PC.COLUMN_ID=IC.COLUMN_ID " + "  LEFT OUTER JOIN SYS.SYSINDEX I ON FK.PRIMARY_TABLE_ID=I.TABLE_ID AND FK.PRIMARY_INDEX_ID=I.INDEX_ID " + "  LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON FK.PRIMARY_TABLE_ID=C.TABLE_ID AND C.CONSTRAINT_TYPE='P' " + "WHERE" + " (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" + "" + " AND (FK.ROLE = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " + " AND " + " (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (USER_NAME(PT.CREATOR) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL))" + "" + " AND (PT.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL))" + "" + " AND (COALESCE(I.INDEX_NAME,C.CONSTRAINT_NAME) = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) " + "" + "ORDER BY 1,2,3,4,11";
            return Result;
        }
        protected internal override string GetSqlForProcedures()
        {
            // Each row is typed with the literal 'PROCEDURE', so :PROCEDURE_TYPE only lets rows
            // through when it is null or exactly 'PROCEDURE'; any other value returns no rows.
            string Result = "SELECT DB_NAME(), USER_NAME(CREATOR), PROC_NAME, 'PROCEDURE' FROM SYS.SYSPROCEDURE" + " WHERE" + " (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + "" + " AND ('PROCEDURE' = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 1,2,3";
            return Result;
        }
        protected internal override string GetSqlForProcedureSources()
        {
            // Returns PROC_DEFN as the source text and a NULL sixth column; unlike the procedures
            // query it has no procedure-type filter.
            string Result = "SELECT DB_NAME(), USER_NAME(CREATOR), PROC_NAME, 'PROCEDURE', PROC_DEFN, NULL FROM SYS.SYSPROCEDURE" + " WHERE" + " (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 1,2,3";
            return Result;
        }
        protected internal override string GetSqlForProcedureParameters()
        {
            // The mode is decided in CASE order: PARM_TYPE>0 wins first and gives 'RESULT';
            // otherwise in and out both 'Y' give 'INOUT', out only gives 'OUT', and everything
            // else 'IN'. E.g. PARM_TYPE 0 with PARM_MODE_IN='Y' and PARM_MODE_OUT='N' falls
            // through to 'IN'. The last column is the constant 1, and sorting by PARM_ID keeps
            // parameters in declared order.
            string Result = "SELECT DB_NAME(), USER_NAME(P.CREATOR), P.PROC_NAME, C.PARM_NAME, CASE WHEN PARM_TYPE>0 THEN 'RESULT' WHEN PARM_MODE_IN='Y' AND PARM_MODE_OUT='Y' THEN 'INOUT' WHEN PARM_MODE_OUT='Y' THEN 'OUT' ELSE 'IN' END, D.DOMAIN_NAME, C.WIDTH, C.SCALE, C.PARM_ID, C.\"DEFAULT\", 1 " + "FROM SYS.SYSPROCEDURE P" + ", SYS.SYSPROCPARM C" + ", SYS.SYSDOMAIN D " + "WHERE P.PROC_ID = C.PROC_ID AND C.DOMAIN_ID=D.DOMAIN_ID " + " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(P.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" + "" + " AND (P.PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" + "" + " AND (C.PARM_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL))" + "" + " ORDER BY 1,2,3,C.PARM_ID";
            return Result;
        }
        protected internal override string GetSqlForUsers()
        {
            // Entries with USER_GROUP='N' are users; the roles query below takes the 'Y' entries,
            // so the two lists never overlap.
            string Result = "SELECT NAME FROM SYS.SYSUSERLIST WHERE USER_GROUP='N' ORDER BY 1";
            return Result;
        }
        protected internal override string GetSqlForRoles()
        {
            // Groups are reported as roles, with the built-in PUBLIC group left out.
            string Result = "SELECT NAME FROM SYS.SYSUSERLIST WHERE USER_GROUP='Y' AND NAME <> 'PUBLIC' ORDER BY 1";
            return Result;
        }
        /// <summary>
        /// Builds a fixed 23-entry table; the numeric codes and trailing flag values are passed
        /// through unchanged. Where a format string has {0} and {1}, the following argument names
        /// the matching parameters in the same order, e.g. "Precision,Scale" for decimal. Adding a
        /// type means growing the array size too, or the new index will be out of range.
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions()
        {
            TDBXDataTypeDescription[] Result = new TDBXDataTypeDescription[23];
            Result[0] = new TDBXDataTypeDescription("bigint", 18, 19L, "bigint", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 212);
            Result[1] = new TDBXDataTypeDescription("binary", 9, 32767L, "binary({0})", "Precision", -1, -1, "0x", (string)null, (string)null, (string)null, 196);
            Result[2] = new TDBXDataTypeDescription("bit", 4, 1L, "bit", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 132);
            // IsCharUnicode switches char, long varchar and varchar between two descriptions with
            // different type code, maximum length and flags, e.g. 8191 against 32767 for char; the
            // n-prefixed types stay the same either way.
            if (IsCharUnicode) Result[3] = new TDBXDataTypeDescription("char", 26, 8191L, "char({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 4556);
             else Result[3] = new TDBXDataTypeDescription("char", 1, 32767L, "char({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 460);
            // nchar, long nvarchar and nvarchar are the only entries passing "10.00.0000", the
            // same text the SQL getters compare Version against.
            Result[4] = new TDBXDataTypeDescription("nchar", 26, 8191L, "nchar({0})", "Precision", -1, -1, "'", "'", (string)null, "10.00.0000", 4556);
            Result[5] = new TDBXDataTypeDescription("date", 2, 4L, "date", (string)null, -1, -1, "'", "'", (string)null, (string)null, 198);
            // decimal and numeric are the only entries that fill the two integer arguments, with
            // 38 and 0, and they match except for the last flag value.
            Result[6] = new TDBXDataTypeDescription("decimal", 8, 38L, "decimal({0}, {1})", "Precision,Scale", 38, 0, (string)null, (string)null, (string)null, (string)null, 212);
            Result[7] = new TDBXDataTypeDescription("double", 7, 53L, "double", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 198);
            Result[8] = new TDBXDataTypeDescription("float", 27, 48L, "float({0})", "Precision", -1, -1, (string)null, (string)null, (string)null, (string)null, 196);
            Result[9] = new TDBXDataTypeDescription("integer", 6, 10L, "integer", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 212);
            Result[10] = new TDBXDataTypeDescription("long binary", 3, 2147483647L, "long binary", (string)null, -1, -1, "0x", (string)null, (string)null, (string)null, 224);
            if (IsCharUnicode) Result[11] = new TDBXDataTypeDescription("long varchar", 26, 2147483647L, "long varchar", (string)null, -1, -1, "0x", (string)null, (string)null, (string)null, 4576);
             else Result[11] = new TDBXDataTypeDescription("long varchar", 1, 2147483647L, "long varchar", (string)null, -1, -1, "0x", (string)null, (string)null, (string)null, 480);
            Result[12] = new TDBXDataTypeDescription("long nvarchar", 26, 2147483647L, "long nvarchar", (string)null, -1, -1, "0x", (string)null, (string)null, "10.00.0000", 4576);
            Result[13] = new TDBXDataTypeDescription("numeric", 8, 38L, "numeric({0}, {1})", "Precision,Scale", 38, 0, (string)null, (string)null, (string)null, (string)null, 213);
            Result[14] = new TDBXDataTypeDescription("smallint", 5, 5L, "smallint", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 212);
            Result[15] = new TDBXDataTypeDescription("time", 10, 8L, "time", (string)null, -1, -1, "'", "'", (string)null, (string)null, 198);
            Result[16] = new TDBXDataTypeDescription("timestamp", 24, 8L, "timestamp", (string)null, -1, -1, "'", "'", (string)null, (string)null, 452);
            Result[17] = new TDBXDataTypeDescription("tinyint", 29, 1L, "tinyint", (string)null, -1, -1, (string)null, (string)null, (string)null, (string)null, 724);
            Result[18] = new TDBXDataTypeDescription("varbinary", 15, 32767L, "varbinary({0})", "Precision", -1, -1, "0x", (string)null, (string)null, (string)null, 192);
            if (IsCharUnicode) Result[19] = new TDBXDataTypeDescription("varchar", 26, 8191L, "varchar({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 4544);
             else Result[19] = new TDBXDataTypeDescription("varchar", 1, 32767L, "varchar({0})", "Precision", -1, -1, "'", "'", (string)null, (string)null, 448);
            Result[20] = new TDBXDataTypeDescription("nvarchar", 26, 8191L, "nvarchar({0})", "Precision", -1, -1, "'", "'", (string)null, "10.00.0000", 4544);
            Result[21] = new TDBXDataTypeDescription("xml", 26, 2147483647L, "xml", (string)null, -1, -1, "0x", (string)null, (string)null, (string)null, 480);
            // This entry wraps literals in "{ts '" and "'}" rather than plain quotes, and its
            // format puts the {0} precision ahead of WITH TIME ZONE inside the parentheses.
            Result[22] = new TDBXDataTypeDescription("TIMESTAMP WITH TIME ZONE", 36, 34L, "TIMESTAMP({0} WITH TIME ZONE)", "Precision", -1, -1, "{ts '", "'}", (string)null, (string)null, 2244);
            return Result;
        }
        /// <summary>
        /// Returns 223 lowercase words in alphabetical order. The array size has to equal the
        /// number of assignments: a missing entry stays null, and an extra index throws. Words such
        /// as index_lparen and with_rollup are kept exactly as written.
        /// </summary>
        protected internal override string[] GetReservedWords()
        {
            string[] Result = new string[223];
            Result[0] = "add";
            Result[1] = "all";
            Result[2] = "alter";
            Result[3] = "and";
            Result[4] = "any";
            Result[5] = "as";
            Result[6] = "asc";
            Result[7] = "backup";
            Result[8] = "begin";
            Result[9] = "between";
            Result[10] = "bigint";
            Result[11] = "binary";
            Result[12] = "bit";
            Result[13] = "bottom";
            Result[14] = "break";
            Result[15] = "by";
            Result[16] = "call";
            Result[17] = "capability";
            Result[18] = "cascade";
            Result[19] = "case";
            Result[20] = "cast";
            Result[21] = "char";
            Result[22] = "char_convert";
            Result[23] = "character";
            Result[24] = "check";
            Result[25] = "checkpoint";
            Result[26] = "close";
            Result[27] = "comment";
            Result[28] = "commit";
            Result[29] = "connect";
            Result[30] = "constraint";
            Result[31] = "contains";
            Result[32] = "continue";
            Result[33] = "convert";
            Result[34] = "create";
            Result[35] = "cross";
            Result[36] = "cube";
            Result[37] = "current";
            Result[38] = "current_timestamp";
            Result[39] = "current_user";
            Result[40] = "cursor";
            Result[41] = "date";
            Result[42] = "dbspace";
            Result[43] = "deallocate";
            Result[44] = "dec";
            Result[45] = "decimal";
            Result[46] = "declare";
            Result[47] = "default";
            Result[48] = "delete";
            Result[49] = "deleting";
            Result[50] = "desc";
            Result[51] = "distinct";
            Result[52] = "do";
            Result[53] = "double";
            Result[54] = "drop";
            Result[55] = "dynamic";
            Result[56] = "else";
            Result[57] = "elseif";
            Result[58] = "encrypted";
            Result[59] = "end";
            Result[60] = "endif";
            Result[61] = "escape";
            Result[62] = "except";
            Result[63] = "exception";
            Result[64] = "exec";
            Result[65] = "execute";
            Result[66] = "existing";
            Result[67] = "exists";
            Result[68] = "externlogin";
            Result[69] = "fetch";
            Result[70] = "first";
            Result[71] = "float";
            Result[72] = "for";
            Result[73] = "force";
            Result[74] = "foreign";
            Result[75] = "forward";
            Result[76] = "from";
            Result[77] = "full";
            Result[78] = "goto";
            Result[79] = "grant";
            Result[80] = "group";
            Result[81] = "having";
            Result[82] = "holdlock";
            Result[83] = "identified";
            Result[84] = "if";
            Result[85] = "in";
            Result[86] = "index";
            Result[87] = "index_lparen";
            Result[88] = "inner";
            Result[89] = "inout";
            Result[90] = "insensitive";
            Result[91] = "insert";
            Result[92] = "inserting";
            Result[93] = "install";
            Result[94] = "instead";
            Result[95] = "int";
            Result[96] = "integer";
            Result[97] = "integrated";
            Result[98] = "intersect";
            Result[99] = "into";
            Result[100] = "iq";
            Result[101] = "is";
            Result[102] = "isolation";
            Result[103] = "join";
            Result[104] = "key";
            Result[105] = "lateral";
            Result[106] = "left";
            Result[107] = "like";
            Result[108] = "lock";
            Result[109] = "login";
            Result[110] = "long";
            Result[111] = "match";
            Result[112] = "membership";
            Result[113] = "message";
            Result[114] = "mode";
            Result[115] = "modify";
            Result[116] = "natural";
            Result[117] = "new";
            Result[118] = "no";
            Result[119] = "noholdlock";
            Result[120] = "not";
            Result[121] = "notify";
            Result[122] = "null";
            Result[123] = "numeric";
            Result[124] = "of";
            Result[125] = "off";
            Result[126] = "on";
            Result[127] = "open";
            Result[128] = "option";
            Result[129] = "options";
            Result[130] = "or";
            Result[131] = "order";
            Result[132] = "others";
            Result[133] = "out";
            Result[134] = "outer";
            Result[135] = "over";
            Result[136] = "passthrough";
            Result[137] = "precision";
            Result[138] = "prepare";
            Result[139] = "primary";
            Result[140] = "print";
            Result[141] = "privileges";
            Result[142] = "proc";
            Result[143] = "procedure";
            Result[144] = "publication";
            Result[145] = "raiserror";
            Result[146] = "readtext";
            Result[147] = "real";
            Result[148] = "reference";
            Result[149] = "references";
            Result[150] = "release";
            Result[151] = "remote";
            Result[152] = "remove";
            Result[153] = "rename";
            Result[154] = "reorganize";
            Result[155] = "resource";
            Result[156] = "restore";
            Result[157] = "restrict";
            Result[158] = "return";
            Result[159] = "revoke";
            Result[160] = "right";
            Result[161] = "rollback";
            Result[162] = "rollup";
            Result[163] = "save";
            Result[164] = "savepoint";
            Result[165] = "scroll";
            Result[166] = "select";
            Result[167] = "sensitive";
            Result[168] = "session";
            Result[169] = "set";
            Result[170] = "setuser";
            Result[171] = "share";
            Result[172] = "smallint";
            Result[173] = "some";
            Result[174] = "sqlcode";
            Result[175] = "sqlstate";
            Result[176] = "start";
            Result[177] = "stop";
            Result[178] = "subtrans";
            Result[179] = "subtransaction";
            Result[180] = "synchronize";
            Result[181] = "syntax_error";
            Result[182] = "table";
            Result[183] = "temporary";
            Result[184] = "then";
            Result[185] = "time";
            Result[186] = "timestamp";
            Result[187] = "tinyint";
            Result[188] = "to";
            Result[189] = "top";
            Result[190] = "tran";
            Result[191] = "trigger";
            Result[192] = "truncate";
            Result[193] = "tsequal";
            Result[194] = "unbounded";
            Result[195] = "union";
            Result[196] = "unique";
            Result[197] = "unknown";
            Result[198] = "unsigned";
            Result[199] = "update";
            Result[200] = "updating";
            Result[201] = "user";
            Result[202] = "using";
            Result[203] = "validate";
            Result[204] = "values";
            Result[205] = "varbinary";
            Result[206] = "varchar";
            Result[207] = "variable";
            Result[208] = "varying";
            Result[209] = "view";
            Result[210] = "wait";
            Result[211] = "waitfor";
            Result[212] = "when";
            Result[213] = "where";
            Result[214] = "while";
            Result[215] = "window";
            Result[216] = "with";
            Result[217] = "with_cube";
            Result[218] = "with_lparen";
            Result[219] = "with_rollup";
            Result[220] = "within";
            Result[221] = "work";
            Result[222] = "writetext";
            return Result;
        }
        /// <summary>
        /// RunClassConstructor makes the runtime run the static constructor of the named
        /// ZaldeTix.Units type, at most once per type, before any static or instance member of this
        /// class is used.
        /// </summary>
        static TDBXSybaseASAMetaDataReader()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
        }
    }
}
