using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Globalization;
using ZaldeTix;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using System.Xml;
using System.Threading;

namespace ZaldeTix.Explorer
{
    public class DbExpressConnection : ISQLConnection
    {
        private const int ConnHostNameOption = 10;
        private const int ConnServerCharSetOption = 15;
        private const int ConnSqlDialectOption = 16;
        private const int ConnRoleOption = 28;
        private const int ConnDecimalSeparatorOption = 40;
        private const int MetaDataQuoteStringOption = 11;

        private bool m_Connected = false;
        private bool m_QualifyObjectNames = false;
        private bool m_QuoteObjects = false;
        private bool m_clone = false;
        private string m_Role = null;
        private ISQLMetaData m_MetaData = null;
        private string m_DriverName = "";
        private string m_ResolverConnectionString;
        private ISQLResolver m_Resolver = null;
        private string m_DbxLibary = "";
        private int m_nIsqlConn = -1;
        private int m_nIsqlDriver = -1;
        private int m_nTransHandle = -1;
        private string m_entryPoint = "";
        private string m_charSet = "";
        private string m_BDPProvider = null;
        private string m_vendorLib = "";
        private int m_sqlDialect;
        private string m_hostName;
        private string m_resFile = "";
        private string m_Database;
        private string m_UserName;
        private string m_PassWord;
        private string m_DecSeparator;
        private char m_DecimalPoint = '.';
        private ArrayList m_CmdList;

        #region CONSTRUCTORS

        // Default constructor
        // Need to call Connect() to open a connection
        //
        public DbExpressConnection()
        {
            m_CmdList = new ArrayList();
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // Caches the current thread's decimal separator once, when the object is created.
            // Later changes to the culture are not seen.
            m_DecimalPoint = ci.NumberFormat.NumberDecimalSeparator[0];
        }

        /// <summary>
        /// The finalizer releases the native connection and driver if FreeConnect was not called
        /// earlier.
        /// </summary>
        ~DbExpressConnection()
        {
            FreeConnect();
        }

        #endregion

        #region PROPERTIES

        public string ResolverConnectionString
        {
            get { return m_ResolverConnectionString; }
        }

        public bool QualifyObjectNames
        {
            get { return m_QualifyObjectNames; }
        }

        public int ConnectionHandle
        {
            get { return m_nIsqlConn; }
        }

        public string DriverName
        {
            get { return m_DriverName; }
            set { m_DriverName = value; }
        }

        public string DbxLibary
        {
            get { return m_DbxLibary; }
            set { m_DbxLibary = value; }
        }

        public string VendorLib
        {
            get { return m_vendorLib; }
            set
            {
                m_vendorLib = value;
                if (m_vendorLib != null)
                {
                    // Backward compatibility to Delphi servers, can now specify a path
                    //  list which must be separated by a semicolon
                    m_vendorLib = m_vendorLib.Replace(',', ';');
                }
            }
        }


        public string ResourceFile
        {
            get { return m_resFile; }
            set { m_resFile = value; }
        }


        public string EntryPoint
        {
            get { return m_entryPoint; }
            set { m_entryPoint = value; }
        }

        public string Database
        {
            get { return m_Database; }
        }

        public string UserName
        {
            get { return m_UserName; }
        }

        public string Password
        {
            get { return m_PassWord; }
        }

        public string HostName
        {
            get { return m_hostName; }
        }

        public char SystemDecimalSeparator
        {
            get { return m_DecimalPoint; }
        }

        #endregion

        #region PUBLIC MEMBER METHODS

        // Creates a copy sharing the driver, but without its own connection handle.
        public DbExpressConnection Clone()
        {
            // Clears m_clone and the connection handle on this object just long enough for
            // MemberwiseClone to copy them into the clone. The finally block then restores both
            // here, so the clone gets m_clone true and no connection handle. Being a shallow copy,
            // the clone shares the driver handle and the same m_CmdList instance as this object.
            DbExpressConnection clone = null;
            int savedConn = m_nIsqlConn;
            try
            {
                m_clone = true;
                m_nIsqlConn = -1;
                clone = (DbExpressConnection)MemberwiseClone();
                // Gives the clone its own metadata object bound to the clone, not the one it
                // copied from this connection.
                clone.ResetMetaData();
            }
            finally
            {
                m_nIsqlConn = savedConn;
                m_clone = false;
            }
            return clone;
        }

        /// <summary>
        /// Uses the driver settings already stored on this object, so SetOptions or the setters
        /// must run first.
        /// </summary>
        public int Connect(string database, string userName, string passWord, string hostName)
        {
            return Connect(m_DriverName, m_DbxLibary, m_entryPoint, m_vendorLib, database, userName, passWord, hostName, m_resFile);
        }

        //////////////////////////////////////////////////////////
        // checkConnection
        //
        // Summary: Inititializes a driver and connection use to get a session.  If a connection
        //  / driver is already loaded / inititialized this is noop.
        //
        // Throws a BdpException if the driver or connection could not be initialized.
        //
        protected unsafe void CheckConnection(string userName)
        {
            if (m_DriverName == null || m_DbxLibary == null || m_entryPoint == null || m_vendorLib == null)
            {
                throw new BdpException(BdpResources.GetString("DbxConnSettingsMissing"));
            }
            int tempHandle;
            int ret = 0;

            // The driver is loaded once per object. The handle is stored only after InitDriver
            // reports success, so a failed init is tried again on the next call.
            if (m_nIsqlDriver < 0)
            {
                // Init driver
                ret = DbExpressAccess.InitDriver(m_DriverName, m_DbxLibary, m_entryPoint, m_vendorLib, m_resFile, &tempHandle);
                if (ret != 0)
                {
                    throw new BdpException(BdpResources.GetString("DbxInitFailed"));
                }
                m_nIsqlDriver = tempHandle;
            }

            if (m_nIsqlConn < 0)
            {
                // Get sql connection
                ret = DbExpressAccess.ISQLDriver_getSQLConnection(m_nIsqlDriver, &tempHandle);
                if (ret != 0)
                {
                    throw new BdpException(BdpResources.GetString("ConnOpenFailed"));
                }
                m_nIsqlConn = tempHandle;

                // The character set has to be set on the new connection handle before connect is
                // called, so it is only applied when the handle is created here.
                if (m_charSet != null && m_charSet != "")
                {
                    // Set character set option
                    DbExpressAccess.ISQLConnection_setStringOption(m_nIsqlConn, ConnServerCharSetOption, m_charSet);
                }
            }
        }


        // Intedned for subclassing this class with custom connection types that set
        //  userName to something other than the actual database user name, e.g. Oracle
        //  OCI sets the schema string if qualifying obejct names with owner.
        //
        protected int Connect(string driverName, string dbxDll, string entryPoint, string vendorLib, string database, string userName, string passWord, string hostName, string resFile)
        {
            int ret = 0;

            // Get / initialize driver if needed
            //
            CheckConnection(userName);

            // Only the hostname and dialect results go into ret. If either option fails, connect
            // is skipped and the nonzero code is returned without an exception. The decimal
            // separator result is not checked.
            if (hostName != null && hostName != "")
            {
                // There's no write-only Hostname option, so use 'setStringOption' instead
                ret = DbExpressAccess.ISQLConnection_setStringOption(m_nIsqlConn, ConnHostNameOption, hostName);
            }

            // Set database dependent settings that are applicable to all connection types
            if (m_sqlDialect > 0)
            {
                // Set SQL Dialect
                ret = DbExpressAccess.ISQLConnection_setInt32Option(m_nIsqlConn, ConnSqlDialectOption, m_sqlDialect);
            }
            if (m_DecSeparator != null)
            {
                DbExpressAccess.ISQLConnection_setStringOption(m_nIsqlConn, ConnDecimalSeparatorOption, m_DecSeparator);
            }


            if (ret == 0)
            {
                ret = DbExpressAccess.ISQLConnection_connect(m_nIsqlConn, database, userName, passWord);
                if (ret != 0)
                {
                    throw new BdpException(BdpResources.GetString("ConnOpenFailed"));
                }
                // Credentials and database are recorded only after a successful connect.
                // getConnectionInfo builds the resolver string from these values.
                m_UserName = userName;
                m_PassWord = passWord;
                m_hostName = hostName;
                m_Database = database;
                m_Connected = true;
            }
            return ret;
        }

        /// <summary>
        /// Receives the text after "name=" and cuts it at the ';' that ends the value. A ';' counts
        /// as part of the value when no '=' follows it before the next ';'. Example:
        /// "x;y;UserName=u" gives endPos 1, the loop moves it to 3 and stops at '=', so the result
        /// is "x;y". When no '=' is left at all, the whole remainder is returned without a trailing
        /// ';'.
        /// </summary>
        string parseConnOption(string subStr)
        {
            int endPos = subStr.IndexOf(";");
            if (endPos >= 0)
            {
                // Check to see if any '=' chars remain, after removing 
                // this ';' splitting character
                if (subStr.IndexOf("=") < 0)
                {
                    // return without a trailing ';', if a value has a ';' char inside it.
                    return subStr.EndsWith(";") ? subStr.Substring(0, subStr.Length - 1) : subStr;
                }
                int subIndx = endPos + 1;
                // If the declared length ended before a terminating ';'
                // continue till the next;
                // Need to do this in a loop, because it's possible that other
                // non-terminated values are used before the ';', as used in Oracle
                //
                for (int i = subIndx; i < subStr.Length; i++)
                {
                    if (subStr[i] == '=')
                    {
                        break;
                    }
                    else
                    {
                        if (subStr[i] == ';')
                        {
                            endPos = i;
                        }
                    }
                }
                subStr = subStr.Substring(0, endPos);
            }
            return subStr;
        }

        string getOption(string optName, string origStr)
        {
            string value = null;
            // Search for this option
            int index = origStr.ToLower().IndexOf(optName.ToLower() + "=");
            if (index >= 0)
            {
                // Get value
                value = parseConnOption(origStr.Substring(index + optName.Length + 1));
            }
            return value;
        }

        /// <summary>
        /// Each option is read separately. Options that are absent leave the current value as it
        /// is, so calling this again only overrides the keys that are given.
        /// </summary>
        public int SetOptions(string options)
        {
            // Nothing to do without options
            if (options == null || options == "")
            {
                return 0;
            }

            string option;
            // Parse out the hard coded stuff for now.
            //
            option = getOption("ServerCharSet", options);
            if (option != null)
            {
                m_charSet = option;
            }

            option = getOption("DbxLibrary", options);
            if (option != null)
            {
                DbxLibary = option;
            }

            option = getOption("EntryPoint", options);
            if (option != null)
            {
                EntryPoint = option;
            }

            option = getOption("DriverName", options);
            if (option != null)
            {
                DriverName = option;
            }

            option = getOption("VendorLib", options);
            if (option != null)
            {
                VendorLib = option;
            }

            option = getOption("QualifyNames", options);
            if (option != null)
            {
                // Any value other than "False", in any case, turns qualifying on.
                m_QualifyObjectNames = String.Compare(option.Trim(), "False", true) != 0;
            }

            option = getOption("ErrorResFile", options);
            if (option != null)
            {
                m_resFile = option;
            }

            option = getOption("QuoteObjects", options);
            if (option != null)
            {
                // Convert.ToBoolean accepts only "True" or "False", in any case. Any other text
                // throws a FormatException out of SetOptions.
                m_QuoteObjects = Convert.ToBoolean(option);
            }

            option = getOption("Decimal Separator", options);
            if (option != null)
            {
                // An empty value is ignored, so the server default separator is kept.
                if (option.Length > 0)
                {
                    m_DecSeparator = option;
                }
            }

            option = getOption("BdpProvider", options);
            if (option != null)
            {
                m_BDPProvider = option;
            }

            option = getOption("SQLDialect", options);
            if (option != null)
            {
                try
                {
                    m_sqlDialect = Convert.ToInt32(option);
                }
                catch
                {
                    // Text that is not a number falls back to dialect 3. When the key is absent
                    // the dialect stays 0 and Connect sends no dialect option.
                    m_sqlDialect = 3;
                }
            }

            return 0;
        }


        public int ChangeDatabase(string database, string userName, string passWord, bool bConnected)
        {
            int ret = 0;
            // First, if we're connected, disconnect
            if (bConnected)
            {
                ret = Disconnect();
            }
            if (ret == 0)
            {
                // Passes the stored host name, so the new database is on the same host.
                ret = Connect(m_DriverName, m_DbxLibary, m_entryPoint, m_vendorLib, database, userName, passWord, m_hostName, m_resFile);
            }
            return ret;
        }




        //////////////////////////////////////////////////////////
        // RemoveCommand
        //////////////////////////////////////////////////////////
        public void RemoveCommand(DbExpressCommand command)
        {
            m_CmdList.Remove(command);
        }


        //////////////////////////////////////////////////////////
        // Disconnect
        //
        // Summary: Closes and disconnects this connection, but it still 
        //  needs to be freed with FreeConnect().
        //
        // Returns:
        //        0 = Success
        //      > 0 = Failure - Could not disconnect. 
        //
        public int Disconnect()
        {
            int ret = 0;
            // A clone shares the command list of the connection it came from. Only the original
            // closes and releases those commands.
            if (!m_clone)
            {
                // Must first close all commands to prevent exceptions.
                for (int i = 0; i < m_CmdList.Count; i++)
                {
                    ((DbExpressCommand)m_CmdList[i]).Close();
                    ((DbExpressCommand)m_CmdList[i]).Release();
                }
            }
            // Handles below zero mean no connection interface exists, so nothing is sent to the
            // driver.
            if (m_nIsqlConn >= 0)
            {
                ret = DbExpressAccess.ISQLConnection_disconnect(m_nIsqlConn);
                m_Connected = false;

                // Need to Release the metadata interface here, because dbExpress
                // checks the usage count of a connection object when it closes an
                // active metadata object, if the count is > 1 it will not close the
                // actual connection.  Other providers do not have this problem;
                // closing and disconnecting the connection works fine.
                if (m_MetaData != null)
                {
                    ((DbxMetaData)m_MetaData).Release();
                    m_MetaData = null;
                }
            }
            return ret;
        }


        //////////////////////////////////////////////////////////
        // FreeConnect
        //
        // Summary: Closes and frees connection and driver interfaces.
        //
        // Returns:
        //        0 = Success
        //      > 0 = Failure - Connection or driver could not be closed. 
        //
        public int FreeConnect()
        {
            int ret = 0;

            // First close connection and free sql connection interface
            if (m_nIsqlConn >= 0)
            {
                // Disconnect before releasing the interface, because the release also frees the
                // memory the handle refers to.
                if (m_Connected == true)
                {
                    Disconnect();
                }

                // Always call this, since this call also frees the memory the interface points too.
                ret = DbExpressAccess.ISQLConnection_Release(m_nIsqlConn);
                m_nIsqlConn = -1;
            }

            // Close driver
            if ((m_nIsqlDriver >= 0) && (!m_clone))
            {
                DbExpressAccess.ISQLDriver_Release(m_nIsqlDriver);
                m_nIsqlDriver = -1;
            }
            m_MetaData = null;

            return ret;
        }


        //////////////////////////////////////////////////////////
        // GetSQLCommand
        //
        // Summary: Retrieves a commad object for this connection.
        //
        // Returns:
        //   Success - DbCommand Object pointer
        //   Failure - null
        //
        unsafe public ISQLCommand GetSQLCommand()
        {
            DbExpressCommand sqlCmd = null;
            int isqlCmd;

            // Get a command handle
            int ret = DbExpressAccess.ISQLConnection_getSQLCommand(m_nIsqlConn, &isqlCmd);
            if (ret == 0)
            {
                // Create a sql command object.
                sqlCmd = new DbExpressCommand(this, isqlCmd);
                m_CmdList.Add(sqlCmd);
            }
            return sqlCmd;
        }

        public void ResetMetaData()
        {
            m_MetaData = new DbxMetaData(this);
        }

        public ISQLMetaData GetMetaData()
        {
            if (m_MetaData == null)
            {
                m_MetaData = new DbxMetaData(this);
            }
            // Reads BdpDataSources.xml on every call so the resolver connection string reflects
            // the current credentials. The DatabaseName property is filled from the role name,
            // which is null until a role is set.
            getConnectionInfo();
            m_MetaData.SetProperty(MetaDataProps.DatabaseName, m_Role);
            m_MetaData.SetProperty(MetaDataProps.QuoteIndentifiers, m_QuoteObjects);
            return m_MetaData;
        }


        unsafe private void setResolverQuotes(ISQLResolver Resolver)
        {
            // Determine quote prefix / suffix to use.
            //
            short len;
            // Two bytes hold one UTF-16 character, which is the only quote length read here. A
            // double quote is used when the call fails or returns no length.
            byte[] dummy = new byte[2];

            int ret = DbExpressAccess.ISQLMetaData_getOption(m_nIsqlConn, MetaDataQuoteStringOption, dummy, 2, &len);
            string quote = "\"";
            if (ret == 0)
            {
                if (len > 0)
                {
                    UnicodeEncoding bytes = new UnicodeEncoding();
                    quote = bytes.GetString(dummy);
                }
            }
            Resolver.QuotePrefix = quote;
            Resolver.QuoteSuffix = quote;
        }


        public ISQLResolver GetResolver()
        {
            if (m_Resolver == null)
            {
                // With a BDP provider set, the resolver stays null when no entry in
                // BdpDataSources.xml matches the driver name. In that case creation is tried again
                // on the next call.
                if (m_BDPProvider != null)
                {
                    // Here we're using the Dbx Bdp connection code, so the "correct" resolver
                    //  may be different depending on the data source.
                    //
                    getConnectionInfo();
                    if (m_ResolverConnectionString != null)
                    {
                        // Create dbx resolver
                        m_Resolver = new DbExpressResolver(this);
                    }
                }
                else
                {
                    // Default to ODBC resolver, since Dbx connections are mainly ODBC ones.
                    m_Resolver = new DbResolver(this);
                    if (m_QuoteObjects)
                    {
                        setResolverQuotes(m_Resolver);
                    }
                }
            }
            return m_Resolver;
        }

        unsafe public int BeginTransaction(int ilTransID, int Isolation)
        {

            int trnid;
            int ret = DbExpressAccess.ISQLConnection_beginTransaction(m_nIsqlConn, ilTransID, Isolation, &trnid);

            // The driver result is returned. On failure the previous transaction handle is kept.
            if (ret == 0)
            {
                m_nTransHandle = trnid;
            }
            return ret;
        }

        // INTERFACE MEMBER
        public int Commit(int ilTransID)
        {
            int ret = 0;
            // Without an open transaction handle this is a no-op that returns 0. The handle is
            // cleared only after the driver reports success, so a failed commit can be retried.
            if (m_nTransHandle >= 0)
            {
                ret = DbExpressAccess.ISQLConnection_commit(m_nIsqlConn, m_nTransHandle, ilTransID);
                if (ret == 0)
                {
                    m_nTransHandle = -1;
                }
            }
            return ret;
        }


        // INTERFACE MEMBER
        public int Rollback(int ilTransID)
        {
            int ret = 0;
            // Same rule as Commit: a no-op that returns 0 without a handle, and the handle is
            // cleared only on success.
            if (m_nTransHandle >= 0)
            {
                ret = DbExpressAccess.ISQLConnection_rollback(m_nIsqlConn, m_nTransHandle, ilTransID);
                if (ret == 0)
                {
                    m_nTransHandle = -1;
                }
            }
            return ret;
        }

        // INTERFACE MEMBER
        unsafe public int GetErrorMessage(ref StringBuilder ErrorMessage)
        {
            short size;
            int ret = 0;
            if (m_nIsqlConn >= 0)
            {
                ret = DbExpressAccess.ISQLConnection_getErrorMessageLen(m_nIsqlConn, &size);
                // ErrorMessage is left untouched when there is no connection or the reported
                // length is zero.
                if (ret == 0 && size > 0)
                {
                    // Get message text
                    ErrorMessage = new StringBuilder(size);
                    ret = DbExpressAccess.ISQLConnection_getErrorMessage(m_nIsqlConn, ErrorMessage);
                }
            }
            return ret;
        }

        public void SetProperty(ConnectionProps eConnProp, object Value)
        {
            switch (eConnProp)
            {
                case ConnectionProps.RoleName:
                    {
                        if (Value != null)
                        {
                            // The role is stored upper-cased and trimmed. That same form is sent
                            // to the driver and returned by GetProperty.
                            m_Role = ((string)Value).ToUpper().Trim();

                            DbExpressAccess.ISQLConnection_setStringOption(ConnectionHandle, ConnRoleOption, m_Role);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void GetProperty(ConnectionProps eConnProp, out object Value)
        {
            Value = null;
            switch (eConnProp)
            {
                case ConnectionProps.RoleName:
                    Value = m_Role;
                    break;
                default:
                    break;
            }
        }

        //
        // Summary: Retrieves sql dialect of this connection.
        // Returns:
        //        the sql dialect as int, 0 if not set.
        //
        public int SQLDialect
        {
            get
            {
                return m_sqlDialect;
            }
        }
        #endregion

        #region PRIVATE MEMBER METHODS
        private string addConnectParam(string name, string value)
        {
            // Null or empty values add nothing. For example ("Database", "db") gives
            // "Database=db;".
            if (value != null && value != "")
            {
                return name + "=" + value + ";";
            }
            else
            {
                return "";
            }
        }

        private void getConnectionInfo()
        {
            string configFile = AppDomain.CurrentDomain.BaseDirectory + "BdpDataSources.xml";

            XmlDocument BdpParams = new XmlDocument();
            // With no resolver, DTDs and external entities are not fetched while loading. Load
            // throws if the file is missing from the application base directory.
            BdpParams.XmlResolver = null;
            BdpParams.Load(configFile);

            foreach (XmlNode curNode in BdpParams.DocumentElement.ChildNodes)
            {
                XmlNode tagNode = curNode.Attributes[0];
                // The first attribute of each child node is the driver name, compared without
                // regard to case. The first match wins.
                if (tagNode != null && String.Compare(tagNode.Value, m_DriverName, true) == 0)
                {
                    // Parse out the assembly name from the connection string
                    string driverStr = curNode.Attributes[1].Value;

                    // Position after the first comma
                    int version = driverStr.IndexOf(',') + 1;

                    // Need to parse out the connection
                    //  string attributes.
                    m_ResolverConnectionString = "assembly=" + driverStr.Substring(version).TrimStart(' ')
                        + ";"
                        + addConnectParam("Hostname", m_hostName)
                        + addConnectParam("Database", m_Database)
                        + addConnectParam("Password", m_PassWord)
                        + addConnectParam("UserName", m_UserName);
                    // done.
                    break;
                }
            }
        }
        #endregion
    }
}
