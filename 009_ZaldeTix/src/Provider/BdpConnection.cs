using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix.Design;

namespace ZaldeTix.Provider
{
    #region BdpConnection Class
    /// <summary>
    /// Represents an Connection to a Bdp Datasource
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(BdpConnection), "ZaldeTix.Provider.BdpConnection.bmp")]
    [DesignerCategory("Component")]
    [Designer(typeof(BdpConnectionDesigner))]
    public sealed class BdpConnection : System.ComponentModel.Component, System.Data.IDbConnection, ICloneable
    {

        #region Fields

        // Member variables

        // Refernce to the PoolManager instance. Used for pooling
        private BdpPoolManager  m_PoolMgr =  BdpPoolManager.Instance;

        // Connection State
        private ConnectionState m_state;

        // Connection String
        private string m_sConnString;

        // Connection Options. Used to set properties on the connection object.
        private string m_sConnOptions;

        // Database Name
        private string m_sDatabase;

        // User Name
        private string m_sUser;

        // Password
        private string m_sPasswd;

        // Host Name (or the servername if DriverType is Server
        private string m_sHost;

        // Driver Name
        private string m_sDriver;

        // Assembly Name
        private string m_sAssembly;

        // Keywords used to parse the connection string
        private string[] m_ConnStrName = new String[]{"Provider", "Database", "UserName",
                                                      "Password", "HostName", "OsAuthentication", "Assembly"};

        // Login Prompt
        private const string m_sLoginPrompt = "LoginPrompt";

        private const string m_sSeparator   = ";";

        private string m_sOsAuthKey;

        private string m_sOsAuth;

        // Boolean variable to track if a tranaction is active or not
        private bool m_bTransStarted;

        // Reference to the interface to SQL implementation
        private ISQLConnection m_SQLConn;

        #endregion

        #region Initialization

        private void InitMembers()
        {
            m_state         = ConnectionState.Closed;
            m_sConnString   = "";
            m_sConnOptions  = "";
            m_sDatabase     = "";
            m_sUser         = "";
            m_sPasswd       = "";
            m_sHost         = "";
            m_sDriver       = "";
            m_sAssembly     = "";
            m_SQLConn       = null;
            m_StateChange   = null;
            m_sOsAuthKey    = "OsAuthentication=";
            m_sOsAuth       = "";
            m_bTransStarted = false;
        }

        /// <summary>
        /// Fills the driver, database, user, password, host, OS-auth and assembly fields from the
        /// connection string. The return value is always success, and an empty string leaves every
        /// field unchanged.
        /// </summary>
        private int ValidateConnectString()
        {
            int retVal   = BdpReturnCode.success;
            if(m_sConnString != "")
            {
            // The string is split on ';' with no support for quoting, so a value that contains ';'
            // is cut short. Keys are matched without regard to case. When a key appears more than
            // once, the last value wins. Fields whose key is absent keep their previous value.
            string[] connStrings = m_sConnString.Split(';');
            string[] connValues;
            for(int index2 = 0; index2 < connStrings.Length; index2++)
            {
                connValues = connStrings[index2].Split('=');

                // Pairs are read two at a time, so "a=b=c" is read as key "a" with value "b"; the
                // trailing "c" would only be picked up by the Assembly branch below. With an odd
                // piece count, the last one is never read as a key.
                for(int index = 0; index < connValues.Length - 1; index += 2)
                {
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[0],true) == 0)
                        m_sDriver = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[1],true) == 0)
                        m_sDatabase = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[2],true) == 0)
                        m_sUser = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[3],true) == 0)
                        m_sPasswd = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[4],true) == 0)
                        m_sHost = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[5],true) == 0)
                        m_sOsAuth = connValues[index+1].Trim();
                    if(String.Compare(connValues[index].Trim(), m_ConnStrName[6],true) == 0)
                    {
                        m_sAssembly = connValues[index+1].Trim();
                        // An assembly value may contain '=' itself, so every piece after the first
                        // '=' is joined back in. For example "Assembly=A=1" gives "A=1". Those
                        // re-joined pieces are not trimmed.
                        if(connValues.Length > 2)
                        {
                            for(int index1 = 2; index1 < connValues.Length; index1++)
                                m_sAssembly = m_sAssembly + "=" + connValues[index1];

                            // Jump the outer loop to its end, so that the pieces just joined into
                            // the assembly value are not read again as key/value pairs.
                            index = connValues.Length - 1;
                        }
                    }
                }
            }
        }
            return retVal;
        }

        /// <summary>
        /// Returns true only when ConnectionOptions holds LoginPrompt=True. Null or empty options
        /// mean no prompt.
        /// </summary>
        private bool CheckLoginPrompt()
        {
            bool flag = false;
            if(m_sConnOptions != null && m_sConnOptions != "")
            {
                string[] optionsString = m_sConnOptions.Split(';');
                string[] optionsValue;
                string   optionValue;

                for(int index = 0; index < optionsString.Length; index++)
                {
                    optionsValue = optionsString[index].Split('=');

                    for(int index1 = 0; index1 < optionsValue.Length-1; index1 += 2)
                    {
                        // Unlike the connection-string parser, this key is not trimmed, so "
                        // LoginPrompt=True" does not match.
                        if(String.Compare(optionsValue[index1], m_sLoginPrompt,true) == 0)
                        {
                            optionValue = optionsValue[index1+1];
                            // Any value other than "True" (in any case) turns the prompt off. If
                            // the key is repeated, the last occurrence decides.
                            if(string.Compare(optionValue, "True",true) == 0)
                                flag = true;
                            else
                                flag = false;
                        }
                    }
                }
            }
            return flag;
        }

        private void CheckConnectionParams()
        {
            if(m_sDatabase == "")
                throw(new BdpException(BdpResources.GetString("DatabaseNameNotSet")));
        }

        private bool IsPoolingEnabled()
        {
            string strPooling = ZaldeTix.Schema.BdpMetaDataHelper.GetValueForKey(m_sConnString,"Pooling");

            // Pooling counts as on only when the value is "true", in any case. A missing key or
            // any other value means no pooling.
            if(string.Compare(strPooling,"true",true) == 0)
                return true;

            return false;
        }

        private ISQLConnection GetConnectionFromPoolMgr()
        {
            string connectionOptions = "";

            // A connection is fetched only once per BdpConnection and kept until Close clears it.
            // An empty connection string leaves m_SQLConn null.
            if(m_SQLConn == null && this.ConnectionString != "")
            {
                if(m_sConnOptions != null && m_sConnOptions.Length > 0)
                {
                    connectionOptions = m_sConnOptions + ";";
                }
                // The OS-auth setting always goes last in the options passed to the pool. For
                // example, options "A=1" with OsAuthentication "True" give
                // "A=1;OsAuthentication=True".
                connectionOptions = connectionOptions + m_sOsAuthKey + m_sOsAuth;
                m_SQLConn = m_PoolMgr.GetConnection(m_sConnString,connectionOptions);
                // Tracing handlers added after this point are not passed to an existing
                // connection; they only reach the next connection fetched.
                if(m_SQLConn != null && m_Tracing != null)
                {
                    m_SQLConn.SetProperty(ConnectionProps.Tracing,m_Tracing);
                }
            }
            return m_SQLConn;
        }

        internal ISQLConnection GetSQLConnection
        {
            get
            {
                return( GetConnectionFromPoolMgr() );
            }
        }

        internal bool TransactionActive
        {
            get
            {
                return( m_bTransStarted );
            }
            set
            {
                m_bTransStarted = value;
            }
        }

        // Constructors
        public BdpConnection()
        {
            InitMembers();
        }

        public BdpConnection( string sConnString )
        {
            InitMembers();
            ConnectionString = sConnString;
            // Fetches the underlying connection at once. Unlike the parameterless constructor,
            // this can return a pooled connection before Open is called.
            GetConnectionFromPoolMgr();
        }

        // Destructor
        ~BdpConnection()
        {
        }

        // Disposing an open connection closes it, so a pooled connection goes back to the pool.
        protected override void Dispose(bool disposing)
        {
            if(disposing)
                Close();
            base.Dispose(disposing);
        }

#endregion Initialization

        #region Designer controled properties

        /// <summary>
        /// <para>DataSysDescription("Information used to connect to a DataSource like provider name,
        /// database name, user name, password e.t.c.")</para>
        /// Gets or sets the string used to open a database.
        /// </summary>
        [DefaultValue("")]
                [LocalizableCategory("Data")]
        [DataSysDescription("Information used to connect to a DataSource like provider name, database name, user name, password e.t.c.")]
        [RecommendedAsConfigurable(true)]
        [Editor(typeof(BdpConnectionStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [RefreshProperties(RefreshProperties.All)]
                public string ConnectionString
        {
            get
            {
                return m_sConnString;
            }
            set
            {
                // Setting the string re-parses it into the fields. Fields for keys that are
                // missing from the new string keep their old values.
                m_sConnString = value;
                ValidateConnectString();
            }
        }

        /// <summary>
        /// Gets or sets the options specific to a provider. The options are specified
        /// as name value pairs separated by a delimiter ';'
        /// </summary>
                [LocalizableDescription("BdpConnection.ConnectionOptions")]
        public string ConnectionOptions
        {
            get
            {
                return m_sConnOptions;
            }
            set
            {
                m_sConnOptions = value;
                // New options are pushed to a connection that already exists. Otherwise they take
                // effect when the next connection is fetched from the pool.
                if( m_SQLConn != null )
                    m_SQLConn.SetOptions(m_sConnOptions);
            }
        }

        /// <summary>
        /// Gets the time to wait while establishing a database connection before timing out.
        /// </summary>
                [LocalizableDescription("BdpConnection.ConnectionTimeout")]
        [ReadOnly(true)]
        public int ConnectionTimeout
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the current database name of the data source that the
        /// BdpConnection is associated with.
        /// </summary>
                [LocalizableDescription("BdpConnection.Database")]
        [ReadOnly(true)]
        public string Database
        {
            get
            {
                return m_sDatabase;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the specified Connection object is open or closed.
        /// </summary>
                [LocalizableDescription("BdpConnection.State")]
        [Browsable(false)]
        public ConnectionState State
        {
            get
            {
                return m_state;
            }
        }

        #endregion End of Designer controled properties

        #region Methods

        ///<summary>
        /// Clones the current BdpConnection Object. The connection string and the
        /// connection options are copied to the clone.
        /// </summary>
        object ICloneable.Clone()
        {
            BdpConnection dtc = (BdpConnection)Activator.CreateInstance(this.GetType());

            if(dtc != null)
            {
                dtc.ConnectionString    = ConnectionString;
                dtc.ConnectionOptions   = ConnectionOptions;
                return dtc;
            }

            return null;
        }

        /// <summary>
        /// Begins a database transaction with the SQL IsolationLevel.ReadCommitted isolation level
        /// </summary>
        /// <returns>
        /// An BdpTransaction object representing the new transaction
        /// </returns>
        public BdpTransaction BeginTransaction()
        {
            if( m_state != System.Data.ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            return new BdpTransaction( this );
        }

        System.Data.IDbTransaction System.Data.IDbConnection.BeginTransaction()
        {
            return BeginTransaction();
        }

        /// <summary>
        /// Begins a database transaction with the SQL IsolationLevel.ReadCommitted isolation level
        /// </summary>
        /// <returns>An BdpTransaction object representing the new transaction</returns>
        public BdpTransaction BeginTransaction(string transName)
        {
            if( m_state != System.Data.ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            return new BdpTransaction( this, transName );
        }

        /// <summary>
        /// Begins a database transaction with the specified SQL IsolationLevel value.
        /// </summary>
        /// <param name="level">
        /// One of the Object SQL IsolationLevel Values
        /// </param>
        /// <returns>An BdpTransaction object representing the new transaction</returns>
        public BdpTransaction BeginTransaction(IsolationLevel level)
        {
            if( m_state != System.Data.ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            return new BdpTransaction(this,level);
        }

        System.Data.IDbTransaction System.Data.IDbConnection.BeginTransaction(IsolationLevel level)
        {
            return BeginTransaction(level);
        }

        /// <summary>
        /// Begins a database transaction with the specified SQL IsolationLevel value.
        /// </summary>
        /// <param name="level">
        /// One of the Object SQL IsolationLevel Values
        /// </param>
        /// <returns>An BdpTransaction object representing the new transaction</returns>
        public BdpTransaction BeginTransaction(IsolationLevel level, string transName)
        {
            if( m_state != System.Data.ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            return new BdpTransaction(this,level, transName);
        }

        /// <summary>
        /// Changes the current database for an open BdpConnection object.
        /// </summary>
        /// <param name="dbName">The name of the database to use in place of the current database.</param>
        public void ChangeDatabase( string dbName )
        {
            int lReturn = BdpReturnCode.success;

            // When the connection is closed, the driver is asked to change the database without
            // opening. The state still becomes Open on success.
            bool bPerformOpen = (m_state == ConnectionState.Open)?true:false;

            // A name that matches the current one (ignoring case) is a no-op. This call needs
            // m_SQLConn to already exist.
            if( String.Compare(m_sDatabase,dbName,true)!= 0)
            {
                // The stored user and password are passed again, so credentials entered at the
                // login prompt are reused.
                lReturn = m_SQLConn.ChangeDatabase( dbName, m_sUser, m_sPasswd, bPerformOpen);
                if( lReturn == BdpReturnCode.success)
                {
                    m_sDatabase = dbName;
                    m_state     = ConnectionState.Open;
                }
                else
                    throw(new BdpException(GetError(BdpResources.GetString("ChangeDBFailed"))));
            }
        }

        /// <summary>
        /// Opens a database connection with the property settings specified by the ConnectionString
        /// and ConnectionOptions properties
        /// </summary>
        public void Open()
        {
            int lReturn = BdpReturnCode.success;

            // Cannot open an open connection
            if( m_state == ConnectionState.Open )
                throw( new BdpException( BdpResources.GetString("ConnAlreadyOpen") ) );

            GetConnectionFromPoolMgr();

            // With pooling on, the connection from the pool is taken as already connected: the
            // database check, the login prompt and Connect are all skipped.
            if(!IsPoolingEnabled())
            {
                CheckConnectionParams();

                // Always true at this point, because lReturn has not been reassigned since it was
                // set to success.
                if( lReturn == BdpReturnCode.success)
                {
                    // Prompt the user for user name and password
                    if(CheckLoginPrompt())
                    {
                        BdpLoginDialog loginDialog  = new BdpLoginDialog(m_sUser);
                        DialogResult   dialogResult = loginDialog.ShowDialog();
                        if(dialogResult ==  DialogResult.OK)
                        {
                            // The dialog's values replace the stored user and password only when
                            // the user presses OK.
                            loginDialog.GetLoginInfo(ref m_sUser, ref m_sPasswd);
                        }
                        loginDialog.Dispose();
                        // Only Cancel aborts. Any other non-OK result still goes on to connect
                        // with the existing credentials.
                        if(dialogResult ==  DialogResult.Cancel)
                        {
                            throw(new BdpException(BdpResources.GetString("ConnOpenFailed")));
                        }
                    }
                    lReturn = m_SQLConn.Connect( m_sDatabase, m_sUser, m_sPasswd, m_sHost );
                }
            }

            // The StateChange event fires only after the state is already Open, so handlers see
            // the new state.
            if( lReturn == BdpReturnCode.success)
            {
                m_state = ConnectionState.Open;

                // Fireing the StateChange Event
                if(m_StateChange != null)
                    m_StateChange.Invoke(this,new StateChangeEventArgs(ConnectionState.Closed,ConnectionState.Open));
            }
                else
            {
                // For getting error message only.
                string str = GetError(BdpResources.GetString("ConnOpenFailed"));

                m_SQLConn.FreeConnect();

                throw(new BdpException(str));
            }
        }

        /// <summary>
        /// Closes the connection to a database. This is the prefered method of closing any open database connection.
        /// </summary>
        public void Close()
        {
            int lReturn = BdpReturnCode.success;
            // Closing a connection that is not open does nothing and raises no event.
            if( m_state == ConnectionState.Open)
            {
                // Pooled connections go back to the pool instead of being disconnected. This
                // relies on the Pooling value having stayed the same since Open.
                if( IsPoolingEnabled() )
                {
                    lReturn = m_PoolMgr.ReleaseConnection(m_sConnString, m_SQLConn);
                }
                else
                {
                    lReturn = m_SQLConn.Disconnect();
                }

                if( lReturn == BdpReturnCode.success)
                {
                    m_state = ConnectionState.Closed;

                    // Fireing the StateChange Event
                    if(m_StateChange != null)
                        m_StateChange.Invoke(this,new StateChangeEventArgs(ConnectionState.Open,ConnectionState.Closed));
                    // The reference is cleared only on success, so the next Open fetches a fresh
                    // connection from the pool. After a failed close the old connection is kept.
                    m_SQLConn = null;
                }
                else
                    throw(new BdpException(GetError(BdpResources.GetString("ConnCloseFailed"))));
            }
        }

        public void ClearPools()
        {
            if( m_PoolMgr != null )
                m_PoolMgr.ClearPools();
        }

        public void ClearPool()
        {
            if( m_PoolMgr != null )
                m_PoolMgr.ClearPool(m_sConnString);
        }

        public DataTable GetPoolStatistics()
        {
            DataTable oPoolStatisticsRows = null;

            if( m_PoolMgr != null )
                oPoolStatisticsRows = m_PoolMgr.GetPoolStatistics(m_sConnString);

            return oPoolStatisticsRows;
        }

        public DataTable GetAllPoolStatistics()
        {
            DataTable oPoolStatisticsRows = null;

            if( m_PoolMgr != null )
                oPoolStatisticsRows = m_PoolMgr.GetPoolStatistics();

            return oPoolStatisticsRows;
        }

        #endregion Methods

        #region Create Methods

        System.Data.IDbCommand System.Data.IDbConnection.CreateCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// Creates andreturns an BdpCommand object associated with the current connection.
        /// </summary>
        /// <returns> An BdpCommand object.</returns>
        public BdpCommand CreateCommand()
        {
                        // The command is created with empty text and bound to this connection. The
                        // connection does not need to be open yet.
                        return new BdpCommand(string.Empty, this);
        }

        /// <summary>
        /// Gets the metadata for a currently open connection.
        /// </summary>
        /// <returns>An object for accessing the metadata for this connection.</returns>
        public ISQLMetaData GetMetaData()
        {
            if( m_state != ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            // Reachable when the state is Open but there is no underlying connection; the caller
            // then gets null rather than an exception.
            if(m_SQLConn == null)
                return null;

            return m_SQLConn.GetMetaData();
        }

        /// <summary>
        /// Gets the ISQLResolver for a currently open connection.
        /// </summary>
        /// <returns>An object for reading data from the underlying database for this connection.</returns>
        public ISQLResolver GetResolver()
        {
            if( m_state != ConnectionState.Open )
                    throw new BdpException(BdpResources.GetString("ConnNotOpen"));

            if(m_SQLConn == null)
                return null;

            return m_SQLConn.GetResolver();
        }

        #endregion Create Methods

        #region Events

        /// <summary>
        /// Occurs when the state of the event changes.
        /// </summary>
                [LocalizableCategory("StateChange")]
        public event StateChangeEventHandler StateChange
        {
            // Synchronized accessors lock on the instance while the delegate is combined, so
            // concurrent add or remove calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_StateChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_StateChange -= value;
            }
        }

        private StateChangeEventHandler   m_StateChange;

        /// <summary>
        /// Occurs when the provider implementation encounters
        /// tracing information.
        /// </summary>
                [LocalizableCategory("Tracing")]
        public event BdpTracingEventHandler Tracing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_Tracing += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_Tracing -= value;
            }
        }

        private BdpTracingEventHandler m_Tracing;

        #endregion

        /// <summary>
        /// Adds the driver's error message to Context when one can be read, and otherwise returns
        /// Context alone. This needs m_SQLConn to be non-null.
        /// </summary>
        private string GetError( string Context )
        {
            int lReturn = BdpReturnCode.success;
            StringBuilder strBuilder = new StringBuilder();

            // Get the error details
            lReturn = m_SQLConn.GetErrorMessage(ref strBuilder);

            if(lReturn == BdpReturnCode.success) return ( Context + " " + strBuilder.ToString() );
            else return ( Context );
        }
    }
    #endregion End of BdpConnection Class
}
