/*
 * Generates insert, update and delete commands for a BdpDataAdapter from its select command.
 * Assigning DataAdapter hooks the adapter's RowUpdating and RowUpdated events. During an update,
 * RowUpdatingHandler builds a new command filled from each row, and RowUpdatedHandler accepts the
 * row and closes the command. SQL text comes from the connection's ISQLResolver, fed with a schema
 * table read once from the select command and kept until RefreshSchema. Every generated command
 * uses the select command's connection and transaction.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Provider
{
    [ToolboxBitmap(typeof(BdpCommandBuilder), "ZaldeTix.Provider.BdpCommandBuilder.bmp")]
    [DesignerCategory("Component")]
    [ToolboxItem(true)]

    public sealed class BdpCommandBuilder : System.ComponentModel.Component
    {
        #region Fields
        /// <summary>
        /// The adapter raises the events handled below and supplies the select command, connection
        /// and transaction that the generated commands use.
        /// </summary>
        BdpDataAdapter m_adapter = null;    // Two-way coupling!
        /// <summary>
        /// Handed to the resolver with each generation; it cannot change while any command is
        /// cached.
        /// </summary>
        string m_quotePrefix;
        string m_quoteSuffix;
        bool m_isDisposed;
        /// <summary>
        /// Chooses how update and delete SQL identify rows. It is also used when the schema table
        /// is built, which is cached until RefreshSchema.
        /// </summary>
        BdpUpdateMode m_updateMode;
        string m_tableName;
        /// <summary>
        /// Table name parsed from the select text; this, not m_tableName, is what the SQL
        /// generators receive.
        /// </summary>
        string m_tableNameQ;
        /// <summary>
        /// Cached generated commands. The Get methods build them once, the update handler rebuilds
        /// them for each row, and RefreshSchema and Dispose drop them.
        /// </summary>
        BdpCommand m_insertCommand;
        BdpCommand m_updateCommand;
        BdpCommand m_deleteCommand;
        /// <summary>
        /// Column metadata from the select command, built lazily and kept until RefreshSchema.
        /// </summary>
        DataTable m_schemaTable;
        /// <summary>
        /// Column lists forwarded to the resolver as ReadOnly and ExcludeFilter before each
        /// generation.
        /// </summary>
        string[] m_readOnly;
        string[] m_noFilter;
        #endregion

        #region Init
        /// <summary>
        /// Resets state without touching the schema cache, the update mode or the two column lists,
        /// which keep their field defaults.
        /// </summary>
        void InitMembers()
        {
            m_isDisposed = false;
            m_adapter = null;
            m_quotePrefix = "";
            m_quoteSuffix = "";
            m_tableName = "";
            m_tableNameQ = "";
            m_insertCommand = null;
            m_updateCommand = null;
            m_deleteCommand = null;
        }
        public BdpCommandBuilder()
        {
            InitMembers();
        }
        /// <summary>
        /// Goes through the DataAdapter setter so that the events get hooked.
        /// </summary>
        public BdpCommandBuilder(BdpDataAdapter BdpAdapter) : this()
        {
            DataAdapter = BdpAdapter;
        }
        /// <summary>
        /// Runs only if Dispose was not called; with false it skips unhooking events and disposing
        /// commands.
        /// </summary>
        ~BdpCommandBuilder()
        {
            Dispose(false);
        }
        #endregion Init

        public BdpDataAdapter DataAdapter {
            get { return m_adapter; }
            // Each non-null assignment adds this builder's two handlers to that adapter. Dispose
            // removes them from whichever adapter is held at that time.
            set {
                m_adapter = value;
                if (m_adapter != null) {
                    m_adapter.RowUpdating += new BdpRowUpdatingEventHandler(RowUpdatingHandler);
                    m_adapter.RowUpdated += new BdpRowUpdatedEventHandler(RowUpdatedHandler);
                }
            }
        }

        [Browsable(false)]
        public string QuotePrefix {
            get { return m_quotePrefix; }
            set {
                // Throws once any of the three commands is cached, for example after
                // GetInsertCommand. RefreshSchema nulls the commands and makes the setter usable
                // again.
                if (m_insertCommand != null || m_updateCommand != null || m_deleteCommand != null)
                {
                    throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.QuoteChange"));
                }
                m_quotePrefix = value;
            }
        }

        [Browsable(false)]
        public string QuoteSuffix {
            get { return m_quoteSuffix; }
            set {
                if (m_insertCommand != null || m_updateCommand != null || m_deleteCommand != null)
                {
                    throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.QuoteChange"));
                }
                m_quoteSuffix = value;
            }
        }

        public string[] ReadOnly {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        public string[] ExcludeFilter {
            get { return m_noFilter; }
            set { m_noFilter = value; }
        }

        public BdpUpdateMode UpdateMode {
            get { return m_updateMode; }
            set { m_updateMode = value; }
        }


        /// <summary>
        /// Copies this builder's settings and the given row into the connection's resolver, then
        /// asks it for SQL of the requested kind. The schema table and m_tableNameQ must already be
        /// built, as each Build method ensures first. The command object just created is passed
        /// along, and its Parameters are read back by the caller afterwards. An unknown kind yields
        /// an empty string.
        /// </summary>
        protected string InternalGenerateSQL(SqlCommandTypes commandType, DataRow row)
        {
            string sql = "";
            BdpCommand selectCmd = GetSelectCommand();
            CheckConnection(selectCmd);

            BdpConnection conn = selectCmd.Connection;
            ISQLResolver resolver = conn.GetResolver();

            // Set before every generation, so the resolver sees this builder's current values and
            // the row being processed.
            resolver.ReadOnly = this.ReadOnly;
            resolver.ExcludeFilter = this.ExcludeFilter;
            resolver.QuotePrefix = this.QuotePrefix;
            resolver.QuoteSuffix = this.QuoteSuffix;
            resolver.Row = row;

            switch (commandType)
            {
                case SqlCommandTypes.InsertCommand :
                    sql = resolver.GetInsertSQL(conn, m_insertCommand, m_schemaTable.Rows, m_tableNameQ);
                    break;
                case SqlCommandTypes.UpdateCommand :
                    sql = resolver.GetUpdateSQL(conn, m_updateCommand, m_schemaTable.Rows, m_tableNameQ, m_updateMode);
                    break;
                case SqlCommandTypes.SelectCommand :
                    sql = resolver.GetSelectSQL(conn, m_schemaTable.Rows, m_tableNameQ);
                    break;
                case SqlCommandTypes.DeleteCommand :
                    sql = resolver.GetDeleteSQL(conn, m_deleteCommand, m_schemaTable.Rows, m_tableNameQ, m_updateMode);
                    break;
                default :
                    return "";
            }

            return sql;
        }


        /// <summary>
        /// Unhooks the adapter events and disposes the cached commands only when called from
        /// Dispose(); the finalizer path only marks the object disposed. The flag makes repeat
        /// calls do nothing, and base.Dispose runs even if cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (m_adapter != null)
                        {
                            m_adapter.RowUpdating -= new BdpRowUpdatingEventHandler(this.RowUpdatingHandler);
                            m_adapter.RowUpdated -= new BdpRowUpdatedEventHandler(this.RowUpdatedHandler);
                        }
                        if (m_insertCommand != null)
                        {
                            m_insertCommand.Dispose();
                        }
                        if (m_updateCommand != null)
                        {
                            m_updateCommand.Dispose();
                        }
                       if (m_deleteCommand != null)
                        {
                            m_deleteCommand.Dispose();
                        }
                        m_insertCommand = null;
                        m_updateCommand = null;
                        m_deleteCommand = null;
                    }
                    m_isDisposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no adapter or no select command; CheckConnection turns that
        /// case into an InvalidOperationException.
        /// </summary>
        protected BdpCommand GetSelectCommand()
        {
            if (m_adapter != null && m_adapter.SelectCommand != null)
            {
                return m_adapter.SelectCommand;
            }
            return null;
        }

        /// <summary>
        /// Builds the command lazily without a row, so its parameters get no values. Later calls
        /// return the same object until RefreshSchema clears it or an update replaces it.
        /// </summary>
        public BdpCommand GetInsertCommand()
        {
            if (m_insertCommand == null)
            {
                BuildSchemaTable();
                BuildInsertCommand(null, null);
            }
            return m_insertCommand;
        }

        public BdpCommand GetUpdateCommand()
        {
            if (m_updateCommand == null)
            {
                BuildSchemaTable();
                BuildUpdateCommand(null, null);
            }
            return m_updateCommand;
        }

        public BdpCommand GetDeleteCommand()
        {
            if (m_deleteCommand == null)
            {
                BuildSchemaTable();
                BuildDeleteCommand(null, null);
            }
            return m_deleteCommand;
        }

        /// <summary>
        /// Creates a new command on the select command's connection and transaction, replaces the
        /// cached one with it and sets its SQL. If a row is given, each parameter gets its mapped
        /// column's current value; with a null row the parameters are left unset.
        /// </summary>
        private BdpCommand BuildInsertCommand(DataRow row, DataTableMapping tableMapping)
        {
            // build the insert command
            BdpCommand selectCmd = GetSelectCommand();
            BuildSchemaTable();
            m_insertCommand = new BdpCommand("", selectCmd.Connection, (BdpTransaction)selectCmd.Transaction);
            m_insertCommand.CommandText = InternalGenerateSQL(SqlCommandTypes.InsertCommand, row);

            // apply the values from current DataRow to command - can be null
            for (int i = 0; i < m_insertCommand.Parameters.Count; i++)
            {
                if (row != null)
                {
                    BdpParameter p = m_insertCommand.Parameters[i];
                    string columnName = BdpResolverHelper.GetColumnName(tableMapping, p);
                    p.Value = row[columnName];
                }
            }
            return m_insertCommand;
        }

        /// <summary>
        /// Works like BuildInsertCommand, except that each parameter reads the row version named by
        /// its SourceVersion, so one command can mix current and original values.
        /// </summary>
        private BdpCommand BuildUpdateCommand(DataRow row, DataTableMapping tableMapping)
        {
            // build the update command
            BdpCommand selectCmd = GetSelectCommand();
            BuildSchemaTable();
            m_updateCommand = new BdpCommand("", selectCmd.Connection, (BdpTransaction)selectCmd.Transaction);
            m_updateCommand.CommandText = InternalGenerateSQL(SqlCommandTypes.UpdateCommand, row);

            // apply the values from current DataRow to command - can be null
            for (int i = 0; i < m_updateCommand.Parameters.Count; i++)
            {
                if (row != null)
                {
                    BdpParameter p = m_updateCommand.Parameters[i];
                    string columnName = BdpResolverHelper.GetColumnName(tableMapping, p);
                    p.Value = row[columnName, p.SourceVersion];
                }
            }
            return m_updateCommand;
        }

        /// <summary>
        /// Binds every parameter to the row's Original version, because a deleted row's values can
        /// only be read there.
        /// </summary>
        private BdpCommand BuildDeleteCommand(DataRow row, DataTableMapping tableMapping)
        {
            // build the delete command
            BdpCommand selectCmd = GetSelectCommand();
            BuildSchemaTable();
            m_deleteCommand = new BdpCommand("", selectCmd.Connection, (BdpTransaction)selectCmd.Transaction);
            m_deleteCommand.CommandText = InternalGenerateSQL(SqlCommandTypes.DeleteCommand, row);

            // apply the values from current DataRow to command - can be null
            for (int i = 0; i < m_deleteCommand.Parameters.Count; i++)
            {
                if (row != null)
                {
                    BdpParameter p = m_deleteCommand.Parameters[i];
                    string columnName = BdpResolverHelper.GetColumnName(tableMapping, p);
                    p.Value = row[columnName, DataRowVersion.Original];
                }
            }
            return m_deleteCommand;
        }

        /// <summary>
        /// Guards every metadata or SQL step: the adapter must have a select command, and that
        /// command must have a connection.
        /// </summary>
        private void CheckConnection(BdpCommand cmd)
        {
            if (cmd == null)
            {
                throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.SelectCommandNotAssigned"));
            }

            if (cmd.Connection == null)
            {
                throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.SelectConnectionNotAssigned"));
            }
        }

        /// <summary>
        /// Builds m_schemaTable and both table names once. A closed connection is opened for the
        /// read and closed again afterwards, while an already open one stays open. The select
        /// command is closed after the schema is read.
        /// </summary>
        private void BuildSchemaTable()
        {
            if (m_schemaTable == null)
            {
                BdpCommand selectCmd = GetSelectCommand();
                CheckConnection(selectCmd);
                bool wasOpen = false;
                if (selectCmd.Connection.State == ConnectionState.Closed)
                {
                    selectCmd.Connection.Open();
                    wasOpen = true;
                }

                m_tableNameQ = BdpMetaDataHelper.GetTableName(selectCmd.CommandText, selectCmd.CommandType);
                m_tableName = BdpResolverHelper.BuildSchemaTable(selectCmd, m_updateMode, out m_schemaTable);
                selectCmd.Close();
                if (wasOpen)
                {
                    selectCmd.Connection.Close();
                }
            }
        }

		/// <summary>
		/// Replaces cmd's parameters with the ones the connection's metadata lists for the stored
		/// procedure named in CommandText. Each parameter uses its own name as its source column
		/// and reads the Current version. The casts unbox each metadata value, so the metadata
		/// table must hold exactly those types, for example an int for ParamLength and a byte for
		/// ParamScale.
		/// </summary>
		public static void DeriveParameters(BdpCommand cmd)
		{
			if (cmd.CommandType != CommandType.StoredProcedure)
			{
				throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.CommandNotStoredProcedure"));
			}

			if (cmd.Connection == null)
			{
				throw new InvalidOperationException(BdpResources.GetString("CommandBuilder.ConnectionNotSet"));
			}

			ISQLMetaData metaData = cmd.Connection.GetMetaData();
			DataTable dt = metaData.GetProcedureParams(cmd.CommandText, "");

			// Existing parameters are discarded even if the metadata lookup returns no rows.
			cmd.Parameters.Clear();
			
			//Add the rest
			string parName;
			BdpType parDataType;
			BdpType parSubType;
			int parLength;
			ParameterDirection parDir;
			bool parNull;
			byte    parPrecision;
			byte    parScale;

			foreach (DataRow pr in dt.Rows)
			{
				parName = (string)pr["ParamName"];
				parDataType = (BdpType)(pr["ParamDataType"]);
				parSubType = ((BdpType)pr["ParamSubType"]);
				parLength = (int)pr["ParamLength"];
				parDir = (ParameterDirection)pr["ParamType"];
				parNull = (bool)pr["ParamNullable"];
				parPrecision = (Byte)pr["ParamPrecision"];
				parScale = (Byte)pr["ParamScale"];

				cmd.Parameters.Add(parName, parDataType, parSubType, parLength, parDir, parNull, parPrecision, parScale, 
					parName, DataRowVersion.Current, null);
			}
		}

        /// <summary>
        /// Drops the cached commands and schema, so the next Get call or row update reads the
        /// schema again and regenerates the SQL. Call it after changing the select command or
        /// UpdateMode.
        /// </summary>
        public void RefreshSchema()
        {
			m_insertCommand = null;
			m_updateCommand = null;
			m_deleteCommand = null;
			m_schemaTable = null;
        }

        /// <summary>
        /// After a row succeeds, AcceptChanges marks it unchanged. The command is closed whether
        /// the row failed or not.
        /// </summary>
        private void RowUpdatedHandler(object sender, BdpRowUpdatedEventArgs e)
        {
            if (e.Command != null && e.Row != null && e.Status != UpdateStatus.ErrorsOccurred)
            {
                e.Row.AcceptChanges();
            }
            if (e.Command != null)
            {
                e.Command.Close();
            }
        }

        /// <summary>
        /// Runs before each row is sent, but only for rows still in Continue status and only for
        /// insert, update and delete. For those rows a new command is built from the row and stored
        /// in e.Command, replacing the one the adapter would have used.
        /// </summary>
        private void RowUpdatingHandler(object sender, BdpRowUpdatingEventArgs e)
        {
            if (e.Status != UpdateStatus.Continue)
            {
                return;
            }
            switch (e.StatementType)
            {
                case StatementType.Insert :
                    // The adapter's command is cached first and then replaced by the one built
                    // below.
                    m_insertCommand = e.Command;
                    break;
                case StatementType.Update :
                    m_updateCommand = e.Command;
                    break;
                case StatementType.Delete :
                    m_deleteCommand = e.Command;
                    break;
                default :
                    // If not Insert/Update/Delete then just return - no error raised
                    return;
            }

            try 
            {
                // Built only for the first row; later rows reuse the cached schema.
                BuildSchemaTable();
                e.Status = UpdateStatus.Continue;

                switch (e.StatementType)
                {
                    case StatementType.Insert :
                        e.Command = BuildInsertCommand(e.Row, e.TableMapping);
                        break;
                    case StatementType.Update :
                        e.Command = BuildUpdateCommand(e.Row, e.TableMapping);
                        break;
                    case StatementType.Delete :
                        e.Command = BuildDeleteCommand(e.Row, e.TableMapping);
                        break;
                }
            }
            catch (Exception exc)
            {
                // ExecuteOne checks for error 100, UpdateRow checks for errors
                // set to SkipCurrentRow so raise an SCR exc on error 100
                if (exc is BdpException)
                {
                     // Error code 100 means the row is skipped; any other BdpException is
                     // reported as an error for the row.
                     if (((BdpException)exc).ErrorCode == 100)
                     {
                         e.Status = UpdateStatus.SkipCurrentRow;
                     }
                     else
                     {
                         e.Errors = exc;
                         e.Status = UpdateStatus.ErrorsOccurred;
                     }
                }
                else
                {
                    // Any exception other than BdpException marks the row as failed and hands the
                    // exception back through e.Errors.
                    e.Errors = exc;
                    e.Status = UpdateStatus.ErrorsOccurred;
                }
            }
        } // RowUpdatingHandler
    }
}
