// Stands in for the remote data client's connection (004), which hands each message through its
// transport filters before the socket and back after it: here the bytes go through each registered
// filter on a client and a server side, without the socket.
using System;
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using DatasnapServer;

namespace IdeHost
{
    internal static class Jobs004
    {
        /// <summary>
        /// text [key]: starts the DBXTransport unit (which registers its filters), then for each
        /// registered filter id: a client filter and a server filter made by the factory, the
        /// server told the client's parameters as its confederate ones (the key and the control
        /// code it checks), the text's bytes through the client's ProcessInput and back through
        /// the server's ProcessOutput.
        /// </summary>
        public static int Filter(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
            int Result = 0;
            foreach (string Id in TTransportFilterFactory.RegisteredFiltersId())
            {
                TTransportFilter Client = TTransportFilterFactory.CreateFilter(Id);
                TTransportFilter Server = TTransportFilterFactory.CreateFilter(Id);
                Server.ServerInstance = true;
                if (args.Length > 1)
                    Client.SetParameterValue("Key", args[1]);
                foreach (string Name in Client.Parameters)
                {
                    bool Accepted = Server.SetConfederateParameter(Name, Client.GetParameterValue(Name));
                    Console.WriteLine("{0}: {1} = {2}{3}", Id, Name, Client.GetParameterValue(Name), Accepted ? "" : " (refused)");
                    if (!Accepted)
                        Result = 1;
                }
                byte[] Data = Encoding.UTF8.GetBytes(args[0]);
                byte[] Sent = Client.ProcessInput((byte[])Data.Clone());
                Console.WriteLine("{0}: sent {1}", Id, TTransportFilter.Encode(Sent, 0, -1));
                byte[] Received = Server.ProcessOutput(Sent);
                string Text = Encoding.UTF8.GetString(Received);
                Console.WriteLine("{0}: received \"{1}\"{2}", Id, Text, Text == args[0] ? "" : " (differs)");
                if (Text != args[0])
                    Result = 1;
            }
            return Result;
        }

        /// <summary>
        /// [user password [key]]: the remote data server stands in on this machine
        /// (stubs/DatasnapServer, which admits the user "admin" with the password "secret" and, with
        /// a key, filters with PC1). The DbxDatasnap unit registers the "Datasnap" driver; a memory
        /// connection factory opens a connection on its properties (driver name, this machine's
        /// host name and the server's port, the tcp/ip protocol, the user and password, the
        /// Filters), which the client driver opens over its filter socket channel with the connect
        /// message; then a transaction committed, one rolled back, and the connection closed.
        /// </summary>
        public static int Datasnap(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxDatasnap).TypeHandle);
            string Filters = args.Length > 2 ? "{\"PC1\":{\"Key\":\"" + args[2] + "\"}}" : null;
            using (DatasnapServer.DatasnapServer Server = new DatasnapServer.DatasnapServer(Filters, "admin", "secret"))
            {
                TDBXProperties Properties = new TDBXProperties();
                Properties["DriverName"] = "Datasnap";
                Properties["HostName"] = "localhost";
                Properties["Port"] = Server.Port.ToString();
                Properties["CommunicationProtocol"] = "tcp/ip";
                Properties["DSAuthenticationUser"] = args.Length > 0 ? args[0] : "admin";
                Properties["DSAuthenticationPassword"] = args.Length > 1 ? args[1] : "secret";
                if (Filters != null)
                    Properties["Filters"] = Filters;
                int Result = 0;
                try
                {
                    TDBXMemoryConnectionFactory Factory = new TDBXMemoryConnectionFactory();
                    Factory.Open();
                    TDBXConnection Connection = Factory.GetConnection(Properties);
                    Console.WriteLine("open: {0}, product {1}", Connection.GetType().Name, Connection.ProductName);
                    Console.WriteLine("metadata: quote {0}, transactions {1}, nested {2}", Connection.DatabaseMetaData.QuoteChar, Connection.DatabaseMetaData.SupportsTransactions, Connection.DatabaseMetaData.SupportsNestedTransactions);
                    TDBXTransaction Transaction = Connection.BeginTransaction();
                    Connection.CommitFreeAndNil(ref Transaction);
                    Console.WriteLine("committed");
                    Transaction = Connection.BeginTransaction();
                    Connection.RollbackFreeAndNil(ref Transaction);
                    Console.WriteLine("rolled back");
                    Connection.Close();
                    Connection.Free();
                }
                catch (TDBXError E)
                {
                    Console.WriteLine("{0} {1}: {2}", E.GetType().Name, E.ErrorCode, E.Message);
                    Result = 1;
                }
                System.Threading.Thread.Sleep(200);
                lock (Server.Log)
                    foreach (string Line in Server.Log)
                        Console.WriteLine("server: {0}", Line);
                return Result;
            }
        }

        /// <summary>
        /// [user password]: the ADO.NET provider over the "Datasnap" driver against the remote data
        /// server's stand-in: the provider factory's connection, on a connection string naming this
        /// machine and the stand-in's port, opened (the client driver's connect and metadata), a
        /// transaction committed and one rolled back, and closed.
        /// </summary>
        public static int Ado(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxDatasnapClientProvider).TypeHandle);
            using (DatasnapServer.DatasnapServer Server = new DatasnapServer.DatasnapServer(null, "admin", "secret"))
            {
                int Result = 0;
                try
                {
                    TDBXMemoryConnectionFactory DbxFactory = new TDBXMemoryConnectionFactory();
                    DbxFactory.Open();
                    TAdoDbxConnection Connection = (TAdoDbxConnection)TAdoDbxDatasnapProviderFactory.Instance.CreateConnection();
                    Connection.set_ConnectionFactory(DbxFactory);
                    Connection.ConnectionString = "HostName=localhost;Port=" + Server.Port + ";CommunicationProtocol=tcp/ip;DSAuthenticationUser="
                        + (args.Length > 0 ? args[0] : "admin") + ";DSAuthenticationPassword=" + (args.Length > 1 ? args[1] : "secret");
                    Connection.Open();
                    Console.WriteLine("open: {0} {1}", Connection.GetType().Name, Connection.State);
                    System.Data.Common.DbTransaction Transaction = Connection.BeginTransaction();
                    Transaction.Commit();
                    Console.WriteLine("committed");
                    Transaction = Connection.BeginTransaction();
                    Transaction.Rollback();
                    Console.WriteLine("rolled back");
                    Connection.Close();
                    Console.WriteLine("closed: {0}", Connection.State);
                }
                catch (TDBXError E)
                {
                    Console.WriteLine("{0} {1}: {2}", E.GetType().Name, E.ErrorCode, E.Message);
                    Result = 1;
                }
                System.Threading.Thread.Sleep(200);
                lock (Server.Log)
                    foreach (string Line in Server.Log)
                        Console.WriteLine("server: {0}", Line);
                return Result;
            }
        }
    }
}
