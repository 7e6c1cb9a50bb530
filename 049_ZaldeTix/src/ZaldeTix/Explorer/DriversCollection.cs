/*
 * Holds the drivers parsed from the drivers INI file and, under each installed driver, the
 * connections parsed from a separate connections file. A section counts as an installed driver
 * only if its name is a key of the INSTALLED DRIVERS section. Every other section, including
 * INSTALLED DRIVERS itself, is kept as a non-driver. Lookups by name are case-insensitive linear
 * scans. Connection edits stay in memory until ReWriteIniFile writes a fresh connections file
 * beside the old one, backs up the old one and swaps the new one in, restoring the backup if the
 * swap fails.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Collections.Specialized;
	using System.IO;
	using System.Collections;
	using System.Text;
	using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for DriversCollection.
	/// </summary>
	 [ComVisible(true)]
	 [ClassInterface(ClassInterfaceType.None)]
	 [Guid("17E5275F-1671-3269-96F2-50B15FE47F6D")]
	public class DriversCollection : BaseCollection
	{
		public const string _TransIsolation = " TRANSISOLATION";
		private string _driversFileName;
		private string _connectionsFilename;
		private ArrayList _drivers;
		/// <summary>
		/// Sections that are not installed drivers, kept so that IsDriverInstalled can read the
		/// INSTALLED DRIVERS list from them.
		/// </summary>
		private ArrayList _nonDrivers;
		public DriversCollection(string iniFile)
		{
			_drivers = new ArrayList();
			_nonDrivers = new ArrayList();
			_driversFileName = iniFile;
		}
        public int DriverCount
        {
            get
            {
                return _drivers.Count;
            }
        }
		/// <summary>
		/// Determine if driver is a delegate driver
		/// </summary>
		public int DelegateCount
		{
			get
			{
                // Counts installed drivers flagged as delegates; LoadProviderNames subtracts this
                // from DriverCount to size its array.
                int delegateCount = 0;
                for (int i = 0; i < _drivers.Count; ++i)
                {
					DriverItem driver = _drivers[i] as DriverItem;
                    if (driver.DelegateDriver)
                    {
                        delegateCount += 1;
                    }
                }
                return delegateCount;
			}
		}
        public int NonDriverCount
        {
            get
            {
                return _nonDrivers.Count;
            }
        }

		protected override void LoadItem(string section, NameValueCollection nameValues)
		{
			DriverItem driver = new DriverItem(nameValues, section);
			// Classification depends on INSTALLED DRIVERS having been read already, so that
			// section must come before the driver sections in the file. A driver section read
			// earlier is filed as a non-driver. The reader upper-cases section names, which keeps
			// this lookup consistent.
			if (IsDriverInstalled(driver.DriverName))
			{
				// The installed entry is a fresh copy built from the same pairs, made before they
				// are cleared below.
				_drivers.Add(new DriverItem(nameValues, section));
			}
			else
			{
				_nonDrivers.Add(driver);
			}
			nameValues.Clear();
		}

		public DriverItem GetDriverItem(int Index) 
		{
			return _drivers[Index] as DriverItem;
		}
		public DriverItem GetDriverItem(string driver) 
		{
			for (int i = 0 ; i < _drivers.Count; i ++) 
			{
				DriverItem di = _drivers[i] as DriverItem;
                int result =
                    di.DriverName.ToUpper().CompareTo(driver.ToUpper());
				if (result == 0)
					return di;
			}
            return null;
		}
		public DriverItem GetNonDriverItem(int Index) 
		{
			return _nonDrivers[Index] as DriverItem;
		}
		public DriverItem GetNonDriverItem(string setting) 
		{
			for (int i = 0 ; i < _nonDrivers.Count; i ++) 
			{
				DriverItem di = _nonDrivers[i] as DriverItem;
				int result =
					di.DriverName.ToUpper().CompareTo(setting.ToUpper());
				if (result == 0)
					return di;
			}
			return null;
		}

		protected bool IsDriverInstalled(string section)
		{
			// check for none that have aliases/drivername
			DriverItem driverItem = GetNonDriverItem("INSTALLED DRIVERS");
			// Only the keys of the INSTALLED DRIVERS section are checked; their values are
			// ignored.
			if ( driverItem != null )
			{
			    for (int i = 0; i < driverItem.NameValues.Count; i++)
			    {
				    string key = driverItem.NameValues.GetKey(i);
				    if (key.ToUpper().CompareTo(section.ToUpper()) == 0)
				    {
					    return true;
				    }
			    }
			}
			return false;
		}

		protected bool IsDriverInstalled(int index)
		{
			// check for none that have aliases/drivername
			DriverItem driverItem = GetDriverItem(index);
			return IsDriverInstalled(driverItem.DriverName);
		}

		public int GetConnectionCount(string driverName)
		{
			DriverItem di = GetDriverItem(driverName);
			if ( di != null )
				return di.ConnectionCount;
			else
				return -1;
		}
		public int GetConnectionCount(int iDriver)
		{
			// Only the upper bound is checked, so callers must pass a non-negative index.
			if (iDriver < _drivers.Count)
				return ( (DriverItem)_drivers[iDriver]).ConnectionCount;
			else
				return -1;
		}
		public ConnectionItem GetConnection(string driverName, int index)
		{
			DriverItem di = GetDriverItem(driverName);
			if ( di != null )
				return di.GetConnection(index);
			else
				return null;
		}
		public ConnectionItem GetConnection(int iDriver, int index)
		{
			if (iDriver < _drivers.Count)
			{
				DriverItem di = (DriverItem)_drivers[iDriver];
				return di.GetConnection(index);
			}
			else
				return null;
		}
		public ConnectionItem GetConnection(string connName)
		{
			// Drivers are searched in load order and the first matching connection is returned.
			// DbxConnectionManager rejects duplicate names, which keeps this first match
			// unambiguous.
			for ( int i = 0; i < _drivers.Count; i++ ) 
			{
				DriverItem di = GetDriverItem(i);
				ConnectionItem ci = di.GetConnection(connName);
				if ( ci != null )
					return ci;
			}
			return null;
		}

		public void AddConnections(string connIniFile)
		{
			_connectionsFilename = connIniFile;

            ConnectionsCollection connections = new ConnectionsCollection();
			connections.LoadIniFileSettings(connIniFile);

            for (int i = 0; i < connections.Count(); ++i)
            {
                ConnectionItem connection = connections.GetConnection(i);
				string driverName = connection.DriverName;
				// A connection with no DriverName key, or whose driver is not installed, is
				// attached to no driver. It is therefore not listed and not written back by
				// ReWriteIniFile.
				if ( driverName != null )
				{
					for ( int j = 0; j < _drivers.Count; j++ ) 
					{
						DriverItem di = GetDriverItem(j);
						string thisDriverName = di.DriverName;
						if ( driverName.ToUpper().CompareTo(thisDriverName.ToUpper()) == 0 )
						{
							di.AddConnection(connection);
							break;
						}
					}
				}
			}
		}

		public void ReloadConnection(string connectionName)
		{
			ConnectionsCollection connections = new ConnectionsCollection(); 
			connections.LoadIniFileSettings(_connectionsFilename);

			for (int i = 0; i < connections.Count(); i++)
			{
				ConnectionItem connection = connections.GetConnection(i);
				// The match must be case-insensitive because the reader upper-cases section names.
				if (connection.ConnectionName.ToUpper() == connectionName.ToUpper())
				{
					// The in-memory entry is dropped and the copy from disk is appended, so the
					// reloaded connection moves to the end of its driver's list.
					RemoveConnection(connection.DriverName, connectionName);
					DriverItem driver = GetDriverItem(connection.DriverName);
					driver.AddConnection(connection);
					break;
				}
			}
		}

		public ConnectionItem AddNewConnection(string driverName, string connectionName)
		{
			DriverItem di = GetDriverItem(driverName);
			if ( di != null )
				return di.AddNewConnection(connectionName);
			else 
				return null;
		}
		public void RemoveConnection(string driverName, string connectionName)
		{
			DriverItem di = GetDriverItem(driverName);
			if ( di != null )
				di.RemoveConnection(connectionName);
		}


		protected string UniqueFileName( string baseFile )
		{

			string name = baseFile;

            // If the connections file is C and both C and C1 exist, the result is C2. Both callers
            // pass _connectionsFilename, which is what the loop appends the counter to.
            for (short i = 1;
                (System.IO.File.Exists(name));
                i++)
            {
                name = _connectionsFilename + Convert.ToString(i);
            }
			
			return name;
		}
		protected string WriteConnectionsFile()
		{
			// The new contents go to a name that does not exist yet, so the live file is untouched
			// until ReWriteIniFile swaps it in.
			string fileName = UniqueFileName( _connectionsFilename );

            // write the file
            FileStream fsTemp = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			StreamWriter sw = new StreamWriter(fsTemp,Encoding.UTF8);
			try
			{
				for( int i = 0; i < _drivers.Count; i++ ) 
				{
					int cnt= GetConnectionCount(i);
					// Connections are written grouped by installed driver, in load order; the
					// non-driver sections play no part.
					for( int j = 0; j < cnt; j++ ) 
						GetConnection(i, j).WriteSection(sw);
				}
			}
			finally
			{
				sw.Flush();
				sw.Close();
			}
			return fileName;
		}

		private void MoveFile(string sourceFile, string destFile)
		{
			// Copying with overwrite and then deleting acts as a move that can replace an existing
			// destination.
			System.IO.File.Copy(sourceFile, destFile, true);
			// delete the temp file
            System.IO.File.Delete(sourceFile);
            // As there's no protection attributes to worry about, remove read-only attributes
            System.IO.File.SetAttributes(destFile, FileAttributes.Normal);
        }

        public void ReWriteIniFile()
		{
			// Order matters: the temporary file exists before the backup name is chosen, so with
			// connections file C the temp file is C1 and the backup is C2.
			string tempFile = WriteConnectionsFile();
			string backupFilename = UniqueFileName(_connectionsFilename);
			// After this step the original path is empty; if the backup fails, the temporary file
			// is deleted and the error is rethrown.
			try
            {
                // Backup the current file by copy
                MoveFile( this._connectionsFilename, backupFilename);
			}
			catch(Exception ex)
			{
				// failed to overwrite the driver file. 
                // delete the new driver file
				System.IO.File.Delete(tempFile);
                throw ex;
			}
			// If putting the new file in place fails, the backup is moved back to the original
			// path before the error is rethrown.
			try
            {
                // Move the new file to the final destination
                MoveFile(tempFile, this._connectionsFilename);
                // succeeded this far but need to delete the backup file!
                System.IO.File.Delete(backupFilename);
			}
			catch(Exception ex)
			{
				// try and swap back the original connection file
				if (System.IO.File.Exists(backupFilename))
				{
                    MoveFile(backupFilename, this._connectionsFilename);
                }
				throw ex;
			}
		}


        public void RenameConnection(string oldConnName, string newConnName)
        {
            ConnectionItem connItem = GetConnection(oldConnName);
            connItem.ConnectionName = newConnName;
            // The renamed entry is written to disk straight away instead of waiting for
            // SaveChanges.
            ReWriteIniFile();
        }

        public void DeleteConnection(string connectionName)
        {
            ConnectionItem connection = GetConnection(connectionName);
            // Removes the entry under its own driver, then rewrites the file so the deletion is
            // saved at once.
            RemoveConnection(connection.DriverName, connectionName);
            ReWriteIniFile();
        }
	}
}
