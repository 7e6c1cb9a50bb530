using System;
using System.Collections;
using System.Data;
using ZaldeTix.Common;

namespace ZaldeTix.Schema
{
	/// <summary>Properties of a driver's metadata.</summary>
	public enum MetaDataProps
	{
		CATALOG, Schema, CaseSensitive, CatalogName, DatabaseName, IdentifierDelimiter, OBJECT_QUOTED,
		OBJECT_QUOTED_NAME, OBJECT_UNQUOTED_NAME, ObjectName, PackageName, ProcSearchSchema,
		ProceduresQualified, ProceduresQualifiedAsSchema, ProceduresUnqualified, QuoteCharacter,
		QuoteIndentifiers, QuotePrefix, SchemaName, SearchSchema, TABLE, TriggerSearchSchema,
		mdCurSchemaName, mdPrefParms, mdSuffParms,
		CATALOG_RESTRICTION, PROCEDURE_RESTRICTION, CATALOG_USE_SHORT_NAME, PROCEDURE_SHORT_NAME,
		PROCEDURE_QUALIFIED_NAME, IDENTIFIER_OPEN_QUOTE, IDENTIFIER_CLOSE_QUOTE
	}

	/// <summary>The kinds of database object the metadata lists.</summary>
	public enum ObjectType
	{
		Table, View, Synonym, Procedure, Index, Column, Schemas
	}

	/// <summary>Which tables a driver lists; flags, passed on to the driver.</summary>
	[Flags]
	public enum TableType
	{
		Table = 1, View = 2, SystemTable = 4, Synonym = 8, TempTable = 16, LocalTable = 32,
		AllTables = Table | View | SystemTable | Synonym | TempTable | LocalTable
	}

	/// <summary>Column kinds; flags, passed on to the driver.</summary>
	[Flags]
	public enum ColumnType
	{
		None = 0, RowId = 1, RowVersion = 2, AutoIncrement = 4, Default = 8, ColVary = 16, BitColumn = 32,
		All = RowId | RowVersion | AutoIncrement | Default | ColVary | BitColumn
	}

	/// <summary>Index kinds; flags, passed on to the driver.</summary>
	[Flags]
	public enum IndexType
	{
		NonUnique = 1, Unique = 2, PrimaryKey = 4, IndexKeyFields = 8, IndexForeignKeys = 16, IndexOthers = 32
	}

	/// <summary>Which procedures a driver lists; flags, passed on to the driver.</summary>
	[Flags]
	public enum ProcedureType
	{
		Procedure = 1, Function = 2, Package = 4, SystemProcedure = 8,
		AllProcedures = Procedure | Function | Package | SystemProcedure
	}

	/// <summary>A driver's metadata: lists of the database's objects as tables.</summary>
	public interface ISQLMetaData
	{
		void SetProperty(MetaDataProps eMetaProp, object Value);
		void GetProperty(MetaDataProps eMetaProp, out object Value);
		DataTable GetObjectList(ObjectType eObj);
		DataTable GetTables(string szTableName, TableType eTableType);
		DataTable GetProcedures(string szProcName, ProcedureType eProc);
		DataTable GetColumns(string szTableName, string szColumnName, ColumnType eCol);
		DataTable GetProcedureParams(string szProcName, string szParamName);
		DataTable GetIndices(string szTableName, IndexType uIndexType);
		DataTable GetSchemaTable(IDataReader reader, IDbCommand command, ISQLCursor cursor);
		ISQLSchemaCreate GetSchemaCreate();
	}

	/// <summary>Lists the providers, connections and object kinds a data source offers.</summary>
	public interface ISQLDataSource
	{
		string[] GetProviders();
		string[] GetConnections(string providerName);
		string[] GetDbObjectTypes(string providerName);
	}

	/// <summary>A driver's DDL writer.</summary>
	public interface ISQLSchemaCreate
	{
		string SchemaName { get; set; }
		bool BatchExecute { get; }
		bool AutoCommitDDL { get; }
		DataTable GetDataTypes();
		string GetDDL(ObjectType ObjType, string ObjectName, string BaseObject, BdpColumnCollection bdpColumns);
		string[] GetDDL(ObjectType ObjType, string ObjectName, string BaseObject, DataTable dataTable);
		void CreateObject(ObjectType ObjType, string ObjectName, string BaseObject, BdpColumnCollection bdpColumns);
		void CreateObject(ObjectType ObjType, string ObjectName, string BaseObject, DataTable dataTable);
		void DropObject(ObjectType ObjType, string ObjectName, string BaseObject);
		void ReadSQLTypeMapping(string FileName);
		DataTable FillSQLTypeMapping(string Destination, bool bDefault);
	}

	/// <summary>Related objects and foreign keys of a driver's metadata.</summary>
	public interface ISQLExtendedMetaData
	{
		DataTable GetRelatedObjects(string szObjectName, ObjectType eObj, ObjectType eRelObj);
		DataTable GetForeignKeys(string szBaseTableName, string szFKeySchemaName, string szFKeyTableName);
	}

	/// <summary>The columns of a table to create, as the schema writer takes them.</summary>
	public class BdpColumnCollection : CollectionBase
	{
	}

	/// <summary>
	/// The empty tables each metadata list is filled into, and small helpers on connection strings
	/// and SQL text.
	/// </summary>
	public sealed class BdpMetaDataHelper
	{
		private BdpMetaDataHelper() {}

		private static DataTable NewTable(string name, params object[] columns)
		{
			DataTable table = new DataTable(name);
			for (int i = 0; i < columns.Length; i += 2)
				table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
			return table;
		}

		public static DataTable GetObjectList()
		{
			return NewTable("ObjectList", "RecNo", typeof(int), "SchemaName", typeof(string), "TableName", typeof(string), "TableType", typeof(int));
		}

		public static DataTable GetTables()
		{
			return NewTable("Tables", "RecNo", typeof(int), "SchemaName", typeof(string), "TableName", typeof(string), "TableType", typeof(int));
		}

		public static DataTable GetProcedures()
		{
			return NewTable("Procedures", "RecNo", typeof(int), "SchemaName", typeof(string), "ProcName", typeof(string),
				"ProcType", typeof(int), "InParams", typeof(short), "OutParams", typeof(short));
		}

		public static DataTable GetColumns()
		{
			return NewTable("Columns", "RecNo", typeof(int), "SchemaName", typeof(string), "TableName", typeof(string),
				"ColumnName", typeof(string), "ColumnPosition", typeof(short), "ColumnType", typeof(int),
				"ColumnDataType", typeof(short), "ColumnSubtype", typeof(short), "ColumnTypeName", typeof(string),
				"ColumnLength", typeof(int), "ColumnPrecision", typeof(int), "ColumnScale", typeof(short),
				"ColumnNullable", typeof(short));
		}

		public static DataTable GetProcedureParams()
		{
			return NewTable("ProcedureParams", "RecNo", typeof(int), "SchemaName", typeof(string), "ProcName", typeof(string),
				"ParamName", typeof(string), "ParamPosition", typeof(short), "ParamType", typeof(int),
				"ParamDataType", typeof(short), "ParamSubtype", typeof(short), "ParamTypeName", typeof(string),
				"ParamLength", typeof(int), "ParamPrecision", typeof(int), "ParamScale", typeof(short),
				"ParamNullable", typeof(short));
		}

		public static DataTable GetIndices()
		{
			return NewTable("Indices", "RecNo", typeof(int), "SchemaName", typeof(string), "TableName", typeof(string),
				"IndexName", typeof(string), "ColumnName", typeof(string), "ColumnPosition", typeof(short),
				"PKeyName", typeof(string), "IndexType", typeof(short), "SortOrder", typeof(string), "Filter", typeof(string));
		}

		public static DataTable GetSchemaTable()
		{
			return NewTable("SchemaTable", "ColumnName", typeof(string), "ColumnOrdinal", typeof(int), "ColumnSize", typeof(int),
				"NumericPrecision", typeof(short), "NumericScale", typeof(short), "DataType", typeof(Type),
				"ProviderType", typeof(int), "IsLong", typeof(bool), "AllowDBNull", typeof(bool), "IsReadOnly", typeof(bool),
				"IsRowVersion", typeof(bool), "IsUnique", typeof(bool), "IsKeyColumn", typeof(bool),
				"IsSearchable", typeof(bool), "IsAutoIncrement", typeof(bool), "BaseCatalogName", typeof(string),
				"BaseSchemaName", typeof(string), "BaseTableName", typeof(string), "BaseColumnName", typeof(string),
				"ProviderSubType", typeof(int));
		}

		public static DataTable GetRelatedObjects()
		{
			return NewTable("RelatedObjects", "SchemaName", typeof(string), "ObjectName", typeof(string), "ObjectType", typeof(int));
		}

		public static DataTable GetForeignKeys()
		{
			return NewTable("ForeignKeys", "SchemaName", typeof(string), "TableName", typeof(string), "ForeignKeyName", typeof(string),
				"ColumnName", typeof(string), "ReferencedTableName", typeof(string), "ReferencedColumnName", typeof(string));
		}

		public static DataTable GetDataMigrationTrace()
		{
			return NewTable("DataMigrationTrace", "TraceID", typeof(int), "Description", typeof(string), "Result", typeof(string), "SQL", typeof(string));
		}

		public static DataTable GetCreateTable()
		{
			return NewTable("CreateTable", "Name", typeof(string), "DataType", typeof(object), "Precision", typeof(int), "Scale", typeof(int),
				"Nullable", typeof(bool), "PrimaryKey", typeof(bool));
		}

		public static DataTable GetPoolStatistics()
		{
			return NewTable("PoolStatistics", "Pool ID", typeof(int), "Provider", typeof(string), "Time Created", typeof(DateTime),
				"Min Pool Size", typeof(int), "Max Pool Size", typeof(int), "Current Pool Size", typeof(int),
				"No Request Served", typeof(int));
		}

		/// <summary>The rows of a table in the order of one column.</summary>
		public static DataTable GetSchemaTableSorted(DataTable table, string column)
		{
			DataView view = new DataView(table, null, column, DataViewRowState.CurrentRows);
			return view.ToTable();
		}

		/// <summary>Whether a reader's result holds the named column.</summary>
		public static bool IsProjectedColumn(IDataReader reader, string columnName)
		{
			for (int i = 0; i < reader.FieldCount; i++)
				if (String.Compare(reader.GetName(i), columnName, true) == 0)
					return true;
			return false;
		}

		/// <summary>
		/// The value of a key in a "key=value;key=value" string, the key compared without regard to
		/// case; the first '=' splits, so a value may hold '='. Empty when the key is not there.
		/// </summary>
		public static string GetValueForKey(string connString, string key)
		{
			if (connString == null)
				return "";
			foreach (string pair in connString.Split(';'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && String.Compare(pair.Substring(0, eq).Trim(), key.Trim(), true) == 0)
					return pair.Substring(eq + 1).Trim();
			}
			return "";
		}

		/// <summary>
		/// The table a command reads: the command text itself for a table command, else the name
		/// after the first FROM of a SELECT, without its quotes.
		/// </summary>
		public static string GetTableName(string sql, CommandType commandType)
		{
			if (sql == null)
				return "";
			if (commandType == CommandType.TableDirect)
				return sql.Trim();
			string[] words = sql.Split(new char[] {' ', '\t', '\r', '\n', ','}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < words.Length - 1; i++)
				if (String.Compare(words[i], "from", true) == 0)
					return words[i + 1].Trim('"', '[', ']', '`', ';', '(', ')');
			return "";
		}
	}
}
