/*
 * Supplies the InterBase-specific answers for a metadata reader. Each override returns either a
 * fixed value or the text of a query over the RDB$ system tables. Collections that this dialect
 * does not query (catalogs, schemas, column constraints, synonyms and packages) come back as empty
 * cursors. These cursors still carry that collection's column layout, so callers get the right
 * shape with zero rows. The GetSqlFor queries share one filter convention: a named parameter that
 * is NULL matches every row. The catalog and schema parameters are accepted but never narrow
 * anything. The class keeps no state, so its methods can be called in any order.
 */
using System;
using ZaldeTix;
using TDBXTableStorage = ZaldeTix.TDBXTable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXInterbaseMetaDataReader")]
	public partial class TDBXInterbaseMetaDataReader: TDBXInterbaseCustomMetaDataReader
	{
		/// <summary>
		/// Builds no query. The cursor is named after the collection and takes its columns from
		/// CreateCatalogsColumns, so it has the expected columns and no rows.
		/// </summary>
		public override TDBXTableStorage FetchCatalogs()
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("Catalogs", TDBXMetaDataCollectionColumns.CreateCatalogsColumns());
			return result;
		}
		/// <summary>
		/// CatalogName is never read. Every call, including one with null, yields the same empty
		/// Schemas cursor.
		/// </summary>
		public override TDBXTableStorage FetchSchemas([In] string CatalogName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("Schemas", TDBXMetaDataCollectionColumns.CreateSchemasColumns());
			return result;
		}
		/// <summary>
		/// None of the three name arguments is read. The result is always an empty
		/// ColumnConstraints cursor.
		/// </summary>
		public override TDBXTableStorage FetchColumnConstraints([In] string CatalogName, [In] string SchemaName, [In] string TableName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("ColumnConstraints", TDBXMetaDataCollectionColumns.CreateColumnConstraintsColumns());
			return result;
		}
		/// <summary>
		/// Like the other empty collections, the arguments are ignored and only the Synonyms column
		/// layout is returned.
		/// </summary>
		public override TDBXTableStorage FetchSynonyms([In] string CatalogName, [In] string SchemaName, [In] string SynonymName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("Synonyms", TDBXMetaDataCollectionColumns.CreateSynonymsColumns());
			return result;
		}
		/// <summary>
		/// This and the three package methods below all return empty cursors. Each is paired with
		/// its own Create...Columns factory, so a new empty collection needs both the name and the
		/// matching factory.
		/// </summary>
		public override TDBXTableStorage FetchPackages([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("Packages", TDBXMetaDataCollectionColumns.CreatePackagesColumns());
			return result;
		}
		public override TDBXTableStorage FetchPackageProcedures([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ProcedureType)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("PackageProcedures", TDBXMetaDataCollectionColumns.CreatePackageProceduresColumns());
			return result;
		}
		public override TDBXTableStorage FetchPackageProcedureParameters([In] string CatalogName, [In] string SchemaName, [In] string PackageName, [In] string ProcedureName, [In] string ParameterName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("PackageProcedureParameters", TDBXMetaDataCollectionColumns.CreatePackageProcedureParametersColumns());
			return result;
		}
		public override TDBXTableStorage FetchPackageSources([In] string CatalogName, [In] string SchemaName, [In] string PackageName)
		{
			TDBXTableStorage result = new TDBXEmptyTableCursor("PackageSources", TDBXMetaDataCollectionColumns.CreatePackageSourcesColumns());
			return result;
		}
		/// <summary>
		/// A constant identifying the dialect. No server call is made.
		/// </summary>
		protected internal override string GetProductName()
		{
			string result = "InterBase";
			return result;
		}
		/// <summary>
		/// Descending order is reported as available for an index as a whole. The next method
		/// reports that it is not available per index column.
		/// </summary>
		protected internal override bool IsDescendingIndexSupported()
		{
			bool result = true;
			return result;
		}
		protected internal override bool IsDescendingIndexColumnsSupported()
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// Reported as a constant true. No server capability is checked.
		/// </summary>
		protected internal override bool IsNestedTransactionsSupported()
		{
			bool result = true;
			return result;
		}
		/// <summary>
		/// The CASE labels each relation by precedence: a system flag above 0 wins, then a non-null
		/// view source, otherwise TABLE. A row is returned only when the parameter for its kind
		/// holds that exact label. For example, with :TABLES='TABLE' and :VIEWS and :SYSTEM_TABLES
		/// NULL, only user tables come back. The "1&lt;2 OR" guards are always true, so the catalog
		/// and schema values are bound but have no effect. The first two columns are NULL, and
		/// ORDER BY 3 sorts by relation name.
		/// </summary>
		protected internal override string GetSqlForTables()
		{
			string result = "SELECT NULL, NULL, RDB$RELATION_NAME, CASE WHEN RDB$SYSTEM_FLAG > 0 THEN \'SYSTEM TABLE\' WHEN RDB$VIEW_SOURCE IS NOT NULL THEN \'VIEW\' ELSE \'TABLE\' END AS TABLE_TYPE FROM RDB$RELATIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL))  AND ((RDB$SYSTEM_FLAG > 0 AND :SYSTEM_TABLES=\'SYSTEM TABLE\') OR (RDB$VIEW_SOURCE IS NOT NULL AND :VIEWS=\'VIEW\') OR (RDB$SYSTEM_FLAG = 0 AND RDB$VIEW_SOURCE IS NULL AND :TABLES=\'TABLE\')) ORDER BY 3";
			return result;
		}
		/// <summary>
		/// Returns every relation when :VIEW_NAME is NULL, not only views. Rows without a view
		/// source still appear, with a NULL fourth column.
		/// </summary>
		protected internal override string GetSqlForViews()
		{
			string result = "SELECT NULL, NULL, RDB$RELATION_NAME, RDB$VIEW_SOURCE FROM RDB$RELATIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$RELATION_NAME = :VIEW_NAME OR (:VIEW_NAME IS NULL)) ORDER BY 3";
			return result;
		}
		/// <summary>
		/// Joins each relation field to its domain in RDB$FIELDS to get type, size and scale. The
		/// size is the first non-null of precision, character length and field length. The
		/// zero-based position is shifted, so RDB$FIELD_POSITION 0 becomes ordinal 1. Nullability
		/// is inverted: a null flag of 1 gives 0, and 0 or NULL gives 1. Rows are sorted by
		/// relation and then by stored position.
		/// </summary>
		protected internal override string GetSqlForColumns()
		{
			string result = "SELECT NULL, NULL, RF.RDB$RELATION_NAME, RF.RDB$FIELD_NAME, F.RDB$FIELD_TYPE, COALESCE(F.RDB$FIELD_PRECISION,F.RDB$CHARACTER_LENGTH,F.RDB$FIELD_LENGTH), F.RDB$FIELD_SCALE, RF.RDB$FIELD_POSITION+1, RF.RDB$DEFAULT_SOURCE, CASE WHEN RF.RDB$NULL_FLAG=1 THEN 0 ELSE 1 END, 0, NULL, F.RDB$FIELD_SUB_TYPE, F.RDB$CHARACTER_SET_ID FROM RDB$RELATION_FIELDS RF, RDB$FIELDS F WHERE (RF.RDB$FIELD_SOURCE = F.RDB$FIELD_NAME)  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RF.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3, RF.RDB$FIELD_POSITION";
			return result;
		}
		/// <summary>
		/// The left join keeps indexes that back no constraint. Such an index is listed under its
		/// own name; one that backs a constraint is listed under the constraint name. The primary
		/// flag is 1 only for PRIMARY KEY constraints. A missing unique flag becomes 0. The last
		/// column maps index type 1 to 0, and type 0 or NULL to 1.
		/// </summary>
		protected internal override string GetSqlForIndexes()
		{
			string result = "SELECT NULL, NULL, I.RDB$RELATION_NAME, CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END, C.RDB$CONSTRAINT_NAME, CASE WHEN C.RDB$CONSTRAINT_TYPE=\'PRIMARY KEY\' THEN 1 ELSE 0 END, COALESCE(I.RDB$UNIQUE_FLAG,0), COALESCE(1-I.RDB$INDEX_TYPE,1) FROM RDB$INDICES I LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS C ON I.RDB$INDEX_NAME = C.RDB$INDEX_NAME WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (I.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3, 4";
			return result;
		}
		/// <summary>
		/// Uses the same constraint-or-index naming as GetSqlForIndexes, so :INDEX_NAME must be
		/// given in that form. Each segment row gets a one-based position; segment 0 becomes 1.
		/// Every column is reported with a constant 1.
		/// </summary>
		protected internal override string GetSqlForIndexColumns()
		{
			string result = "SELECT NULL, NULL, I.RDB$RELATION_NAME, CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END, S.RDB$FIELD_NAME, S.RDB$FIELD_POSITION+1, 1 FROM RDB$INDICES I LEFT OUTER JOIN RDB$RELATION_CONSTRAINTS C ON I.RDB$INDEX_NAME = C.RDB$INDEX_NAME, RDB$INDEX_SEGMENTS S WHERE I.RDB$INDEX_NAME = S.RDB$INDEX_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (I.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (CASE WHEN C.RDB$CONSTRAINT_NAME IS NULL THEN I.RDB$INDEX_NAME ELSE C.RDB$CONSTRAINT_NAME END = :INDEX_NAME OR (:INDEX_NAME IS NULL)) ORDER BY 3, 4, 6";
			return result;
		}
		/// <summary>
		/// Lists only FOREIGN KEY constraints, with one row per constraint, sorted by table and
		/// then by constraint name.
		/// </summary>
		protected internal override string GetSqlForForeignKeys()
		{
			string result = "SELECT NULL, NULL, FK.RDB$RELATION_NAME, FK.RDB$CONSTRAINT_NAME FROM RDB$RELATION_CONSTRAINTS FK WHERE  FK.RDB$CONSTRAINT_TYPE = \'FOREIGN KEY\'  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (FK.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) ORDER BY 3,4";
			return result;
		}
		/// <summary>
		/// Follows each foreign key through RDB$REF_CONSTRAINTS to the unique or primary constraint
		/// it references. It then pairs the segments of the two backing indexes by equal field
		/// position. For example, segment 0 of the foreign key index lines up with segment 0 of the
		/// referenced index and is reported as position 1. The PRC alias matches the same
		/// constraint name as FRC. The primary catalog and schema guards always pass.
		/// </summary>
		protected internal override string GetSqlForForeignKeyColumns()
		{
			string result = "SELECT NULL, NULL, FK.RDB$RELATION_NAME, FK.RDB$CONSTRAINT_NAME, ISF.RDB$FIELD_NAME, NULL, NULL, PK.RDB$RELATION_NAME, PK.RDB$CONSTRAINT_NAME, ISP.RDB$FIELD_NAME, ISP.RDB$FIELD_POSITION + 1 FROM RDB$RELATION_CONSTRAINTS PK, RDB$RELATION_CONSTRAINTS FK, RDB$REF_CONSTRAINTS FRC, RDB$REF_CONSTRAINTS PRC, RDB$INDEX_SEGMENTS ISP, RDB$INDEX_SEGMENTS ISF WHERE  FK.RDB$CONSTRAINT_TYPE = \'FOREIGN KEY\'  AND   FK.RDB$CONSTRAINT_NAME = FRC.RDB$CONSTRAINT_NAME  AND   FRC.RDB$CONST_NAME_UQ = PK.RDB$CONSTRAINT_NAME  AND   PK.RDB$INDEX_NAME = ISP.RDB$INDEX_NAME  AND   ISF.RDB$INDEX_NAME = FK.RDB$INDEX_NAME  AND   ISP.RDB$FIELD_POSITION = ISF.RDB$FIELD_POSITION  AND   PRC.RDB$CONSTRAINT_NAME = FK.RDB$CONSTRAINT_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (FK.RDB$RELATION_NAME = :TABLE_NAME OR (:TABLE_NAME IS NULL)) AND (FK.RDB$CONSTRAINT_NAME = :FOREIGN_KEY_NAME OR (:FOREIGN_KEY_NAME IS NULL))  AND (1<2 OR (:PRIMARY_CATALOG_NAME IS NULL)) AND (1<2 OR (:PRIMARY_SCHEMA_NAME IS NULL)) AND (PK.RDB$RELATION_NAME = :PRIMARY_TABLE_NAME OR (:PRIMARY_TABLE_NAME IS NULL)) AND (PK.RDB$CONSTRAINT_NAME = :PRIMARY_KEY_NAME OR (:PRIMARY_KEY_NAME IS NULL)) ORDER BY 3,4,ISP.RDB$FIELD_POSITION";
			return result;
		}
		/// <summary>
		/// Combines stored procedures and functions with UNION ALL. Each branch labels its rows
		/// with a literal cast to VARCHAR(10), so :PROCEDURE_TYPE can select one kind. Passing
		/// 'FUNCTION' leaves the procedure branch empty. The final ORDER BY 3 sorts the combined
		/// rows by name.
		/// </summary>
		protected internal override string GetSqlForProcedures()
		{
			string result = "SELECT NULL, NULL, RDB$PROCEDURE_NAME, CAST(\'PROCEDURE\' AS VARCHAR(10)) FROM RDB$PROCEDURES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (CAST(\'PROCEDURE\' AS VARCHAR(10)) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) UNION ALL SELECT NULL, NULL, RDB$FUNCTION_NAME, CAST(\'FUNCTION\' AS VARCHAR(10)) FROM RDB$FUNCTIONS WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$FUNCTION_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (CAST(\'FUNCTION\' AS VARCHAR(10)) = :PROCEDURE_TYPE OR (:PROCEDURE_TYPE IS NULL)) ORDER BY 3";
			return result;
		}
		/// <summary>
		/// Covers stored procedures only; functions produce no rows here. The fourth column is the
		/// literal 'PROCEDURE', and the last column is always NULL.
		/// </summary>
		protected internal override string GetSqlForProcedureSources()
		{
			string result = "SELECT NULL, NULL, RDB$PROCEDURE_NAME, \'PROCEDURE\', RDB$PROCEDURE_SOURCE, NULL FROM RDB$PROCEDURES WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 3";
			return result;
		}
		/// <summary>
		/// For procedures, a parameter type above 0 is OUT and anything else is IN. The ordinal is
		/// RDB$PARAMETER_NUMBER+1, and nullability is 1-null flag, with NULL treated as 1. Function
		/// arguments get built names: position 0 becomes ARG1 and is marked OUT, while position 2
		/// becomes ARG3 and is IN. Their ordinal is the raw position, and their nullability is
		/// always 0. :PARAMETER_NAME is compared with these built names for functions. ORDER BY 3,
		/// 9 sorts by routine and then by ordinal.
		/// </summary>
		protected internal override string GetSqlForProcedureParameters()
		{
			string result = "SELECT NULL, NULL, P.RDB$PROCEDURE_NAME, P.RDB$PARAMETER_NAME, CASE WHEN P.RDB$PARAMETER_TYPE > 0 THEN CAST(\'OUT\' AS CHAR(6)) ELSE \'IN\' END, C.RDB$FIELD_TYPE, COALESCE(C.RDB$FIELD_PRECISION,C.RDB$CHARACTER_LENGTH,C.RDB$FIELD_LENGTH), C.RDB$FIELD_SCALE, P.RDB$PARAMETER_NUMBER+1, CAST(COALESCE(1-C.RDB$NULL_FLAG,1) AS INTEGER), C.RDB$FIELD_SUB_TYPE, C.RDB$CHARACTER_SET_ID FROM RDB$PROCEDURE_PARAMETERS P, RDB$FIELDS C WHERE P.RDB$FIELD_SOURCE = C.RDB$FIELD_NAME  AND (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (P.RDB$PROCEDURE_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) AND (P.RDB$PARAMETER_NAME = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) UNION ALL SELECT NULL, NULL, F.RDB$FUNCTION_NAME, CAST(\'ARG\' || (F.RDB$ARGUMENT_POSITION+1) AS CHAR(67)), CASE WHEN F.RDB$ARGUMENT_POSITION = 0 THEN CAST(\'OUT\' AS CHAR(6)) ELSE \'IN\' END, F.RDB$FIELD_TYPE,  COALESCE(F.RDB$FIELD_PRECISION,F.RDB$CHARACTER_LENGTH,F.RDB$FIELD_LENGTH), F.RDB$FIELD_SCALE,  F.RDB$ARGUMENT_POSITION+0, 0, F.RDB$FIELD_SUB_TYPE, F.RDB$CHARACTER_SET_ID FROM RDB$FUNCTION_ARGUMENTS F WHERE (1<2 OR (:CATALOG_NAME IS NULL)) AND (1<2 OR (:SCHEMA_NAME IS NULL)) AND (CAST(\'ARG\' || (F.RDB$ARGUMENT_POSITION+1) AS CHAR(67)) = :PARAMETER_NAME OR (:PARAMETER_NAME IS NULL)) AND (F.RDB$FUNCTION_NAME = :PROCEDURE_NAME OR (:PROCEDURE_NAME IS NULL)) ORDER BY 3, 9";
			return result;
		}
		/// <summary>
		/// Returns one column of user names, sorted by that column. No filter parameters are bound.
		/// </summary>
		protected internal override string GetSqlForUsers()
		{
			string result = "SELECT RDB$USER_NAME FROM RDB$USERS ORDER BY 1";
			return result;
		}
		/// <summary>
		/// Same shape as the user query: one column of role names in sorted order.
		/// </summary>
		protected internal override string GetSqlForRoles()
		{
			string result = "SELECT RDB$ROLE_NAME FROM RDB$ROLES ORDER BY 1";
			return result;
		}
		/// <summary>
		/// Builds a new array on every call. The size passed to the constructor must equal the
		/// highest index plus one. Adding a word means raising 289 and writing the next slot;
		/// otherwise the assignment throws IndexOutOfRangeException or a null entry is left at the
		/// end.
		/// </summary>
		protected internal override string[] GetReservedWords()
		{
			string[] result = new String[289];
			result[0] = "ACTION";
			result[1] = "ACTIVE";
			result[2] = "ADD";
			result[3] = "ADMIN";
			result[4] = "AFTER";
			result[5] = "ALL";
			result[6] = "ALTER";
			result[7] = "AND";
			result[8] = "ANY";
			result[9] = "AS";
			result[10] = "ASC";
			result[11] = "ASCENDING";
			result[12] = "AT";
			result[13] = "AUTO";
			result[14] = "AUTODDL";
			result[15] = "AVG";
			result[16] = "BASED";
			result[17] = "BASENAME";
			result[18] = "BASE_NAME";
			result[19] = "BEFORE";
			result[20] = "BEGIN";
			result[21] = "BETWEEN";
			result[22] = "BLOB";
			result[23] = "BLOBEDIT";
			result[24] = "BOOLEAN";
			result[25] = "BUFFER";
			result[26] = "BY";
			result[27] = "CACHE";
			result[28] = "CASCADE";
			result[29] = "CAST";
			result[30] = "CHAR";
			result[31] = "CHARACTER";
			result[32] = "CHARACTER_LENGTH";
			result[33] = "CHAR_LENGTH";
			result[34] = "CHECK";
			result[35] = "CHECK_POINT_LEN";
			result[36] = "CHECK_POINT_LENGTH";
			result[37] = "COLLATE";
			result[38] = "COLLATION";
			result[39] = "COLUMN";
			result[40] = "COMMIT";
			result[41] = "COMMITTED";
			result[42] = "COMPILETIME";
			result[43] = "COMPUTED";
			result[44] = "CLOSE";
			result[45] = "CONDITIONAL";
			result[46] = "CONNECT";
			result[47] = "CONSTRAINT";
			result[48] = "CONTAINING";
			result[49] = "CONTINUE";
			result[50] = "COUNT";
			result[51] = "CREATE";
			result[52] = "CSTRING";
			result[53] = "CURRENT";
			result[54] = "CURRENT_DATE";
			result[55] = "CURRENT_TIME";
			result[56] = "CURRENT_TIMESTAMP";
			result[57] = "CURSOR";
			result[58] = "DATABASE";
			result[59] = "DATE";
			result[60] = "DAY";
			result[61] = "DB_KEY";
			result[62] = "DEBUG";
			result[63] = "DEC";
			result[64] = "DECIMAL";
			result[65] = "DECLARE";
			result[66] = "DEFAULT";
			result[67] = "DELETE";
			result[68] = "DESC";
			result[69] = "DESCENDING";
			result[70] = "DESCRIBE";
			result[71] = "DESCRIPTOR";
			result[72] = "DISCONNECT";
			result[73] = "DISPLAY";
			result[74] = "DISTINCT";
			result[75] = "DO";
			result[76] = "DOMAIN";
			result[77] = "DOUBLE";
			result[78] = "DROP";
			result[79] = "ECHO";
			result[80] = "EDIT";
			result[81] = "ELSE";
			result[82] = "END";
			result[83] = "ENTRY_POINT";
			result[84] = "ESCAPE";
			result[85] = "EVENT";
			result[86] = "EXCEPTION";
			result[87] = "EXECUTE";
			result[88] = "EXISTS";
			result[89] = "EXIT";
			result[90] = "EXTERN";
			result[91] = "EXTERNAL";
			result[92] = "EXTRACT";
			result[93] = "FALSE";
			result[94] = "FETCH";
			result[95] = "FILE";
			result[96] = "FILTER";
			result[97] = "FLOAT";
			result[98] = "FOR";
			result[99] = "FOREIGN";
			result[100] = "FOUND";
			result[101] = "FREE_IT";
			result[102] = "FROM";
			result[103] = "FULL";
			result[104] = "FUNCTION";
			result[105] = "GDSCODE";
			result[106] = "GENERATOR";
			result[107] = "GEN_ID";
			result[108] = "GLOBAL";
			result[109] = "GOTO";
			result[110] = "GRANT";
			result[111] = "GROUP";
			result[112] = "GROUP_COMMIT_WAIT";
			result[113] = "GROUP_COMMIT_WAIT_TIME";
			result[114] = "HAVING";
			result[115] = "HELP";
			result[116] = "HOUR";
			result[117] = "IF";
			result[118] = "IMMEDIATE";
			result[119] = "IN";
			result[120] = "INACTIVE";
			result[121] = "INDEX";
			result[122] = "INDICATOR";
			result[123] = "INIT";
			result[124] = "INNER";
			result[125] = "INPUT";
			result[126] = "INPUT_TYPE";
			result[127] = "INSERT";
			result[128] = "INT";
			result[129] = "INTEGER";
			result[130] = "INTO";
			result[131] = "IS";
			result[132] = "ISOLATION";
			result[133] = "ISQL";
			result[134] = "JOIN";
			result[135] = "KEY";
			result[136] = "LC_MESSAGES";
			result[137] = "LC_TYPE";
			result[138] = "LEFT";
			result[139] = "LENGTH";
			result[140] = "LEV";
			result[141] = "LEVEL";
			result[142] = "LIKE";
			result[143] = "LOGFILE";
			result[144] = "LOG_BUFFER_SIZE";
			result[145] = "LOG_BUF_SIZE";
			result[146] = "LONG";
			result[147] = "MANUAL";
			result[148] = "MAX";
			result[149] = "MAXIMUM";
			result[150] = "MAXIMUM_SEGMENT";
			result[151] = "MAX_SEGMENT";
			result[152] = "MERGE";
			result[153] = "MESSAGE";
			result[154] = "MIN";
			result[155] = "MINIMUM";
			result[156] = "MINUTE";
			result[157] = "MODULE_NAME";
			result[158] = "MONTH";
			result[159] = "NAMES";
			result[160] = "NATIONAL";
			result[161] = "NATURAL";
			result[162] = "NCHAR";
			result[163] = "NO";
			result[164] = "NOAUTO";
			result[165] = "NOT";
			result[166] = "NULL";
			result[167] = "NUMERIC";
			result[168] = "NUM_LOG_BUFS";
			result[169] = "NUM_LOG_BUFFERS";
			result[170] = "OCTET_LENGTH";
			result[171] = "OF";
			result[172] = "ON";
			result[173] = "ONLY";
			result[174] = "OPEN";
			result[175] = "OPTION";
			result[176] = "OR";
			result[177] = "ORDER";
			result[178] = "OUTER";
			result[179] = "OUTPUT";
			result[180] = "OUTPUT_TYPE";
			result[181] = "OVERFLOW";
			result[182] = "PAGE";
			result[183] = "PAGELENGTH";
			result[184] = "PAGES";
			result[185] = "PAGE_SIZE";
			result[186] = "PARAMETER";
			result[187] = "PASSWORD";
			result[188] = "PERCENT";
			result[189] = "PLAN";
			result[190] = "POSITION";
			result[191] = "POST_EVENT";
			result[192] = "PRECISION";
			result[193] = "PREPARE";
			result[194] = "PRESERVE";
			result[195] = "PROCEDURE";
			result[196] = "PROTECTED";
			result[197] = "PRIMARY";
			result[198] = "PRIVILEGES";
			result[199] = "PUBLIC";
			result[200] = "QUIT";
			result[201] = "RAW_PARTITIONS";
			result[202] = "RDB$DB_KEY";
			result[203] = "READ";
			result[204] = "REAL";
			result[205] = "RECORD_VERSION";
			result[206] = "REFERENCES";
			result[207] = "RELEASE";
			result[208] = "RESERV";
			result[209] = "RESERVING";
			result[210] = "RESTRICT";
			result[211] = "RETAIN";
			result[212] = "RETURN";
			result[213] = "RETURNING_VALUES";
			result[214] = "RETURNS";
			result[215] = "REVOKE";
			result[216] = "RIGHT";
			result[217] = "ROLE";
			result[218] = "ROLLBACK";
			result[219] = "ROWS";
			result[220] = "RUNTIME";
			result[221] = "SCHEMA";
			result[222] = "SECOND";
			result[223] = "SEGMENT";
			result[224] = "SELECT";
			result[225] = "SET";
			result[226] = "SHADOW";
			result[227] = "SHARED";
			result[228] = "SHELL";
			result[229] = "SHOW";
			result[230] = "SINGULAR";
			result[231] = "SIZE";
			result[232] = "SMALLINT";
			result[233] = "SNAPSHOT";
			result[234] = "SOME";
			result[235] = "SORT";
			result[236] = "SQLCODE";
			result[237] = "SQLERROR";
			result[238] = "SQLWARNING";
			result[239] = "STABILITY";
			result[240] = "STARTING";
			result[241] = "STARTS";
			result[242] = "STATEMENT";
			result[243] = "STATIC";
			result[244] = "STATISTICS";
			result[245] = "SUB_TYPE";
			result[246] = "SUM";
			result[247] = "SUSPEND";
			result[248] = "TABLE";
			result[249] = "TEMPORARY";
			result[250] = "TERMINATOR";
			result[251] = "THEN";
			result[252] = "TIES";
			result[253] = "TIME";
			result[254] = "TIMESTAMP";
			result[255] = "TO";
			result[256] = "TRANSACTION";
			result[257] = "TRANSLATE";
			result[258] = "TRANSLATION";
			result[259] = "TRIGGER";
			result[260] = "TRIM";
			result[261] = "TRUE";
			result[262] = "TYPE";
			result[263] = "UNCOMMITTED";
			result[264] = "UNION";
			result[265] = "UNIQUE";
			result[266] = "UNKNOWN";
			result[267] = "UPDATE";
			result[268] = "UPPER";
			result[269] = "USER";
			result[270] = "USING";
			result[271] = "VALUE";
			result[272] = "VALUES";
			result[273] = "VARCHAR";
			result[274] = "VARIABLE";
			result[275] = "VARYING";
			result[276] = "VERSION";
			result[277] = "VIEW";
			result[278] = "WAIT";
			result[279] = "WEEKDAY";
			result[280] = "WHEN";
			result[281] = "WHENEVER";
			result[282] = "WHERE";
			result[283] = "WHILE";
			result[284] = "WITH";
			result[285] = "WORK";
			result[286] = "WRITE";
			result[287] = "YEAR";
			result[288] = "YEARDAY";
			return result;
		}
		/// <summary>
		/// Runs the class constructor of ZaldeTix.Units.DBXInterbaseMetaDataReader before any
		/// member of this type is first used. Any static setup in that type is therefore in place
		/// first.
		/// </summary>
		static TDBXInterbaseMetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInterbaseMetaDataReader).TypeHandle);
		}
	}
}
