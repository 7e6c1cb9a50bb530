/*
 * Copies one table from a source database into a new table on a destination database. The source
 * is a BdpCommand whose CommandText names a table (CommandType.TableDirect), and the destination
 * is a BdpConnection plus a table name. Copy runs a fixed sequence: it reads the source column
 * metadata and primary keys into a create-table DataTable, maps each column type to the
 * destination provider, generates and runs DDL on the destination, then loads the rows. When
 * provider, database and host match on both sides, rows move in one INSERT ... SELECT; otherwise
 * the source is read into memory and inserted through a data adapter. When Tracing is on, most
 * steps append a row to the Trace DataTable, and connections this component opened are closed
 * after a successful copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Text;
using ZaldeTix.Schema;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using System.Drawing;

namespace ZaldeTix.Provider
{
	#region BdpCopyTable
	/// <summary>
	/// Copies a table from one database to another given the source and the destination connections.
	/// </summary>
	/// 
	[CLSCompliant(true)]
	[ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(BdpCopyTable), "ZaldeTix.Provider.BdpCopyTable.bmp")]
	[DesignerCategory("Component")]
	public sealed class BdpCopyTable : System.ComponentModel.Component
	{
		/// <summary>
		/// Constant provider string.
		/// </summary>
		const string scProvider = "Provider";
		/// <summary>
		/// Constant database string.
		/// </summary>
		const string scDatabase = "Database";

		/// <summary>
		/// Constant hostname string.
		/// </summary>
		const string scHost = "HostName";

		/// <summary>
		/// Source command: its CommandText is used as the source table name, and its Connection
		/// supplies the source metadata and data.
		/// </summary>
		private BdpCommand m_sourceComm;
		private BdpConnection m_destConn;
		/// <summary>
		/// These flags are set only when this component opens a connection itself, so
		/// CloseConnections leaves connections that the caller opened unchanged.
		/// </summary>
		private bool m_bSourceOpened = false;
		private bool m_bDestOpened = false;
		private string m_destTableName = "";
		/// <summary>
		/// These provider, database and host values are parsed from the connection strings by the
		/// property setters and compared by IsSameDataSource to choose how the data is loaded.
		/// </summary>
		private string m_srcProvider = "";
		private string m_destProvider = "";
		private string m_srcDatabase = "";
		private string m_destDatabase = "";
		private string m_srcHost = "";
		private string m_destHost = "";

		/// <summary>
		/// Copied from the destination schema creator in GenerateDDL. When it is false, DDL runs
		/// inside a transaction and PopulateData reopens the destination connection before loading.
		/// </summary>
		private bool m_autoCommitDDL = false;
		/// <summary>
		/// Holds the primary key index rows from the most recent lookup; refreshed on every Copy.
		/// </summary>
		private System.Data.DataTable m_IndexInfo = null;

		// schema of Trace
		private System.Data.DataTable m_dtTrace = BdpMetaDataHelper.GetDataMigrationTrace();


		/// <summary>
		/// Tracing defaults to on, so every Copy appends rows to Trace unless it is turned off.
		/// </summary>
		private bool m_bTrace = true;
		//Mapping file name
		private string m_SQLMapFile = "";

		//source data table row changed event handler
		private System.Data.DataRow sDR = null;
		/// <summary>
		/// Running record count written into the live trace row sDR by the row-change handlers. It
		/// is reset to 0 before the destination rows are built.
		/// </summary>
		private int sRowCount = 0;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BdpCopyTable()
		{
		}
		#region public properties

		/// <summary>
		/// Source command.
		/// </summary>
		/// 
		[LocalizableDescription("BdpCopyTable.SourceCommand")]
		[LocalizableCategory("Data")]
		[RefreshProperties(RefreshProperties.All)]
		public BdpCommand SourceCommand
		{
			get
			{
				return m_sourceComm;
			}
			set
			{
				// The cached values are cleared first, so assigning null or a command without a
				// connection string leaves them empty rather than keeping values from an earlier
				// command.
				m_srcProvider = "";
				m_srcDatabase = "";
				m_srcHost = "";
				if (value != null && value.Connection != null && value.Connection.ConnectionString != null)
				{
					// Each value is looked up by key in the connection string: "Provider",
					// "Database" and "HostName".
					m_srcProvider = BdpMetaDataHelper.GetValueForKey(value.Connection.ConnectionString, scProvider);
					m_srcDatabase = BdpMetaDataHelper.GetValueForKey(value.Connection.ConnectionString, scDatabase);
					m_srcHost = BdpMetaDataHelper.GetValueForKey(value.Connection.ConnectionString, scHost);
				}
				m_sourceComm = value;
			}
		}

		/// <summary>
		/// Destination connection.
		/// </summary>
		/// 
		[RefreshProperties(RefreshProperties.All)]
		[LocalizableDescription("BdpCopyTable.Destination")]
		[LocalizableCategory("Data")]
		public BdpConnection Destination
		{
			get
			{
				return m_destConn;
			}
			set
			{
				// Cleared and re-parsed the same way as for SourceCommand. These values feed
				// DestinationProvider, which selects the type mapping, and IsSameDataSource.
				m_destProvider = "";
				m_destDatabase = "";
				m_destHost = "";
				if (value != null && value.ConnectionString != null)
				{
					m_destProvider = BdpMetaDataHelper.GetValueForKey(value.ConnectionString, scProvider);
					m_destDatabase = BdpMetaDataHelper.GetValueForKey(value.ConnectionString, scDatabase);
					m_destHost = BdpMetaDataHelper.GetValueForKey(value.ConnectionString, scHost);
				}
				m_destConn = value;
			}
		}

		/// <summary>
		/// Destination table name.
		/// </summary>
		///
		[LocalizableDescription("BdpCopyTable.DestinationTable")] 
		[LocalizableCategory("Data")]
		public string DestinationTable
		{
			get
			{
				return m_destTableName;
			}
			set
			{
				m_destTableName = value ;
			}
		}

		/// <summary>
		/// Customized SQL type mapping resource.
		/// </summary>
		/// 
		[LocalizableDescription("BdpCopyTable.SQLTypeMapping")]
		[LocalizableCategory("Data")]
		[System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SQLTypeMapping
		{
			get
			{
				return m_SQLMapFile;
			}
			set
			{
				m_SQLMapFile = value;
			}
		}

		/// <summary>
		/// Datatable which contains all operations performed by BdpCopyTable to migrate data.
		/// </summary>
		/// 
		[LocalizableDescription("BdpCopyTable.Trace")] 
		[LocalizableCategory("Data")]
		[Browsable(false)]
		[ReadOnly(true)]
		public System.Data.DataTable Trace
		{
			get
			{
				return m_dtTrace;
			}
		}
		/// <summary>
		/// Destination database.
		/// </summary>
		/// 
		[System.ComponentModel.DesignOnly(true)]
		[LocalizableDescription("BdpCopyTable.DestinationDatabase")]
		[ReadOnly(true)]
		public string DestinationDatabase
		{
			get
			{
				return m_destDatabase;
			}
		}

		/// <summary>
		/// Destination provider.
		/// </summary>
		/// 
		[System.ComponentModel.DesignOnly(true)]
		[LocalizableDescription("BdpCopyTable.DestinationProvider")] 
		[ReadOnly(true)]
		public string DestinationProvider
		{
			get
			{
				return m_destProvider;
			}
		}

		/// <summary>
		/// Source database.
		/// </summary>
		/// 
		[System.ComponentModel.DesignOnly(true)]
		[LocalizableDescription("BdpCopyTable.SourceDatabase")]
		[ReadOnly(true)]
		public string SourceDatabase
		{
			get
			{
				return m_srcDatabase;
			}
		}

		/// <summary>
		/// Source provider.
		/// </summary>
		/// 
		[System.ComponentModel.DesignOnly(true)]
		[LocalizableDescription("BdpCopyTable.SourceProvider")] 
		[ReadOnly(true)]
		public string SourceProvider
		{
			get
			{
				return m_srcProvider;
			}
		}

		/// <summary>
		/// Add or remove tracing for the copy table process.
		/// </summary>
		/// 
		[LocalizableDescription("BdpCopyTable.Tracing")] 
		[LocalizableCategory("Data")]
		public bool Tracing
		{
			get
			{
				return m_bTrace;
			}
			set
			{
				if (m_bTrace != value)
				{
					m_bTrace = value;
				}
			}
		}


		#endregion public properties

		#region public methods

		/// <summary>
		/// Copy Table
		/// </summary>
		public int Copy()
		{
			// Returns 0 on success. Any failure reaches the caller as an exception, and a
			// BdpException is rethrown as it is.
			try
			{
				CopyTable();
				return 0;
			}
			catch (BdpException ex)
			{
				throw ex;
			}
		}
		#endregion public methods

		#region private methods

		private void CopyTable()
		{
			if (m_sourceComm != null)
			{
				// Provider and database are re-read here in case the connection string changed
				// after SourceCommand was assigned. Host is not re-read and keeps the value taken
				// in the setter.
				m_srcProvider = BdpMetaDataHelper.GetValueForKey(m_sourceComm.Connection.ConnectionString, scProvider);
				m_srcDatabase = BdpMetaDataHelper.GetValueForKey(m_sourceComm.Connection.ConnectionString,scDatabase);
				//Overall workflow of CopyTable:
				//if CommandType = CommandType.TableDirect
				//1) retrieve Metadata from the source DB
				//2) map defferent datatype between source DB and destiation DB
				//3) create the destination table ( INSERT INTO Dest SELECT * FROM Source )
				if (m_sourceComm.CommandType != CommandType.TableDirect)
				{
					// Only TableDirect is accepted, because CommandText is used directly as a
					// table name for the metadata lookup and the INSERT ... SELECT.
					throw new BdpException(BdpResources.GetString("BdpCopyTable.SourceCommandNotTableDirect"));
				}
				else  
				{
					//Step 1. Retrieve Metadata from the source DB
					System.Data.DataTable dataTable1 = BdpMetaDataHelper.GetCreateTable();
					// dataTable1 gets one row per source column (Name, DataType, Precision, Scale,
					// Nullable, PrimaryKey). MapDataTypes and CreateTable then read and change
					// these rows in place.
					GetSourceTableInfo(dataTable1);
					//Step 2. Map source data types to destination data types. 
					MapDataTypes(dataTable1);
					//Step 3. Create the table.
					CreateTable(dataTable1);
				
					CreateIndicies();
					//Step 4. Populate the table.
					PopulateData();

					//Close all open connections
					CloseConnections();
				}
			}
			else
				throw new BdpException(BdpResources.GetString("BdpCopyTable.NoSourceCommand"));
		}

		private void CloseConnections()
		{
			if (m_bSourceOpened)
			{
				if (m_sourceComm.Connection.State == System.Data.ConnectionState.Open)
					m_sourceComm.Connection.Close();
			}
			if (m_bDestOpened)
			{
				if (m_destConn.State == System.Data.ConnectionState.Open)
					m_destConn.Close();
			}
		}

		//Step 1
		// Invoke provider-specific meta data function to retrieve table for this moment.
		private void GetSourceTableInfo(System.Data.DataTable dataTable1)
		{
			BdpConnection srcConn = (BdpConnection) m_sourceComm.Connection;
			string tableName = m_sourceComm.CommandText;
			System.Data.DataRow row = null;
			// The trace row is created up front so that both the success path and the catch block
			// can fill it in.
			if(Tracing){
				row = m_dtTrace.NewRow();
			}

			try{
				if (srcConn == null)
					throw new BdpException(BdpResources.GetString( "BdpCopyTable.NoSourceConnection"));
				if (srcConn.State != ConnectionState.Open)
				{
					// Opened here only when it is not already open; the flag records that
					// CloseConnections must close it.
					srcConn.Open();
					m_bSourceOpened = true;
				}
				if (tableName == null || tableName.Length == 0)
					throw new BdpException(BdpResources.GetString("BdpCopyTable.NoCommandText"));

				ISQLMetaData meta = srcConn.GetMetaData();

				//Get Schema and Table name
				if (meta != null)
				{
					String schemaName = null;
					String objName = tableName;

					//Let's see if we got a scheme and name
					int len = tableName.IndexOf(".");
					if (len > 0)
					{
						schemaName = tableName.Substring(0, len);
						objName = tableName.Substring(len + 1, tableName.Length - (len + 1));
					}
					else
						schemaName = String.Empty;

					//Set the schema metaData property
					meta.SetProperty(MetaDataProps.CATALOG, schemaName);

					//Get the columns
					System.Data.DataTable tbl1 = meta.GetColumns(objName, "", ColumnType.All);

					//If we got something, populate the table.
					if (tbl1 != null)
					{
						foreach (System.Data.DataRow row1 in tbl1.Rows)
						{
							System.Data.DataRow row2 = dataTable1.NewRow();
							row2["Name"] = row1["ColumnName"];
							row2["DataType"] = row1["ColumnTypeName"]; 
							// A DBNull in precision, scale or nullable leaves that cell at the
							// column's default in dataTable1.
							if (row1["ColumnPrecision"] != DBNull.Value)
								row2["Precision"] = Convert.ToInt32(row1["ColumnPrecision"]);
							if (row1["ColumnScale"] != DBNull.Value)
								row2["Scale"] = Convert.ToInt32(row1["ColumnScale"]);
							if (row1["ColumnNullable"] != DBNull.Value)
								row2["Nullable"] = Convert.ToBoolean(row1["ColumnNullable"]);
							// Every column starts as non-key; GetSourceTablePK sets the flag for
							// primary-key columns.
							row2["PrimaryKey"] = 0;
							dataTable1.Rows.Add(row2);
						}
					}

					// Called after the CATALOG property is set, so the index lookup uses the same
					// schema as the column lookup.
					GetSourceTablePK((String) objName, meta, dataTable1);

					if(Tracing){
						// TraceID is the trace row count before the add, so IDs run 0, 1, 2 and so
						// on in the order steps are recorded.
						row["TraceID"] = m_dtTrace.Rows.Count;
						row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.RetrivingSourceMeta"),this.SourceCommand.CommandText);
						row["Result"] = BdpResources.GetString("BdpCopyTable.Success");
						m_dtTrace.Rows.Add(row);
					}
				} 
			}
			catch (BdpException e1)
			{
				if(Tracing){
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.RetrivingSourceMeta"),this.SourceCommand.CommandText);
					row["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
					m_dtTrace.Rows.Add(row);
				}
				throw e1;
			}
		}

		//Retrieve source table primary keys
		private void GetSourceTablePK(string tableName, ISQLMetaData md, System.Data.DataTable dataTable1)
		{
			if (md != null && dataTable1 != null)
			{
				// Primary key info is fetched again on every Copy, since the source table may
				// differ between calls.
				m_IndexInfo = null;
				// The primary key rows are looked up again on every call, because the field is
				// cleared just before this check.
				if(m_IndexInfo == null)
				{
					// Try to get pk info from Index collection
					m_IndexInfo = md.GetIndices(tableName, IndexType.PrimaryKey);

					// Set the primary key here if retrieved - cache it
					if (m_IndexInfo != null)
					{
						foreach (System.Data.DataRow row in dataTable1.Rows)
						{
							foreach (System.Data.DataRow pkRow in m_IndexInfo.Rows)
							{
								// A column is a key when its name matches and the low bit of
								// IndexType is set; for example IndexType 3 gives 3 & 1 = 1. The
								// cast requires IndexType to hold a boxed short. Key columns are
								// also forced to be non-nullable.
								if (pkRow["ColumnName"].ToString() == row["Name"].ToString() && ( (short)pkRow["IndexType"]&1) != 0)
								{
									row["PrimaryKey"] = 1;
									row["Nullable"] = 0;
									break;
								}
								else
									row["PrimaryKey"] = 0;
							}
						}
					}
				}
			}
		}

		//Step 2
		private void MapDataTypes(System.Data.DataTable dataTable1)
		{
			System.Data.DataRow row = null;
			if(Tracing){
				row = m_dtTrace.NewRow();
			}
			try
			{
				// Metadata comes from the source connection, but the mapping table is built for
				// DestinationProvider.
				ISQLMetaData md = SourceCommand.Connection.GetMetaData();
				if (md != null)
				{
					ISQLSchemaCreate sc = md.GetSchemaCreate();
					System.Data.DataTable typeMap = null;

					// With a mapping file set, the mappings are read from that file first and
					// FillSQLTypeMapping is called with false; otherwise it is called with true.
					if(m_SQLMapFile.Length != 0)
					{
						sc.ReadSQLTypeMapping(m_SQLMapFile);
						typeMap = sc.FillSQLTypeMapping(this.DestinationProvider, false);
					}
					else
						typeMap = sc.FillSQLTypeMapping(this.DestinationProvider, true);

					foreach (System.Data.DataRow row1 in dataTable1.Rows)
						MapSourceToDestinationType(typeMap, row1);
				}

				if(Tracing){
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = BdpResources.GetString("BdpCopyTable.SourceToDestMapping");
					row["Result"] = BdpResources.GetString("BdpCopyTable.Success");
					m_dtTrace.Rows.Add(row);
				}
			}
			catch(BdpException e1)
			{
				if(Tracing){
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = BdpResources.GetString("BdpCopyTable.SourceToDestMapping");
					row["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
					m_dtTrace.Rows.Add(row);
				}
				throw e1;
			}
		}
		private void MapSourceToDestinationType(System.Data.DataTable SQLMap, System.Data.DataRow row)
		{
			string sourceType = row["DataType"].ToString();
			// The view is sorted on SourceSQLType so Find can look up the source type name. A type
			// that is not found leaves the column row unchanged.
			DataView dv = new DataView(SQLMap, "", "SourceSQLType", System.Data.DataViewRowState.CurrentRows);
			int idx = dv.Find(sourceType);
			if(idx == -1) return;

			string destinationType = dv[idx]["DestinationSQLType"].ToString();
			int destinationP = Convert.ToInt32(dv[idx]["DestinationPrecision"]);
			int destinationS = Convert.ToInt32(dv[idx]["DestinationScale"]);
			// An empty destination type leaves the type, precision and scale all untouched.
			if(destinationType.Length != 0)
			{
				row["DataType"] = destinationType;
				if(row["Precision"] != DBNull.Value)
				{
					// Precision and scale are only ever raised. For example, source precision 10
					// with a mapped precision of 18 becomes 18, while source 20 stays 20. A
					// missing value becomes 0.
					if(destinationP > Convert.ToInt32(row["Precision"]))
						row["Precision"] = destinationP;
				}
				else
					row["Precision"] = 0;
				if(row["Scale"] != DBNull.Value)
				{
					if(destinationS > Convert.ToInt32(row["Scale"]))
						row["Scale"] = destinationS;
				}
				else
					row["Scale"] = 0;
			}
		}

		//Step 3
		private void CreateTable(System.Data.DataTable dataTable1)
		{
			BdpConnection destination = m_destConn; 
			string tableName = m_destTableName;
			System.Data.DataRow row = null;
			BdpTransaction trans = null;
			if(Tracing){
				row = m_dtTrace.NewRow();
			}


			string[]ddlList = null; 

			try{
				if(destination == null)
					throw new BdpException(BdpResources.GetString("BdpCopyTable.NoDestConnection"));
				if (destination.State != ConnectionState.Open)
				{
					destination.Open();
					m_bDestOpened = true;
				}

				if (tableName == null || tableName.Length == 0)
					throw new BdpException(BdpResources.GetString("BdpCopyTable.NoDestTableName"));

				// GenerateDDL also sets m_autoCommitDDL, so it must run before the transaction
				// check below.
				ddlList  = GenerateDDL(destination, tableName, dataTable1);

				if (ddlList != null)
				{
					// A transaction is begun only when the provider does not auto-commit DDL.
					// Statements of zero length are skipped.
					if (!m_autoCommitDDL)
						trans = destination.BeginTransaction();

					for (int k = 0; k < ddlList.Length; k++)
						if (ddlList[k].Length > 0)
							ExecuteSQL(destination, ddlList[k]);
    
					if (!m_autoCommitDDL && trans != null)
						trans.Commit();
				}

				if(Tracing){
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.CreateDestTable"),tableName);
					// Only the first generated DDL statement is recorded in the trace row.
					if(ddlList != null && ddlList.Length > 0)
						row["SQL"] = ddlList[0];
					row["Result"] = BdpResources.GetString("BdpCopyTable.Success");
					m_dtTrace.Rows.Add(row);
				}
			}
			catch (BdpException e1)
			{
				// On failure, the DDL transaction (if any) is rolled back before the step is
				// traced and the exception is rethrown.
				if (!m_autoCommitDDL && trans != null)
					trans.Rollback();

				if(Tracing){
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.CreateDestTable"),tableName);
					if(ddlList != null && ddlList.Length > 0)
						row["SQL"] = ddlList[0];
					row["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
					m_dtTrace.Rows.Add(row);
				}

				throw e1;
			}
		}

		private void CreateIndicies()
		{
		}

		private string[] GenerateDDL(BdpConnection Conn, string tableName, System.Data.DataTable tbl)
		{
			string[] sqlList = null;

			try
			{
				ISQLMetaData md = Conn.GetMetaData();
				ISQLSchemaCreate sc = md.GetSchemaCreate();

				if (sc != null)
				{
					// The table DDL is generated by the destination provider from the mapped rows
					// in tbl and may come back as several statements.
					m_autoCommitDDL = sc.AutoCommitDDL;
					sqlList  = sc.GetDDL(ObjectType.Table, tableName, "", tbl);
				}
			}
			catch (BdpException e1)
			{
				throw e1;
			}

			return sqlList;
		}
		
		private void ExecuteSQL(BdpConnection Conn, string SQL)
		{
			// Each statement runs in its own text command, which is closed after ExecuteNonQuery.
			BdpCommand Cmd = Conn.CreateCommand();
			Cmd.Connection = Conn;
			Cmd.CommandType = CommandType.Text;
			Cmd.CommandText = SQL;
			Cmd.ExecuteNonQuery();
			Cmd.Close();
		}

		/// <summary>
		/// Asks the destination metadata whether the object name needs quoting, then returns the
		/// quoted or unquoted form it reports.
		/// </summary>
		private string GetQuotedName(string schemaName, string objectName)
		{
			ISQLMetaData meta = m_destConn.GetMetaData();
			meta.SetProperty(MetaDataProps.CATALOG, schemaName);
			meta.SetProperty(MetaDataProps.TABLE, objectName);
			Object bQuoted = false;
			meta.GetProperty(MetaDataProps.OBJECT_QUOTED, out bQuoted);
			Object outProp;
			if ((bool)bQuoted)
				meta.GetProperty(MetaDataProps.OBJECT_QUOTED_NAME, out outProp);
			else
				meta.GetProperty(MetaDataProps.OBJECT_UNQUOTED_NAME, out outProp);
			return outProp.ToString();
		}

		private bool IsSameDataSource()
		{
			// All three comparisons ignore case, and empty values on both sides also count as
			// equal.
			if ((String.Compare(m_srcProvider,m_destProvider,true) == 0) && 
				(String.Compare(m_srcDatabase,m_destDatabase,true) == 0) &&
				(String.Compare(m_srcHost,m_destHost,true) == 0))
				return true;
			return false;
		}

		private void PopulateData()
		{
			System.Data.DataRow row = null;
			BdpTransaction tran = null;

			try{
				if (!m_autoCommitDDL)
				{
					// When DDL ran under a transaction, an open destination connection is closed
					// and reopened before any data is loaded.
					if (m_destConn.State == System.Data.ConnectionState.Open)
					{
						m_destConn.Close();
						m_destConn.Open();
					}
				}
				if (IsSameDataSource())
				{
					if(Tracing){
						row = m_dtTrace.NewRow();
					}
					// Only the destination name is passed through GetQuotedName; the source
					// CommandText is placed into the SQL as given.
					string srcTableName = GetQuotedName("",m_destTableName);
					// For example, DestinationTable "Orders2" and CommandText "dbo.Orders" give
					// "INSERT INTO " plus the quoted form of Orders2, then " SELECT * FROM
					// dbo.Orders".
					string SQL = "INSERT INTO " + srcTableName + " SELECT * FROM "+ m_sourceComm.CommandText;

					tran = m_destConn.BeginTransaction();
					ExecuteSQL(m_destConn, SQL);
					if (tran != null)
						tran.Commit();

					if(Tracing){
						row["TraceID"] = m_dtTrace.Rows.Count;
						row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.PopulateData"),m_destTableName);
						row["Result"] = BdpResources.GetString("BdpCopyTable.Success");
						m_dtTrace.Rows.Add(row);
					}
				}
				else
				{
					// For different data sources, this path records its own trace rows.
					PopulateDataAnotherDB();
				}
			}
			catch (BdpException e1)
			{
				if (tran != null)
					tran.Rollback();
				// row stays null in the cross-database branch, so failures there are traced only
				// inside PopulateDataAnotherDB.
				if ( (row != null) && Tracing)
				{
					row["TraceID"] = m_dtTrace.Rows.Count;
					row["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.PopulateData"),m_destTableName);
					row["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
					m_dtTrace.Rows.Add(row);
				}
				throw e1;
			}
		}
		
		
		private void SourceDataTableRowChangeEventHandler(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// Called during the source Fill as each row is added; it rewrites the live trace row's
			// description with a running count such as "Record: 5".
			if (e.Row != null && e.Action == System.Data.DataRowAction.Add)
			{
				if (sDR != null) 
				{
					sRowCount ++;
					sDR["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.RetrivingSourceData"), ("Record: " + sRowCount.ToString()));
				}
			}
		}
		
		private void DestDataTableRowChangeEventHandler(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// Same as the source handler, but it fires while rows are added to the in-memory
			// destination table and uses the PopulateData message.
			if (e.Row != null && e.Action == System.Data.DataRowAction.Add)
			{
				if (sDR != null) 
				{
					sRowCount ++;
					sDR["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.PopulateData"), ("Record: " + sRowCount.ToString()));
				}
			}
		}

       /// <summary>
		/// CopyTable implementation for the cross data source when source and destination data sources are different.
		/// 1) Create source data table by retrieving source data using provided source command.
		/// 2) Map each row data type from the source to the destination
		/// 3) Using populated source table, fill destination with source data.
		/// </summary>
        private void PopulateDataAnotherDB()
		{
			BdpTransaction destTran = null;

			// Create a new empty table and register row change event.
			System.Data.DataTable srcTable = new System.Data.DataTable();
			// The handler is attached only with tracing on, so sDR is set whenever it can fire.
			if(Tracing)
				srcTable.RowChanging += new DataRowChangeEventHandler(this.SourceDataTableRowChangeEventHandler);

			// Create source adapter using source command.
			BdpDataAdapter src_da = new BdpDataAdapter();
			if(Tracing)
				sDR    = m_dtTrace.NewRow();
			try
			{
				if(Tracing){
					sDR["TraceID"] = m_dtTrace.Rows.Count;
					sDR["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.RetrivingSourceData"), m_sourceComm.CommandText);
					// The trace row is added to Trace before Fill, so the row-change handler
					// updates a row already visible in Trace.
					m_dtTrace.Rows.Add(sDR);
				}
				// The adapter reuses the TableDirect source command, so Fill reads the whole
				// source table.
				src_da.SelectCommand = m_sourceComm;

				src_da.Fill(srcTable);
				if(Tracing) ((System.Data.DataRow)sDR)["Result"]      = BdpResources.GetString("BdpCopyTable.Success");
			}
			catch(BdpException e1)
			{
				if(Tracing) ((System.Data.DataRow)sDR)["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
				throw e1;
			}


			sRowCount = 0;
            // An empty source table skips the destination step: nothing is inserted and no second
            // trace row is added.
            if (srcTable.Rows.Count > 0)
			{
				// insert source data table into destination
				try
				{
					if(Tracing){
						sDR    = m_dtTrace.NewRow();
						sDR["TraceID"] = m_dtTrace.Rows.Count;
						sDR["Description"] = string.Format(BdpResources.GetString("BdpCopyTable.PopulateData"),m_destTableName);
						m_dtTrace.Rows.Add(sDR);
					}
					//Get Empty Destination Table
					string adjTableName = GetQuotedName("",m_destTableName);
					// The adapter's select targets the quoted destination table and is handed to
					// AutoUpdate together with the in-memory rows.
					BdpDataAdapter dest_da = new BdpDataAdapter();
					BdpCommand cmd = new BdpCommand();
					cmd.Connection = m_destConn;
					cmd.CommandText ="SELECT * FROM " + adjTableName;
					dest_da.SelectCommand = cmd;

					// Clone copies the columns without rows, so destTable matches the source
					// layout and values can be copied by position.
					System.Data.DataTable destTable = srcTable.Clone();

					if(Tracing)
						destTable.RowChanging  += new DataRowChangeEventHandler(this.DestDataTableRowChangeEventHandler);

					//additional approach to avoid cross DB Select/Insert
					System.Data.DataSet ds = new System.Data.DataSet();
					// The table is placed in a DataSet because AutoUpdate takes a DataSet and a
					// table name.
					ds.Tables.Add(destTable);
					foreach (System.Data.DataRow row in srcTable.Rows)
					{
						System.Data.DataRow newrow = ds.Tables[0].NewRow();
						for(int i=0; i<destTable.Columns.Count; i++)
						{
							newrow[i] = row[i];
						}
						// Rows are added with Rows.Add, so each one is in the Added state when
						// AutoUpdate runs with BdpUpdateMode.Insert.
						destTable.Rows.Add(newrow);
					}
					destTran = m_destConn.BeginTransaction();

					dest_da.AutoUpdate(ds, ds.Tables[0].TableName, BdpUpdateMode.Insert);
					if (destTran != null)
						destTran.Commit();

					if(Tracing)
						sDR["Result"] = BdpResources.GetString("BdpCopyTable.Success");
				}
				catch(System.Exception e1)
				{
					// This catch takes any exception, not only BdpException: it rolls back the
					// insert transaction, records the failure in sDR and rethrows.
					if (destTran != null)
						destTran.Rollback();

					if(Tracing)
						sDR["Result"] = string.Format(BdpResources.GetString("BdpCopyTable.Failed"),e1.Message);
					throw e1;
				}
			}
		}

		#endregion private methods
	}
	#endregion BdpCopyTable

}
