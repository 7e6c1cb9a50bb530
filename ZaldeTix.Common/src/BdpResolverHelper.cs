using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Common
{
	/// <summary>
	/// Reads the columns a select command returns, and copies rows, for the SQL a resolver writes.
	/// </summary>
	public sealed class BdpResolverHelper
	{
		private BdpResolverHelper() {}

		/// <summary>
		/// The schema of the command's result, one row per column, and the table it reads.
		/// </summary>
		public static string BuildSchemaTable(IDbCommand command, BdpUpdateMode mode, out DataTable schemaTable)
		{
			return BuildSchemaTable(command, mode, null, out schemaTable);
		}

		/// <summary>As above, keeping only the named columns when a list is given.</summary>
		public static string BuildSchemaTable(IDbCommand command, BdpUpdateMode mode, IList columns, out DataTable schemaTable)
		{
			// A closed connection is opened for the read and closed again, as an adapter's fill does.
			bool opened = command.Connection.State == ConnectionState.Closed;
			if (opened)
				command.Connection.Open();
			try
			{
				IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
				try
				{
					schemaTable = reader.GetSchemaTable();
				}
				finally
				{
					reader.Close();
				}
			}
			finally
			{
				if (opened)
					command.Connection.Close();
			}
			if (columns != null && columns.Count > 0)
			{
				foreach (DataRow row in schemaTable.Select())
					if (!columns.Contains(row["ColumnName"].ToString()))
						schemaTable.Rows.Remove(row);
			}
			return BdpMetaDataHelper.GetTableName(command.CommandText, command.CommandType);
		}

		/// <summary>The rows a reader returns, as a table with its column names and types.</summary>
		public static DataTable DataTableFromDataReader(IDataReader reader, bool close)
		{
			DataTable table = new DataTable();
			try
			{
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
				object[] values = new object[reader.FieldCount];
				while (reader.Read())
				{
					reader.GetValues(values);
					table.Rows.Add(values);
				}
			}
			finally
			{
				if (close)
					reader.Close();
			}
			return table;
		}

		/// <summary>The data set column a parameter's source column maps to.</summary>
		public static string GetColumnName(DataTableMapping tableMapping, BdpParameter parameter)
		{
			if (tableMapping != null && tableMapping.ColumnMappings.Contains(parameter.SourceColumn))
				return tableMapping.ColumnMappings[parameter.SourceColumn].DataSetColumn;
			return parameter.SourceColumn;
		}
	}
}
