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
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxDatasnap).TypeHandle);
            TDBXProperties Properties = new TDBXProperties();
            Properties["DriverName"] = "Datasnap";
            Properties["HostName"] = "localhost";
            Properties["Port"] = Server.Port.ToString();
            Properties["CommunicationProtocol"] = "tcp/ip";
            Properties["DSAuthenticationUser"] = "admin";
            Properties["DSAuthenticationPassword"] = Password;
            if (Filters != null)
                Properties["Filters"] = Filters;
            TDBXMemoryConnectionFactory Factory = new TDBXMemoryConnectionFactory();
            Factory.Open();
            return Factory.GetConnection(Properties);
        }

        static string[] Served(DatasnapServer.DatasnapServer Server, int Count)
        {
            for (int I = 0; I < 50 && Server.Log.Count < Count; I++)
                Thread.Sleep(20);
            lock (Server.Log)
                return Server.Log.ToArray();
        }

        [Fact]
        public void TheDriverConnectsOverThePc1FilterAndAsksForTheDatabaseMetadata()
        {
            using (var Server = new DatasnapServer.DatasnapServer("{\"PC1\":{\"Key\":\"k3y\"}}", "admin", "secret"))
            {
                // The stand-in answers the connect; the metadata query the open sends next is not served.
                TDBXJSonError Error = Assert.Throws<TDBXJSonError>(() => Open(Server, "secret", "{\"PC1\":{\"Key\":\"k3y\"}}"));
                Assert.Equal(TDBXJSonErrorCodes.ProcedureNotFound, Error.JSonErrorCode);
                Assert.Equal(new[] { "connect", "execute", "disconnect 1" }, Served(Server, 3));
            }
        }

        [Fact]
        public void AWrongPasswordGivesTheServersErrorAndNoConnection()
        {
            using (var Server = new DatasnapServer.DatasnapServer(null, "admin", "secret"))
            {
                TDBXJSonError Error = Assert.Throws<TDBXJSonError>(() => Open(Server, "wrong", null));
                Assert.Contains("Authentication failed", Error.Message);
            }
        }
    }
}
