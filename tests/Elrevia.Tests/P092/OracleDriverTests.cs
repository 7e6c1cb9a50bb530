/*
 * Checks how far an Oracle connection gets without the native library being loadable. Both the INI
 * factory and the Oracle provider factory's connection fail while loading dbxora.dll. A driver
 * class that no drivers file describes is left out of the factory's names. OpenFactory runs the
 * Oracle unit's class constructor, writes both INI texts to a new temp folder and opens the
 * factory on them. Every test unregisters "Oracle" in finally so the class does not stay
 * registered for later tests.
 */
using System.IO;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P092
{
    public class OracleDriverTests
    {
        /// <summary>
        /// Callers pass the whole INI texts. Both files are written before Open, which reads them.
        /// </summary>
        static TDBXIniFileConnectionFactory OpenFactory(string Drivers, string Connections)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxOracle).TypeHandle);
            string Dir = Path.Combine(Path.GetTempPath(), "p092-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"), Drivers);
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"), Connections);
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            return Factory;
        }

        [Fact]
        public void TheRegisteredOracleDriverClassOpensAConnectionUpToItsNativeLibrarysLoad()
        {
            try
            {
                TDBXIniFileConnectionFactory Factory = OpenFactory("[Installed Drivers]\nOracle=1\n\n[Oracle]\nLibraryName=dbxora.dll\n", "[Test]\nDriverName=Oracle\nDatabase=orcl\n");
                // Empty user name and password are enough, since the failure comes while the
                // driver starts. The error is DriverInitFailed and its message names the library.
                TDBXError Error = Assert.Throws<TDBXError>(() => Factory.GetConnection("Test", "", ""));
                Assert.Equal(TDBXErrorCodes.DriverInitFailed, Error.ErrorCode);
                Assert.Contains("dbxora.dll", Error.Message);
            }
            finally
            {
                TDBXDriverRegistry.UnregisterDriverClass("Oracle");
            }
        }

        [Fact]
        public void TheOracleProviderFactorysConnectionOpensOnTheOracleDriverUpToItsLibrary()
        {
            try
            {
                // The provider factory's shared Instance creates the Oracle-specific connection
                // type.
                TAdoDbxConnection Connection = (TAdoDbxConnection)TAdoDbxOracleProviderFactory.Instance.CreateConnection();
                Assert.IsType<TAdoDbxOracleConnection>(Connection);
                // The factory is set through the property setter method. The connection string
                // names only the database, not a connection or driver.
                Connection.set_ConnectionFactory(OpenFactory("[Installed Drivers]\nOracle=1\n\n[Oracle]\nLibraryName=dbxora.dll\n", "[Test]\nDriverName=Oracle\n"));
                Connection.ConnectionString = "Database=orcl";
                // No connection or driver name: the provider factory's driver, "Oracle", is opened.
                TDBXError Error = Assert.Throws<TDBXError>(() => Connection.Open());
                // The Open failure again names dbxora.dll, which shows the Oracle driver was the
                // one opened.
                Assert.Contains("dbxora.dll", Error.Message);
            }
            finally
            {
                TDBXDriverRegistry.UnregisterDriverClass("Oracle");
            }
        }

        [Fact]
        public void ARegisteredDriverThatNoDriversFileDescribesIsLeftOutOfTheFactorysDrivers()
        {
            try
            {
                // The drivers file describes only MySQL, although OpenFactory has run the Oracle
                // unit's class constructor.
                TDBXIniFileConnectionFactory Factory = OpenFactory("[Installed Drivers]\nMySQL=1\n\n[MySQL]\nLibraryName=dbxmys.dll\n", "[Test]\nDriverName=MySQL\n");
                Elrevia.Vcl.Classes.TStringList Names = new Elrevia.Vcl.Classes.TStringList();
                Factory.GetDriverNames(Names);
                // IndexOf gives -1 for a missing name, so Oracle is absent from the list while
                // MySQL, which the file describes, is present.
                Assert.Equal(-1, Names.IndexOf("Oracle"));
                Assert.NotEqual(-1, Names.IndexOf("MySQL"));
            }
            finally
            {
                // Unregistering still runs here because OpenFactory ran the Oracle class
                // constructor, even though this test opens no Oracle connection.
                TDBXDriverRegistry.UnregisterDriverClass("Oracle");
            }
        }
    }
}
