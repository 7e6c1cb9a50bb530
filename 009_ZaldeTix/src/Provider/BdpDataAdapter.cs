namespace ZaldeTix.Provider
{
    #region Using directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Data.Common;
    using ZaldeTix.Common;
    using ZaldeTix.Design;
    using System.Drawing;
    using ZaldeTix.Schema;
    using System.Drawing.Design;

    #endregion

    /// <summary>
    /// SQL
    /// provider
    /// implementation
    /// of
    /// .BdpDataAdapter
    /// </summary><remarks>
    /// This class represents a set of SQL commands and a connection that
    /// are used to fill and update a class and a database. This class cannot be inherited.
    /// </remarks>
    [
    DesignerCategory("Component"),
    Designer(typeof(BdpDataAdapterDesigner)),
    ToolboxItem(typeof(BdpDataAdapterToolboxItem)),
    ToolboxBitmap(typeof(BdpDataAdapter),"ZaldeTix.Provider.BdpDataAdapter.bmp")
    ]
    public sealed class BdpDataAdapter : DbDataAdapter, IDbDataAdapter, ISupportInitialize
    {
        #region Private Member Variables
        private BdpCommand   m_selectCommand;
        private BdpCommand   m_insertCommand;
        private BdpCommand   m_updateCommand;
        private BdpCommand   m_deleteCommand;
        private bool         m_active;
        private DataSet      m_dataSet;
        private DataTable    m_dataTable;
        private int          m_startRecord;
        private int          m_maxRecords;
        private string       m_lastSelect;
        private bool         initializing;
        private bool         bRetryWithKey = false;
        private DataSet      originalDataSet = null;
        /// <summary>
        /// Member Variable for handling update colmap Reconcile
        /// </summary>
        private class ColMap
        {
            /// <summary>
            /// Column index in the Dataset Table
            /// </summary>
            public int ColIndex;
            /// <summary>
            /// Original Column Name
            /// </summary>
            public string OriginalCol;
            /// <summary>
            /// Mapped Column Name
            /// </summary>
            public string MappedCol;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="col"></param>
            /// <param name="Org"></param>
            /// <param name="Map"></param>
            internal ColMap(int col, string Org, string Map)
            {
                ColIndex = col;
                OriginalCol = Org;
                MappedCol = Map;
            }
        }
        #endregion

        #region Private Methods & Events

        /// <summary>
        /// Handler Reference
        /// </summary>
        private BdpUpdateErrorEventHandler onUpdateErrorHdlr;
        /// <summary>
        /// Event to handle Update Errors
        /// This event will be called when an Update error occurs.
        /// If no handler is provided, Update will throw the Exception
        /// back to the application with no other processing.
        /// </summary>
        [
        LocalizableCategory(
            "Error Reconcile"
        ),
        LocalizableDescriptionAttribute(
            "BdpDataAdapter.OnUpdateError"
        ),
        ]
        public event BdpUpdateErrorEventHandler OnUpdateError
        {
           // A single delegate field holds all subscribers. Its being null is what makes
           // AutoUpdate rethrow update errors instead of raising this event.
           add    { onUpdateErrorHdlr += value;    }
           remove { onUpdateErrorHdlr -= value;    }
        }
        /// <summary>
        /// Initialize member variables
        /// </summary>
        private void InitMembers()
        {
            m_selectCommand   = null;
            m_insertCommand   = null;
            m_updateCommand   = null;
            m_deleteCommand   = null;
            m_active          = false;
            m_dataSet         = null;
            m_startRecord     = 0;
            // MaxRecords starts at 100 to match its DefaultValue attribute, so the designer does
            // not serialize the default.
            m_maxRecords      = 100;
            m_dataTable       = null;
            m_lastSelect      = null;
            originalDataSet   = null;
        }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Default Constructor for Member initializations 
        /// </summary>
        public BdpDataAdapter()
        {
            InitMembers();
        }
        /// <summary>
        /// Constructor with a BdpCommand
        /// </summary>
        /// <param name="BdpComm">An instance of <see cref="BdpCommand"/></param>
        public BdpDataAdapter(BdpCommand BdpComm)
        {
            InitMembers();
            m_selectCommand = BdpComm;
        }
        /// <summary>
        /// Constructor with a BdpCommand and BdpConnection
        /// </summary>
        /// <param name="BdpComm">An instance of <see cref="BdpCommand"/></param>
        /// <param name="BdpConn">An instance of <see cref="BdpConnection"/></param>
        public BdpDataAdapter(BdpCommand BdpComm, BdpConnection BdpConn)
        {
            InitMembers();
            m_selectCommand = BdpComm;
            // The connection is set on the given command object itself, so any other user of that
            // command also sees the change.
            m_selectCommand.Connection = BdpConn;
        }
        /// <summary>
        /// Constructor with BdpCommand and a connection string
        /// </summary>
        /// <param name="BdpComm">An instance of <see cref="BdpCommand"/></param>
        /// <param name="ConnString">A connection string to the target database</param>
        public BdpDataAdapter(BdpCommand BdpComm, string ConnString)
        {
            InitMembers();
            m_selectCommand = BdpComm;
            BdpConnection BdpConn = new BdpConnection(ConnString);
            m_selectCommand.Connection = BdpConn;
        }
        /// <summary>
        /// Constructor with SQL statement and a connection string
        /// </summary>
        /// <param name="SelectSQL">A SQL Statement</param>
        /// <param name="ConnString">A connection string to the target database</param>
        public BdpDataAdapter(string SelectSQL, string ConnString)
        {
            InitMembers(); 
            m_selectCommand = new BdpCommand(SelectSQL);
            BdpConnection BdpConn = new BdpConnection(ConnString);
            m_selectCommand.Connection = BdpConn;
        }
        /// <summary>
        /// Constructor with a SQL statement and BdpConnection
        /// </summary>
        /// <param name="SelectSQL">A SQL Statement</param>
        /// <param name="BdpConn">An instance of <see cref="BdpConnection"/></param>
        public BdpDataAdapter(string SelectSQL, BdpConnection BdpConn)
        {
            InitMembers(); 
            m_selectCommand = new BdpCommand(SelectSQL);
            m_selectCommand.Connection = BdpConn;
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor for BdpDataAdapter
        /// </summary>
        ~BdpDataAdapter()
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Property	:	Active
        /// Type		:	bool
        /// Remarks		:	A flag indicating whether to execute the SelectCommand.
        ///						If true, the SelectCommand will be executed to return
        ///						a Dataset. If false, the SelectCommand will not be executed.
        /// Default		:	false
        /// </summary>
        [
        LocalizableCategory(
            "Live Data"
        ),
        LocalizableDescriptionAttribute(
            "BdpDataAdapter.Active"
        ),
        ]
        public bool Active
        {
			get { return m_active; }
			set 
            {
                // Nothing happens when the value is unchanged, so setting Active to true twice
                // does not reload. While initializing, only the flag is stored and EndInit
                // performs the load.
                if(m_active != value)
                {
                    m_active = value;
                    if(initializing)
                        return;
				    if(m_active == true) // initiate the retrieval
				    {
                        // Rows are flushed before reopening so a reload never merges the new
                        // records with the stale ones.
                        Close(); // flush records from Dataset table
                        Open();
				    }
                    else
                        Close(); // flush records from Dataset table
                }
			}
		}
        /// <summary>
        /// Property	:	DataSet
        /// Type		:	Dataset
        /// Remarks		:	A DataSet object to be filled/refilled upon Active property
        ///						being set to true. Multiple tables created with the 
        ///						DataAdapters in a set will be accessible through the DataSet
        /// Default		:	none
        /// </summary>
        [
        LocalizableCategory(
            "Live Data"
        ),
        LocalizableDescriptionAttribute(
            "BdpDataAdapter.DataSet"
        ),
        ]
        public DataSet DataSet
        {
			get { return m_dataSet; }
			set 
            {
                // Switching to a different data set drops the table this adapter added to the old
                // one and turns live data off. During designer initialization the field is just
                // assigned, because the table and active state are still being restored.
                if((m_dataSet != value) && !initializing)
                {
                    DropTable();
                    m_active = false;
                }
                m_dataSet = value;
            }
		}
        /// <summary>
        /// Property	:	StartRecord
        /// Type		:	int
        /// Remarks		:	The record to begin returning starting at zero for the first.
        ///						Since this is used on client tables, this should always be
        ///						zero. Used by Updates to check for optimistic locking errors.
        /// Default		:	none
        /// </summary>
        [
        LocalizableCategory(
            "Live Data"
        ),
        LocalizableDescriptionAttribute(
            "BdpDataAdapter.StartRecord"
        ),
        ]
        public int StartRecord
        {
			get { return m_startRecord; }
			set { m_startRecord = value; }
		}
        /// <summary>
        /// Property	:	MaxRecords
        /// Type		:	int
        /// Remarks		:	Maximum number of records to return from the
        ///						SelectCommand.
        /// Default		:	100
        /// </summary>
        [
        LocalizableCategory(
            "Live Data"
        ),
        DefaultValue(100),
        LocalizableDescriptionAttribute(
            "BdpDataAdapter.MaxRecords"
        ),
        ]
        public int MaxRecords
        {
			get { return m_maxRecords; }
			set { m_maxRecords = value; }
		}
        /// <summary>
        /// Property	:	DataTable
        /// Type		:	DataTable
        /// Remarks		:	A single DataTable that will be associated with the
        ///						Dataset accessed by the Dataset
        /// Default		:	null
        /// </summary>
        [Browsable(false)]
        public DataTable DataTable
        {
			get { return m_dataTable; }
			set { m_dataTable = value; }
		}

        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Begins the initialization of BdpDataAdapter. The actual execution
        /// to set data source is defered until the call of ISupportInitialize.EndInit()
        /// </summary>
        public void BeginInit()
        {
            // In a designer that is still loading, the first Open is deferred to OnLoadComplete so
            // the data set and its tables are fully deserialized first. Outside that case host
            // stays null and EndInit opens immediately.
            initializing = true;
            host = (IDesignerHost)GetService(typeof(IDesignerHost));
            if (host != null)
            {
                if (host.Loading)
                {
                    host.LoadComplete += new EventHandler(OnLoadComplete);
                    return;
                }
                else
                {
                    host = null;
                }
            }
        }

        private IDesignerHost host;

        /// <summary>
        /// The handler unsubscribes itself and clears host, so it runs once per load. Open errors
        /// are swallowed so a bad connection or query cannot break form loading in the designer.
        /// </summary>
        void OnLoadComplete(object sender, EventArgs args)
        {
            host.LoadComplete -= new EventHandler(OnLoadComplete);
            host = null;
            try
            {
                Open();
            }
            catch //ignore errors
            {
            }
        }

        /// <summary>
        /// Removes the table this adapter added to the data set. In a designer the constraints and
        /// columns are cleared and unsited before the table itself is removed from the container,
        /// so no orphaned designer components remain.
        /// </summary>
        private void DropTable()
        {
            bool designerHosted = this.Site != null && this.Site.Container != null;
            if (m_dataSet != null &&
                m_dataTable != null &&
                m_dataSet.Tables[m_dataTable.TableName] != null)
            {
                // Removal happens only when a table of that name is still in the data set, which
                // keeps a second call harmless.
                m_dataSet.Tables.Remove(m_dataTable.TableName);
                if (designerHosted)
                {
                    m_dataTable.Constraints.Clear();
                    DropColumns();
                    Site.Container.Remove(m_dataTable); // remove from designer
                }
                m_dataTable = null;
            }
        }

        /// <summary>
        /// In a designer each column is removed from the container before the collection is
        /// cleared, because after Clear the columns can no longer be reached by index.
        /// </summary>
        private void DropColumns()
        {
            bool designerHosted = this.Site != null && this.Site.Container != null;
            if (m_dataTable != null)
            {
                if (designerHosted)
                {
                    for (int i = 0; i < m_dataTable.Columns.Count; i++)
                    {
                        DataColumn col = m_dataTable.Columns[i];
                        Site.Container.Remove(col);
                    }
                }
                m_dataTable.Columns.Clear();
            }
        }

        /// <summary>
        /// Completes the initialization of BdpDataAdapter.
        /// </summary>
        public void EndInit()
        {
            // EndInit opens right away only when no designer load is pending. Otherwise
            // OnLoadComplete does it. The data set's own EndInit is completed first so its tables
            // exist before Fill.
            if(initializing)
                initializing = false;
            if (host == null)
            {
                if (m_dataSet != null)
                    m_dataSet.EndInit();
                Open();
            }
        }
        #endregion

        #region Fill & Refresh Methods

        /// <summary>
        /// Validate the Current state of the DataAdapter
        /// </summary>
        /// <returns></returns>
        internal bool Validate()
        {
            // Open proceeds only with a non-blank select text and Active set to true. A command
            // text of only whitespace counts as missing.
            if(SelectCommand == null ||
            SelectCommand.CommandText == null ||
            SelectCommand.CommandText.Trim().Length == 0 ||
            (m_active == false))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Method to initiate Data retrieval manually
        /// This executes the select command and populates a 
        /// dataset.
        /// </summary>
        internal void Open()
        {
            bool designerHosted;
            string TabName;
            if(initializing)
                return;
            if(Validate() == false)
                return;
            if(m_dataSet != null)
            {
			    try
			    {
                    designerHosted = this.Site != null && this.Site.Container != null;

                    // If base table name changed due to Datareader (from Select statement), recreate table
                    if (m_lastSelect != null &&
                        m_lastSelect.Length > 0 &&
                        string.Compare(m_lastSelect,SelectCommand.CommandText) != 0 &&
                        m_dataTable != null)
                    {
                        DropTable();
                    }

                    m_lastSelect = SelectCommand.CommandText;

                    // If the table was taken out of the data set by someone else while in a
                    // designer, the reference is discarded so a fresh table is created and sited
                    // below.
                    if (m_dataTable != null &&
                        !m_dataSet.Tables.Contains(m_dataTable.TableName))
                    {
                        if (designerHosted)
                        {
                            m_dataTable = null; // defer to designer
                        }
                    }

                    if (m_dataTable == null)
                    {
                        // With table mappings on a plain, untyped DataSet, the table comes from a
                        // mapped schema fill. Typed data sets, which are DataSet subclasses,
                        // already define their tables, so they take the name-based path instead.
                        if ((TableMappings.Count > 0) && !(m_dataSet.GetType().IsSubclassOf(typeof(DataSet))))
                        {
                        string dataSetTable = TableMappings[0].DataSetTable;
                        DataTable[] table = FillSchema(m_dataSet, SchemaType.Mapped,
                                                   SelectCommand, DefaultSourceTableName, CommandBehavior.Default);
                        m_dataTable = table[0];

                        }
                        else
                        {
                        // temporary name until we receive data
                        TabName = GetTableName();
                        // An existing table with the derived name is reused, so repeated opens do
                        // not create duplicate tables.
                        m_dataTable = m_dataSet.Tables[TabName];
                        if (m_dataTable == null)
							m_dataTable = m_dataSet.Tables.Add(TabName);
                    }
                        // Only untyped data sets get their tables and columns added to the
                        // designer container. A typed data set's designer owns its own tables.
                        if (designerHosted && !(m_dataSet.GetType().IsSubclassOf(typeof(DataSet))))
                        {
                        Site.Container.Add(m_dataTable); // add to designer
                    }
                    }
                    // Rows are cleared before Fill so the result holds at most MaxRecords rows
                    // starting at StartRecord, rather than appending to the previous load.
                    m_dataTable.Rows.Clear();
                    // With mappings, Fill uses the default source table name so the mapping
                    // resolves the target table. Otherwise it fills the table by its own name.
                    if (TableMappings.Count > 0)
                    {
					    Fill(m_dataSet,m_startRecord,m_maxRecords,DefaultSourceTableName);
                    }
                    else
                    {
                        Fill(m_dataSet,m_startRecord,m_maxRecords, m_dataTable.TableName);
                    }
                    if (designerHosted)
                    {
                        // Columns created by Fill are added to the designer only when they have no
                        // site yet, so columns already sited from an earlier load are not added
                        // twice.
                        for (int i = 0; i < m_dataTable.Columns.Count; i++)
                        {
                            DataColumn col = m_dataTable.Columns[i];
                            if (col.Site == null || col.Site.Container == null)
                            {
                                if (!(m_dataSet.GetType().IsSubclassOf(typeof(DataSet))))
                                {
                                    Container.Add(col);
                                }
                            }
                        }
                    }
					m_active = true;
			    }
                catch(Exception ex)
                {
                    // On failure, live data is switched off and the select command closed before
                    // the error is rethrown as a BdpException carrying the original message.
                    m_active = false;
                    SelectCommand.Close();
                    throw new BdpException(ex.Message);
                }
            }
            else
                m_active = false;
        }
        /// <summary>
        /// Method to Close Data access manually.
        /// This clears off all the rows from the 
        /// associated dataset.
        /// </summary>
        internal void Close()
        {
            try
            {
                RemoveRows();
            }
            catch(Exception ex)
            {
                // If clearing rows fails, the adapter stays marked active, because the loaded data
                // is still in place.
                m_active = true;
                throw new BdpException(ex.Message);
            }
        }
		
        /// <summary>
        /// Internal Helper function to check whether a table has constraints
        /// </summary>
        /// <param name="tab">The required table</param>
        /// <returns>true/false on cases where the Table has a constraint or not.</returns>
        internal bool HasConstraints(DataTable tab)
        {
            if (tab.Constraints.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Clear data rows from the Dataset
        /// </summary>
        internal void RemoveRows()
        {
            if (m_dataSet != null)
            {
                if(m_dataTable != null)
                    m_dataTable.Rows.Clear();
                // AcceptChanges follows the clear so the removed rows are not left as pending
                // deletions that a later Update would send to the database.
                if(m_dataTable != null)
                    m_dataTable.AcceptChanges();
            }
        }
        /// <summary>
        /// Helper function to get a random table name if the 
        /// selectcommand is a Stored Procedure
        /// </summary>
        internal string GetDefaultTableName()
        {
            // This picks the first name not yet in the data set. For example, if "Table" and
            // "Table1" both exist, the loop tries "Table", then "Table1", then "Table2", and
            // returns "Table2".
            int n = 1;
            string tableName = DefaultSourceTableName;
            while(m_dataSet.Tables[tableName] != null)
	    {
                tableName = DefaultSourceTableName + n.ToString();
                n++;
	    }
            return tableName;
    	}
        /// <summary>
        /// Helper function to get the Table Name from command text.
        /// </summary>
        internal string GetTableName()
        {
            string tableName = "";
            if(SelectCommand.CommandType == CommandType.StoredProcedure)
            {
                tableName = GetDefaultTableName();
            }
            else
            {
                tableName = BdpMetaDataHelper.GetTableName(SelectCommand.CommandText, SelectCommand.CommandType);
            }
            // Qualifiers are stripped down to the bare table name. "schema.orders" becomes
            // "orders", "db.schema.orders" becomes "orders", and a name with one part or more than
            // three parts is kept as it is.
            string [] parts = tableName.Split('.');
            switch(parts.Length)
            {
                case 2:
                    tableName = parts[1];
                    break;
                case 3:
                    tableName = parts[2];
                    break;
            }
            // Double quotes are removed so a quoted identifier matches the unquoted table name in
            // the data set.
            tableName = tableName.Replace("\"", ""); // Remove quote
            return tableName;
        }
        #endregion

        #region Private Member Variables Public properties

        /// <summary>
        ///The Bdp command used to select the records from the datasource 
        /// </summary>
        [
        LocalizableCategory(
            "Fill"
        ),
        DataSysDescription("Used by Fill and FillSchema to populate data and metadata into a Dataset or DataTable from a data source"),
        Editor(typeof(DBCommandEditor), typeof(UITypeEditor)),
        DefaultValue(null)
        ]
        public BdpCommand SelectCommand
        {
            get {return m_selectCommand;}
            set {m_selectCommand = value;}
        }

        IDbCommand IDbDataAdapter.SelectCommand
        {
            get { return SelectCommand; }
            set { SelectCommand = (BdpCommand)value; }
        }
        
        /// <summary>
        ///The Bdp command to insert records into the datasource 
        /// </summary>
        [
        LocalizableCategory(
            "Update"
        ),
        DefaultValue(null),
        DataSysDescription("Used by Update to resolve back new records from the Dataset or DataTable to the data source"),
        Editor(typeof(DBCommandEditor), typeof(UITypeEditor))
        ]
        public BdpCommand InsertCommand
        {
            get {return m_insertCommand;}
            set {m_insertCommand = value;}
        }

        IDbCommand IDbDataAdapter.InsertCommand
        {
            get { return InsertCommand; }
            set { InsertCommand = (BdpCommand)value; }
        }
        /// <summary>
        ///The Bdp command used to update records into the datasource 
        /// </summary>
        [
        LocalizableCategory(
            "Update"
        ),
        DefaultValue(null),
        DataSysDescription("Used by Update to resolve back modified records from the Dataset or DataTable to the data source"),
        Editor(typeof(DBCommandEditor), typeof(UITypeEditor))
        ]
        public BdpCommand UpdateCommand
        {
            get {return m_updateCommand;}
            set {m_updateCommand = value;}
        }

        IDbCommand IDbDataAdapter.UpdateCommand
        {
            get { return UpdateCommand; }
            set { UpdateCommand = (BdpCommand)value; }
        }
        /// <summary>
        ///The Bdp command used to delete records from the datasource 
        /// </summary>
        [
        LocalizableCategory(
            "Update"
        ),
        DefaultValue(null),
        DataSysDescription("Used by Update to resolve back deleted records from the Dataset or DataTable to the data source"),
        Editor(typeof(DBCommandEditor), typeof(UITypeEditor))
        ]
        public BdpCommand DeleteCommand
        {
            get {return m_deleteCommand;}
            set {m_deleteCommand = value;}
        }

        IDbCommand IDbDataAdapter.DeleteCommand
        {
            get { return DeleteCommand; }
            set { DeleteCommand = (BdpCommand)value; }
        }

        #endregion
        #region Enhanced Update

        /// <summary>
        /// Raises OnUpdateError for the failing row and applies the user's choice. This is called
        /// only when a handler is subscribed. dataSet is passed by reference because exception
        /// processing may replace it with a clone holding just the failed row.
        /// </summary>
        private bool HandleUpdateError(BdpConnection conn, ref DataSet dataSet, string tableName,
                                        BdpCommandBuilder cb, Exception ex)
        {
            BdpUpdateErrorEventArgs ea = null;
            IDataReader rdr = null;
            BdpCommand command = new BdpCommand("",conn);
            int index;
            // The row that caused the failure is located first, because both the event arguments
            // and the later row handling depend on it.
            DataRow errRow = BdpReconcileHelper.GetErrorRow(dataSet.Tables[tableName],out index);

            DataTable catRestrict = null;
            bool userSelect;

            // The reader and scratch command opened to gather details for the event arguments are
            // closed even if the handler throws.
            try
            {
                ea = BdpReconcileHelper.GetUpdateErrorArgs(
                    conn, dataSet, ref rdr, command, SelectCommand, errRow,
                                ref catRestrict, tableName, ex);
                onUpdateErrorHdlr(this, ea);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (command != null)
                    command.Close();
            }
            // When the handler asks for exception processing, the failed row is copied into a
            // clone of the original data set and accepted in place. Rows already saved stay saved,
            // and the caller's retry pass sees the swapped dataSet and reruns against it.
            if (ea.OnErrorProcess == BdpOnErrorProcess.OnExceptionProcess)
            {
                dataSet = BdpReconcileHelper.CloneCurrentError(originalDataSet, errRow);
                // We will only clone the single failed row, all other update will be saved
                errRow.AcceptChanges();
            }
            // The return value tells AutoUpdate whether to run another pass. The user's choice may
            // also set bRetryWithKey for that pass.
            userSelect = BdpReconcileHelper.HandleUserRequests(errRow, catRestrict, ea, ref bRetryWithKey);
            return userSelect;
        }

        /// <summary>
        /// Closes the select command, and also its connection when the caller opened it, so a
        /// connection supplied already open is left open.
        /// </summary>
        private void CloseSelectCommand(bool bConnectionOpened)
        {
            // Close the Command
            SelectCommand.Close();
            if (bConnectionOpened)
            {
                SelectCommand.Connection.Close();
            }                
        }

        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        /// Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// </summary>
        public void AutoUpdate()
        {
            if(m_dataTable != null)
                AutoUpdate(m_dataTable.TableName,BdpUpdateMode.upWhereAll);
        }

        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        /// Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// </summary>
        /// <param name="updateMode">Specifies how statements are to be generated (optimistic concurrency, etc.)</param>
        public void AutoUpdate(BdpUpdateMode updateMode)
        {
            if(m_dataTable != null)
                AutoUpdate(m_dataTable.TableName, updateMode);
        }
        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        /// Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// </summary>
        /// <param name="tableName">The table to perform updates on</param>
        public void AutoUpdate(string tableName)
        {
            AutoUpdate(tableName, BdpUpdateMode.upWhereAll);
        }

        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        /// Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// </summary>
        /// <param name="tableName">The table to perform updates on</param>
        /// <param name="updateMode">Specifies how statements are to be generated (optimistic concurrency, etc.)</param>
        public void AutoUpdate(string tableName, BdpUpdateMode updateMode)
        {
            AutoUpdate(m_dataSet, tableName, updateMode);
        }

        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        ///  Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// /// </summary>
        /// <param name="dataSet">A dataset</param>
        /// <param name="tableName">The table to perform updates on</param>
        /// <param name="updateMode">Specifies how statements are to be generated (optimistic concurrency, etc.)</param>
        public void AutoUpdate(DataSet dataSet, string tableName, BdpUpdateMode updateMode)
        {
            AutoUpdate(dataSet, tableName, updateMode, null, null);
        }

        /// <summary>
        /// Performs Update operations on all associated Tables in the DataSet
        /// by Generating the INSERT/UPDATE/DELETE statements using the SELECT statement
        /// executed to create the DataAdapter.
        /// Note: If the need is to execute other SQL statements after the Update needs to be
        /// done, use the .Update() method overloads of this class along with BdpCommandBuilder class.
        /// </summary>
        /// <param name="dataSet">A Dataset</param>
        /// <param name="tableName">The table to perform updates on</param>
        /// <param name="updateMode">Specifies how statements are to be generated (optimistic concurrency, etc.)</param>
        /// <param name="readOnlyCols">A string array of columns in the select list to exclude from the insert/update statements</param>
        /// <param name="excludeFilterCols">A string array of columns in the select list to exclude from the where clause of the update/delete statements</param>
        public void AutoUpdate(DataSet dataSet, string tableName, BdpUpdateMode updateMode,
                               string[] readOnlyCols, string[] excludeFilterCols)
        {
            bool bConnectionOpened = false;
            bool bErrorResolved = false;

            // Only the outermost call into this overload finds originalDataSet empty and records
            // the caller's data set there. Nested retry calls see it already set and leave
            // bMultiplePasses false, so only the outermost call resets originalDataSet at the end.
            // A later, separate AutoUpdate then starts a fresh chain.
            bool bMultiplePasses = true;
            if (originalDataSet == null)
                originalDataSet = dataSet;
            else
                bMultiplePasses = false;

            // The builder is constructed on this adapter and is disposed in the finally block on
            // every path, including a rethrown update error.
            BdpCommandBuilder cb = new BdpCommandBuilder(this);
            try
            {
                // Open the Connection if it is not already open
                if ((SelectCommand.Connection != null) && SelectCommand.Connection.State != ConnectionState.Open)
                {
                    SelectCommand.Connection.Open();
                    bConnectionOpened = true;
                }

                // bRetryWithKey is set by HandleUpdateError when the user asks to retry with key
                // columns only. It applies to this single pass and is cleared at once, so later
                // passes fall back to the requested updateMode.
                if(bRetryWithKey)
                {
                    cb.UpdateMode = BdpUpdateMode.upWhereKeyOnly;
                    bRetryWithKey = false;
                }
                else
                {
                    cb.UpdateMode = updateMode;
                }

                cb.ReadOnly = readOnlyCols;
                cb.ExcludeFilter = excludeFilterCols;

                // set quote mode
                BdpConnection conn = SelectCommand.Connection;
                // Object quoting is applied only when the connection options hold
                // QuoteObjects=True, compared case-insensitively. The prefix and suffix then come
                // from the driver's metadata, so the generated statements quote names the way this
                // back end expects.
                if (conn.ConnectionOptions != null)
                {
                    string strQuote = BdpMetaDataHelper.GetValueForKey(conn.ConnectionOptions, 
                        "QuoteObjects");

                    if (string.Compare(strQuote, "True", true) == 0 )  
                    {
                        ISQLMetaData meta = SelectCommand.Connection.GetMetaData();
                        object val;

                        meta.GetProperty(MetaDataProps.mdPrefParms,out val);
                        cb.QuotePrefix = (string)val;

                        meta.GetProperty(MetaDataProps.mdSuffParms,out val);
                        cb.QuoteSuffix = (string)val;
                    }
                }
                try
                {
                    base.Update(dataSet, tableName);
                }
                catch(Exception ex)
                {                    
                    // Without a subscriber to OnUpdateError, the exception is passed on unchanged
                    // after the select command, and any connection this call opened, are closed.
                    if (onUpdateErrorHdlr != null) // who is handling our error....
                    {
                        bErrorResolved = HandleUpdateError(conn, ref dataSet, tableName, cb, ex);
                    }
                    else // nobody caring for ex, get out of here
                    {
                        CloseSelectCommand(bConnectionOpened);
                        originalDataSet = null;
                        throw ex;
                    }
                }
                // Close the Command
                CloseSelectCommand(bConnectionOpened);
            }
            finally
            {
                cb.Dispose();
                cb = null;
            }
            // A retry pass runs when the error handler reports the error resolved, or when
            // HandleUpdateError swapped dataSet for a clone holding just the failed row. Each
            // retry builds a new command builder and again honours any key-only request left in
            // bRetryWithKey.
            if (bErrorResolved || dataSet != originalDataSet)
            {
                // If the data set was swapped but the error was not resolved, the retry runs
                // against the caller's original data set rather than the single-row clone.
                if (!(bErrorResolved) && dataSet != originalDataSet)
                    dataSet = originalDataSet;
                AutoUpdate(dataSet, tableName, updateMode, readOnlyCols, excludeFilterCols);
            }
            // Only the outermost pass clears the remembered data set, so nested passes keep
            // comparing against the same original.
            if (bMultiplePasses)
                originalDataSet = null;
        }
        
        #endregion
        #region FillSchema Functions

        /// <summary>
        /// Fills the dataset with the schema for this adapters select command captured
        /// from a combination of queries executed against the linked data source. The tables
        /// are named as they are queried in the SELECT statement. The Dataset can be filled 
        /// with keys, nullable, unique, auto-incrementing, etc. attributes using the
        /// .SchemaType property.
        /// </summary>
        /// <param name="dataSet">A dataset to fill</param>
        /// <param name="schemaType">The schematype to use</param>
        /// <returns>A DataTable for the fill</returns>
        public override DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType)
        {
            DataTable [] ret = new DataTable[1];
            // The whole-data-set overload passes an empty source table name, which the worker
            // replaces with the default source table name.
            ret = FillSchema(dataSet,schemaType,SelectCommand,"",CommandBehavior.Default);
            return ret;
        }
        /// <summary>
        /// Fills a datatable with one table,one query schema for the linked SelectCommand.
        /// If the SchemaType is mapped and a table mapping has been established by using the
        /// .TableMappings property, the actual table name will be used in the DataTable.
        /// Otherwise it will be named Table. The Dataset can be filled with keys, nullable,
        /// unique, auto-incrementing, etc. attributes using the .SchemaType property.
        /// </summary>
        /// <param name="dataTable">DataTable for schema fill</param>
        /// <param name="schemaType">The Type of Schema to be filled</param>
        /// <returns>A DataTable object with the filled schema</returns>
        public DataTable FillSchema(DataTable dataTable, SchemaType schemaType)
        {
            DataTable ret = new DataTable();
            ret = FillSchema(dataTable,schemaType, SelectCommand, CommandBehavior.Default);
            return ret;
        }
        /// <summary>
        /// Fills the dataset with the schema for this adapters select command captured
        /// from a combination of queries executed against the linked data source. The tables
        /// are named as they are queried in the SELECT statement. The Dataset can be filled 
        /// with keys, nullable, unique, auto-incrementing, etc. attributes using the
        /// .SchemaType property.
        /// </summary>
        /// <param name="dataSet">A dataset name for Schema fill</param>
        /// <param name="schemaType">The schematype to use</param>
        /// <param name="srcTable">Source table for Schem fill</param>
        /// <returns>A DataTable for the </returns>
        public  DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType, string srcTable)
        {
            DataTable[] ret = new DataTable[1];
            ret = FillSchema(dataSet,schemaType,SelectCommand, srcTable, CommandBehavior.Default);
            return ret;
        }
        /// <summary>
        /// Fills a datatable with one table,one query schema for the linked SelectCommand.
        /// If the SchemaType is mapped and a table mapping has been established by using the
        /// .TableMappings property, the actual table name will be used in the DataTable.
        /// Otherwise it will be named Table. The Dataset can be filled with keys, nullable,
        /// unique, auto-incrementing, etc. attributes using the .SchemaType property.
        /// </summary>
        /// <param name="dataTable">Dataset to fill</param>
        /// <param name="schemaType">The type of Schema to use</param>
        /// <param name="command">The command to use</param>
        /// <param name="behavior">The behavior of DbDataAdapter used in FillSchema</param>
        /// <returns>A DataTable with the schema to fill</returns>
        protected override DataTable FillSchema(DataTable dataTable, SchemaType schemaType, IDbCommand command, CommandBehavior behavior)
        {
            bool isOpened = false;
            string tableName = "", sql, schemaName = "";

            if(command.Connection == null)
                throw new BdpException(BdpResources.GetString("ConnNotSet"));
            if(command.Connection.State != ConnectionState.Open)
            {
                command.Connection.Open();
                isOpened = true;
            }
            
            ISQLMetaData meta = ((BdpConnection)command.Connection).GetMetaData();

            sql = command.CommandText;
            tableName = BdpMetaDataHelper.GetTableName(sql, command.CommandType);
            tableName = tableName.Replace("\"", ""); // Remove quote

            // A two-part name supplies the schema directly. For any other form, the command's
            // SchemaName is used, and failing that the UserName from the connection string.
            string[] schemaParts = tableName.Split(new Char[] {'.'});
            if(schemaParts.Length == 2)
            {
            
                schemaName = schemaParts[0];
                tableName =  schemaParts[1];
            
            }
            else
            {

                if(((BdpCommand)command).SchemaName != null)
                    schemaName = ((BdpCommand)command).SchemaName;
                else
                    schemaName = BdpMetaDataHelper.GetValueForKey(command.Connection.ConnectionString, "UserName");
            }
            // The current schema is set on the metadata only when a schema name was found, so an
            // empty name leaves the driver's default in place.
            if(schemaName.Length != 0)
            {
                // set schema name
                meta.SetProperty(MetaDataProps.mdCurSchemaName,schemaName);
            }
            DataTableMapping myTableMapping = null;
            if(schemaType == SchemaType.Mapped)
            {
                // Only the mapping registered under the default source table name is used in this
                // overload. When found, its DataSetTable name replaces the parsed table name.
                int tableMapIndex = TableMappings.IndexOf(DefaultSourceTableName);
                if(tableMapIndex != -1)
                {
                    myTableMapping = TableMappings[tableMapIndex];
                }
            }
            if(myTableMapping != null)
            {
                tableName = myTableMapping.DataSetTable;
            }

            if(dataTable == null)
                dataTable = new DataTable(tableName);

            // The command is run only to read its schema table. The reader and command are closed
            // straight away, before any columns are built.
            IDataReader reader = null;
            DataTable tmpTable = null;
            try
            {
                reader = command.ExecuteReader();
                tmpTable = reader.GetSchemaTable();
            }
            finally
            {
                if(reader != null)
                    reader.Close();

                ((BdpCommand)command).Close();
                if(tmpTable == null && isOpened)
                    command.Connection.Close();
            }

            DataColumn[] pColumn = null;
            DataColumn[] sColumns= null;

            ArrayList pkColsInfo = new ArrayList();
            int nPkCols = 0;

            // Columns that the schema marks as key columns become the primary key, in the order
            // the schema returns them.
            foreach(DataRow dr in tmpTable.Rows)
            {
                if((bool) dr["IsKeyColumn"] == true)
                {
                    pkColsInfo.Add(dr);
                    nPkCols++;
                }
            }
            if(nPkCols > 0)
                pColumn = new DataColumn[nPkCols];

            int nSecondaryKeyCols = 0;
            ArrayList skColsInfo = new ArrayList();

            // Unique, non-nullable columns that are not key columns are collected as a fallback
            // key. It is used only when the schema reports no key columns at all.
            foreach(DataRow dr in tmpTable.Rows)
            {
                if(((bool) dr["IsUnique"] == true) &&
                        ((bool) dr["AllowDBNull"] == false) &&
                        ((bool) dr["IsKeyColumn"] == false))
                {
                    nSecondaryKeyCols++;
                    skColsInfo.Add(dr);
                }
            }
            if(nSecondaryKeyCols > 0)
                sColumns = new DataColumn[nSecondaryKeyCols];

            foreach(DataRow myRow in tmpTable.Rows)
            {
                DataColumn col = new DataColumn();
                col.AllowDBNull = (bool)myRow["AllowDBNull"];
                
                col.ColumnName = (string)myRow["ColumnName"];
                // A column mapping whose SourceColumn matches renames the column to its
                // DataSetColumn. The key lookups below compare against the source name.
                if(myTableMapping != null)
                {
                    foreach(DataColumnMapping myColMapping in myTableMapping.ColumnMappings)
                    {
                        if( (string)myRow["ColumnName"] == myColMapping.SourceColumn)
                        {
                            col.ColumnName = myColMapping.DataSetColumn;
                            break;
                        }
                    }
                }
                col.DataType = (Type)myRow["DataType"];
                col.Unique = (bool)myRow["IsUnique"]; 
                // MaxLength is taken from ColumnSize for string columns only. Every other type
                // gets -1, which means no length limit.
                if(col.DataType == typeof(System.String))
                col.MaxLength = (int)myRow["ColumnSize"];
                else
                col.MaxLength = -1;
                dataTable.Columns.Add(col);
                if(nPkCols > 0)
                {
                    for (int i = 0; i < pkColsInfo.Count; i++) 
                    {
                        if((string)((DataRow)pkColsInfo[i])["ColumnName"] == (string)myRow["ColumnName"])
                        {
                            pColumn[i] = col;
                            break;
                        }
                    }
                }
                if(nSecondaryKeyCols > 0)
                {
                    for (int j = 0; j < skColsInfo.Count; j++) 
                    {
                        if((string)((DataRow)skColsInfo[j])["ColumnName"] == (string)myRow["ColumnName"])
                        {
                            sColumns[j] = col;
                            break;
                        }
                    }
                }
            }
            // The true key wins over the fallback. With neither present, the table gets no primary
            // key, and it still has no key even when some columns are unique.
            if(nPkCols > 0)
                dataTable.PrimaryKey = pColumn;
            else if(nSecondaryKeyCols > 0)
                dataTable.PrimaryKey = sColumns;
            
            // The connection is closed only if this method opened it, so a connection the caller
            // opened stays open.
            if(isOpened)
                command.Connection.Close();

            return dataTable;
        }

        /// <summary>
        /// Fills the dataset with the schema for this adapters select command captured
        /// from a combination of queries executed against the linked data source. The tables
        /// are named as they are queried in the SELECT statement. The Dataset can be filled 
        /// with keys, nullable, unique, auto-incrementing, etc. attributes using the
        /// .SchemaType property.
        /// </summary>
        /// <param name="dataSet">The dataset to fill</param>
        /// <param name="schemaType">Schematype to used</param>
        /// <param name="command">The SQL command to execute</param>
        /// <param name="srcTable">Source table</param>
        /// <param name="behavior">behavior of the command</param>
        /// <returns>A Datatable for the Schema fill</returns>
        protected override DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType, IDbCommand command, string srcTable, CommandBehavior behavior)
        {
            bool isOpened = false;
            DataTable[] tables = new DataTable[1];
            ISQLMetaData meta = null;
            string tableName = "", sql = "", schemaName = "";
            if(command.Connection == null)
                throw new BdpException(BdpResources.GetString("ConnNotSet"));
            if(command.Connection.State != ConnectionState.Open)
            {
                command.Connection.Open();
                isOpened = true;
            }
            meta = ((BdpConnection)command.Connection).GetMetaData();

            sql = command.CommandText;
            tableName = BdpMetaDataHelper.GetTableName(sql, command.CommandType);
            tableName = tableName.Replace("\"", ""); // Remove quote

            string[] schemaParts = tableName.Split(new Char[] {'.'});
            if(schemaParts.Length == 2)
            {
            
                schemaName = schemaParts[0];
                tableName =  schemaParts[1];
            
            }
            else
            {

                if(((BdpCommand)command).SchemaName != null)
                    schemaName = ((BdpCommand)command).SchemaName;
                else
            schemaName = BdpMetaDataHelper.GetValueForKey(command.Connection.ConnectionString, "UserName");
            }
            if(schemaName.Length != 0)
            {
                // set schema name
                meta.SetProperty(MetaDataProps.mdCurSchemaName,schemaName);
            }
            
            // A null or empty source table falls back to the default source table name. That name
            // is used both for the mapping lookup and for naming a new unmapped table.
            if(srcTable == null || srcTable == "")
                srcTable = DefaultSourceTableName;
            DataTableMapping myTableMapping = null;
            if(schemaType == SchemaType.Mapped)
            {
                int tableMapIndex = TableMappings.IndexOf(srcTable);
                if(tableMapIndex != -1)
                {
                    myTableMapping = TableMappings[tableMapIndex];
                }
            }

            DataTable myTable = null;
            
            if(myTableMapping != null)
            {
                tableName = myTableMapping.DataSetTable;
            }
            // An existing data set table is reused. Its constraints are cleared first, then its
            // columns and rows, so the schema is rebuilt from scratch. Constraints must go before
            // the columns they reference.
            myTable = dataSet.Tables[tableName];
            if(myTable == null)
            {
                if(myTableMapping == null)
                {
                    // A new unmapped table is named after the source table, not the parsed table
                    // name. A new mapped table uses the mapping's DataSetTable.
                    myTable = new DataTable(srcTable);
                }
                else
                {
                    myTable = new DataTable(myTableMapping.DataSetTable);
                }
                dataSet.Tables.Add(myTable);
            }
            myTable.Constraints.Clear();
            myTable.Columns.Clear();
            myTable.Rows.Clear();
            tables.SetValue(myTable,0);

            IDataReader reader = null;
            DataTable tmpTable = null;
            try
            {
                reader = command.ExecuteReader();
                tmpTable = reader.GetSchemaTable();
            }
            finally
            {
                if(reader != null)
                    reader.Close();

                ((BdpCommand)command).Close();
                if(tmpTable == null && isOpened)
                    command.Connection.Close();
            }

            DataColumn[] pColumn = null;

            DataColumn[] sColumns= null;

            ArrayList pkColsInfo = new ArrayList();
            int nPkCols = 0;

            // As in the single-table overload, key columns take priority, and unique non-nullable
            // columns are the fallback key.
            foreach(DataRow dr in tmpTable.Rows)
            {
                if((bool) dr["IsKeyColumn"] == true)
                {
                    pkColsInfo.Add(dr);
                    nPkCols++;
                }
            }
            if(nPkCols > 0)
                pColumn = new DataColumn[nPkCols];
            
            int nSecondaryKeyCols = 0;
            ArrayList skColsInfo = new ArrayList();

            foreach(DataRow dr in tmpTable.Rows)
            {
                if(((bool) dr["IsUnique"] == true) &&
                        ((bool) dr["AllowDBNull"] == false) &&
                        ((bool) dr["IsKeyColumn"] == false))
                {
                    nSecondaryKeyCols++;
                    skColsInfo.Add(dr);
                }
            }
            if(nSecondaryKeyCols > 0)
                sColumns = new DataColumn[nSecondaryKeyCols];

            foreach(DataRow myRow in tmpTable.Rows)
            {
                DataColumn col = new DataColumn();
                col.AllowDBNull = (bool)myRow["AllowDBNull"];
                col.ColumnName = (string)myRow["ColumnName"];
                if(myTableMapping != null)
                {
                    foreach(DataColumnMapping myColMapping in myTableMapping.ColumnMappings)
                    {
                        if( (string)myRow["ColumnName"] == myColMapping.SourceColumn)
                        {
                            col.ColumnName = myColMapping.DataSetColumn;
                            break;
                        }
                    }
                }
                col.DataType = (Type)myRow["DataType"];
                col.Unique = (bool)myRow["IsUnique"]; 
                if(col.DataType == typeof(System.String))
                col.MaxLength = (int)myRow["ColumnSize"];
                else
                col.MaxLength = -1;
                myTable.Columns.Add(col);
                if(nPkCols > 0)
                {
                    for (int i = 0; i < pkColsInfo.Count; i++) 
                    {
                        if((string)((DataRow)pkColsInfo[i])["ColumnName"] == (string)myRow["ColumnName"])
                        {
                            pColumn[i] = col;
                            break;
                        }
                    }
                }
                if(nSecondaryKeyCols > 0)
                {
                    for (int j = 0; j < skColsInfo.Count; j++) 
                    {
                        if((string)((DataRow)skColsInfo[j])["ColumnName"] == (string)myRow["ColumnName"])
                        {
                            sColumns[j] = col;
                            break;
                        }
                    }
                }
            }
            if(nPkCols > 0)
                myTable.PrimaryKey = pColumn;
            else if(nSecondaryKeyCols > 0)
                myTable.PrimaryKey = sColumns;
            if(isOpened)
                command.Connection.Close();

            return tables;
        }
        #endregion

        #region Update Methods

		/// <overloads>Updates a Dataset</overloads>
		/// <remarks>This method is used to update the changes made locally to the Dataset or DataTable object.</remarks>
		/// <summary>Updates a Dataset based on the set of rows that have been changed</summary>
		/// <param name="drows">Rows that have changed within the dataset</param>
		/// <returns>The number of modified rows</returns>
        public int Update(DataRow [] drows)
        {
            // Every Update overload follows the same pattern. It opens the select command's
            // connection only if it is closed, runs the base update, then closes the commands, and
            // closes the connection only when it was opened here.
            bool bConnectionOpened = OpenConnection();

            // Call the base method
            int inserted;
            try
            {
                inserted = base.Update(drows);
            }
            finally
            {
			    // Close the Insert, Update, and Delete commands and the SELECT command since they shared the same connection
                CloseCommands(bConnectionOpened);
            }

            return inserted;
        }

        /// <summary>Updates the Dataset using a specific data mapping.</summary>
        /// <param name="drows">The Dataset </param>
        /// <param name="mapping">The data mapping object</param>
        /// <returns>The number of rows updated</returns>
        /// <seealso cref="Dataset"/>
        public int Update(DataRow [] drows, DataTableMapping mapping)
        {
            bool bConnectionOpened = OpenConnection();

            // Call the base method
            int inserted;
            try
            {
                inserted = base.Update(drows, mapping);
            }
            finally
            {
			    // Close the Insert, Update, and Delete commands and the SELECT command since they shared the same connection
                CloseCommands(bConnectionOpened);
            }

            return inserted;
        }

        /// <summary>Updates the DataTable</summary>
        /// <param name="dt">The Datatable object to be updated</param>
        /// <returns>The number of rows updated</returns>
        public int Update(DataTable dt)
        {
            bool bConnectionOpened = OpenConnection();

            // Call the base method
            int inserted;
            try
            {
                inserted = base.Update(dt);
            }
            finally
            {
			    // Close the Insert, Update, and Delete commands and the SELECT command since they shared the same connection
                CloseCommands(bConnectionOpened);
            }

            return inserted;
        }

        /// <summary>Updates the Dataset</summary>
        /// <param name="ds">The Dataset to be updated</param>
        /// <returns>The number of rows updated</returns>
        public int Update(DataSet ds)
        {
            bool bConnectionOpened = OpenConnection();

            // Call the base method
            int inserted;
            try
            {
                inserted = base.Update(ds);
            }
            finally
            {
			    // Close the Insert, Update, and Delete commands and the SELECT command since they shared the same connection
                CloseCommands(bConnectionOpened);
            }

            return inserted;
        }

		/// <overloads>Updates a Dataset</overloads>
        /// <summary>Updates a table in the Dataset</summary>
        /// <param name="ds">The Dataset to be updated</param>
        /// <param name="tableName">The table to be updated</param>
        /// <returns>The number of rows updated</returns>
        /// <remarks>This method is overloaded and can be used in different inherited forms.</remarks>
        public new int Update(DataSet ds, string tableName)
        {
            bool bConnectionOpened = OpenConnection();

            // Call the base method
            int inserted;
            try
            {
                inserted = base.Update(ds, tableName);
            }
            finally
            {
			    // Close the Insert, Update, and Delete commands and the SELECT command since they shared the same connection
                CloseCommands(bConnectionOpened);
            }

            return inserted;
        }

        /// <summary>
        /// Internal method to Open the Connection
        /// </summary>
        internal bool OpenConnection()
        {
            // Returns true only when this call opened the connection. CloseCommands uses that flag
            // to leave a caller-owned open connection untouched.
            if((SelectCommand.Connection != null) && (SelectCommand.Connection.State != ConnectionState.Open))
            {
                SelectCommand.Connection.Open();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Internal method to Close the Commands
        /// </summary>
        /// <param name="bCloseConnection">flag to indicate whether Connection was opened and needs to be closed</param>
        internal void CloseCommands(bool bCloseConnection)
        {
            // The insert, update and delete commands share the select command's connection, so
            // each one that is set is closed here. The connection itself is closed only when the
            // caller passes true.
            if(UpdateCommand != null)
                UpdateCommand.Close();
            if(InsertCommand != null)
                InsertCommand.Close();
            if(DeleteCommand != null)
                DeleteCommand.Close();
            if (bCloseConnection)
            {
                SelectCommand.Connection.Close();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event keys are shared across instances. Handlers are stored per instance in the
        /// component's Events list under these keys.
        /// </summary>
        private static readonly object EventRowUpdated = new object();
        private static readonly object EventRowUpdating = new object();
        
        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new BdpRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new BdpRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            BdpRowUpdatingEventHandler handler = (BdpRowUpdatingEventHandler)Events[EventRowUpdating];
            // A handler runs only when the arguments are the provider's own type, as created by
            // the Create...Event overrides above. Arguments of any other type are ignored.
            if ((null != handler) && (value is BdpRowUpdatingEventArgs))
            {
                handler(this, (BdpRowUpdatingEventArgs)value);
            }
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            BdpRowUpdatedEventHandler handler = (BdpRowUpdatedEventHandler)Events[EventRowUpdated];
            if ((null != handler) && (value is BdpRowUpdatedEventArgs))
            {
                handler(this, (BdpRowUpdatedEventArgs)value);
            }
        }

        [LocalizableCategory("Update")]
        public event BdpRowUpdatingEventHandler RowUpdating
        {
            add
            {
                Events.AddHandler(EventRowUpdating, value);
            }
            remove
            {
                Events.RemoveHandler(EventRowUpdating, value);
            }
        }

        [LocalizableCategory("Update")]
        public event BdpRowUpdatedEventHandler RowUpdated
        {
            add
            {
                Events.AddHandler(EventRowUpdated, value);

            }
            remove
            {
                Events.RemoveHandler(EventRowUpdated, value);
            }
        }
        #endregion
    }
}
