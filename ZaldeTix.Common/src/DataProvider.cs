using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace ZaldeTix.Common
{
	/// <summary>What serves data sets: fills them, saves their changes and gives back what failed.</summary>
	public interface IDataProvider
	{
		DataProviderCollection Providers { get; set; }
		DataSet GetData();
		int SaveData(DataSet ds);
		DataSet GetError();
	}

	/// <summary>A remote data server: the providers it offers, and one of them by type.</summary>
	public interface IDataService
	{
		string[] ClientProperties { get; set; }
		string[] GetProviderList();
		IDataProvider GetDataProvider(string ProviderType);
	}

	/// <summary>
	/// One table of a data set: the adapter that fills it and how its changes are resolved (the
	/// update mode, the columns left read-only or out, and the schema the SQL is written from).
	/// </summary>
	[Serializable]
	public class DataProvider : ICloneable
	{
		private string m_Name = "";
		private string m_TableName = "";
		private string m_TableNameQ = "";
		private DbDataAdapter m_DataAdapter;
		private BdpUpdateMode m_UpdateMode = BdpUpdateMode.upWhereKeyOnly;
		private string[] m_ReadOnly;
		private string[] m_ExcludeFilter;
		private DataTable m_SchemaTable;

		public DataProvider() {}

		public DataProvider(string name, string tableName, DbDataAdapter dataAdapter)
		{
			m_Name = name;
			m_TableName = tableName;
			m_DataAdapter = dataAdapter;
		}

		public string Name { get { return m_Name; } set { m_Name = value; } }
		public string TableName { get { return m_TableName; } set { m_TableName = value; } }
		public DbDataAdapter DataAdapter { get { return m_DataAdapter; } set { m_DataAdapter = value; } }
		public BdpUpdateMode UpdateMode { get { return m_UpdateMode; } set { m_UpdateMode = value; } }
		public string[] ReadOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
		public string[] ExcludeFilter { get { return m_ExcludeFilter; } set { m_ExcludeFilter = value; } }

		/// <summary>The table the select command reads, as the SQL names it.</summary>
		public string TableNameQ { get { return m_TableNameQ; } }

		/// <summary>The columns of the select command's result, from BuildSchemaTable.</summary>
		public DataTable SchemaTable { get { return m_SchemaTable; } }

		/// <summary>Reads the schema of the adapter's select command.</summary>
		public void BuildSchemaTable()
		{
			IDbCommand select = ((IDbDataAdapter)m_DataAdapter).SelectCommand;
			m_TableNameQ = BdpResolverHelper.BuildSchemaTable(select, m_UpdateMode, out m_SchemaTable);
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return m_Name;
		}
	}

	/// <summary>The providers of a data sync, by position or by name.</summary>
	[Serializable]
	public class DataProviderCollection : CollectionBase
	{
		public DataProvider this[int index]
		{
			get { return (DataProvider)List[index]; }
		}

		public DataProvider this[string name]
		{
			get
			{
				foreach (DataProvider dp in List)
					if (dp.Name == name)
						return dp;
				return null;
			}
		}

		public int Add(object provider)
		{
			return List.Add((DataProvider)provider);
		}
	}
}
