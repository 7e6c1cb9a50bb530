using System.IO;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P091
{
    public class MySqlDriverTests
    {
        [Fact]
        public void TheRegisteredMySqlDriverClassOpensAConnectionUpToItsNativeLibrarysLoad()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
            string Dir = Path.Combine(Path.GetTempPath(), "p091-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            // No loader is named: the driver comes from the class registered under "MySQL".
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"), "[Installed Drivers]\nMySQL=1\n\n[MySQL]\nLibraryName=dbxmys.dll\n");
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"), "[Test]\nDriverName=MySQL\nHostName=localhost\n");
            try
            {
                TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
                Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
                Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
                Factory.Open();

                TDBXError Error = Assert.Throws<TDBXError>(() => Factory.GetConnection("Test", "", ""));
                Assert.Equal("SDriverLoadError", Error.Message);
                Assert.Contains("TDBXDynalinkDriverManaged.CreateConnection", Error.StackTrace);
            }
            finally
            {
                // The registration lasts for the process: other tests' drivers files don't describe MySQL.
                TDBXDriverRegistry.UnregisterDriverClass("MySQL");
            }
        }
    }
}
