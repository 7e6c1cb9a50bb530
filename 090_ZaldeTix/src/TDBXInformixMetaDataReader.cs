/*
 * Supplies the Informix-specific answers a metadata reader needs: fixed values for product name,
 * object type codes, identifier case and reserved words, plus SQL text that queries the INFORMIX
 * system catalog tables for schemas, tables, views, columns, indexes, foreign keys, synonyms,
 * procedures, users and roles. Each SQL string takes named parameters such as :SCHEMA_NAME that
 * the caller binds before running it, and a null binding switches that filter off. Collections
 * answered without a query (catalogs, column constraints and the package collections) come back as
 * empty cursors that still carry their standard column layout. A static constructor makes sure the
 * ZaldeTix.Units.DBXInformixMetaDataReader class constructor has run before this type is used.
 */
namespace ZaldeTix
{
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every member overrides TDBXInformixCustomMetaDataReader. Most of them return a constant
    /// string, a constant flag, an empty cursor or a freshly built array, so the reader keeps no
    /// per-instance state of its own.
    /// </summary>
    [TUnitName("ZaldeTix.DBXInformixMetaDataReader")]
    public class TDBXInformixMetaDataReader : TDBXInformixCustomMetaDataReader
    {
        /// <summary>
        /// Answers the catalog request without contacting the server. The caller gets a cursor
        /// named "Catalogs" with zero rows, so a loop over it ends at once.
        /// </summary>
        public override TDBXTable FetchCatalogs()
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            // The column layout comes from the shared TDBXMetaDataCollectionColumns factory, so
            // the empty cursor has the same columns and types a filled Catalogs collection would
            // have.
            Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
            Result = new TDBXEmptyTableCursor("Catalogs", Columns);
            return Result;
        }

        /// <summary>
        /// The catalog, schema and table arguments are ignored. Every call yields the same empty
        /// "ColumnConstraints" cursor whatever names are passed, including null.
        /// </summary>
        public override TDBXTable FetchColumnConstraints([In] string CatalogName, [In] string SchemaName, [In] string TableName)
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            // The shared column factory keeps this empty result shape-compatible with
            // column-constraint results from other readers.
            Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
            Result = new TDBXEmptyTableCursor("ColumnConstraints", Columns);
            return Result;
        }

        /// <summary>
        /// No SQL is issued for packages. All three name arguments are ignored and an empty
        /// "Packages" cursor is returned.
        /// </summary>
        public override TDBXTable FetchPackages([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            Columns = TDBXMetaDataCollectionColumns.CreatePackagesColumns();
            Result = new TDBXEmptyTableCursor("Packages", Columns);
            return Result;
        }

        /// <summary>
        /// The arguments, including ProcedureType, are ignored. The result is an empty
        /// "PackageProcedures" cursor with the standard column set.
        /// </summary>
        public override TDBXTable FetchPackageProcedures([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ProcedureType)
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            Columns = TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedures", Columns);
            return Result;
        }

        /// <summary>
        /// The result is always an empty "PackageProcedureParameters" cursor. The name filters are
        /// not applied because there are no rows to filter.
        /// </summary>
        public override TDBXTable FetchPackageProcedureParameters([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ParameterName)
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            Columns = TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns();
            Result = new TDBXEmptyTableCursor("PackageProcedureParameters", Columns);
            return Result;
        }

        /// <summary>
        /// The package source request is answered like the other package collections: an empty
        /// cursor built on the standard "PackageSources" columns.
        /// </summary>
        public override TDBXTable FetchPackageSources([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
        {
            ZaldeTix.TDBXTable Result = null;
            TDBXValueType[] Columns = null;
            Columns = TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns();
            Result = new TDBXEmptyTableCursor("PackageSources", Columns);
            return Result;
        }

        /// <summary>
        /// Returns a fixed product name. It is not read from the connected server.
        /// </summary>
        protected internal override string GetProductName()
        {
            string Result = "";
            Result = "Informix Dynamic Server";
            return Result;
        }

        /// <summary>
        /// "T" is the TABTYPE code that the table-type check compares against for ordinary tables.
        /// </summary>
        protected internal override string GetTableType()
        {
            string Result = "";
            Result = "T";
            return Result;
        }

        protected internal override string GetViewType()
        {
            string Result = "";
            Result = "V";
            return Result;
        }

        /// <summary>
        /// Returns the same "T" code as GetTableType. In the tables query, system tables are told
        /// apart from user tables by a name starting with 'sys' together with owner 'informix', not
        /// by a different TABTYPE value.
        /// </summary>
        protected internal override string GetSystemTableType()
        {
            string Result = "";
            Result = "T";
            return Result;
        }

        /// <summary>
        /// "S" is the synonym code. The tables query accepts a row as a synonym when its TABTYPE
        /// equals the bound :SYNONYMS value.
        /// </summary>
        protected internal override string GetSynonymType()
        {
            string Result = "";
            Result = "S";
            return Result;
        }

        /// <summary>
        /// Reports that lower-case identifiers are supported. It is paired with
        /// IsUpperCaseIdentifiersSupported, which returns false.
        /// </summary>
        protected internal override bool IsLowerCaseIdentifiersSupported()
        {
            bool Result = false;
            Result = true;
            return Result;
        }

        protected internal override bool IsUpperCaseIdentifiersSupported()
        {
            bool Result = false;
            Result = false;
            return Result;
        }

        /// <summary>
        /// Builds the schema list from two sources: owners of SYSTABLES rows with at least one
        /// column, and every user name in SYSUSERS.
        /// </summary>
        protected internal override string GetSqlForSchemas()
        {
            string Result = "";
            // The first column is a null VARCHAR that fills the catalog slot. UNION removes
            // duplicate rows, so an owner who is also listed in SYSUSERS shows up once. The query
            // takes no parameters, and ordering by column 1, which is always null, leaves the row
            // order to the server.
            Result = "SELECT DISTINCT CAST(NULL AS VARCHAR(1)), OWNER FROM INFORMIX.SYSTABLES WHERE NCOLS > 0 UNION SELECT CAST(NULL AS VARCHAR(1)), USERNAME FROM INFORMIX.SYSUSERS ORDER BY 1";
            return Result;
        }

        /// <summary>
        /// Lists tables, views and synonyms from SYSTABLES. The fourth column gives a readable
        /// kind, and the WHERE clause filters on schema, table name and the bound type codes.
        /// </summary>
        protected internal override string GetSqlForTables()
        {
            string Result = "";
            // The CASE labels a row 'SYSTEM TABLE' or 'SYSTEM VIEW' when its name begins with
            // 'sys' and its owner is 'informix', and 'VIEW' or 'TABLE' otherwise. For example,
            // systables owned by informix with TABTYPE 'T' is labelled 'SYSTEM TABLE' and is kept
            // only if :SYSTEM_TABLES is bound to 'T'. A user table with TABTYPE 'T' is compared
            // against :TABLES instead. The leading "1<2 OR" makes the catalog test always true, so
            // :CATALOG_NAME never narrows the result.
            Result = "SELECT CAST(NULL AS VARCHAR(10)), OWNER, TABNAME, CASE WHEN SUBSTRING(TABNAME FROM 1 FOR 3) = 'sys' AND OWNER = 'informix' THEN CASE TABTYPE WHEN 'V' THEN 'SYSTEM VIEW' ELSE 'SYSTEM TABLE' END ELSE CASE TABTYPE WHEN 'V' THEN 'VIEW' ELSE 'TABLE' END END FROM INFORMIX.SYSTABLES WHERE NCOLS > 0 "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) "+
                    " AND "+
                    " ((TABTYPE = CASE WHEN SUBSTRING(TABNAME FROM 1 FOR 3) = 'sys' AND OWNER = 'informix' THEN :SYSTEM_TABLES ELSE :TABLES END) OR (TABTYPE = CASE WHEN SUBSTRING(TABNAME FROM 1 FOR 3) = 'sys' AND OWNER = 'informix' THEN :SYSTEM_VIEWS ELSE :VIEWS END) OR (TABTYPE = :SYNONYMS)) ORDER BY 2, 3";
            return Result;
        }

        /// <summary>
        /// Returns view definitions by joining SYSTABLES to SYSVIEWS on TABID. A view can produce
        /// several rows, one per stored text segment.
        /// </summary>
        protected internal override string GetSqlForViews()
        {
            string Result = "";
            // Ordering by column 5 (SEQNO, exposed as SOURCE_LINE_NUMBER) after owner and name
            // keeps each view's text segments in stored order, so a caller can concatenate them. A
            // null :VIEW_NAME returns every view, subject to the schema filter.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), T.OWNER, T.TABNAME, V.VIEWTEXT, V.SEQNO AS SOURCE_LINE_NUMBER FROM INFORMIX.SYSTABLES T, INFORMIX.SYSVIEWS V WHERE V.TABID=T.TABID "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (T.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABNAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 2, 3, 5";
            return Result;
        }

        /// <summary>
        /// Returns one row per column of each matching table, ordered by owner, table and column
        /// number.
        /// </summary>
        protected internal override string GetSqlForColumns()
        {
            string Result = "";
            // The Informix OUTER keyword on SYSDEFAULTS and SYSXTDTYPES keeps columns that have no
            // default or no extended type; their D.TYPE, D.DEFAULT and X.NAME come back null.
            // COLTYPE and COLLENGTH are passed through raw. The literal 0 and the null INTEGER
            // fill two trailing result slots with fixed values.
            Result = "SELECT CAST(NULL AS VARCHAR(10)), T.OWNER, T.TABNAME, C.COLNAME, C.COLTYPE, UPPER(X.NAME), C.COLLENGTH, C.COLNO, D.TYPE, D.DEFAULT, 0, CAST(NULL AS INTEGER) FROM INFORMIX.SYSCOLUMNS C, INFORMIX.SYSTABLES T, OUTER INFORMIX.SYSDEFAULTS D, OUTER INFORMIX.SYSXTDTYPES X WHERE C.TABID=T.TABID " +
                "AND D.TABID=T.TABID AND C.COLNO=D.COLNO AND C.EXTENDED_ID=X.EXTENDED_ID "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (T.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2, 3, C.COLNO";
            return Result;
        }

        /// <summary>
        /// Lists indexes per table. An index that backs a primary-key or unique constraint is
        /// reported under the constraint's name.
        /// </summary>
        protected internal override string GetSqlForIndexes()
        {
            string Result = "";
            // NVL(C.CONSTRNAME, I.IDXNAME) picks the constraint name when the left join found one
            // and the index name otherwise. For example, an index joined to a 'P' constraint
            // yields that constraint's name, a primary flag of 1 and a unique flag taken from
            // IDXTYPE in ('u','U'). The WHERE clause drops any row whose chosen name begins with a
            // space. The last column is always the literal 1.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), T.OWNER, T.TABNAME, NVL(C.CONSTRNAME,I.IDXNAME), C.CONSTRNAME, "+
                    "CASE WHEN C.CONSTRTYPE='P' THEN 1 ELSE 0 END, I.IDXTYPE IN ('u','U'), 1 "+
                    "FROM INFORMIX.SYSTABLES T "+
                    "JOIN INFORMIX.SYSINDEXES I ON I.TABID=T.TABID "+
                    "LEFT JOIN INFORMIX.SYSCONSTRAINTS C ON C.TABID=I.TABID AND C.IDXNAME=I.IDXNAME AND C.CONSTRTYPE IN ('P','U') "+
                    "WHERE SUBSTR(NVL(C.CONSTRNAME,I.IDXNAME),1,1) <> ' ' "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (T.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            return Result;
        }

        /// <summary>
        /// Returns index column information as one wide row per index, not one row per column. Up
        /// to sixteen key positions are carried side by side.
        /// </summary>
        protected internal override string GetSqlForIndexColumns()
        {
            string Result = "";
            // Each PARTn holds a column number; ABS removes any sign so the join still finds the
            // column. Each Cn is a left join, so a part whose number matches no column leaves
            // Cn.COLNAME null while the row itself is kept. For example, a two-column index fills
            // PART1/C1 and PART2/C2, and the remaining name slots come back null. The :INDEX_NAME
            // filter is tested against the same NVL name the row reports.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), T.OWNER, T.TABNAME, NVL(C.CONSTRNAME,I.IDXNAME), "+
                    "  I.PART1, C1.COLNAME, "+
                    "  I.PART2, C2.COLNAME, "+
                    "  I.PART3, C3.COLNAME, "+
                    "  I.PART4, C4.COLNAME, "+
                    "  I.PART5, C5.COLNAME, "+
                    "  I.PART6, C6.COLNAME, "+
                    "  I.PART7, C7.COLNAME, "+
                    "  I.PART8, C8.COLNAME, "+
                    "  I.PART9, C9.COLNAME, "+
                    "  I.PART10, C10.COLNAME, "+
                    "  I.PART11, C11.COLNAME, "+
                    "  I.PART12, C12.COLNAME, "+
                    "  I.PART13, C13.COLNAME, "+
                    "  I.PART14, C14.COLNAME, "+
                    "  I.PART15, C15.COLNAME, "+
                    "  I.PART16, C16.COLNAME"+
                    " FROM INFORMIX.SYSTABLES T "+
                    "JOIN INFORMIX.SYSINDEXES I ON I.TABID=T.TABID "+
                    "LEFT JOIN INFORMIX.SYSCONSTRAINTS C ON C.TABID=I.TABID AND C.IDXNAME=I.IDXNAME AND C.CONSTRTYPE IN ('P','U') " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C1 ON C1.TABID=I.TABID AND C1.COLNO=ABS(I.PART1) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C2 ON C2.TABID=I.TABID AND C2.COLNO=ABS(I.PART2) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C3 ON C3.TABID=I.TABID AND C3.COLNO=ABS(I.PART3) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C4 ON C4.TABID=I.TABID AND C4.COLNO=ABS(I.PART4) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C5 ON C5.TABID=I.TABID AND C5.COLNO=ABS(I.PART5) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C6 ON C6.TABID=I.TABID AND C6.COLNO=ABS(I.PART6) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C7 ON C7.TABID=I.TABID AND C7.COLNO=ABS(I.PART7) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C8 ON C8.TABID=I.TABID AND C8.COLNO=ABS(I.PART8) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C9 ON C9.TABID=I.TABID AND C9.COLNO=ABS(I.PART9) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C10 ON C10.TABID=I.TABID AND C10.COLNO=ABS(I.PART10) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C11 ON C11.TABID=I.TABID AND C11.COLNO=ABS(I.PART11) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C12 ON C12.TABID=I.TABID AND C12.COLNO=ABS(I.PART12) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C13 ON C13.TABID=I.TABID AND C13.COLNO=ABS(I.PART13) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C14 ON C14.TABID=I.TABID AND C14.COLNO=ABS(I.PART14) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C15 ON C15.TABID=I.TABID AND C15.COLNO=ABS(I.PART15) " +
                    "  LEFT JOIN INFORMIX.SYSCOLUMNS C16 ON C16.TABID=I.TABID AND C16.COLNO=ABS(I.PART16)" +
                    " WHERE SUBSTR(NVL(C.CONSTRNAME,I.IDXNAME),1,1) <> ' ' " +
                    "  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (T.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (T.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (NVL(C.CONSTRNAME,I.IDXNAME) = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 1, 2, 3, 4";
            return Result;
        }

        /// <summary>
        /// Lists foreign-key constraints, which are SYSCONSTRAINTS rows with CONSTRTYPE 'R',
        /// together with their owning table. Rows are ordered by owner, table and constraint name.
        /// </summary>
        protected internal override string GetSqlForForeignKeys()
        {
            string Result = "";
            Result = "SELECT CAST(NULL AS VARCHAR(10)), FT.OWNER, FT.TABNAME, FC.CONSTRNAME FROM INFORMIX.SYSCONSTRAINTS FC, INFORMIX.SYSTABLES FT WHERE FC.TABID=FT.TABID AND FC.CONSTRTYPE='R' "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (FT.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2, 3, 4";
            return Result;
        }

        /// <summary>
        /// Pairs each foreign key with the constraint it references and returns up to sixteen
        /// referencing/referenced column-name pairs in a single row.
        /// </summary>
        protected internal override string GetSqlForForeignKeyColumns()
        {
            string Result = "";
            // SYSREFERENCES links the foreign-key constraint (R.CONSTRID) to the referenced
            // constraint (R.PRIMARY). Each constraint's IDXNAME leads to its SYSINDEXES row, whose
            // PARTn values give the column numbers for FCn and PCn. The two null VARCHAR columns
            // fill the slots between the foreign-key name and the referenced owner. The FCn/PCn
            // tables are joined with Informix OUTER, so unused positions give null names rather
            // than dropping the key. Filters apply to both sides, and the catalog tests are always
            // true.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), FT.OWNER, FT.TABNAME, FC.CONSTRNAME, CAST(NULL AS VARCHAR(1)), CAST(NULL AS VARCHAR(1)), PT.OWNER, PT.TABNAME, PC.CONSTRNAME, "+
                    "  FC1.COLNAME, PC1.COLNAME, "+
                    "  FC2.COLNAME, PC2.COLNAME, "+
                    "  FC3.COLNAME, PC3.COLNAME, "+
                    "  FC4.COLNAME, PC4.COLNAME, "+
                    "  FC5.COLNAME, PC5.COLNAME, "+
                    "  FC6.COLNAME, PC6.COLNAME, "+
                    "  FC7.COLNAME, PC7.COLNAME, "+
                    "  FC8.COLNAME, PC8.COLNAME, "+
                    "  FC9.COLNAME, PC9.COLNAME, "+
                    "  FC10.COLNAME, PC10.COLNAME, "+
                    "  FC11.COLNAME, PC11.COLNAME, "+
                    "  FC12.COLNAME, PC12.COLNAME, "+
                    "  FC13.COLNAME, PC13.COLNAME, "+
                    "  FC14.COLNAME, PC14.COLNAME, "+
                    "  FC15.COLNAME, PC15.COLNAME, "+
                    "  FC16.COLNAME, PC16.COLNAME"+
                    " FROM INFORMIX.SYSREFERENCES R, INFORMIX.SYSCONSTRAINTS FC, INFORMIX.SYSTABLES FT, INFORMIX.SYSINDEXES FI"+
                    ", INFORMIX.SYSCONSTRAINTS PC, INFORMIX.SYSINDEXES PI, INFORMIX.SYSTABLES PT" +
                     ",   " +
                    "OUTER INFORMIX.SYSCOLUMNS FC1, OUTER INFORMIX.SYSCOLUMNS PC1"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC2, OUTER INFORMIX.SYSCOLUMNS PC2"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC3, OUTER INFORMIX.SYSCOLUMNS PC3"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC4, OUTER INFORMIX.SYSCOLUMNS PC4"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC5, OUTER INFORMIX.SYSCOLUMNS PC5"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC6, OUTER INFORMIX.SYSCOLUMNS PC6"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC7, OUTER INFORMIX.SYSCOLUMNS PC7"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC8, OUTER INFORMIX.SYSCOLUMNS PC8"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC9, OUTER INFORMIX.SYSCOLUMNS PC9"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC10, OUTER INFORMIX.SYSCOLUMNS PC10"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC11, OUTER INFORMIX.SYSCOLUMNS PC11"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC12, OUTER INFORMIX.SYSCOLUMNS PC12"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC13, OUTER INFORMIX.SYSCOLUMNS PC13"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC14, OUTER INFORMIX.SYSCOLUMNS PC14"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC15, OUTER INFORMIX.SYSCOLUMNS PC15"+
                    ",   OUTER INFORMIX.SYSCOLUMNS FC16, OUTER INFORMIX.SYSCOLUMNS PC16"+
                    " WHERE R.CONSTRID=FC.CONSTRID AND FC.TABID=FT.TABID AND FI.TABID=FC.TABID AND FI.IDXNAME=FC.IDXNAME AND R.PRIMARY=PC.CONSTRID AND PC.TABID=PI.TABID AND PC.IDXNAME=PI.IDXNAME AND PT.TABID=PI.TABID " +
                     "  AND FC1.TABID=FI.TABID AND FC1.COLNO=ABS(FI.PART1) AND PC1.TABID=PI.TABID AND PC1.COLNO=ABS(PI.PART1) "+
                     "  AND FC2.TABID=FI.TABID AND FC2.COLNO=ABS(FI.PART2) AND PC2.TABID=PI.TABID AND PC2.COLNO=ABS(PI.PART2) "+
                     "  AND FC3.TABID=FI.TABID AND FC3.COLNO=ABS(FI.PART3) AND PC3.TABID=PI.TABID AND PC3.COLNO=ABS(PI.PART3) "+
                     "  AND FC4.TABID=FI.TABID AND FC4.COLNO=ABS(FI.PART4) AND PC4.TABID=PI.TABID AND PC4.COLNO=ABS(PI.PART4) "+
                     "  AND FC5.TABID=FI.TABID AND FC5.COLNO=ABS(FI.PART5) AND PC5.TABID=PI.TABID AND PC5.COLNO=ABS(PI.PART5) "+
                     "  AND FC6.TABID=FI.TABID AND FC6.COLNO=ABS(FI.PART6) AND PC6.TABID=PI.TABID AND PC6.COLNO=ABS(PI.PART6) "+
                     "  AND FC7.TABID=FI.TABID AND FC7.COLNO=ABS(FI.PART7) AND PC7.TABID=PI.TABID AND PC7.COLNO=ABS(PI.PART7) "+
                     "  AND FC8.TABID=FI.TABID AND FC8.COLNO=ABS(FI.PART8) AND PC8.TABID=PI.TABID AND PC8.COLNO=ABS(PI.PART8) "+
                     "  AND FC9.TABID=FI.TABID AND FC9.COLNO=ABS(FI.PART9) AND PC9.TABID=PI.TABID AND PC9.COLNO=ABS(PI.PART9) "+
                     "  AND FC10.TABID=FI.TABID AND FC10.COLNO=ABS(FI.PART10) AND PC10.TABID=PI.TABID AND PC10.COLNO=ABS(PI.PART10) "+
                     "  AND FC11.TABID=FI.TABID AND FC11.COLNO=ABS(FI.PART11) AND PC11.TABID=PI.TABID AND PC11.COLNO=ABS(PI.PART11) "+
                     "  AND FC12.TABID=FI.TABID AND FC12.COLNO=ABS(FI.PART12) AND PC12.TABID=PI.TABID AND PC12.COLNO=ABS(PI.PART12) "+
                     "  AND FC13.TABID=FI.TABID AND FC13.COLNO=ABS(FI.PART13) AND PC13.TABID=PI.TABID AND PC13.COLNO=ABS(PI.PART13) "+
                     "  AND FC14.TABID=FI.TABID AND FC14.COLNO=ABS(FI.PART14) AND PC14.TABID=PI.TABID AND PC14.COLNO=ABS(PI.PART14) "+
                     "  AND FC15.TABID=FI.TABID AND FC15.COLNO=ABS(FI.PART15) AND PC15.TABID=PI.TABID AND PC15.COLNO=ABS(PI.PART15) "+
                     "  AND FC16.TABID=FI.TABID AND FC16.COLNO=ABS(FI.PART16) AND PC16.TABID=PI.TABID AND PC16.COLNO=ABS(PI.PART16) " +
                     "  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (FT.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (FT.TABNAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FC.CONSTRNAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL)) " +
                     "  AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (PT.OWNER = :PRIMARY_SCHEMA_NAME OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (PT.TABNAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (PC.CONSTRNAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 2, 3, 4";
            return Result;
        }

        /// <summary>
        /// Resolves each synonym to the table it names. SYSSYNTABLE supplies the synonym's TABID
        /// and the target BTABID, and both are looked up in SYSTABLES.
        /// </summary>
        protected internal override string GetSqlForSynonyms()
        {
            string Result = "";
            // These are plain inner joins, so a SYSSYNTABLE row whose BTABID matches no SYSTABLES
            // row does not appear. The two null VARCHAR columns fill the catalog slots of the
            // synonym and of its target.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), SN.OWNER, SN.TABNAME, CAST(NULL AS VARCHAR(1)), T.OWNER, T.TABNAME FROM INFORMIX.SYSSYNTABLE S, INFORMIX.SYSTABLES SN, INFORMIX.SYSTABLES T WHERE S.TABID=SN.TABID AND S.BTABID=T.TABID "+
                    " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (SN.OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (SN.TABNAME = :SYNONYM_NAME OR (:SYNONYM_NAME IS NULL)) ORDER BY 2, 3";
            return Result;
        }

        /// <summary>
        /// Lists routines from SYSPROCEDURES, labelling each 'PROCEDURE' when ISPROC is 't' and
        /// 'FUNCTION' otherwise.
        /// </summary>
        protected internal override string GetSqlForProcedures()
        {
            string Result = "";
            // The :PROCEDURE_TYPE filter repeats the same CASE expression, so a caller binds
            // 'PROCEDURE' or 'FUNCTION', not the raw ISPROC flag. For example, a routine with
            // ISPROC 'f' passes only when :PROCEDURE_TYPE is null or 'FUNCTION'.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), OWNER, PROCNAME, CASE WHEN ISPROC='t' THEN 'PROCEDURE' ELSE 'FUNCTION' END FROM INFORMIX.SYSPROCEDURES WHERE "+
                    "(1<2 OR (:CATALOG_NAME IS NULL)) AND (OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (PROCNAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND ((CASE WHEN ISPROC='t' THEN 'PROCEDURE' ELSE 'FUNCTION' END) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 2, 3";
            return Result;
        }

        /// <summary>
        /// Returns routine source text split into SYSPROCBODY segments, restricted to rows with
        /// DATAKEY 'T'.
        /// </summary>
        protected internal override string GetSqlForProcedureSources()
        {
            string Result = "";
            // Ordering by column 8 (PROCID) before column 7 (SEQNO) keeps each routine's segments
            // together and in sequence, even when routines share an owner and name. A caller can
            // therefore join segments until PROCID changes. The doubled "1<2 OR" is still always
            // true, so the catalog parameter has no effect.
            Result = "SELECT CAST(NULL AS VARCHAR(1)), P.OWNER, P.PROCNAME, CASE WHEN P.ISPROC='t' THEN 'PROCEDURE' ELSE 'FUNCTION' END, B.DATA, CAST(NULL AS VARCHAR(1)), B.SEQNO AS SOURCE_LINE_NUMBER, B.PROCID FROM INFORMIX.SYSPROCEDURES P, INFORMIX.SYSPROCBODY B WHERE P.PROCID=B.PROCID AND B.DATAKEY='T' "+
                    " AND (1<2 OR (1<2 OR (:CATALOG_NAME IS NULL))) AND (OWNER = :SCHEMA_NAME OR (:SCHEMA_NAME IS NULL)) AND (PROCNAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 2, 3, 8, 7";
            return Result;
        }

        /// <summary>
        /// Users and roles both come from SYSUSERS. Here every row whose USERTYPE is not 'G' counts
        /// as a user, and GetSqlForRoles takes the 'G' rows, so together the two queries cover
        /// every row exactly once.
        /// </summary>
        protected internal override string GetSqlForUsers()
        {
            string Result = "";
            Result = "SELECT USERNAME FROM INFORMIX.SYSUSERS WHERE USERTYPE <> 'G' ORDER BY 1";
            return Result;
        }

        /// <summary>
        /// Returns only SYSUSERS rows with USERTYPE 'G'. This is the complement of the users query.
        /// </summary>
        protected internal override string GetSqlForRoles()
        {
            string Result = "";
            Result = "SELECT USERNAME FROM INFORMIX.SYSUSERS WHERE USERTYPE = 'G' ORDER BY 1";
            return Result;
        }

        /// <summary>
        /// Builds the reserved-word list on every call. Because a new array is returned each time,
        /// a caller that changes its copy does not affect later calls.
        /// </summary>
        protected internal override string[] GetReservedWords()
        {
            string[] Result = null;
            string[] L = null;
            // The size must equal the number of entries; here indices run 0 to 505. Adding a word
            // means enlarging this size and renumbering the indices that follow it, or slots are
            // left null or an IndexOutOfRangeException is thrown.
            L = new string[506];
            // Entries are kept in alphabetical order. Each index is one more than the one before,
            // so the list has no gaps and no repeated slots.
            L[0] = "ABSOLUTE";
            L[1] = "ACCESS";
            L[2] = "ACCESS_METHOD";
            L[3] = "ACTIVE";
            L[4] = "ADD";
            L[5] = "AFTER";
            L[6] = "AGGREGATE";
            L[7] = "ALIGNMENT";
            L[8] = "ALL";
            L[9] = "ALL_ROWS";
            L[10] = "ALLOCATE";
            L[11] = "ALTER";
            L[12] = "AND";
            L[13] = "ANSI";
            L[14] = "ANY";
            L[15] = "APPEND";
            L[16] = "AS";
            L[17] = "ASC";
            L[18] = "AT";
            L[19] = "ATTACH";
            L[20] = "AUDIT";
            L[21] = "AUTHORIZATION";
            L[22] = "AUTO";
            L[23] = "AUTOFREE";
            L[24] = "AVG";
            L[25] = "AVOID_EXECUTE";
            L[26] = "AVOID_SUBQF";
            L[27] = "BEFORE";
            L[28] = "BEGIN";
            L[29] = "BETWEEN";
            L[30] = "BINARY";
            // Some entries are read from constants on TDBXInformixCustomMetaDataReader rather than
            // written as literals, so those words are spelled the same way here as wherever that
            // class uses them.
            L[31] = TDBXInformixCustomMetaDataReader.BooleanTypename;
            L[32] = "BOTH";
            L[33] = "BUFFERED";
            L[34] = "BUILTIN";
            L[35] = "BY";
            L[36] = TDBXInformixCustomMetaDataReader.ByteTypename;
            L[37] = "CACHE";
            L[38] = "CALL";
            L[39] = "CANNOTHASH";
            L[40] = "CARDINALITY";
            L[41] = "CASCADE";
            L[42] = "CASE";
            L[43] = "CAST";
            L[44] = TDBXInformixCustomMetaDataReader.CharTypename;
            L[45] = "CHAR_LENGTH";
            L[46] = TDBXInformixCustomMetaDataReader.Character;
            L[47] = "CHARACTER_LENGTH";
            L[48] = "CHECK";
            L[49] = "CLASS";
            L[50] = "CLIENT";
            L[51] = "CLOSE";
            L[52] = "CLUSTER";
            L[53] = "CLUSTERSIZE";
            L[54] = "COARSE";
            L[55] = "COBOL";
            L[56] = "CODESET";
            L[57] = "COLLATION";
            L[58] = "COLLECTION";
            L[59] = "COLUMN";
            L[60] = "COMMIT";
            L[61] = "COMMITTED";
            L[62] = "COMMUTATOR";
            L[63] = "CONCURRENT";
            L[64] = "CONNECT";
            L[65] = "CONNECTION";
            L[66] = "CONST";
            L[67] = "CONSTRAINT";
            L[68] = "CONSTRAINTS";
            L[69] = "CONSTRUCTOR";
            L[70] = "CONTINUE";
            L[71] = "COPY";
            L[72] = "COSTFUNC";
            L[73] = "COUNT";
            L[74] = "CRCOLS";
            L[75] = TDBXInformixCustomMetaDataReader.Create;
            L[76] = "CROSS";
            L[77] = "CURRENT";
            L[78] = "CURRENT_ROLE";
            L[79] = "CURSOR";
            L[80] = "CYCLE";
            L[81] = "DATABASE";
            L[82] = "DATAFILES";
            L[83] = "DATASKIP";
            L[84] = TDBXInformixCustomMetaDataReader.DateTypename;
            L[85] = TDBXInformixCustomMetaDataReader.DatetimeTypename;
            L[86] = "DAY";
            L[87] = "DBA";
            L[88] = "DBDATE";
            L[89] = "DBPASSWORD";
            L[90] = "DBSERVERNAME";
            L[91] = "DEALLOCATE";
            L[92] = "DEBUG";
            L[93] = TDBXInformixCustomMetaDataReader.DecType;
            L[94] = "DEC_T";
            L[95] = TDBXInformixCustomMetaDataReader.DecimalTypename;
            L[96] = "DECLARE";
            L[97] = "DECODE";
            L[98] = TDBXInformixCustomMetaDataReader.Default;
            L[99] = "DEFAULT_ROLE";
            L[100] = "DEFERRED";
            L[101] = "DEFERRED_PREPARE";
            L[102] = "DEFINE";
            L[103] = "DELAY";
            L[104] = "DELETE";
            L[105] = "DELIMITER";
            L[106] = "DELUXE";
            L[107] = "DEREF";
            L[108] = "DESC";
            L[109] = "DESCRIBE";
            L[110] = "DESCRIPTOR";
            L[111] = "DETACH";
            L[112] = "DIAGNOSTICS";
            L[113] = "DIRECTIVES";
            L[114] = "DIRTY";
            L[115] = "DISABLED";
            L[116] = "DISCONNECT";
            L[117] = "DISTINCT";
            L[118] = "DISTRIBUTEBINARY";
            L[119] = "DISTRIBUTESREFERENCES";
            L[120] = "DISTRIBUTIONS";
            L[121] = "DOCUMENT";
            L[122] = "DOMAIN";
            L[123] = "DONOTDISTRIBUTE";
            L[124] = "DORMANT";
            L[125] = TDBXInformixCustomMetaDataReader.DoubleType;
            L[126] = "DROP";
            L[127] = "DTIME_T";
            L[128] = "EACH";
            L[129] = "ELIF";
            L[130] = "ELSE";
            L[131] = "ENABLED";
            L[132] = "ENCRYPTION";
            L[133] = "END";
            L[134] = "ENUM";
            L[135] = "ENVIRONMENT";
            L[136] = "ERROR";
            L[137] = "ESCAPE";
            L[138] = "EXCEPTION";
            L[139] = "EXCLUSIVE";
            L[140] = "EXEC";
            L[141] = "EXECUTE";
            L[142] = "EXECUTEANYWHERE";
            L[143] = "EXISTS";
            L[144] = "EXIT";
            L[145] = "EXPLAIN";
            L[146] = "EXPLICIT";
            L[147] = "EXPRESS";
            L[148] = "EXPRESSION";
            L[149] = "EXTEND";
            L[150] = "EXTENT";
            L[151] = "EXTERNAL";
            L[152] = "FALSE";
            L[153] = "FAR";
            L[154] = "FETCH";
            L[155] = "FILE";
            L[156] = "FILLFACTOR";
            L[157] = "FILTERING";
            L[158] = "FIRST";
            L[159] = "FIRST_ROWS";
            L[160] = "FIXCHAR";
            L[161] = "FIXED";
            L[162] = TDBXInformixCustomMetaDataReader.FloatTypename;
            L[163] = "FLUSH";
            L[164] = "FOR";
            L[165] = "FOREACH";
            L[166] = "FOREIGN";
            L[167] = "FORMAT";
            L[168] = "FORTRAN";
            L[169] = "FOUND";
            L[170] = "FRACTION";
            L[171] = "FRAGMENT";
            L[172] = "FREE";
            L[173] = "FROM";
            L[174] = "FULL";
            L[175] = "FUNCTION";
            L[176] = "GENERAL";
            L[177] = "GET";
            L[178] = "GK";
            L[179] = "GLOBAL";
            L[180] = "GO";
            L[181] = "GOTO";
            L[182] = "GRANT";
            L[183] = "GROUP";
            L[184] = "HANDLESNULLS";
            L[185] = "HASH";
            L[186] = "HAVING";
            L[187] = "HIGH";
            L[188] = "HINT";
            L[189] = "HOLD";
            L[190] = "HOUR";
            L[191] = "HYBRID";
            L[192] = "IF";
            L[193] = "IFX_INT8_T";
            L[194] = "IFX_LO_CREATE_SPEC_T";
            L[195] = "IFX_LO_STAT_T";
            L[196] = "IMMEDIATE";
            L[197] = "IMPLICIT";
            L[198] = TDBXInformixCustomMetaDataReader.In;
            L[199] = "INACTIVE";
            L[200] = "INCREMENT";
            L[201] = "INDEX";
            L[202] = "INDEXES";
            L[203] = "INDICATOR";
            L[204] = "INIT";
            L[205] = "INITCAP";
            L[206] = "INLINE";
            L[207] = "INNER";
            L[208] = TDBXInformixCustomMetaDataReader.Inout;
            L[209] = "INSERT";
            L[210] = "INSTEAD";
            L[211] = TDBXInformixCustomMetaDataReader.IntType;
            L[212] = TDBXInformixCustomMetaDataReader.Int8_Typename;
            L[213] = "INTEG";
            L[214] = TDBXInformixCustomMetaDataReader.IntegerTypename;
            L[215] = "INTERNAL";
            L[216] = "INTERNALLENGTH";
            L[217] = TDBXInformixCustomMetaDataReader.IntervalTypename;
            L[218] = "INTO";
            L[219] = "INTRVL_T";
            L[220] = "IS";
            L[221] = "ISCANONICAL";
            L[222] = "ISOLATION";
            L[223] = "ITEM";
            L[224] = "ITERATOR";
            L[225] = "JOIN";
            L[226] = "KEEP";
            L[227] = "KEY";
            L[228] = "LABELEQ";
            L[229] = "LABELGE";
            L[230] = "LABELGLB";
            L[231] = "LABELGT";
            L[232] = "LABELLE";
            L[233] = "LABELLT";
            L[234] = "LABELLUB";
            L[235] = "LABELTOSTRING";
            L[236] = "LANGUAGE";
            L[237] = "LAST";
            L[238] = "LEADING";
            L[239] = "LEFT";
            L[240] = "LET";
            L[241] = "LEVEL";
            L[242] = TDBXInformixCustomMetaDataReader.Like;
            L[243] = "LIMIT";
            L[244] = "LIST";
            L[245] = "LISTING";
            L[246] = "LOAD";
            L[247] = "LOC_T";
            L[248] = "LOCAL";
            L[249] = "LOCATOR";
            L[250] = "LOCK";
            L[251] = "LOCKS";
            L[252] = "LOG";
            L[253] = "LONG";
            L[254] = "LOW";
            L[255] = "LOWER";
            L[256] = TDBXInformixCustomMetaDataReader.LvarcharTypename;
            L[257] = "MATCHES";
            L[258] = "MAX";
            L[259] = "MAXERRORS";
            L[260] = "MAXLEN";
            L[261] = "MAXVALUE";
            L[262] = "MDY";
            L[263] = "MEDIAN";
            L[264] = "MEDIUM";
            L[265] = "MEMORY_RESIDENT";
            L[266] = "MIDDLE";
            L[267] = "MIN";
            L[268] = "MINUTE";
            L[269] = "MINVALUE";
            L[270] = "MODE";
            L[271] = "MODERATE";
            L[272] = "MODIFY";
            L[273] = "MODULE";
            L[274] = TDBXInformixCustomMetaDataReader.MoneyTypename;
            L[275] = "MONTH";
            L[276] = "MOUNTING";
            L[277] = "MULTISET";
            L[278] = "NAME";
            L[279] = TDBXInformixCustomMetaDataReader.NcharTypename;
            L[280] = "NEGATOR";
            L[281] = "NEW";
            L[282] = "NEXT";
            L[283] = "NO";
            L[284] = "NOCACHE";
            L[285] = "NOCYCLE";
            L[286] = "NOMAXVALUE";
            L[287] = "NOMIGRATE";
            L[288] = "NOMINVALUE";
            L[289] = "NON_RESIDENT";
            L[290] = "NONE";
            L[291] = "NOORDERNORMAL";
            L[292] = "NOT";
            L[293] = "NOTEMPLATEARG";
            L[294] = "NULL";
            L[295] = TDBXInformixCustomMetaDataReader.Numeric;
            L[296] = TDBXInformixCustomMetaDataReader.NvarcharTypename;
            L[297] = "NVL";
            L[298] = "OCTET_LENGTH";
            L[299] = "OF";
            L[300] = "OFF";
            L[301] = "OLD";
            L[302] = "ON";
            L[303] = "ONLINE";
            L[304] = "ONLY";
            L[305] = "OPAQUE";
            L[306] = "OPCLASS";
            L[307] = "OPEN";
            L[308] = "OPERATIONAL";
            L[309] = "OPTCOMPIND";
            L[310] = "OPTICAL";
            L[311] = "OPTIMIZATION";
            L[312] = "OPTION";
            L[313] = "OR";
            L[314] = "ORDER";
            L[315] = TDBXInformixCustomMetaDataReader.Out;
            L[316] = "OUTER";
            L[317] = "OUTPUT";
            L[318] = "PAGE";
            L[319] = "PARALLELIZABLE";
            L[320] = "PARAMETER";
            L[321] = "PARTITION";
            L[322] = "PASCAL";
            L[323] = "PASSEDBYVALUE";
            L[324] = "PASSWORD";
            L[325] = "PDQPRIORITY";
            L[326] = "PERCALL_COST";
            L[327] = "PLI";
            L[328] = "PLOAD";
            L[329] = TDBXInformixCustomMetaDataReader.Precision;
            L[330] = "PREPARE";
            L[331] = "PREVIOUS";
            L[332] = "PRIMARY";
            L[333] = "PRIOR";
            L[334] = "PRIVATE";
            L[335] = "PRIVILEGES";
            L[336] = "PROCEDURE";
            L[337] = "PUBLIC";
            L[338] = "PUT";
            L[339] = "RAISE";
            L[340] = "RANGE";
            L[341] = "RAW";
            L[342] = "READ";
            L[343] = TDBXInformixCustomMetaDataReader.RealType;
            L[344] = "RECORDEND";
            L[345] = "REF";
            L[346] = TDBXInformixCustomMetaDataReader.References;
            L[347] = "REFERENCING";
            L[348] = "REGISTER";
            L[349] = "REJECTFILE";
            L[350] = "RELATIVE";
            L[351] = "RELEASE";
            L[352] = "REMAINDER";
            L[353] = "RENAME";
            L[354] = "REOPTIMIZATION";
            L[355] = "REPEATABLE";
            L[356] = "REPLICATION";
            L[357] = "RESERVE";
            L[358] = "RESOLUTION";
            L[359] = "RESOURCE";
            L[360] = "RESTART";
            L[361] = "RESTRICT";
            L[362] = "RESUME";
            L[363] = "RETAIN";
            L[364] = "RETURN";
            L[365] = TDBXInformixCustomMetaDataReader.Returning;
            L[366] = "RETURNS";
            L[367] = "REUSE";
            L[368] = "REVOKE";
            L[369] = "RIGHT";
            L[370] = "ROBIN";
            L[371] = "ROLE";
            L[372] = "ROLLBACK";
            L[373] = "ROLLFORWARD";
            L[374] = "ROUND";
            L[375] = "ROUTINE";
            L[376] = "ROW";
            L[377] = "ROWID";
            L[378] = "ROWIDS";
            L[379] = "ROWS";
            L[380] = "SAMEAS";
            L[381] = "SAMPLES";
            L[382] = "SAVE";
            L[383] = "SCHEDULE";
            L[384] = "SCHEMA";
            L[385] = "SCRATCH";
            L[386] = "SCROLL";
            L[387] = "SECOND";
            L[388] = "SECONDARY";
            L[389] = "SECTION";
            L[390] = "SELCONST";
            L[391] = "SELECT";
            L[392] = "SELFUNC";
            L[393] = "SEQUENCE";
            L[394] = TDBXInformixCustomMetaDataReader.SerialTypename;
            L[395] = TDBXInformixCustomMetaDataReader.Serial8_Typename;
            L[396] = "SERIALIZABLE";
            L[397] = "SERVERUUID";
            L[398] = "SESSION";
            L[399] = "SET";
            L[400] = "SHARE";
            L[401] = "SHORT";
            L[402] = "SIGNED";
            L[403] = "SITENAME";
            L[404] = "SIZE";
            L[405] = "SKALL";
            L[406] = "SKINHIBIT";
            L[407] = "SKIP";
            L[408] = "SKSHOW";
            L[409] = TDBXInformixCustomMetaDataReader.SmallfloatTypename;
            L[410] = TDBXInformixCustomMetaDataReader.SmallintTypename;
            L[411] = "SOME";
            L[412] = "SPECIFIC";
            L[413] = "SQL";
            L[414] = "SQLCODE";
            L[415] = "SQLCONTEXT";
            L[416] = "SQLERROR";
            L[417] = "SQLSTATE";
            L[418] = "SQLWARNING";
            L[419] = "STABILITY";
            L[420] = "STACK";
            L[421] = "STANDARD";
            L[422] = "START";
            L[423] = "STATIC";
            L[424] = "STATISTICS";
            L[425] = "STDEV";
            L[426] = "STEP";
            L[427] = "STOP";
            L[428] = "STORAGE";
            L[429] = "STRATEGIES";
            L[430] = "STRING";
            L[431] = "STRINGTOLABEL";
            L[432] = "STRUCT";
            L[433] = "STYLE";
            L[434] = "SUBSTR";
            L[435] = "SUBSTRING";
            L[436] = "SUM";
            L[437] = "SUPPORT";
            L[438] = "SYNC";
            L[439] = "SYNONYM";
            L[440] = "SYSTEM";
            L[441] = "TABLE";
            L[442] = "TEMP";
            L[443] = "TEMPLATE";
            L[444] = "TEST";
            L[445] = TDBXInformixCustomMetaDataReader.TextTypename;
            L[446] = "THEN";
            L[447] = "TIME";
            L[448] = "TIMEOUT";
            L[449] = "TO";
            L[450] = "TODAY";
            L[451] = "TRACE";
            L[452] = "TRAILING";
            L[453] = "TRANSACTION";
            L[454] = "TRIGGER";
            L[455] = "TRIGGERS";
            L[456] = "TRIM";
            L[457] = "TRUE";
            L[458] = "TRUNCATE";
            L[459] = "TYPE";
            L[460] = "TYPEDEF";
            L[461] = "TYPEID";
            L[462] = "TYPENAME";
            L[463] = "TYPEOF";
            L[464] = "UNCOMMITTED";
            L[465] = "UNDER";
            L[466] = "UNION";
            L[467] = "UNIQUE";
            L[468] = "UNITS";
            L[469] = "UNKNOWN";
            L[470] = "UNLOAD";
            L[471] = "UNLOCK";
            L[472] = "UNSIGNED";
            L[473] = "UPDATE";
            L[474] = "UPPER";
            L[475] = "USAGE";
            L[476] = "USE_SUBQF";
            L[477] = "USER";
            L[478] = "USING";
            L[479] = "VALUE";
            L[480] = "VALUES";
            L[481] = "VAR";
            L[482] = TDBXInformixCustomMetaDataReader.VarcharTypename;
            L[483] = "VARIABLE";
            L[484] = "VARIANCE";
            L[485] = "VARIANT";
            L[486] = TDBXInformixCustomMetaDataReader.Varying;
            L[487] = "VIEW";
            L[488] = "VIOLATIONS";
            L[489] = "VOID";
            L[490] = "VOLATILE";
            L[491] = "WAIT";
            L[492] = "WARNING";
            L[493] = "WHEN";
            L[494] = "WHENEVER";
            L[495] = "WHERE";
            L[496] = "WHILE";
            L[497] = "WITH";
            L[498] = "WITHOUT";
            L[499] = "WORK";
            L[500] = "WRITE";
            L[501] = "XADATASOURCE";
            L[502] = "XID";
            L[503] = "XLOAD";
            L[504] = "XUNLOAD";
            L[505] = "YEAR";
            // The filled array is returned as it stands; no sorting, case folding or duplicate
            // removal is done here.
            Result = L;
            return Result;
        }
        /// <summary>
        /// Runs once before the first use of this type and forces the class constructor of
        /// ZaldeTix.Units.DBXInformixMetaDataReader, so any static setup it performs is complete
        /// before this reader's members are used.
        /// </summary>
        static TDBXInformixMetaDataReader()
        {
            // RunClassConstructor does nothing if that type's static constructor has already run,
            // so reaching this line more than once has no further effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
        }
    }
}
