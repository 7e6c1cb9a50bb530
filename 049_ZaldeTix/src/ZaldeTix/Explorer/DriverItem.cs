/*
 * One driver section from the drivers INI file, together with the connections attached to it. Its
 * parameters come from the section's pairs, with named accessors for a few keys. Its connection
 * list is filled by the driver collection or by AddNewConnection, which seeds a new connection
 * from the driver's own parameters.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Collections.Specialized;
	using System.Collections;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Summary description for DriverItem.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A3EC9E3B-244B-3E37-B441-06C3336D4D7D")]
	public class DriverItem : BaseItem
	{
		private string _driverName;
		private ArrayList _connections;

		public DriverItem(NameValueCollection source, string driver) : base(source) 
		{
			_driverName = driver;
			_connections = new ArrayList();
		}

		public int AddConnection(ConnectionItem connItem)
		{
			return _connections.Add(connItem);
		}

		public ConnectionItem GetConnection(int index)
		{
			return (ConnectionItem)_connections[index];
		}

		public ConnectionItem GetConnection(string connName)
		{
			for ( int i = 0; i < _connections.Count; i++ )
			{
				ConnectionItem ci = _connections[i] as ConnectionItem;
				// The name match is case-insensitive, and the first matching connection wins.
				int result = ci.ConnectionName.ToUpper().CompareTo(connName.ToUpper());
				if ( result == 0 )
					return ci;
			}

			return null;
		}
		
		public int ConnectionCount
		{
			get
			{
				return _connections.Count;
			}
		}
        
		public string DriverName
		{
			get
			{
				return _driverName;
			}
		}

		public string DbxDllName
		{
			get
			{
				return NameValues["LibraryName"];
			}
		}

		public bool DelegateDriver
		{
			get
			{
				// True only when the DelegateDriver value is "true" in any letter case; a missing
				// key or any other text gives false.
				return NameValues["DelegateDriver"] != null && NameValues["DelegateDriver"].ToString().ToLower() == "true";
			}
		}

		public string VendorLib
		{
            get 
            {
                return NameValues["VendorLib"];
            }
		}

        public string EntryPoint
        {
            get
            {
                return NameValues["GetDriverFunc"];
            }
        }

        public string ErrorResFile
        {
            get
            {
                return NameValues["ErrorResourceFile"];
            }
        }
     
         /// <summary>
         /// Returns true when TAdoDbxConnectionStringBuilder has no public property of that name,
         /// or has one not marked Browsable(false). Only a hidden builder property keeps the
         /// parameter out of a new connection.
         /// </summary>
         public bool CanContain(string propertyName)
        {
            Type myType = typeof(TAdoDbxConnectionStringBuilder);

            System.Reflection.PropertyInfo	pi = myType.GetProperty(propertyName);

            return pi == null || CheckAttributes(pi.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false));
        }

        private static bool CheckAttributes(object[] attrs)
        {
            foreach (object attr in attrs)
            {
                if (!((System.ComponentModel.BrowsableAttribute)attr).Browsable)
                    return false;
            }
            return true;
        }

        public ConnectionItem AddNewConnection(string connectionName)
		{
			NameValueCollection source = new NameValueCollection();
			// DriverName is added first. If the driver section also has a DriverName key, that
			// value is appended too, but the ConnectionItem constructor then overwrites it with
			// the single driver name.
			source.Add("DriverName", DriverName);

			for (int i = 0 ; i < NameValues.Count; i++)
			{
				string paramName = NameValues.GetKey(i);
				if (CanContain(paramName))
				{
					source.Add(paramName, NameValues[i]);
				}
			}

			ConnectionItem connItem = new ConnectionItem(source, connectionName, DriverName);

			AddConnection(connItem);

			return connItem;
		}

		public void RemoveConnection(string connectionName)
		{
			// An unknown name makes ci null, and removing null from a list with no null entries
			// leaves the list unchanged.
			ConnectionItem ci = GetConnection(connectionName);
			_connections.Remove(ci);
		}
	}
}
