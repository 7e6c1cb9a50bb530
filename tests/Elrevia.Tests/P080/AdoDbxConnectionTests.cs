/*
 * Opens ADO.NET DBX connections by connection name through an INI-file connection factory, and
 * checks a successful open, a refused login and an unknown name. DbxFactory writes a drivers file
 * and a connections file into a fresh temporary folder, points a factory at them and opens it.
 * Each test hands a new factory to its connection before calling Open, and the MySQL test class in
 * this folder uses the same helper.
 */
using System.Data;
using System.Data.Common;
using System.IO;
using Elrevia.Delphi;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P080
{
    public class AdoDbxConnectionTests
    {
        internal static TDBXIniFileConnectionFactory DbxFactory()
        {
            // Forces that type's class constructor to run before the factory is opened;
            // RunClassConstructor does nothing if it has already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            // GetRandomFileName gives a new folder on each call, so every factory reads its own
            // pair of files.
            string Dir = Path.Combine(Path.GetTempPath(), "p080-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            // The drivers file installs a single driver, MySQL, with its loader, assembly, library
            // and metadata loader. The connections file defines MySQLConnection with that driver,
            // a host and a database. The user name and password are not in the INI; they come from
            // the connection string.
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"),
                "[Installed Drivers]\nMySQL=1\n\n[MySQL]\nDriverAssemblyLoader=ZaldeTix.TDBXDynalinkDriverLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\nLibraryName=dbxmys.dll\nMetaDataAssemblyLoader=ZaldeTix.TDBXMySqlMetaDataCommandFactory\n");
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"),
                "[MySQLConnection]\nDriverName=MySQL\nHostName=localhost\nDatabase=elrevia\n");
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            return Factory;
        }

        [Fact]
        public void TheFactorysConnectionOpensByConnectionNameThroughTheDbxDriver()
        {
            DbProviderFactory Factory = TAdoDbxProviderFactory.Instance;
            DbConnectionStringBuilder Builder = Factory.CreateConnectionStringBuilder();
            Builder.ConnectionString = "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia";
            // The builder splits the string into keys, and ConnectionName selects the INI section
            // to use.
            Assert.Equal("MySQLConnection", ((TAdoDbxConnectionStringBuilder)Builder).ConnectionName);

            TAdoDbxConnection Connection = (TAdoDbxConnection)Factory.CreateConnection();
            Connection.set_ConnectionFactory(DbxFactory());
            Connection.ConnectionString = Builder.ConnectionString;
            bool Changed = false;
            // Records whether Open raised at least one state change.
            Connection.StateChange += (Sender, E) => Changed = true;

            // The dynalink loader loads the adapter's stand-in, which connects to MariaDB.
            Connection.Open();
            Assert.Equal(ConnectionState.Open, Connection.State);
            Assert.NotNull(Connection.DbxConnection);
            Assert.True(Changed);
            Connection.Close();
            Assert.Equal(ConnectionState.Closed, Connection.State);
        }

        [Fact]
        public void AWrongPasswordGivesTheFrameworksErrorAndTheConnectionStaysClosed()
        {
            TAdoDbxConnection Connection = new TAdoDbxConnection("ConnectionName=MySQLConnection;User_Name=elrevia;Password=wrong");
            Connection.set_ConnectionFactory(DbxFactory());
            // The failed login must surface as the framework's TDBXError with the ConnectionFailed
            // code and the server's "Access denied" text, and the state must stay Closed.
            TDBXError Error = Assert.Throws<TDBXError>(() => Connection.Open());
            Assert.Equal(TDBXErrorCodes.ConnectionFailed, Error.ErrorCode);
            Assert.Contains("Access denied", Error.Message);
            Assert.Equal(ConnectionState.Closed, Connection.State);
        }

        [Fact]
        public void AnUnknownConnectionNameGivesTheFrameworksError()
        {
            TAdoDbxConnection Connection = new TAdoDbxConnection("ConnectionName=NoSuchConnection");
            Connection.set_ConnectionFactory(DbxFactory());
            // The connections file has no section of this name.
            Assert.Throws<TDBXError>(() => Connection.Open());
            Assert.Equal(ConnectionState.Closed, Connection.State);
        }
    }
}
