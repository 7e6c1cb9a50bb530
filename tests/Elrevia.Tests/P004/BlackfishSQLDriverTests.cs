using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    // The embedded SQL driver: its unit registers it by name; its server is not on this machine.
    public class BlackfishSQLDriverTests
    {
        [Fact]
        public void TheUnitRegistersTheDriverWhoseConnectionStopsAtTheServersSocket()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxBlackfishSQL).TypeHandle);
            TcpListener Free = new TcpListener(IPAddress.Loopback, 0);
            Free.Start();
            int Port = ((IPEndPoint)Free.LocalEndpoint).Port;
            Free.Stop();
            TDBXProperties Properties = new TDBXProperties();
            Properties["DriverName"] = "BlackfishSQL";
            Properties["HostName"] = "localhost";
            Properties["Port"] = Port.ToString();
            TDBXMemoryConnectionFactory Factory = new TDBXMemoryConnectionFactory();
            Factory.Open();
            // an unregistered name would be the driver loader's error; this one reaches the socket
            Assert.Throws<SocketException>(() => Factory.GetConnection(Properties));
        }
    }
}
