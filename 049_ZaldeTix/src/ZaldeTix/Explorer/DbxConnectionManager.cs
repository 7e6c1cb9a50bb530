/*
 * Central access point to the driver and connection INI files, whose paths come from the current
 * user's registry. The constructor loads the driver file, then attaches the connections file's
 * entries to matching installed drivers, then caches the names of non-delegate drivers. That order
 * matters: connections are matched against drivers already loaded, and provider names are read
 * from those drivers. AddConnection changes only memory until SaveChanges rewrites the connections
 * file, while rename and delete rewrite it at once.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using Microsoft.Win32;
	using System.Runtime.InteropServices;
    using ZaldeTix.Schema;

    using ZaldeTix.Common;


	using System.Configuration;

	/// <summary>
	/// Summary description for ConnectionManager.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8DC23307-0E8F-33DD-B769-3F742112F8AB")]
	[ComVisible(true)]
    public class DbxConnectionManager 
    {
        internal string RegistryKeyName;
        string _driversFileName;
        string _connectionsFilename;
		#region Member Declarations

		private string[] providerNames;
		private DriversCollection _driversCollection;
		#endregion

		#region Constructors

		public DbxConnectionManager()
		{
			// Open the connections ini file
			this.RegistryKeyName = @"SOFTWARE\ZALVETOR\QUAVABEX\6.0\dbExpress";

			// The drivers file path is resolved from the registry here; the collection only stores
			// it.
			_driversCollection = new DriversCollection( DriversFileName );
			_driversCollection.LoadIniFileSettings( DriversFileName );
			_driversCollection.AddConnections( ConnectionsFileName );

			LoadProviderNames();
		}

		#endregion

		#region  Protected Properties

		// Connections File Name will be found in the Registry under Connection Registry File
		protected string ConnectionsFileName
		{
			get
			{
				// Resolved lazily and cached. If the registry key is missing, the property stays
				// null and is looked up again on the next read.
				if (_connectionsFilename == null) 
				{
					// Open the dbExpress registry key
					RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKeyName);

					if (rk != null)
					{
						_connectionsFilename =
							System.Convert.ToString(rk.GetValue("Connection Registry File"));
					}
				}
				return _connectionsFilename; 
			}
		}  // ConnectionsFileName

		// Driver File Name will be found in the Registry under Driver Registry File
		protected string DriversFileName  
		{  
			get
			{
				// Same lazy registry lookup as ConnectionsFileName, using the Driver Registry File
				// value.
				if (_driversFileName == null) 
				{
					// Open the dbExpress registry key
					RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKeyName);

					if (rk != null)
					{
					_driversFileName =
						System.Convert.ToString(rk.GetValue("Driver Registry File"));
					}
				}
				return _driversFileName;
			}
		}  // DriverFileName

        protected void LoadProviderNames()
        {
			// The array is sized for non-delegate drivers only and filled in load order through j;
			// for example, 5 installed drivers of which 2 are delegates give 3 names.
			providerNames = new string[_driversCollection.DriverCount - _driversCollection.DelegateCount];
			int i = 0;
			int j = 0;
			for(; i < _driversCollection.DriverCount; ++i)
			{
				DriverItem item = _driversCollection.GetDriverItem(i);
				if(!item.DelegateDriver)
				{
					providerNames[j++] = item.DriverName;
				}
			}

        }
        #endregion

        #region Public

        public string[] GetProviderNames()
        {
            return providerNames;
        }

        /// <summary>
        /// Returns the same fixed list of object types for every driver; driverName is not
        /// consulted.
        /// </summary>
        public string[] GetDbObjectTypes(string driverName)
        {
            return new string[] 
            {
                "Tables",
                "Views",
                "Procedures",
                "Columns",
                "Indices",
                "Synonyms",
                "Functions"
            };
        }

        public string[] GetConnectionNames(string driverName)
        {
            int count = _driversCollection.GetConnectionCount(driverName);

            string[] connNames = new string[count];

            for (int i = 0; i < count; i++)
            {
                ConnectionItem connection = _driversCollection.GetConnection(driverName, i);
                connNames[i] = connection.ConnectionName;
            }

            return connNames;
        }

        public void SetConnectionString(string connectionName, string connectionString)
        {
            ConnectionItem connectionItem = _driversCollection.GetConnection(connectionName);
            connectionItem.SetConnectionString(connectionString);
        }

		public ConnectionStringSettings GetConnectionString(string connectionName)
		{
			ConnectionItem ci = _driversCollection.GetConnection(connectionName);
			if (ci != null)
				return ci.DbxConnectionString;
            
			return null;
		}

		public ConnectionItem GetConnectionItem(string connectionName)
		{
            return _driversCollection.GetConnection(connectionName);				
		}

		public DriverItem GetDriverItem(string driverName)
		{
			return _driversCollection.GetDriverItem(driverName);				
		}

		public bool ConnectionExists(string connectionName) 
		{
			return _driversCollection.GetConnection(connectionName) != null;
		}

		public void AddConnection(string driverName, string connectionName) 
		{
			// Names are compared case-insensitively across all drivers, so a new name that matches
			// any existing connection is rejected.
			if ( this.ConnectionExists(connectionName) )
				throw new Exception(DataExplorerResources.GetString("Explorer.Control.DuplicateConnection"));

			DriverItem di = _driversCollection.GetDriverItem(driverName);
			// An unknown driver name adds nothing and raises no error.
			if ( di != null )
			{
				di.AddNewConnection(connectionName);
			}
		}

		public void ReloadConnection(string connectionName) 
		{
			_driversCollection.ReloadConnection(connectionName);
		}

		public void SaveChanges() 
		{
			// Writes every in-memory connection of the installed drivers back to the connections
			// file, replacing it by way of a backup copy.
			_driversCollection.ReWriteIniFile();

			// Try to make dbx see any changes to the ini file.
			TDBXConnectionFactory.GetConnectionFactory().Close();
			TDBXConnectionFactory.GetConnectionFactory().Open();
		}

        public void RenameConnection(string oldName, string newName)
        {
			// Like AddConnection, rejects a new name already used by any connection, compared
			// case-insensitively.
			if ( this.ConnectionExists(newName) )
				throw new Exception(DataExplorerResources.GetString("Explorer.Control.DuplicateConnection"));

            // The collection writes the rename to disk immediately, without waiting for
            // SaveChanges.
            _driversCollection.RenameConnection(oldName, newName);
        }

        public void DeleteConnection(string connName)
        {
            // The collection also rewrites the connections file at once.
            _driversCollection.DeleteConnection(connName);
        }

        #endregion

	}
}
