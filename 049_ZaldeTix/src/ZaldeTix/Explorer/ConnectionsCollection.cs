/*
 * Holds the connections read from a connections INI file, one ConnectionItem per section. The
 * section name becomes the connection name, and the section's DriverName value becomes its driver.
 * GetConnection and GetConnectionItem return the same entry for a given index.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Collections.Specialized;
	using System.Collections;
	using System.Runtime.InteropServices;
	/// <summary>
	/// Summary description for ConnectionsCollection.
	/// </summary>
	 [ComVisible(true)]
	 [ClassInterface(ClassInterfaceType.None)]
	 [Guid("8DC2CB05-127F-3BD6-BA82-BE02D1BC0597")]
	public class ConnectionsCollection : BaseCollection
	{
        public const string _DriverName = "DriverName";
		private ArrayList _connections;

		public ConnectionsCollection()
		{
			_connections = new ArrayList();
		}

        public int Count()  
        {
            return _connections.Count;
        }

        public ConnectionItem GetConnection(int index)
        {
            return _connections[index] as ConnectionItem;
        }

        protected override void LoadItem(string section, NameValueCollection nameValues)
        {
            _connections.Add(new ConnectionItem(nameValues, section, nameValues[_DriverName]));
            // The shared collection must be cleared because the reader reuses it for the next
            // section; the item has already copied the values.
            nameValues.Clear();
        }

		public ConnectionItem GetConnectionItem(int Index) 
		{
			return _connections[Index] as ConnectionItem;
		}	
	}
}
