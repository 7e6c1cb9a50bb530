using System;
using System.Collections;
using System.Data;
using System.Text;
using ZaldeTix.Common;

namespace ZaldeTix.Explorer
{
	/// <summary>
	/// The resolver of a DBX connection that names no BDP provider: plain SQL with '?'
	/// parameters over the columns of the schema table (ColumnName, IsKeyColumn, IsReadOnly),
	/// each parameter added to the command with its source column and version.
	/// </summary>
	public class DbResolver : ISQLResolver
	{
		private DbExpressConnection m_Connection;
		private string m_QuotePrefix = "";
		private string m_QuoteSuffix = "";
		private string[] m_ReadOnly;
		private string[] m_ExcludeFilter;
		private DataRow m_Row;

		public DbResolver(DbExpressConnection connection)
		{
			m_Connection = connection;
		}

		public string QuotePrefix { get { return m_QuotePrefix; } set { m_QuotePrefix = value; } }
		public string QuoteSuffix { get { return m_QuoteSuffix; } set { m_QuoteSuffix = value; } }
		public string[] ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
		public string[] ExcludeFilter { get { return m_ExcludeFilter; } set { m_ExcludeFilter = value; } }
		public DataRow Row { get { return m_Row; } set { m_Row = value; } }

		private string Quote(string name)
		{
			return m_QuotePrefix + name + m_QuoteSuffix;
		}

		private static bool Flag(DataRow column, string name)
		{
			return column.Table.Columns.Contains(name) && column[name] != DBNull.Value && (bool)column[name];
		}

		private static bool Listed(string[] list, string name)
		{
			return list != null && Array.IndexOf(list, name) >= 0;
		}

		private bool Writable(DataRow column)
		{
			string name = column["ColumnName"].ToString();
			return !Flag(column, "IsReadOnly") && !Flag(column, "IsAutoIncrement") && !Listed(m_ReadOnly, name) && !Listed(m_ExcludeFilter, name);
		}

		private static void AddParameter(IDbCommand command, string column, DataRowVersion version)
		{
			if (command == null)
				return;
			BdpParameter p = new BdpParameter(column, null);
			p.SourceColumn = column;
			p.SourceVersion = version;
			command.Parameters.Add(p);
		}

		/// <summary>
		/// The WHERE clause that finds the row: its key columns, or every column for
		/// upWhereAll, or the key and the changed columns of Row for upWhereChanged. The original
		/// values are bound.
		/// </summary>
		private string Where(IDbCommand command, DataRowCollection columns, BdpUpdateMode mode)
		{
			StringBuilder sql = new StringBuilder();
			foreach (DataRow column in columns)
			{
				string name = column["ColumnName"].ToString();
				bool use = Flag(column, "IsKeyColumn");
				if (mode == BdpUpdateMode.upWhereAll)
					use = !Listed(m_ExcludeFilter, name);
				else if (mode == BdpUpdateMode.upWhereChanged && m_Row != null && m_Row.HasVersion(DataRowVersion.Original)
					&& m_Row.Table.Columns.Contains(name))
					use = use || !m_Row[name, DataRowVersion.Original].Equals(m_Row[name, DataRowVersion.Current]);
				if (!use)
					continue;
				sql.Append(sql.Length == 0 ? " WHERE " : " AND ");
				sql.Append(Quote(name)).Append(" = ?");
				AddParameter(command, name, DataRowVersion.Original);
			}
			return sql.ToString();
		}

		public string GetInsertSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName)
		{
			StringBuilder names = new StringBuilder();
			StringBuilder values = new StringBuilder();
			foreach (DataRow column in columns)
			{
				if (!Writable(column))
					continue;
				string name = column["ColumnName"].ToString();
				if (names.Length > 0)
				{
					names.Append(", ");
					values.Append(", ");
				}
				names.Append(Quote(name));
				values.Append("?");
				AddParameter(Command, name, DataRowVersion.Current);
			}
			return "INSERT INTO " + TableName + " (" + names + ") VALUES (" + values + ")";
		}

		public string GetUpdateSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName, BdpUpdateMode UpdateMode)
		{
			StringBuilder sets = new StringBuilder();
			foreach (DataRow column in columns)
			{
				if (!Writable(column))
					continue;
				string name = column["ColumnName"].ToString();
				if (sets.Length > 0)
					sets.Append(", ");
				sets.Append(Quote(name)).Append(" = ?");
				AddParameter(Command, name, DataRowVersion.Current);
			}
			return "UPDATE " + TableName + " SET " + sets + Where(Command, columns, UpdateMode);
		}

		public string GetDeleteSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName, BdpUpdateMode UpdateMode)
		{
			return "DELETE FROM " + TableName + Where(Command, columns, UpdateMode);
		}

		public string GetSelectSQL(IDbConnection Conn, DataRowCollection columns, string TableName)
		{
			StringBuilder names = new StringBuilder();
			foreach (DataRow column in columns)
			{
				string name = column["ColumnName"].ToString();
				if (Listed(m_ExcludeFilter, name))
					continue;
				if (names.Length > 0)
					names.Append(", ");
				names.Append(Quote(name));
			}
			return "SELECT " + names + " FROM " + TableName;
		}

		public string GetRefreshSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName)
		{
			return GetSelectSQL(Conn, columns, TableName) + Where(Command, columns, BdpUpdateMode.upWhereKeyOnly);
		}
	}
}
