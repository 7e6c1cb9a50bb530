/*
 * Supplies the Oracle-specific parts of metadata reading: the product name, capability flags, a
 * reserved word list, and for each metadata collection a parameterized SQL query over Oracle's
 * data dictionary views. Catalogs and column constraints are not queried at all; they come back as
 * empty cursors with the standard column layout. Each query that returns a catalog column selects
 * NULL for it and binds :CATALOG_NAME inside a condition that is always true, so catalog filters
 * are accepted and ignored. Most other filters take the form (column = :PARAM OR :PARAM IS NULL),
 * so a null parameter matches every row, and owner filters compare through LOWER.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXOracleMetaDataReader")]
	public partial class TDBXOracleMetaDataReader : TDBXOracleCustomMetaDataReader
	{
		public TDBXOracleMetaDataReader() : base()
		{
		}

		/// <summary>
		/// Returns zero rows but the standard Catalogs columns, so callers can still read the
		/// column layout.
		/// </summary>
		public override TDBXTable FetchCatalogs()
		{
			TDBXTable result = default;
			TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateCatalogsColumns();
			result = new TDBXEmptyTableCursor("Catalogs", Columns);
			return result;
		} /* function FetchCatalogs */

		/// <summary>
		/// The catalog, schema and table arguments are not used; the result is always an empty
		/// cursor with the ColumnConstraints layout.
		/// </summary>
		public override TDBXTable FetchColumnConstraints([In]string CatalogName, [In]string SchemaName, [In]string TableName)
		{
			TDBXTable result = default;
			TDBXValueType[] Columns = TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns();
			result = new TDBXEmptyTableCursor("ColumnConstraints", Columns);
			return result;
		} /* function FetchColumnConstraints */

		protected internal override string GetProductName()
		{
			string result = default;
			result = "Oracle";
			return result;
		} /* function GetProductName */

		/// <summary>
		/// Capability answers are constants and do not depend on the connected server.
		/// </summary>
		protected internal override bool IsNestedTransactionsSupported()
		{
			bool result = false;
			result = true;
			return result;
		} /* function IsNestedTransactionsSupported */

		protected internal override bool IsSetRowSizeSupported()
		{
			bool result = false;
			result = true;
			return result;
		} /* function IsSetRowSizeSupported */

		protected internal override string GetSqlForSchemas()
		{
			string result = default;
			// Schemas come from object owners, so DISTINCT turns one row per object into one row
			// per owner, and an owner with no visible objects is not listed.
			result = "SELECT DISTINCT NULL, OWNER FROM ALL_OBJECTS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) " + "ORDER BY 1";
			return result;
		} /* function GetSqlForSchemas */

		protected internal override string GetSqlForTables()
		{
			string result = default;
			// Owners in the listed set get a 'SYSTEM ' prefix on their type; for example, owner
			// SYS with OBJECT_TYPE TABLE yields 'SYSTEM TABLE', while owner HR yields 'TABLE'.
			result = "SELECT /*+ NO_EXPAND */ NULL, OWNER, OBJECT_NAME, " + "CASE WHEN OWNER IN ('SYS','SYSTEM','CTXSYS','DMSYS','EXFSYS','OLAPSYS','ORDSYS',";
			result = result + "'MDSYS','WKSYS','WK_TEST','WMSYS','XDB') THEN 'SYSTEM ' ELSE '' END || OBJECT_TYPE FROM ALL_OBJECTS" + " WHERE OBJECT_TYPE IN ('VIEW','TABLE','SYNONYM') ";
			// The owner match ignores case but OBJECT_NAME must match exactly, so 'emp' finds
			// nothing for a table stored as EMP.
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (OBJECT_NAME = :T" +
			"ABLE_NAME OR (:TABLE_NAME IS NULL)) ";
			// The computed type must equal one of the five type parameters. IN never matches NULL,
			// so a null type parameter excludes that type instead of matching all, and five nulls
			// return no rows.
			result = result + " AND ((CASE WHEN OWNER IN ('SYS','SYSTEM','CTXSYS','DMSYS','EXFSYS','OLAPSYS','ORDSYS',";
			result = result + "'MDSYS','WKSYS','WK_TEST','WMSYS','XDB') THEN 'SYSTEM ' ELSE '' END) || OBJECT_TYPE " + "IN (:TABLES,:VIEWS,:SYSTEM_TABLES,:SYSTEM_VIEWS,:SYNONYMS)) " + "ORDER BY 2, 3";
			return result;
		} /* function GetSqlForTables */

		protected internal override string GetSqlForViews()
		{
			string result = default;
			// Returns each view's defining TEXT alongside its owner and name, ordered by owner
			// then view name.
			result = "SELECT NULL, OWNER, VIEW_NAME, TEXT FROM SYS.ALL_VIEWS WHERE " + "(1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NA" +
			"ME IS NULL)) AND (VIEW_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 2, 3";
			return result;
		} /* function GetSqlForViews */

		protected internal override string GetSqlForColumns()
		{
			string result = default;
			// COALESCE picks the first size present; for example NUMBER(10,2) gives 10,
			// VARCHAR2(30) with no precision gives 30, and DATE falls through to DATA_LENGTH.
			result = "SELECT NULL, OWNER, TABLE_NAME, COLUMN_NAME, DATA_TYPE, " + "COALESCE(DATA_PRECISION,CHAR_COL_DECL_LENGTH,DATA_LENGTH), DATA_SCALE, ";
			// DECODE maps NULLABLE 'Y' or 'YES' to 1 and anything else to 0. Rows are ordered by
			// owner, table, then column position.
			result = result + "COLUMN_ID, DATA_DEFAULT, DECODE(NULLABLE,'Y',1,'YES',1,0), 0," + " NULL FROM SYS.ALL_TAB_COLUMNS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND " +
			"(LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (TABLE_NAME = :" + "TABLE_NAME OR (:TABLE_NAME IS NULL)) " + "ORDER BY 2, 3, COLUMN_ID";
			return result;
		} /* function GetSqlForColumns */

		protected internal override string GetSqlForIndexes()
		{
			string result = default;
			// The (+) outer joins keep indexes that back no constraint, giving them a NULL
			// constraint name and 0 in the primary flag; the unique flag is 1 only when UNIQUENESS
			// is 'UNIQUE'.
			result = "SELECT NULL, I.TABLE_OWNER, I.TABLE_NAME, I.INDEX_NAME, C.CONSTRAINT_NAME, " + "CASE WHEN C.CONSTRAINT_TYPE = 'P' THEN 1 ELSE 0 END, ";
			result = result + "CASE WHEN I.UNIQUENESS = 'UNIQUE' THEN 1 ELSE 0 END, 1 " + "FROM SYS.ALL_INDEXES I, SYS.ALL_CONSTRAINTS C WHERE I.TABLE_OWNER=C.OWNER(+) AND " +
			"I.INDEX_NAME=C.INDEX_NAME(+) AND I.TABLE_NAME=C.TABLE_NAME(+) ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(I.TABLE_OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (I.TABLE_NAME = " +
			":TABLE_NAME OR (:TABLE_NAME IS NULL)) " + "ORDER BY 2, 3, 4";
			return result;
		} /* function GetSqlForIndexes */

		protected internal override string GetSqlForIndexColumns()
		{
			string result = default;
			// The ascending flag is 0 only for DESC columns. The outer join to ALL_IND_EXPRESSIONS
			// leaves COLUMN_EXPRESSION NULL for plain columns, which sets the last flag to 1,
			// while expression columns get 0.
			result = "SELECT NULL, C.TABLE_OWNER, C.TABLE_NAME, C.INDEX_NAME, C.COLUMN_NAME, C.COLUMN_POSITION, " + "CASE WHEN C.DESCEND = 'DESC' THEN 0 ELSE 1 END, E.COLUMN_EXPRESSION, " +
			"CASE WHEN E.COLUMN_EXPRESSION IS NULL THEN 1 ELSE 0 END ";
			result = result + "FROM ALL_IND_COLUMNS C, ALL_IND_EXPRESSIONS E WHERE C.INDEX_OWNER=E.INDEX_OWNER(+) AND " + "C.INDEX_NAME=E.INDEX_NAME(+) AND C.COLUMN_POSITION=E.COLUMN_POSITION(+) ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(C.TABLE_OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (C.TABLE_NA" +
			"ME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (C.INDEX_NAME = :INDEX_NAME OR (:" + "INDEX_NAME IS NULL)) ORDER BY 2, 3, 4, 6";
			return result;
		} /* function GetSqlForIndexColumns */

		protected internal override string GetSqlForForeignKeys()
		{
			string result = default;
			// CONSTRAINT_TYPE 'R' selects referential, that is foreign key, constraints.
			result = "SELECT NULL, OWNER, TABLE_NAME, CONSTRAINT_NAME FROM ALL_CONSTRAINTS " + "WHERE CONSTRAINT_TYPE = 'R' ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (TABLE_NAME = :TABLE" +
			"_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 2, 3, 4";
			return result;
		} /* function GetSqlForForeignKeys */

		protected internal override string GetSqlForForeignKeyColumns()
		{
			string result = default;
			// Joins each foreign key to the constraint it references through R_OWNER and
			// R_CONSTRAINT_NAME, then pairs the columns of both sides by POSITION, so position 1
			// of the key lines up with position 1 of the referenced key.
			result = "SELECT NULL, FC.OWNER, FC.TABLE_NAME, " + "FC.CONSTRAINT_NAME, FC.COLUMN_NAME, NULL, PC.OWNER, PC.TABLE_NAME, PC.CONSTRAINT_NAME, " +
			"PC.COLUMN_NAME, FC.POSITION ";
			result = result + "FROM ALL_CONS_COLUMNS FC, ALL_CONSTRAINTS F, ALL_CONSTRAINTS P, ";
			result = result + "ALL_CONS_COLUMNS PC WHERE F.CONSTRAINT_TYPE = 'R' " + " AND F.OWNER=FC.OWNER AND F.TABLE_NAME=FC.TABLE_NAME AND F.CONSTRAINT_NAME=FC.CONSTRAINT_NAME " +
			" AND F.R_OWNER=P.OWNER AND F.R_CONSTRAINT_NAME=P.CONSTRAINT_NAME " + " AND P.OWNER=PC.OWNER AND P.TABLE_NAME=PC.TABLE_NAME AND P.CONSTRAINT_NAME=" +
			"PC.CONSTRAINT_NAME " + " AND FC.POSITION=PC.POSITION ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(FC.OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (FC.TABLE_NAM" +
			"E = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FC.CONSTRAINT_NAME = :FOREIGN_KEY" + "_NAME OR (:FOREIGN_KEY_NAME IS NULL)) ";
			// The referenced side has its own filter set, written in the same pattern, with the
			// primary catalog likewise accepted and ignored.
			result = result + " AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (LOWER(PC.OWNER) = LOWER(:PRIMARY_SCHEMA_NAME) OR (:PRIMARY_SCHEMA_NAME IS NUL" +
			"L)) AND (PC.TABLE_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) " + "AND (PC.CONSTRAINT_NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL))";
			result = result + " ORDER BY 2, 3, 4, FC.POSITION";
			return result;
		} /* function GetSqlForForeignKeyColumns */

		protected internal override string GetSqlForSynonyms()
		{
			string result = default;
			// TABLE_OWNER and TABLE_NAME give the object the synonym points to.
			result = "SELECT NULL, " + "OWNER, " + "SYNONYM_NAME, " + "NULL, " + "TABLE_OWNER, " + "TABLE_NAME FROM ALL_SYNONYMS " +
			"WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (" + "SYNONYM_NAME = :SYNONYM_NAME OR (:SYNONYM_NAME IS NULL)) " + "ORDER BY 2,3";
			return result;
		} /* function GetSqlForSynonyms */

		protected internal override string GetSqlForProcedures()
		{
			string result = default;
			// Only standalone functions and procedures, since packaged members are not separate
			// objects in ALL_OBJECTS; :PROCEDURE_TYPE must equal FUNCTION or PROCEDURE exactly.
			result = "SELECT NULL, OWNER, OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS " + "WHERE OBJECT_TYPE IN ('FUNCTION','PROCEDURE') ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (OBJECT_NAME = :" +
			"PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (OBJECT_TYPE = :PROCEDURE_TYPE " + "OR (:PROCEDURE_TYPE IS NULL)) " + "ORDER BY 2,3";
			return result;
		} /* function GetSqlForProcedures */

		protected internal override string GetSqlForProcedureSources()
		{
			string result = default;
			// ALL_SOURCE holds one row per source line, so the ORDER BY on LINE lets callers join
			// the rows back into the full text.
			result = "SELECT NULL, OWNER, NAME, TYPE, TEXT, NULL, LINE AS SOURCE_LINE_NUMBER " + "FROM ALL_SOURCE S " + "WHERE TYPE IN ('FUNCTION','PROCEDURE') ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (NAME = :PROCED" +
			"URE_NAME OR (:PROCEDURE_NAME IS NULL)) " + "ORDER BY OWNER,NAME,LINE";
			return result;
		} /* function GetSqlForProcedureSources */

		protected internal override string GetSqlForProcedureParameters()
		{
			string result = default;
			// Position 0 is reported as RESULT and IN/OUT as INOUT. PACKAGE_NAME IS NULL keeps
			// standalone routines, DATA_LEVEL=0 keeps top-level arguments, and rows without a data
			// type are skipped.
			result = "SELECT NULL, OWNER, OBJECT_NAME, ARGUMENT_NAME, " + "CASE WHEN POSITION=0 THEN 'RESULT' WHEN IN_OUT='IN/OUT' THEN 'INOUT' ELSE IN_OUT END," +
			" DATA_TYPE, NULL, NULL, POSITION, 1 " + "FROM ALL_ARGUMENTS WHERE PACKAGE_NAME IS NULL AND " + "DATA_LEVEL=0 AND DATA_TYPE IS NOT NULL ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (OBJECT_NAME = :" +
			"PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (ARGUMENT_NAME = :PARAMETER_NA" + "ME OR (:PARAMETER_NAME IS NULL)) " + "ORDER BY OWNER,OBJECT_NAME,POSITION";
			return result;
		} /* function GetSqlForProcedureParameters */

		protected internal override string GetSqlForPackages()
		{
			string result = default;
			// Lists package objects; their members come from the package procedure queries.
			result = "SELECT NULL, OWNER, OBJECT_NAME FROM ALL_OBJECTS " + "WHERE OBJECT_TYPE IN ('PACKAGE') ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (OBJECT_NAME = :P" +
			"ACKAGE_NAME OR (:PACKAGE_NAME IS NULL)) " + "ORDER BY 2,3";
			return result;
		} /* function GetSqlForPackages */

		protected internal override string GetSqlForPackageSources()
		{
			string result = default;
			// Only TYPE 'PACKAGE' source is read, so package body text is not included.
			result = "SELECT NULL, OWNER, NAME, TEXT, LINE AS SOURCE_LINE_NUMBER " + "FROM ALL_SOURCE S " + "WHERE TYPE IN ('PACKAGE') ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (NAME = :PACKAGE" +
			"_NAME OR (:PACKAGE_NAME IS NULL)) " + "ORDER BY OWNER,NAME,LINE";
			return result;
		} /* function GetSqlForPackageSources */

		protected internal override string GetSqlForPackageProcedures()
		{
			string result = default;
			// Members are grouped from their argument rows, and a group whose lowest POSITION is
			// 0, meaning it has a result row, is reported as FUNCTION. For example, positions 0,
			// 1, 2 give FUNCTION and positions 1, 2 give PROCEDURE.
			result = "SELECT NULL, OWNER, PACKAGE_NAME, OBJECT_NAME, " + "CASE WHEN MIN(POSITION)=0 THEN 'FUNCTION' ELSE 'PROCEDURE' END " + "FROM ALL_ARGUMENTS WHERE PACKAGE_NAME IS NOT NULL ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (PACKAGE_NAME = :" +
			"PACKAGE_NAME OR (:PACKAGE_NAME IS NULL)) AND (OBJECT_NAME = :PROCEDURE_NAME OR (" + ":PROCEDURE_NAME IS NULL)) ";
			// The type test sits in HAVING and repeats the CASE because it depends on
			// MIN(POSITION), which exists only after grouping.
			result = result + "GROUP BY OWNER, PACKAGE_NAME, OBJECT_NAME " + "HAVING (CASE WHEN MIN(POSITION)=0 THEN 'FUNCTION' ELSE 'PROCEDURE' END = :PROC" +
			"EDURE_TYPE OR (:PROCEDURE_TYPE IS NULL))";
			return result;
		} /* function GetSqlForPackageProcedures */

		protected internal override string GetSqlForPackageProcedureParameters()
		{
			string result = default;
			// Same mapping and argument filters as the standalone parameter query, but restricted
			// to packaged routines, with a package name filter.
			result = "SELECT NULL, OWNER, PACKAGE_NAME, OBJECT_NAME, ARGUMENT_NAME, " + "CASE WHEN POSITION=0 THEN 'RESULT' WHEN IN_OUT='IN/OUT' THEN 'INOUT' ELSE IN_OUT END," +
			" DATA_TYPE, NULL, NULL, POSITION, 1 " + "FROM ALL_ARGUMENTS WHERE PACKAGE_NAME IS NOT NULL AND " + "DATA_LEVEL=0 AND DATA_TYPE IS NOT NULL ";
			result = result + " AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (LOWER(OWNER) = LOWER(:SCHEMA_NAME) OR (:SCHEMA_NAME IS NULL)) AND (PACKAGE_NAME = " +
			":PACKAGE_NAME OR (:PACKAGE_NAME IS NULL)) AND (OBJECT_NAME = :PROCEDURE_NAME OR " + "(:PROCEDURE_NAME IS NULL)) AND (ARGUMENT_NAME = :PARAMETER_NAME O" +
			"R (:PARAMETER_NAME IS NULL)) " + "ORDER BY OWNER,PACKAGE_NAME,OBJECT_NAME,POSITION";
			return result;
		} /* function GetSqlForPackageProcedureParameters */

		protected internal override string GetSqlForUsers()
		{
			string result = default;
			// Takes no parameters; returns every user name visible to the session, in order.
			result = "SELECT USERNAME FROM ALL_USERS ORDER BY 1";
			return result;
		} /* function GetSqlForUsers */

		protected internal override string GetSqlForRoles()
		{
			string result = default;
			// SESSION_ROLES lists the roles currently enabled for this session, not every role
			// defined in the database.
			result = "SELECT ROLE FROM SESSION_ROLES ORDER BY 1";
			return result;
		} /* function GetSqlForRoles */

		protected internal override string[] GetReservedWords()
		{
			string[] result = default;
			// result is still null here, so the copy is skipped and the method always fills a
			// fresh 80-slot array. Adding a word means raising 80 both in the allocation and in
			// the copy limit.
			string[] temp1 = null;
			string[] temp2 = null;
			{
				temp1 = result;
				temp2 = new string[80];
				if (temp1 != null) {
					int temp3;
					if ((temp3 = temp1.Length) > 80) {
						temp3 = 80;
					}
					if (temp3 > 0) {
						Array.Copy(temp1, temp2, temp3);
					}
				}
				result = temp2;
			}
			// The words are in alphabetical order and fill all 80 slots, so no entry is left null.
			result[0] = "ALL";
			result[1] = "ALTER";
			result[2] = "AND";
			result[3] = "ANY";
			result[4] = "AS";
			result[5] = "ASC";
			result[6] = "BETWEEN";
			result[7] = "BY";
			result[8] = "CHAR";
			result[9] = "CHECK";
			result[10] = "CLUSTER";
			result[11] = "COMPRESS";
			result[12] = "CONNECT";
			result[13] = "CREATE";
			result[14] = "DATE";
			result[15] = "DECIMAL";
			result[16] = "DEFAULT";
			result[17] = "DELETE";
			result[18] = "DESC";
			result[19] = "DISTINCT";
			result[20] = "DROP";
			result[21] = "ELSE";
			result[22] = "EXCLUSIVE";
			result[23] = "EXISTS";
			result[24] = "FLOAT";
			result[25] = "FOR";
			result[26] = "FROM";
			result[27] = "GRANT";
			result[28] = "GROUP";
			result[29] = "HAVING";
			result[30] = "IDENTIFIED";
			result[31] = "IN";
			result[32] = "INDEX";
			result[33] = "INSERT";
			result[34] = "INTEGER";
			result[35] = "INTERSECT";
			result[36] = "INTO";
			result[37] = "IS";
			result[38] = "LIKE";
			result[39] = "LOCK";
			result[40] = "LONG";
			result[41] = "MINUS";
			result[42] = "MODE";
			result[43] = "NOCOMPRESS";
			result[44] = "NOT";
			result[45] = "NOWAIT";
			result[46] = "NULL";
			result[47] = "NUMBER";
			result[48] = "OF";
			result[49] = "ON";
			result[50] = "OPTION";
			result[51] = "OR";
			result[52] = "ORDER";
			result[53] = "PCTFREE";
			result[54] = "PRIOR";
			result[55] = "PUBLIC";
			result[56] = "RAW";
			result[57] = "RENAME";
			result[58] = "RESOURCE";
			result[59] = "REVOKE";
			result[60] = "SELECT";
			result[61] = "SET";
			result[62] = "SHARE";
			result[63] = "SIZE";
			result[64] = "SMALLINT";
			result[65] = "START";
			result[66] = "SYNONYM";
			result[67] = "TABLE";
			result[68] = "THEN";
			result[69] = "TO";
			result[70] = "TRIGGER";
			result[71] = "UNION";
			result[72] = "UNIQUE";
			result[73] = "UPDATE";
			result[74] = "VALUES";
			result[75] = "VARCHAR";
			result[76] = "VARCHAR2";
			result[77] = "VIEW";
			result[78] = "WHERE";
			result[79] = "WITH";
			return result;
		} /* function GetReservedWords */
	}

}
