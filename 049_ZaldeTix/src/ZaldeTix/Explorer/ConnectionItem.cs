/*
 * Represents one named connection as its key/value parameters. It can turn them into an ADO.NET
 * connection string, replace them from a connection string, or write them back as an INI section.
 * Keys starting with ";" survive both of the last two operations.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Collections.Specialized;
	using System.Configuration;
	using System.IO;
	using System.Text;
	using System.Runtime.InteropServices;
	using ZaldeTix.Schema;
	
	/// <summary>
	/// Summary description for ConnectionItem.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F35170C8-E1FB-3069-90FD-5C5EB6490080")]
	public class ConnectionItem : BaseItem
	{
		private string _connectionName;
		private static string DriverNameParam = "DriverName";
		public ConnectionItem(NameValueCollection source, string connName, string driver) : base(source) 
		{
            // Overwrites any DriverName already copied from the source, so the item carries
            // exactly the driver it was built for.
            NameValues[DriverNameParam] = driver;
            _connectionName = connName;
		}

        public string DriverName
        {
            get
            {
                return NameValues[DriverNameParam];
            }
        }

        public string ConnectionName
        {
            get
            {
                return _connectionName;
            }
            set
            {
                _connectionName = value;
            }
        }

		private string getParamString(string name, string value)
		{
			if ((value != null) && (value != ""))
				return name + "=" + value + ";";
			return "";
				
		}
			
		/// <summary>
		/// Create a DbxConnectionString property that we use to set the connect string
		/// when we create a connection to the database.
		/// </summary>
		public ConnectionStringSettings DbxConnectionString
		{
			get
			{
				StringBuilder connstr = new StringBuilder();

				for (int i = 0; i < NameValues.Count; i++)
				{
					// Keys beginning with ";" are commented-out INI entries. They stay in
					// NameValues for WriteSection but are left out of the connection string; for
					// example, Database=x and ;Password=y give "Database=x;".
					if (!NameValues.GetKey(i).StartsWith(";"))
					{
						connstr.Append(NameValues.GetKey(i));
						connstr.Append("=");
						connstr.Append(NameValues[i]);
						connstr.Append(";");
					}
				}
 
				return new ConnectionStringSettings() { ConnectionString = connstr.ToString(), Name = _connectionName, ProviderName = AdoNetConnectionManager.AdoDbxClientProviderName };
			}
		}

		public void SetConnectionString(string connectionString)
		{
			int i;
			// The loop walks backwards so that removing an entry does not shift the positions
			// still to be visited; commented keys survive the reset.
			for (i = NameValues.Count -1; i >=0; i--)
			{
				if (!NameValues.GetKey(i).StartsWith(";"))
				{
					NameValues.Remove(NameValues.GetKey(i));
				}
			}

			string [] attrValues = connectionString.Split(';');
			int index;
			foreach (string s in attrValues)
			{
				if (s != "")
				{
					// The split is on the first "=", so "Params=a=b" stores key Params with value
					// "a=b". Empty pieces, such as the one after a trailing ";", are skipped
					// above.
					index = s.IndexOf('=');
					NameValues[s.Substring(0, index)] = s.Substring(index + 1);
				}
			}
		}

        public void WriteSection( StreamWriter sw )
        {
            //write section header
            sw.WriteLine("[" + _connectionName + "]");

            //write name/value pairs
            for(int i=0; i< NameValues.Count ; ++i) {
                // Every key is written back as a key=value line, including the commented ones.
                sw.WriteLine(NameValues.GetKey(i) + "=" + NameValues[i]);
            }
            //write empty line
            sw.WriteLine("");

        }

	}
}
