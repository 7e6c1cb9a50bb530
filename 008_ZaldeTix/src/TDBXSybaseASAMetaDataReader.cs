/*
 * Supplies the catalog-query side of a metadata reader: overrides on
 * TDBXSybaseASACustomMetaDataReader return fixed SQL text, fixed type-name strings, a table of
 * data type descriptions and a reserved-word list. Every SQL getter filters through named
 * parameters written as "(column = :P OR (:P IS NULL))", so a null parameter switches that filter
 * off and a value keeps only exact matches. The index, index-column, foreign-key and
 * foreign-key-column getters read the inherited Version string and pick one of two query shapes by
 * comparing it with "10.00.0000". The collection types the server catalog is not queried for
 * (catalogs, column constraints, synonyms and the package collections) come back as
 * TDBXEmptyTableCursor objects built over the standard column layout, and their name arguments are
 * not read.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.VclDbRtl;
    using Elrevia.VclRtl;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TUnitName(@"ZaldeTix.DBXSybaseASAMetaDataReader")]
    public class TDBXSybaseASAMetaDataReader : TDBXSybaseASACustomMetaDataReader {
        
        /// <summary>
        /// Forces the class constructor of Units.DBXSybaseASAMetaDataReader to run before this
        /// type's members are first used, so anything that unit sets up statically is in place.
        /// </summary>
        static TDBXSybaseASAMetaDataReader() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.DBXSybaseASAMetaDataReader).TypeHandle);
        }
        
        /// <summary>
        /// Builds the result from the descriptors that CreateCatalogsColumns returns, so the
        /// columns are the standard Catalogs layout; no SQL is run here.
        /// </summary>
        public override TDBXTableStorage FetchCatalogs() {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(2, @"Catalogs", LColumns);
            return result;
        }
        
        /// <summary>
        /// The three name arguments are never read; the cursor is built only from the descriptors
        /// returned by CreateColumnConstraintsColumns.
        /// </summary>
        public override TDBXTableStorage FetchColumnConstraints(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string TableName) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(8, @"ColumnConstraints", LColumns);
            return result;
        }
        
        /// <summary>
        /// Same pattern as FetchColumnConstraints: the name arguments are ignored and the cursor is
        /// labelled "Synonyms" over the standard synonym column layout.
        /// </summary>
        public override TDBXTableStorage FetchSynonyms(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string SynonymName) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(6, @"Synonyms", LColumns);
            return result;
        }
        
        /// <summary>
        /// Package lookups do not query the server; this and the next three methods each pair a
        /// different collection name and numeric argument with the matching column set.
        /// </summary>
        public override TDBXTableStorage FetchPackages(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string PackageName) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(16, @"Packages", LColumns);
            return result;
        }
        
        /// <summary>
        /// ProcedureType and the other filters are accepted only to satisfy the override signature.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedures(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string PackageName, 
                    [In] string ProcedureName, 
                    [In] string ProcedureType) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(17, @"PackageProcedures", LColumns);
            return result;
        }
        
        /// <summary>
        /// Returns the PackageProcedureParameters layout with no query behind it, whatever names
        /// are passed.
        /// </summary>
        public override TDBXTableStorage FetchPackageProcedureParameters(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string PackageName, 
                    [In] string ProcedureName, 
                    [In] string ParameterName) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(18, @"PackageProcedureParameters", LColumns);
            return result;
        }
        
        /// <summary>
        /// The last of the package overrides; like the others it ignores all three name arguments.
        /// </summary>
        public override TDBXTableStorage FetchPackageSources(
                    [In] string CatalogName, 
                    [In] string SchemaName, 
                    [In] string PackageName) {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] LColumns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            result = new TDBXBaseMetaDataReader.TDBXEmptyTableCursor(19, @"PackageSources", LColumns);
            return result;
        }
        
        /// <summary>
        /// Returns a fixed product-name literal rather than reading it from the connection.
        /// </summary>
        protected internal override string GetProductName() {
            string result = @"Adaptive Server Anywhere";
            return result;
        }
        
        /// <summary>
        /// "BASE" and "VIEW" are the two TABLE_TYPE values that the tables query below keeps, and
        /// the system variants reuse the same two strings.
        /// </summary>
        protected internal override string GetTableType() {
            string result = @"BASE";
            return result;
        }
        
        protected internal override string GetViewType() {
            string result = @"VIEW";
            return result;
        }
        
        /// <summary>
        /// User and system tables share the "BASE" value; the tables query tells them apart by
        /// owner, not by TABLE_TYPE.
        /// </summary>
        protected internal override string GetSystemTableType() {
            string result = @"BASE";
            return result;
        }
        
        protected internal override string GetSystemViewType() {
            string result = @"VIEW";
            return result;
        }
        
        /// <summary>
        /// Both case flags report true, so neither lower-case nor upper-case identifiers are marked
        /// as unsupported.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported() {
            bool result = true;
            return result;
        }
        
        protected internal override bool IsUpperCaseIdentifiersSupported() {
            bool result = true;
            return result;
        }
        
        /// <summary>
        /// Lists, for the current database name, each user whose RESOURCEAUTH is 'Y'; this query
        /// takes no parameters.
        /// </summary>
        protected internal override string GetSqlForSchemas() {
            string result = @"SELECT DB_NAME(), NAME FROM SYS.SYSUSERLIST"+
            " WHERE RESOURCEAUTH=\'Y\'" +
            " ORDER BY 1, 2";
            return result;
        }
        
        /// <summary>
        /// Builds the type column by concatenation: an owner of 'SYS' or 'rs_systabgroup' adds the
        /// prefix 'SYSTEM ', and TABLE_TYPE 'BASE' adds 'TABLE' while any other kept type adds
        /// 'VIEW'. For example, a SYS-owned BASE table yields 'SYSTEM TABLE'. The final filter
        /// checks TABLE_TYPE against :SYSTEM_TABLES or :SYSTEM_VIEWS for those two owners and
        /// against :TABLES or :VIEWS for all others. If every type parameter is null, neither
        /// comparison is true and no rows pass.
        /// </summary>
        protected internal override string GetSqlForTables() {
            string result = @"SELECT DB_NAME(), USER_NAME(CREATOR), TABLE_NAME, " +
            "CASE WHEN USER_NAME(CREATOR) = \'SYS\' OR USER_NAME(CREATOR) = \'rs_systa" +
            "bgroup\' THEN \'SYSTEM \' ELSE \'\' END || CASE TABLE_TYPE WHEN \'BASE\' THEN" +
            " \'TABLE\' ELSE \'VIEW\' END FROM SYS.SYSTABLE" +
            " WHERE TABLE_TYPE IN (\'BASE\',\'VIEW\') " +
            " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
            " AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" +
            " AND (TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) " +
            " AND (TABLE_TYPE=CASE WHEN USER_NAME(CREATOR) = \'SYS\' OR USER_NAME(CREATO" +
            "R) = \'rs_systabgroup\' THEN :SYSTEM_TABLES ELSE :TABLES END OR TABLE_TYPE=C" +
            "ASE WHEN USER_NAME(CREATOR) = \'SYS\' OR USER_NAME(CREATOR) = \'rs_systabgrou" +
            "p\' THEN :SYSTEM_VIEWS ELSE :VIEWS END)" +
            " ORDER BY 1,2,3";
            return result;
        }
        
        /// <summary>
        /// Reads SYS.SYSVIEWS directly and returns VIEWTEXT as the fourth column; the owner filter
        /// compares VCREATOR directly with :SCHEMA_NAME instead of going through USER_NAME.
        /// </summary>
        protected internal override string GetSqlForViews() {
            string result = @"SELECT DB_NAME(), VCREATOR, VIEWNAME, VIEWTEXT" +
            " FROM SYS.SYSVIEWS" +
            " WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL))" +
            " AND (VCREATOR = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL))" +
            " AND (VIEWNAME = :VIEW_NAME OR (:VIEW_NAME IS NULL))" +
            " ORDER BY 1,2,3";
            return result;
        }
        
        /// <summary>
        /// A column whose DEFAULT is 'autoincrement' reports a NULL default and an autoincrement
        /// flag of 1; every other default is passed through with flag 0. NULLS 'Y' becomes 1 and
        /// anything else becomes 0. The trailing column is always NULL, and rows are ordered by
        /// COLUMN_ID within each table.
        /// </summary>
        protected internal override string GetSqlForColumns() {
            string result = @"SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, C.COLUMN_NAME, " +
            "D.DOMAIN_NAME, C.WIDTH, C.SCALE, C.COLUMN_ID, CASE WHEN C.\"DEFAULT\" = \'autoi" +
            "ncrement\' THEN NULL ELSE C.\"DEFAULT\" END, CASE WHEN C.NULLS=\'Y\' THEN 1 ELS" +
            "E 0 END, CASE WHEN C.\"DEFAULT\"=\'autoincrement\' THEN 1 ELSE 0 END, NULL" +
            " FROM SYS.SYSCOLUMN C, SYS.SYSTABLE T, SYS.SYSDOMAIN D" +
            " WHERE C.TABLE_ID=T.TABLE_ID AND C.DOMAIN_ID=D.DOMAIN_ID " +
            " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
            " ORDER BY 1,2,3,C.COLUMN_ID";
            return result;
        }
        
        /// <summary>
        /// Both SQL shapes return eight columns in the same order, so callers reading by position
        /// see the same layout whichever branch runs.
        /// </summary>
        protected internal override string GetSqlForIndexes() {
            string result;
            string LVersion = this.@Version;
            // WStrCmp compares the two version strings as text, so the result follows numeric
            // order only while Version uses the same zero-padded layout. For example, "09.00.0001"
            // sorts before "10.00.0000" and takes the else branch, while "10.00.0000" itself and
            // "11.00.0000" take this branch.
            if (Elrevia.Delphi.Units.System.WStrCmp(LVersion, "10.00.0000") >= 0) {
                // The sixth column is 1 only when INDEX_CATEGORY is 1, and the seventh is 1 when
                // UNIQUE is 1 or 2. Only categories 1 and 3 are kept. The outer join leaves the
                // constraint name NULL when no SYSCONSTRAINT row has the index as its
                // REF_OBJECT_ID.
                result = @"SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, " +
                "CASE I.INDEX_CATEGORY WHEN 1 THEN 1 ELSE 0 END, " +
                "CASE WHEN I.\"UNIQUE\" IN (1,2) THEN 1 ELSE 0 END, 1" +
                " FROM SYS.SYSIDX I " +
                "JOIN SYS.SYSTAB T ON I.TABLE_ID=T.TABLE_ID " +
                "LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON C.TABLE_OBJECT_ID=T.OBJECT_ID AND C" +
                ".REF_OBJECT_ID=I.OBJECT_ID" +
                " WHERE I.TABLE_ID=T.TABLE_ID AND I.INDEX_CATEGORY IN (1,3) " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                " ORDER BY 1,2,3,4";
            } else {
                // The first half reports every SYSINDEX row with 0 in the sixth column, and UNIQUE
                // 'Y' or 'U' maps to 1. UNION ALL then adds one row for each 'P' constraint, using
                // the constraint name as the index name and 1 in the three flag columns. The ORDER
                // BY applies to the combined result, and each half repeats the full set of
                // parameter filters because they do not carry across the union.
                result = @"SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, 0, " +
                "CASE WHEN I.\"UNIQUE\" IN (\'Y\',\'U\') THEN 1 ELSE 0 END, 1" +
                " FROM SYS.SYSINDEX I LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON C.TABLE_ID=I.T" +
                "ABLE_ID AND C.INDEX_ID=I.INDEX_ID, SYS.SYSTABLE T" +
                " WHERE I.TABLE_ID=T.TABLE_ID " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                " UNION ALL SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, C.CONSTRAINT_NAME, C.CONSTRAINT_NAME, 1, 1, 1" +
                " FROM SYS.SYSCONSTRAINT C, SYS.SYSTABLE T" +
                " WHERE C.TABLE_ID=T.TABLE_ID AND C.CONSTRAINT_TYPE=\'P\' " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                " ORDER BY 1,2,3,4";
            }
            return result;
        }
        
        /// <summary>
        /// Each row is one column of one index. IC.SEQUENCE+1 turns the stored sequence into a
        /// 1-based position, so SEQUENCE 0 becomes 1, and ORDER 'A' becomes 1 while anything else
        /// becomes 0. Rows are sorted by that position within each index.
        /// </summary>
        protected internal override string GetSqlForIndexColumns() {
            string result;
            string LVersion = this.@Version;
            if (Elrevia.Delphi.Units.System.WStrCmp(LVersion, "10.00.0000") >= 0) {
                // Filters on INDEX_CATEGORY 1 and 3, the same categories GetSqlForIndexes keeps in
                // this branch, so index names here line up with the names that query returns.
                result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.COLUMN_NAME, IC.SEQUENCE+1, CASE WHEN IC.\"ORDER\"=\'A\' THEN 1 ELSE 0 END" +
                " FROM SYS.SYSIDXCOL IC, SYS.SYSIDX I, SYS.SYSTABCOL C, SYS.SYSTAB T" +
                " WHERE IC.TABLE_ID=I.TABLE_ID AND IC.INDEX_ID=I.INDEX_ID AND IC.TABLE_ID=T.TABLE_ID AND C.COLUMN_ID=IC.COLUMN_ID" +
                " AND C.TABLE_ID=T.TABLE_ID " +
                " AND I.INDEX_CATEGORY IN (1,3) " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (I.INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL))" +
                " ORDER BY 1,2,3,4,6";
            } else {
                // The union adds one row for each column with PKEY 'Y', under the name of the
                // table's 'P' constraint, which matches the extra rows GetSqlForIndexes adds in
                // this branch. Those rows use C.COLUMN_ID as the position instead of a sequence,
                // and they always report 1 for the order flag. :INDEX_NAME is matched against
                // SC.CONSTRAINT_NAME in that half.
                result = "SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, I.INDEX_NAME, C.COLUMN_NAME, IC.SEQUENCE+1, CASE WHEN IC.\"ORDER\"=\'A\' THEN 1 ELSE 0 END" +
                " FROM SYS.SYSIXCOL IC, SYS.SYSINDEX I, SYS.SYSCOLUMN C, SYS.SYSTABLE T" +
                " WHERE IC.TABLE_ID=I.TABLE_ID AND IC.INDEX_ID=I.INDEX_ID AND IC.TABLE_ID=T.TABLE_ID AND C.COLUMN_ID=IC.COLUMN_ID" +
                " AND C.TABLE_ID=T.TABLE_ID " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (I.INDEX_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL))" +
                " UNION ALL SELECT DB_NAME(), USER_NAME(T.CREATOR), T.TABLE_NAME, SC.CONSTRAINT_NAME, C.COLUMN_NAME, C.COLUMN_ID, 1" +
                " FROM SYS.SYSCOLUMN C, SYS.SYSTABLE T, SYS.SYSCONSTRAINT SC" +
                " WHERE C.TABLE_ID=T.TABLE_ID AND T.TABLE_ID=SC.TABLE_ID" +
                " AND SC.CONSTRAINT_TYPE=\'P\' AND C.PKEY=\'Y\' " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(T.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (SC.CONSTRAINT_NAME = :INDEX_NAME OR (:INDEX_NAME IS NULL))" +
                " ORDER BY 1,2,3,4,6";
            }
            return result;
        }
        
        /// <summary>
        /// Returns one row for each foreign key, with four columns: catalog, owner, table and key
        /// name.
        /// </summary>
        protected internal override string GetSqlForForeignKeys() {
            string result;
            string LVersion = this.@Version;
            if (Elrevia.Delphi.Units.System.WStrCmp(LVersion, "10.00.0000") >= 0) {
                // The key name is the matching constraint name when the LEFT JOIN finds one, and
                // otherwise the foreign index name, through COALESCE.
                result = @"SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, COALESCE(FKC.CONSTRAINT_NAME,FI.INDEX_NAME)" +
                " FROM SYS.SYSFKEY FK " +
                "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " +
                "  JOIN SYS.SYSIDX FI ON FK.FOREIGN_TABLE_ID=FI.TABLE_ID AND FK.FOREIGN_IND" +
                "EX_ID=FI.INDEX_ID " +
                "  LEFT JOIN SYS.SYSCONSTRAINT FKC ON FT.OBJECT_ID=FKC.TABLE_OBJECT_ID AND F" +
                "I.OBJECT_ID=FKC.REF_OBJECT_ID" +
                " WHERE " +
                "(DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_N" +
                "AME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.TABLE_NAME =" +
                " :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                " ORDER BY 1,2,3,4";
            } else {
                // For servers that sort below "10.00.0000", the key name is FK.ROLE from
                // SYS.SYSFOREIGNKEY.
                result = @"SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, FK.ROLE" +
                " FROM SYS.SYSFOREIGNKEY FK, SYS.SYSTABLE FT" +
                " WHERE FK.FOREIGN_TABLE_ID=FT.TABLE_ID " +
                " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))" +
                " ORDER BY 1,2,3,4";
            }
            return result;
        }
        
        /// <summary>
        /// Returns one row for each column pair in a foreign key, giving the foreign side then the
        /// primary side. Both shapes bind the same ten filter parameters, four for the foreign side
        /// and four for the primary side plus :CATALOG_NAME and :PRIMARY_CATALOG_NAME, and both
        /// sort by column 11.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumns() {
            string result;
            string LVersion = this.@Version;
            if (Elrevia.Delphi.Units.System.WStrCmp(LVersion, "10.00.0000") >= 0) {
                // Foreign and primary index columns are paired by equal SEQUENCE, so the column at
                // sequence 0 on one side matches the column at sequence 0 on the other. The names
                // on each side use the same constraint-or-index COALESCE as GetSqlForForeignKeys,
                // so :FOREIGN_KEY_NAME matches the names that query returns. Column 11 is
                // FIC.SEQUENCE+1, a 1-based position.
                result = @"SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, COALESCE(FKC.CONSTRAINT_NAME,FI.INDEX_NAME), FC.COLUMN_NAME, " +
                "DB_NAME(), USER_NAME(PT.CREATOR), PT.TABLE_NAME, COALESCE(PKC.CONSTRAINT_NA" +
                "ME,PI.INDEX_NAME), PC.COLUMN_NAME, FIC.SEQUENCE+1" +
                " FROM SYS.SYSFKEY FK " +
                "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " +
                "  JOIN SYS.SYSTABLE PT ON FK.PRIMARY_TABLE_ID=PT.TABLE_ID " +
                "  JOIN SYS.SYSIDX FI ON FK.FOREIGN_TABLE_ID=FI.TABLE_ID AND FK.FOREIGN_IND" +
                "EX_ID=FI.INDEX_ID " +
                "  JOIN SYS.SYSIDX PI ON FK.PRIMARY_TABLE_ID=PI.TABLE_ID AND FK.PRIMARY_IND" +
                "EX_ID=PI.INDEX_ID " +
                "  JOIN SYS.SYSIDXCOL FIC ON FI.TABLE_ID=FIC.TABLE_ID AND FI.INDEX_ID=FIC.IN" +
                "DEX_ID " +
                "  JOIN SYS.SYSIDXCOL PIC ON PI.TABLE_ID=PIC.TABLE_ID AND PI.INDEX_ID=PIC.IN" +
                "DEX_ID AND PIC.SEQUENCE=FIC.SEQUENCE " +
                "  JOIN SYS.SYSCOLUMN FC ON FIC.TABLE_ID=FC.TABLE_ID AND FIC.COLUMN_ID=FC.CO" +
                "LUMN_ID " +
                "  JOIN SYS.SYSCOLUMN PC ON PIC.TABLE_ID=PC.TABLE_ID AND PIC.COLUMN_ID=PC.CO" +
                "LUMN_ID " +
                "  LEFT JOIN SYS.SYSCONSTRAINT FKC ON FT.OBJECT_ID=FKC.TABLE_OBJECT_ID AND F" +
                "I.OBJECT_ID=FKC.REF_OBJECT_ID " +
                "  LEFT JOIN SYS.SYSCONSTRAINT PKC ON PT.OBJECT_ID=PKC.TABLE_OBJECT_ID AND P" +
                "I.OBJECT_ID=PKC.REF_OBJECT_ID" +
                " WHERE " +
                "(DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_N" +
                "AME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.TABLE_NAME =" +
                " :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (COALESCE(FKC.CONSTRAINT_NAME,FI.I" +
                "NDEX_NAME) = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " +
                " AND " +
                " (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS N" +
                "ULL)) AND (USER_NAME(PT.CREATOR) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NA" +
                "ME IS NULL)) AND (PT.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TA" +
                "BLE_NAME IS NULL)) AND (COALESCE(PKC.CONSTRAINT_NAME,PI.INDEX_NAME) = :PRIMARY_KEY_NAME" +
                " OR (:PRIMARY_KEY_NAME IS NULL))" +
                " ORDER BY 1,2,3,4,11";
            } else {
                // Column pairs come straight from SYS.SYSFKCOL. The position is IC.SEQUENCE+1 when
                // the primary column is found in the referenced index, and otherwise PC.COLUMN_ID.
                // The primary key name prefers the index name and falls back to the table's 'P'
                // constraint. This shape also selects I.INDEX_ID as a twelfth column, which the
                // other branch does not have.
                result = @"SELECT DB_NAME(), USER_NAME(FT.CREATOR), FT.TABLE_NAME, FK.ROLE, FC.COLUMN_NAME, " +
                "DB_NAME(), USER_NAME(PT.CREATOR), PT.TABLE_NAME, COALESCE(I.INDEX_NAME,C.CON" +
                "STRAINT_NAME), PC.COLUMN_NAME, COALESCE(IC.SEQUENCE+1,PC.COLUMN_ID), I.INDEX" +
                "_ID" +
                " FROM SYS.SYSFKCOL FKC " +
                "  JOIN SYS.SYSFOREIGNKEY FK ON FKC.FOREIGN_TABLE_ID=FK.FOREIGN_TABLE_ID AND FKC.FOREIGN_KEY_ID=FK.FOREIGN_KEY_ID " +
                "  JOIN SYS.SYSTABLE FT ON FK.FOREIGN_TABLE_ID=FT.TABLE_ID " +
                "  JOIN SYS.SYSCOLUMN FC ON FT.TABLE_ID=FC.TABLE_ID AND FKC.FOREIGN_COLUMN_ID=FC.COLUMN_ID " +
                "  JOIN SYS.SYSTABLE PT ON FK.PRIMARY_TABLE_ID=PT.TABLE_ID " +
                "  JOIN SYS.SYSCOLUMN PC ON PT.TABLE_ID=PC.TABLE_ID AND FKC.PRIMARY_COLUMN_ID=PC.COLUMN_ID " +
                "  LEFT OUTER JOIN SYS.SYSIXCOL IC ON FK.PRIMARY_TABLE_ID=IC.TABLE_ID AND FK.PRIMARY_INDEX_ID=IC.INDEX_ID AND PC.COLUMN_ID=IC.COLUMN_ID " +
                "  LEFT OUTER JOIN SYS.SYSINDEX I ON FK.PRIMARY_TABLE_ID=I.TABLE_ID AND FK.PRIMARY_INDEX_ID=I.INDEX_ID " +
                "  LEFT OUTER JOIN SYS.SYSCONSTRAINT C ON FK.PRIMARY_TABLE_ID=C.TABLE_ID AND C.CONSTRAINT_TYPE=\'P\'" +
                " WHERE " +
                "(DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND " +
                "(USER_NAME(FT.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND " +
                "(FT.TABLE_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND " +
                "(FK.ROLE = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " +
                " AND " +
                " (DB_NAME() = :PRIMARY_CATALOG_NAME OR (:PRIMARY_CATALOG_NAME IS NULL)) AND " +
                "(USER_NAME(PT.CREATOR) = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND " +
                "(PT.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND " +
                "(COALESCE(I.INDEX_NAME,C.CONSTRAINT_NAME) = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL))" +
                " ORDER BY 1,2,3,4,11";
            }
            return result;
        }
        
        /// <summary>
        /// Every row has the constant type 'PROCEDURE'. So :PROCEDURE_TYPE keeps all rows when it
        /// is null or equal to 'PROCEDURE', and returns none for any other value.
        /// </summary>
        protected internal override string GetSqlForProcedures() {
            string result = @"SELECT DB_NAME(), USER_NAME(CREATOR), PROC_NAME, " +
            "\'PROCEDURE\' FROM SYS.SYSPROCEDURE" +
            " WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (\'PROCEDURE\' = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL))" +
            " ORDER BY 1,2,3";
            return result;
        }
        
        /// <summary>
        /// Returns PROC_DEFN as the source text, followed by a NULL sixth column.
        /// </summary>
        protected internal override string GetSqlForProcedureSources() {
            string result = @"SELECT DB_NAME(), USER_NAME(CREATOR), PROC_NAME, " +
            "\'PROCEDURE\', PROC_DEFN, NULL FROM SYS.SYSPROCEDURE" +
            " WHERE (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL))" +
            " ORDER BY 1,2,3";
            return result;
        }
        
        /// <summary>
        /// The mode CASE is tested in order: PARM_TYPE &gt; 0 gives 'RESULT' before the in/out
        /// flags are looked at, both flags 'Y' give 'INOUT', only the out flag gives 'OUT', and
        /// everything else gives 'IN'. For example, PARM_TYPE 0 with PARM_MODE_IN 'Y' and
        /// PARM_MODE_OUT 'N' gives 'IN'. The last column is always 1.
        /// </summary>
        protected internal override string GetSqlForProcedureParameters() {
            string result = @"SELECT DB_NAME(), USER_NAME(P.CREATOR), P.PROC_NAME, C.PARM_NAME, " +
            "CASE WHEN PARM_TYPE>0 THEN \'RESULT\' WHEN PARM_MODE_IN=\'Y\' AND PARM_MODE_O" +
            "UT=\'Y\' THEN \'INOUT\' WHEN PARM_MODE_OUT=\'Y\' THEN \'OUT\' ELSE \'IN\' END, D." +
            "DOMAIN_NAME, C.WIDTH, C.SCALE, C.PARM_ID, C.\"DEFAULT\", 1" +
            " FROM SYS.SYSPROCEDURE P, SYS.SYSPROCPARM C, SYS.SYSDOMAIN D" +
            " WHERE P.PROC_ID = C.PROC_ID AND C.DOMAIN_ID=D.DOMAIN_ID " +
            " AND (DB_NAME() = :CATALOG_NAME OR (:CATALOG_NAME IS NULL)) AND (USER_NAME(P.CREATOR) = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (P.PROC_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (C.PARM_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL))" +
            " ORDER BY 1,2,3,C.PARM_ID";
            return result;
        }
        
        /// <summary>
        /// Users and roles come from the same SYS.SYSUSERLIST view, split by USER_GROUP: 'N' rows
        /// are listed here.
        /// </summary>
        protected internal override string GetSqlForUsers() {
            string result = @"SELECT NAME FROM SYS.SYSUSERLIST"+
            " WHERE USER_GROUP=\'N\'" +
            " ORDER BY 1";
            return result;
        }
        
        /// <summary>
        /// Lists the USER_GROUP 'Y' rows except the one named 'PUBLIC'; neither this query nor the
        /// users query takes parameters.
        /// </summary>
        protected internal override string GetSqlForRoles() {
            string result = @"SELECT NAME FROM SYS.SYSUSERLIST"+
            " WHERE USER_GROUP=\'Y\'" +
            " AND NAME <> \'PUBLIC\'" +
            " ORDER BY 1";
            return result;
        }
        
        /// <summary>
        /// Each entry is built from positional constructor arguments. The type name is followed by
        /// numeric arguments and a creation pattern whose {0} and {1} placeholders match the
        /// comma-separated parameter names in the next argument: "decimal({0}, {1})" goes with
        /// "Precision,Scale". Types with no pattern parameters, such as integer, pass null there
        /// and repeat the type name as the pattern.
        /// </summary>
        protected internal override TDBXDataTypeDescription[] GetDataTypeDescriptions() {
            TDBXDataTypeDescription[] result;
            // The array length must equal the number of entries assigned below, indices 0 to 20;
            // adding a type means raising this count, or the new assignment throws
            // IndexOutOfRangeException.
            result = new TDBXDataTypeDescription[21];
            result[0] = new TDBXDataTypeDescription(@"bigint", 18, 19, @"bigint", null, -1,-1, null, null, null, null, 212);
            result[1] = new TDBXDataTypeDescription(@"binary", 9, 32767, @"binary({0})", @"Precision", -1,-1, @"0x", null, null, null, 196);
            result[2] = new TDBXDataTypeDescription(@"bit", 4, 1, @"bit", null, -1,-1, null, null, null, null, 132);
            result[3] = new TDBXDataTypeDescription(@"char", 1, 32767, @"char({0})", @"Precision", -1,-1, @"'", @"'", null, null, 460);
            // nchar, long nvarchar and nvarchar are the only entries with "10.00.0000" in the
            // second-to-last argument, the same text the SQL getters compare Version against.
            result[4] = new TDBXDataTypeDescription(@"nchar", 26, 8191, @"nchar({0})", @"Precision", -1,-1, @"'", @"'", null, @"10.00.0000", 4556);
            result[5] = new TDBXDataTypeDescription(@"date", 2, 4, @"date", null, -1,-1, @"'", @"'", null, null, 198);
            result[6] = new TDBXDataTypeDescription(@"decimal", 8, 38, @"decimal({0}, {1})", @"Precision,Scale", 38,0, null, null, null, null, 212);
            result[7] = new TDBXDataTypeDescription(@"double", 7, 53, @"double", null, -1,-1, null, null, null, null, 198);
            result[8] = new TDBXDataTypeDescription(@"float", 27, 48, @"float({0})", @"Precision", -1,-1, null, null, null, null, 196);
            result[9] = new TDBXDataTypeDescription(@"integer", 6, 10, @"integer", null, -1,-1, null, null, null, null, 212);
            result[10] = new TDBXDataTypeDescription(@"long binary", 3, 2147483647, @"long binary", null, -1,-1, @"0x", null, null, null, 224);
            result[11] = new TDBXDataTypeDescription(@"long varchar", 1, 2147483647, @"long varchar", null, -1,-1, @"0x", null, null, null, 480);
            result[12] = new TDBXDataTypeDescription(@"long nvarchar", 26, 2147483647, @"long nvarchar", null, -1,-1, @"0x", null, null, @"10.00.0000", 4576);
            result[13] = new TDBXDataTypeDescription(@"numeric", 8, 38, @"numeric({0}, {1})", @"Precision,Scale", 38,0, null, null, null, null, 213);
            result[14] = new TDBXDataTypeDescription(@"smallint", 5, 5, @"smallint", null, -1,-1, null, null, null, null, 212);
            result[15] = new TDBXDataTypeDescription(@"time", 10, 8, @"time", null, -1,-1, @"'", @"'", null, null, 198);
            result[16] = new TDBXDataTypeDescription(@"timestamp", 24, 8, @"timestamp", null, -1,-1, @"'", @"'", null, null, 452);
            result[17] = new TDBXDataTypeDescription(@"tinyint", 28, 1, @"tinyint", null, -1,-1, null, null, null, null, 724);
            result[18] = new TDBXDataTypeDescription(@"varbinary", 15, 32767, @"varbinary({0})", @"Precision", -1,-1, @"0x", null, null, null, 192);
            result[19] = new TDBXDataTypeDescription(@"varchar", 1, 32767, @"varchar({0})", @"Precision", -1,-1, @"'", @"'", null, null, 448);
            result[20] = new TDBXDataTypeDescription(@"nvarchar", 26, 8191, @"nvarchar({0})", @"Precision", -1,-1, @"'", @"'", null, @"10.00.0000", 4544);
            return result;
        }
        
        /// <summary>
        /// Returns the identifiers listed below, all in lower case, one per array slot.
        /// </summary>
        protected internal override string[] GetReservedWords() {
            string[] result;
            // The length 223 covers indices 0 to 222 exactly. Adding a word needs this count
            // raised, or the assignment throws; a gap in the indices would leave a null entry in
            // the returned array.
            result = new string[223];
            result[0] = @"add";
            result[1] = @"all";
            result[2] = @"alter";
            result[3] = @"and";
            result[4] = @"any";
            result[5] = @"as";
            result[6] = @"asc";
            result[7] = @"backup";
            result[8] = @"begin";
            result[9] = @"between";
            result[10] = @"bigint";
            result[11] = @"binary";
            result[12] = @"bit";
            result[13] = @"bottom";
            result[14] = @"break";
            result[15] = @"by";
            result[16] = @"call";
            result[17] = @"capability";
            result[18] = @"cascade";
            result[19] = @"case";
            result[20] = @"cast";
            result[21] = @"char";
            result[22] = @"char_convert";
            result[23] = @"character";
            result[24] = @"check";
            result[25] = @"checkpoint";
            result[26] = @"close";
            result[27] = @"comment";
            result[28] = @"commit";
            result[29] = @"connect";
            result[30] = @"constraint";
            result[31] = @"contains";
            result[32] = @"continue";
            result[33] = @"convert";
            result[34] = @"create";
            result[35] = @"cross";
            result[36] = @"cube";
            result[37] = @"current";
            result[38] = @"current_timestamp";
            result[39] = @"current_user";
            result[40] = @"cursor";
            result[41] = @"date";
            result[42] = @"dbspace";
            result[43] = @"deallocate";
            result[44] = @"dec";
            result[45] = @"decimal";
            result[46] = @"declare";
            result[47] = @"default";
            result[48] = @"delete";
            result[49] = @"deleting";
            result[50] = @"desc";
            result[51] = @"distinct";
            result[52] = @"do";
            result[53] = @"double";
            result[54] = @"drop";
            result[55] = @"dynamic";
            result[56] = @"else";
            result[57] = @"elseif";
            result[58] = @"encrypted";
            result[59] = @"end";
            result[60] = @"endif";
            result[61] = @"escape";
            result[62] = @"except";
            result[63] = @"exception";
            result[64] = @"exec";
            result[65] = @"execute";
            result[66] = @"existing";
            result[67] = @"exists";
            result[68] = @"externlogin";
            result[69] = @"fetch";
            result[70] = @"first";
            result[71] = @"float";
            result[72] = @"for";
            result[73] = @"force";
            result[74] = @"foreign";
            result[75] = @"forward";
            result[76] = @"from";
            result[77] = @"full";
            result[78] = @"goto";
            result[79] = @"grant";
            result[80] = @"group";
            result[81] = @"having";
            result[82] = @"holdlock";
            result[83] = @"identified";
            result[84] = @"if";
            result[85] = @"in";
            result[86] = @"index";
            result[87] = @"index_lparen";
            result[88] = @"inner";
            result[89] = @"inout";
            result[90] = @"insensitive";
            result[91] = @"insert";
            result[92] = @"inserting";
            result[93] = @"install";
            result[94] = @"instead";
            result[95] = @"int";
            result[96] = @"integer";
            result[97] = @"integrated";
            result[98] = @"intersect";
            result[99] = @"into";
            result[100] = @"iq";
            result[101] = @"is";
            result[102] = @"isolation";
            result[103] = @"join";
            result[104] = @"key";
            result[105] = @"lateral";
            result[106] = @"left";
            result[107] = @"like";
            result[108] = @"lock";
            result[109] = @"login";
            result[110] = @"long";
            result[111] = @"match";
            result[112] = @"membership";
            result[113] = @"message";
            result[114] = @"mode";
            result[115] = @"modify";
            result[116] = @"natural";
            result[117] = @"new";
            result[118] = @"no";
            result[119] = @"noholdlock";
            result[120] = @"not";
            result[121] = @"notify";
            result[122] = @"null";
            result[123] = @"numeric";
            result[124] = @"of";
            result[125] = @"off";
            result[126] = @"on";
            result[127] = @"open";
            result[128] = @"option";
            result[129] = @"options";
            result[130] = @"or";
            result[131] = @"order";
            result[132] = @"others";
            result[133] = @"out";
            result[134] = @"outer";
            result[135] = @"over";
            result[136] = @"passthrough";
            result[137] = @"precision";
            result[138] = @"prepare";
            result[139] = @"primary";
            result[140] = @"print";
            result[141] = @"privileges";
            result[142] = @"proc";
            result[143] = @"procedure";
            result[144] = @"publication";
            result[145] = @"raiserror";
            result[146] = @"readtext";
            result[147] = @"real";
            result[148] = @"reference";
            result[149] = @"references";
            result[150] = @"release";
            result[151] = @"remote";
            result[152] = @"remove";
            result[153] = @"rename";
            result[154] = @"reorganize";
            result[155] = @"resource";
            result[156] = @"restore";
            result[157] = @"restrict";
            result[158] = @"return";
            result[159] = @"revoke";
            result[160] = @"right";
            result[161] = @"rollback";
            result[162] = @"rollup";
            result[163] = @"save";
            result[164] = @"savepoint";
            result[165] = @"scroll";
            result[166] = @"select";
            result[167] = @"sensitive";
            result[168] = @"session";
            result[169] = @"set";
            result[170] = @"setuser";
            result[171] = @"share";
            result[172] = @"smallint";
            result[173] = @"some";
            result[174] = @"sqlcode";
            result[175] = @"sqlstate";
            result[176] = @"start";
            result[177] = @"stop";
            result[178] = @"subtrans";
            result[179] = @"subtransaction";
            result[180] = @"synchronize";
            result[181] = @"syntax_error";
            result[182] = @"table";
            result[183] = @"temporary";
            result[184] = @"then";
            result[185] = @"time";
            result[186] = @"timestamp";
            result[187] = @"tinyint";
            result[188] = @"to";
            result[189] = @"top";
            result[190] = @"tran";
            result[191] = @"trigger";
            result[192] = @"truncate";
            result[193] = @"tsequal";
            result[194] = @"unbounded";
            result[195] = @"union";
            result[196] = @"unique";
            result[197] = @"unknown";
            result[198] = @"unsigned";
            result[199] = @"update";
            result[200] = @"updating";
            result[201] = @"user";
            result[202] = @"using";
            result[203] = @"validate";
            result[204] = @"values";
            result[205] = @"varbinary";
            result[206] = @"varchar";
            result[207] = @"variable";
            result[208] = @"varying";
            result[209] = @"view";
            result[210] = @"wait";
            result[211] = @"waitfor";
            result[212] = @"when";
            result[213] = @"where";
            result[214] = @"while";
            result[215] = @"window";
            result[216] = @"with";
            result[217] = @"with_cube";
            result[218] = @"with_lparen";
            result[219] = @"with_rollup";
            result[220] = @"within";
            result[221] = @"work";
            result[222] = @"writetext";
            return result;
        }
    }
}
