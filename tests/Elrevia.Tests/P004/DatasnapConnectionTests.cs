/*
 * Opens connections through the remote client driver against an in-process DatasnapServer and
 * checks both the connections and the log of requests the server records. Open fills the driver
 * properties, including optional transport filters, and takes a connection from a memory
 * connection factory. Served waits for the log to reach an expected length, then copies it. Each
 * test disposes its server through using.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    // A connection on the "Datasnap" client driver against the remote data server's stand-in.
    public class DatasnapConnectionTests
    {
        static TDBXConnection Open(DatasnapServer.DatasnapServer Server, string Password, string Filters)
        {
            // The driver unit's class constructor is forced before anything else, so whatever it
            // registers is in place when the factory builds the connection.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxDatasnap).TypeHandle);
            TDBXProperties Properties = new TDBXProperties();
            Properties["DriverName"] = "Datasnap";
            Properties["HostName"] = "localhost";
            Properties["Port"] = Server.Port.ToString();
            Properties["CommunicationProtocol"] = "tcp/ip";
            Properties["DSAuthenticationUser"] = "admin";
            Properties["DSAuthenticationPassword"] = Password;
            // When Filters is null, the property is left out altogether rather than set empty.
            if (Filters != null)
                Properties["Filters"] = Filters;
            TDBXMemoryConnectionFactory Factory = new TDBXMemoryConnectionFactory();
            Factory.Open();
            return Factory.GetConnection(Properties);
        }

        static string[] Served(DatasnapServer.DatasnapServer Server, int Count)
        {
            // Polls at most 50 times, 20 ms apart, so about one second, because the server may
            // still be recording after the client returns. If Count is never reached, the log is
            // returned as it stands and the assertion shows what did arrive.
            for (int I = 0; I < 50 && Server.Log.Count < Count; I++)
                Thread.Sleep(20);
            lock (Server.Log)
                return Server.Log.ToArray();
        }

        [Fact]
        public void TheDriverConnectsOverThePc1FilterAndEndsTwoTransactions()
        {
            // The server and the client get the same PC1 filter settings and the same user and
            // password.
            using (var Server = new DatasnapServer.DatasnapServer("{\"PC1\":{\"Key\":\"k3y\"}}", "admin", "secret"))
            {
                TDBXConnection Connection = Open(Server, "secret", "{\"PC1\":{\"Key\":\"k3y\"}}");
                Assert.Equal("TDBXClientConnection", Connection.GetType().Name);
                Assert.Equal(DatasnapServer.DatasnapServer.ProductName, Connection.ProductName);
                Assert.Equal("\"", Connection.DatabaseMetaData.QuoteChar);
                Assert.True(Connection.DatabaseMetaData.SupportsTransactions);
                TDBXTransaction Transaction = Connection.BeginTransaction();
                Connection.CommitFreeAndNil(ref Transaction);
                Transaction = Connection.BeginTransaction();
                Connection.RollbackFreeAndNil(ref Transaction);
                Connection.Close();
                // After connect comes each transaction as "txbegin 0" and an end whose flag is
                // true for the commit and false for the rollback, then the closing disconnect.
                Assert.Equal(new[] { "connect", "execute", "txbegin 0", "txend true", "txbegin 0", "txend false", "disconnect 1" }, Served(Server, 7));
            }
        }

        [Fact]
        public void AWrongPasswordGivesTheServersErrorAndNoConnection()
        {
            using (var Server = new DatasnapServer.DatasnapServer(null, "admin", "secret"))
            {
                // Open itself throws the JSON error carrying the server's message, so no
                // connection is handed back.
                TDBXJSonError Error = Assert.Throws<TDBXJSonError>(() => Open(Server, "wrong", null));
                Assert.Contains("Authentication failed", Error.Message);
            }
        }

        [Fact]
        public void TheAdoNetProviderOpensOnAConnectionStringAndCommits()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxDatasnapClientProvider).TypeHandle);
            using (var Server = new DatasnapServer.DatasnapServer(null, "admin", "secret"))
            {
                TDBXMemoryConnectionFactory DbxFactory = new TDBXMemoryConnectionFactory();
                DbxFactory.Open();
                var Connection = (TAdoDbxConnection)TAdoDbxDatasnapProviderFactory.Instance.CreateConnection();
                // The memory connection factory is set on the ADO.NET connection by hand before
                // Open. The connection string carries the same host, port, protocol and
                // credentials that Open puts into properties.
                Connection.set_ConnectionFactory(DbxFactory);
                Connection.ConnectionString = "HostName=localhost;Port=" + Server.Port + ";CommunicationProtocol=tcp/ip;DSAuthenticationUser=admin;DSAuthenticationPassword=secret";
                Connection.Open();
                Assert.Equal(System.Data.ConnectionState.Open, Connection.State);
                Connection.BeginTransaction().Commit();
                Connection.Close();
                // One commit gives one begin and one true end between connect and disconnect, five
                // entries in all.
                Assert.Equal(new[] { "connect", "execute", "txbegin 0", "txend true", "disconnect 1" }, Served(Server, 5));
            }
        }
    }
}
