#region Imports

using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Data;
using ZaldeTix;
using ZaldeTix.Common;
using ZaldeTix.Design;

#endregion


namespace ZaldeTix.Provider
{
	[DesignerAttribute(typeof(BdpCommandDesigner))]
	[System.Drawing.ToolboxBitmap(typeof(BdpCommand), "ZaldeTix.Provider.BdpCommand.bmp")]
	[DesignerCategory("Component")]
	[ToolboxItem(true)]
	public sealed class BdpCommand : Component, IDbCommand, IDisposable, ICloneable
	{
		private BdpConnection m_connection;
		private BdpTransaction m_txn;
		private string m_sCmdText;
		private int m_bPrepared;
		private UpdateRowSource m_updatedRowSource;
		private ISQLCommand m_SQLComm;
		private CommandType m_eCommandType;
		private Int16 m_iParams;
		private string[] m_sCommOptions;
		private string m_sSchemaName;
		private bool m_designTimeVisible;

		private void InitMembers() {
			this.m_connection = null;
			this.m_txn = null;
			this.m_sCmdText = null;
			this.m_SQLComm = null;
			this.m_bPrepared = 0;
			this.m_eCommandType = CommandType.Text;
			this.m_iParams = 0;
			this.m_sCommOptions = null;
			this.m_sSchemaName = null;
		}

		/// <summary>
		/// GetError builds the error message from the native error message
		/// and the given context
		/// </summary>
		private string GetError(string Context)
		{
			int iError = 0;
			StringBuilder sMessage = new StringBuilder();

			// A zero return means the native message was read and is appended to the context; any
			// other return leaves only the context text.
			iError = m_SQLComm.GetErrorMessage(ref sMessage);
			if (iError == 0)
				return (Context + " " + sMessage.ToString());
			return (Context);
		}

		private BdpParameterCollection m_parameters = new BdpParameterCollection();

		/// <summary>
		/// Object constructor
		/// </summary>
		public BdpCommand()
		{
			InitMembers();
		}

		~BdpCommand()
		{
		}

		/// <summary>
		/// Creates a new BdpCommand with given command text
		/// </summary>
		/// <param name="cmdText"> the command text</param>
		public BdpCommand(string cmdText)
		{
			InitMembers();
			m_sCmdText = cmdText;
		}

		/// <summary>
		/// Creates a new instance of BdpCommand with cmdText and connection.
		/// </summary>
		/// <param name="cmdText">The text of the new BdpCommand</param>
		/// <param name="connection">The connection (BdpConnection)</param>
		public BdpCommand(string cmdText, BdpConnection connection)
		{
			InitMembers();
			m_sCmdText = cmdText;
			m_connection = connection;
		}

		/// <summary>
		/// Creates a new instance of BdpCommand with cmdText, connection and transaction.
		/// </summary>
		/// <param name="cmdText">The text of the new BdpCommand</param>
		/// <param name="connection">The connection (BdpConnection)</param>
		/// <param name="txn">The transaction (BdpTransaction)</param>
		public BdpCommand(string cmdText, BdpConnection connection, BdpTransaction txn)
		{
			InitMembers();
			m_sCmdText = cmdText;
			m_connection = connection;
			m_txn = txn;
		}

		/// <summary>
		/// CommandText gets or sets the text command to run against the datasource
		/// </summary>
		[ZaldeTix.Common.LocalizableCategoryAttribute("Data")]
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.CommandText")]
		[EditorAttribute(typeof(BdpCommandCommandTextEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string CommandText
		{
			get { return m_sCmdText;}
			set 
			{ 
				m_sCmdText = value;
				// Changing the text of a prepared command releases the native command, so the next
				// execute prepares the new text instead of running the old one.
				if( m_bPrepared != 0)
				{
					Close();
				}
				m_bPrepared = 0;
			}
		}

		/// <summary>
		/// The property CommandType will indicate if the command is a stored procedure, 
		/// a table name or a SQL statement
		/// </summary>
		[ZaldeTix.Common.LocalizableCategoryAttribute("Data")]
		[RefreshProperties(RefreshProperties.All)]
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.CommandType")]
		public CommandType CommandType
		{
			get { return m_eCommandType;}
			set { 
					m_eCommandType = value;
			}
		}
		

		/// <summary>
		/// The CommandOptions are passed to the connection when they are set and
		/// to the command before a stored procedure call is built.
		/// </summary>
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.CommandOptions")]
		public string[] CommandOptions
		{
			get { return m_sCommOptions;}
			set
			{ 
				m_sCommOptions = value;
				//try to set now if we can (since we have the value)
				if ((m_connection != null) && (m_connection.GetSQLConnection != null) && (m_sCommOptions != null))
					m_connection.GetSQLConnection.SetProperty(ConnectionProps.cpCommandOptions, m_sCommOptions);
			}
		}

		/// <summary>
		/// SchemaName can be set to the actual schema name to limit the scope of 
		/// tables if the data provider supports multiple schemas.
		/// </summary>
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.SchemaName")]
		[EditorAttribute(typeof(BdpCommandSchemaNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[ZaldeTix.Common.LocalizableCategoryAttribute("Data")]
		public string SchemaName
		{
			get { return m_sSchemaName;}
			set
			{ 
				m_sSchemaName = value;
				//try to set now if we can (since we have the value)
				if ((m_connection != null) && (m_connection.GetSQLConnection != null) && (m_sSchemaName != null))
					m_connection.GetSQLConnection.SetProperty(ConnectionProps.cpSchemaName, m_sSchemaName);
			}
		}


		/// <summary>
		/// ParameterCount is the number of parameters passed when the command is
		/// prepared.  Setting Parameters updates it, and Prepare sets it from the
		/// Parameters collection when that holds any parameters.
		/// </summary>
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.ParameterCount")]
		[ZaldeTix.Common.LocalizableCategoryAttribute("Data")]
		public System.Int16 ParameterCount
		{
			get { return m_iParams;}
			set
			{ 
				m_iParams = value;
			}
		}

		/// <summary>
		/// The Parameters property contains a BdpParameterCollection of all the
		/// BdpParameter's that have been created with this command.  BdpParameter's are
		/// the way we pass values to the datasource.
		/// </summary>
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.Parameters")]
		[ZaldeTix.Common.LocalizableCategoryAttribute("Data")] 
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[EditorAttribute(typeof(System.ComponentModel.Design.CollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public BdpParameterCollection Parameters
		{
			get {return m_parameters;}
			set
			{
				m_parameters = value;
				if (m_parameters != null)
				{
					ParameterCount = (short)m_parameters.Count;
				}
			}
		}

		///<summary>
		///Parameters of the command 
		///See Parameters property
		///</summary>
		IDataParameterCollection IDbCommand.Parameters 
		{
			get
			{
				return m_parameters;
			}
		}

		/// <summary>
		/// The CommandTimeout is not implemented on BDP.
		/// </summary>
		[ReadOnly(true)]
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.CommandTimeout")]
		public int CommandTimeout
		{
			get { return 0; }
			// Zero is the only accepted timeout, so code that resets the default still works while
			// a real limit fails loudly.
			set { if (value != 0) throw new BdpException(BdpResources.GetString("TimeoutNotSupported")); }
		}


		///<summary>
		///Clones the BdpCommand object
		///</summary>
		object ICloneable.Clone()
		{
			// CreateInstance uses the runtime type, and the setters below run in order so that
			// Connection clears the transaction before Transaction is copied last.
			BdpCommand objClone = (BdpCommand)System.Activator.CreateInstance(this.GetType());

			if (objClone != null)
			{
				objClone.CommandText = this.CommandText;
				objClone.CommandType = this.CommandType;
				objClone.SchemaName = this.SchemaName;
				objClone.Connection = this.Connection;
				objClone.Transaction = this.Transaction;

				if (this.Parameters != null)
				{
					foreach (BdpParameter parameter in  this.Parameters)
					{
						ICloneable cloneable = parameter as ICloneable;
						// Each parameter is cloned rather than shared, so changing a value on the
						// clone leaves this command's parameters as they are.
						objClone.Parameters.Add(cloneable.Clone());
					}

					// Copied after the parameters so an explicitly set count is kept even if it
					// differs from the collection size.
					objClone.ParameterCount = this.ParameterCount;
				}
				return objClone;
			}
			return null;
		}

		///<summary>
		///Connection to the datasource
		///See Connection property
		///</summary>
		IDbConnection IDbCommand.Connection 
		{
			get { return Connection; }
			set { Connection = (BdpConnection) value; }
		}

		/// <summary>
		/// Connection is the connection to the database.  The connection must
		/// be opened before ExecuteNonQuery() can be performed.
		/// </summary>
		[ZaldeTix.Common.LocalizableCategoryAttribute("Behavior")]
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.Connection")]
		public BdpConnection Connection
		{
			get { return m_connection; }
			set { 
				// A transaction belongs to one connection, so switching connections drops it;
				// assigning the same connection again keeps it.
				if (m_connection != value)
				{
					this.Transaction = null;
					if (m_bPrepared != 0)
						Close();
				}
				m_connection = value; 
				//try to set now if we can (since we have the value)
				if ((m_connection != null) && (m_connection.GetSQLConnection != null) && (m_sSchemaName != null))
					m_connection.GetSQLConnection.SetProperty(ConnectionProps.cpSchemaName, m_sSchemaName); 
			}
		}

		/// <summary>
		/// The property UpdatedRowSource is not implemented for BDP.
		/// </summary>
		[ZaldeTix.Common.LocalizableCategoryAttribute("Behavior")]
		[ZaldeTix.Common.LocalizableDescriptionAttribute("BdpCommand.UpdatedRowSource")]
		public UpdateRowSource UpdatedRowSource
		{
			get {return m_updatedRowSource; }
			set { m_updatedRowSource = value; }
		}
		
		/// <summary>
		/// Transaction is used to set the transaction to be used with this command.
		/// The transaction must match the connection used with BdpCommand
		/// </summary>
		[Browsable(false)]
		public IDbTransaction Transaction
		{
			get { return m_txn; }
			set { m_txn = (BdpTransaction)value; }
		}

		[DefaultValue(true)]
		[DesignOnly(true)]
		[Browsable(false)]
		public bool DesignTimeVisible
		{
			// The backing field stores the inverse, so its default of false reads as true and
			// matches DefaultValue(true); flipping one side without the other changes the default.
			get { return !m_designTimeVisible; }
			set 
			{ 
				// Refresh makes the designer re-read this component's properties so the change
				// shows at once.
				m_designTimeVisible = !value;
				TypeDescriptor.Refresh( this );
			}
		}

		///<summary>
		///Cancels the execution
		///Not supported in current version
		///</summary>
		public void Cancel () 
		{
			throw new BdpException(BdpResources.GetString("CancelNotSupported"));
		}

		///<summary>
		///Creates a new instance of a BdpParameter object.
		///</summary>
		public IDbDataParameter CreateParameter()
		{
			return new BdpParameter();
		}

		/// <summary>
		/// ExecuteNonQuery will execute the SQLCommand (CommantText).  No results will
		/// be fetched from the query, rather number of rows affected are returned.
		/// </summary>
		/// <returns>
		/// Number of rows affected
		/// </returns>
		public int ExecuteNonQuery()
		{
			int iRows = 0;
			int iError = 0;
			ZaldeTix.Common.ISQLCursor SQLCur = null;
			Int16 nResultCols = 0;

			if (m_connection == null || m_connection.State != ConnectionState.Open)
			{
				throw new BdpException(BdpResources.GetString("ConnNotSet"));
			}

			// ExecuteNonQuery prepares here, and Execute skips preparing again once the flag is
			// set; for stored procedures and table reads this Prepare does nothing and Execute
			// builds them.
			if (m_bPrepared == 0)
			{
				Prepare ();
			}
  
			iError = Execute (System.Data.CommandBehavior.Default, out SQLCur, ref nResultCols);

			if (iError == 0)
			{
				// Rows are read only after a successful execute; the cursor returned is not used.
				iError = m_SQLComm.GetRowsAffected(ref iRows);
			}
			else
				throw new BdpException(GetError(BdpResources.GetString("ExecFailed"))); 

			if (iError == 0)
			{
				return (iRows);
			}
			throw new BdpException(GetError(BdpResources.GetString("RowsAffectedFailed")));
		}

		

		/// <summary>
		/// Executes either a Stored Procedure, a table read or the Command Text.
		/// Returns the error code; the cursor is returned through SQLCur.
		/// </summary>
		private int Execute(CommandBehavior behavior, out ZaldeTix.Common.ISQLCursor SQLCur, ref Int16 nResultCols)
		{
			int iError = 0;
			SQLCur = null;

			if (m_connection == null || m_connection.State != ConnectionState.Open)
			{
				throw new BdpException(BdpResources.GetString("ConnNotSet"));
			}

			// The schema is sent again on every execute because the connection may be shared by
			// commands with other schemas.
			if (m_sSchemaName != null)
				m_connection.GetSQLConnection.SetProperty(ConnectionProps.cpSchemaName, m_sSchemaName);

			// A table read prepared with the empty filter is only reused for SchemaOnly or KeyInfo.
			if (m_bPrepared == 2 && (behavior & (CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo)) == 0)
				Close();

			if (m_bPrepared == 0)
			{
				if (m_eCommandType == CommandType.StoredProcedure) 
				{
					//build our sql command type
					m_SQLComm = m_connection.GetSQLConnection.GetSQLCommand();
					if (m_SQLComm != null) 
					{
						//build the SPCall
						System.Text.StringBuilder sSQL = new System.Text.StringBuilder();
						ArrayList SPParams = new ArrayList();
						sSQL.Append(m_sCmdText);
						// Only the direction of each parameter is passed when the call text is
						// built; values are bound after preparing.
						for (Int16 i = 0; i < Parameters.Count && iError == 0; i++) 
						{
							BdpParameter p = Parameters[i];
							BdpSPParam spp;
							spp = new BdpSPParam(p.Direction);
							SPParams.Add(spp as BdpSPParam);
						} // end for


              // Options must reach the native command before GetStoredProcedureSQL, which builds
              // the call text from them.
              m_SQLComm.SetOptions(m_sCommOptions);
              iError = m_SQLComm.GetStoredProcedureSQL(sSQL, SPParams);
              if (iError == 0) 
              {
                string SSQL = sSQL.ToString();
                iError = m_SQLComm.PrepareProc(SSQL, (Int16) Parameters.Count);
                if (iError == 0) 
                  m_bPrepared = 1;
                else
                  throw new BdpException(GetError(BdpResources.GetString("ProcPrepFailed")));
              }
					}
				}
				else
				{
					if (m_eCommandType == CommandType.TableDirect) 
					{
						//build our sql command type
						m_SQLComm = m_connection.GetSQLConnection.GetSQLCommand();
						if (m_SQLComm != null) 
						{
							System.Text.StringBuilder sSQL = new System.Text.StringBuilder();
							sSQL.Append("SELECT * FROM ");
							sSQL.Append(m_sCmdText);
							// WHERE 0 = 1 returns no rows but keeps the column list, which is all
							// SchemaOnly and KeyInfo need.
							if ((behavior & CommandBehavior.SchemaOnly) != 0 || (behavior & CommandBehavior.KeyInfo) != 0)
								sSQL.Append(" WHERE 0 = 1");
							if (iError == 0) 
							{
								string SSQL = sSQL.ToString();
								iError = m_SQLComm.Prepare(SSQL, (Int16) Parameters.Count);
								if (iError == 0) 
									m_bPrepared = ((behavior & (CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo)) != 0) ? 2 : 1;
								else
								{
									string error= GetError(BdpResources.GetString("PrepareFailed"));
									// The native command is released before throwing so a failed
									// prepare leaves no half-built command behind.
									Close();
									throw new BdpException (error);
								}
							}
						}
					}
					else
						Prepare();
				}
			} 

			// Parameters are bound on every execute, prepared or not, so new values take effect on
			// re-execution; a null reference and DBNull are both sent as SQL NULL.
			for (Int16 i = 0; iError == 0 && i < Parameters.Count; i++) 
			{
				bool isNull = false;
				BdpParameter p = Parameters [i];
				if (p.Value == null || Convert.IsDBNull (p.Value)) {
					isNull = true;
				}

        iError = m_SQLComm.SetParameter(i, 0, 
									p.Direction, 
									p.BdpType, 
									p.BdpSubType,
									p.MaxPrecision, 
									p.Scale, 
									p.Size,
									p.Value, 
									isNull);

			} // end for

			if (iError == 0) 
			{
				iError = m_SQLComm.Execute (out SQLCur, ref nResultCols);
			} 

      // On failure the message is read before Close releases the native command, and the prepared
      // flag is cleared so the next call prepares again.
      if (iError != 0) 
      {
				string error = GetError(BdpResources.GetString("ExecFailed"));
				Close();
				m_bPrepared = 0;
        throw new BdpException (error);
      }

			if (iError == 0) 
			{
				// Only Output, InputOutput and ReturnValue parameters are read back after
				// execution; Input parameters keep their values.
				for (Int16 i = 0; i < Parameters.Count && iError == 0; i++) 
				{
					bool isNull = false;
					object value = DBNull.Value;
					BdpParameter p = Parameters [i];
					if (p.Direction == ParameterDirection.Output || 
						p.Direction == ParameterDirection.InputOutput || 
						p.Direction == ParameterDirection.ReturnValue) 
					{
						iError = m_SQLComm.GetParameter (i, 0, ref value, ref isNull);
						if (iError == 0) 
						{
							p.OutValue (value);
						}
					}
				} // end for
			}

			return (iError);
		}

		System.Data.IDataReader IDbCommand.ExecuteReader() 
		{
			return ExecuteReader();
		}
		/// <summary>
		/// ExecuteReader executes the command and returns a BdpDataReader
		/// </summary>
		public BdpDataReader ExecuteReader()
		{
			int iError = 0;
			ZaldeTix.Common.ISQLCursor SQLCur = null;
			Int16 nResultCols = 0;

			iError = Execute(System.Data.CommandBehavior.Default, out SQLCur, ref nResultCols);
			if(iError == 0)
			{
				// The reader gets this command and its native command so it can read the cursor
				// the execute just opened.
				return new BdpDataReader(SQLCur, m_connection, this, m_SQLComm);
			}
			throw new BdpException(GetError(BdpResources.GetString("ExecFailed"))); 
		}

		System.Data.IDataReader IDbCommand.ExecuteReader(System.Data.CommandBehavior behavior) 
		{
			return ExecuteReader(behavior);

		}
		/// <summary>
		/// ExecuteReader executes the command and returns a BdpDataReader
		/// with the CommandBehavior applied.
		/// </summary>
		public BdpDataReader ExecuteReader(System.Data.CommandBehavior behavior)
		{
			int iError = 0;
			ZaldeTix.Common.ISQLCursor SQLCur = null;
			Int16 nResultCols = 0;

			iError = Execute(behavior, out SQLCur, ref nResultCols);
			if(iError == 0)
			{
				return new BdpDataReader(SQLCur, m_connection, this, m_SQLComm, behavior);
			}
			throw new BdpException(GetError(BdpResources.GetString("ExecFailed"))); 
		}

		/// <summary>
		/// Executes a command with a scalar value return.  If more than one value is
		/// part of the result set, only the first value is returned.
		/// </summary>
		public object ExecuteScalar()
		{
			int iError = 0;
			ZaldeTix.Common.ISQLCursor SQLCur = null;
			Int16 nResultCols = 0;

			iError = Execute(System.Data.CommandBehavior.Default, out SQLCur, ref  nResultCols);

			if(iError == 0)
			{
				// A statement with no result columns, such as an update, gives null rather than
				// DBNull.
				if(nResultCols > 0)
				{
					BdpDataReader DataReader=null;
					DataReader = new BdpDataReader(SQLCur, m_connection, this, m_SQLComm);
					
					if(DataReader != null)
					{
						if (DataReader.Read())
						{
							// A NULL first column gives DBNull.Value while an empty result gives
							// null, so callers can tell the two apart.
							if (DataReader.IsDBNull(0))
							{
								DataReader.Close();
								return DBNull.Value;
							}
							else
							{
								object oValue = DataReader.GetValue(0);
								DataReader.GetFieldType(0);
								DataReader.Close();
								return oValue;
							}
							
						}
						else
							DataReader.Close();
						return null;
					}
					else
					{
						return null;
					}
				}
				return null;
			}
			else
				throw new BdpException(GetError(BdpResources.GetString("ExecFailed"))); 
		}

		/// <summary>
		/// Prepare takes the CommandText and sends it to ISQLCommand.Prepare.  This method will
		/// be called internally if the command is not prepared when ExecuteNonQuery() or other
		/// Execute statements are called.
		/// </summary>
		public void Prepare()
		{
			if(m_connection == null || m_connection.State != ConnectionState.Open)
			{
				throw new BdpException(BdpResources.GetString("ConnNotSet"));
			}

			if( m_sCmdText == null || m_sCmdText.Length == 0)
			{
				throw new BdpException (BdpResources.GetString("CommandTextNotSet"));
			}

			// Only Text commands are prepared here; stored procedures and table reads are prepared
			// inside Execute because they need the parameters or behavior to build their SQL.
			if (m_eCommandType == CommandType.Text && m_bPrepared == 0)
			{
				//build our sql command type
				m_SQLComm = m_connection.GetSQLConnection.GetSQLCommand();
				if (m_SQLComm != null)
				{
					// An empty collection leaves ParameterCount as set, so a count assigned by
					// hand is used when no parameters were added.
					if (Parameters.Count > 0)
						ParameterCount = (Int16)Parameters.Count;
					if (m_SQLComm.Prepare(m_sCmdText, m_iParams) == 0)
					{
						m_bPrepared = 1;
						return;
					}
					else
					{
						throw new BdpException(GetError(BdpResources.GetString("PrepFailed")));
					}
				}
			}
		}

		public void Close()
		{
			if (m_SQLComm != null)
			{
				m_SQLComm.Release();
			}
			// The flag is cleared even when there is no native command, so the next execute always
			// prepares again.
			m_bPrepared = 0;
		}
	}
}
