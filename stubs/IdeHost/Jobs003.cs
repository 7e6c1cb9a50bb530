// Stands in for the native IDE core's use of the data hub (003): a DataHub over a DataSync's provider
// filled and a change resolved back through BdpResolver, over an ODBC adapter (the BDP drivers are native).
using System;
using System.Data;
using System.Data.Odbc;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Remoting;

namespace IdeHost
{
    public static class Jobs003
    {
        /// <summary>
        /// "odbc connection string" "select ..." table [column=value ...]: a DataHub whose data
        /// port is a DataSync with one provider over an ODBC adapter fills its DataSet when made
        /// active and lists the table; with values, adds a row of them, applies the change (the
        /// sync saves it through its resolver), fills again and lists the table.
        /// </summary>
        public static int Sync(string[] args)
        {
            OdbcConnection Connection = new OdbcConnection(args[0]);
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider(args[2], args[2], new OdbcDataAdapter(args[1], Connection)));
            DataHub Hub = new DataHub();
            Hub.DataPort = Sync;
            Hub.DataSet = new DataSet();
            Hub.Active = true;
            Print(Hub.DataSet.Tables[args[2]]);
            if (args.Length == 3)
                return 0;
            DataRow Row = Hub.DataSet.Tables[args[2]].NewRow();
            for (int I = 3; I < args.Length; I++)
            {
                int P = args[I].IndexOf('=');
                Row[args[I].Substring(0, P)] = args[I].Substring(P + 1);
            }
            Hub.DataSet.Tables[args[2]].Rows.Add(Row);
            Hub.ApplyChanges();
            Console.WriteLine("saved");
            Hub.Active = true;
            Print(Hub.DataSet.Tables[args[2]]);
            return 0;
        }

        /// <summary>
        /// "odbc connection string" "select ..." table port: a RemoteServer serves a DataSync with
        /// one provider over .NET remoting on loopback TCP; a RemoteConnection connects to it,
        /// lists the server's providers and fills a DataSet from the remote DataSync.
        /// </summary>
        public static int Remote(string[] args)
        {
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider(args[2], args[2], new OdbcDataAdapter(args[1], new OdbcConnection(args[0]))));
            RemoteServer Server = new RemoteServer();
            Server.DataSync = Sync;
            Server.ChannelType = ChannelType.Tcp;
            Server.Port = int.Parse(args[3]);
            Server.URI = "DataSync";
            Server.Start();
            Console.WriteLine("serving {0} on port {1}", Server.URI, Server.Port);
            try
            {
                RemoteConnection Connection = new RemoteConnection();
                Connection.ChannelType = ChannelType.Tcp;
                Connection.Host = "localhost";
                Connection.Port = Server.Port;
                Connection.URI = Server.URI;
                Connection.ProviderType = "ZaldeTix.Provider.DataSync";
                Console.WriteLine("connected to {0}; providers: {1}", Connection.URL, string.Join(", ", Connection.GetProviders()));
                Print(Connection.GetData().Tables[args[2]]);
            }
            finally
            {
                Server.Stop();
            }
            return 0;
        }

        private static void Print(DataTable Table)
        {
            Console.WriteLine("{0}: {1} rows", Table.TableName, Table.Rows.Count);
            foreach (DataRow Row in Table.Rows)
                Console.WriteLine("  " + string.Join(" | ", Array.ConvertAll(Row.ItemArray, Convert.ToString)));
        }
    }
}
