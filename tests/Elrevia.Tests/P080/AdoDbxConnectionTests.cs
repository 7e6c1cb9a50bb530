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
        private static TDBXIniFileConnectionFactory DbxFactory()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "p080-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"),
                "[Installed Drivers]\nMySQL=1\n\n[MySQL]\nDriverAssemblyLoader=ZaldeTix.TDBXDynalinkDriverLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\nLibraryName=dbxmys.dll\n");
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"),
                "[MySQLConnection]\nDriverName=MySQL\nHostName=localhost\nDatabase=elrevia\n");
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            return Factory;
        }

        [Fact]
        public void TheFactorysConnectionOpensByConnectionNameUpToTheDriverLoaderAndStaysClosed()
        {
            DbProviderFactory Factory = TAdoDbxProviderFactory.Instance;
            DbConnectionStringBuilder Builder = Factory.CreateConnectionStringBuilder();
            Builder.ConnectionString = "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia";
            Assert.Equal("MySQLConnection", ((TAdoDbxConnectionStringBuilder)Builder).ConnectionName);

            TAdoDbxConnection Connection = (TAdoDbxConnection)Factory.CreateConnection();
            Connection.set_ConnectionFactory(DbxFactory());
            Connection.ConnectionString = Builder.ConnectionString;
            bool Changed = false;
            Connection.StateChange += (Sender, E) => Changed = true;

            // The connection reaches the DBX driver registry's dynalink loader, whose adapter library
            // can't be loaded here.
            TDBXError Error = Assert.Throws<TDBXError>(() => Connection.Open());
            Assert.Equal("SDriverLoadError", Error.Message);
            Assert.Equal(ConnectionState.Closed, Connection.State);
            Assert.Null(Connection.DbxConnection);
            Assert.False(Changed);
        }

        [Fact]
        public void AnUnknownConnectionNameGivesTheFrameworksError()
        {
            TAdoDbxConnection Connection = new TAdoDbxConnection("ConnectionName=NoSuchConnection");
            Connection.set_ConnectionFactory(DbxFactory());
            Assert.Throws<TDBXError>(() => Connection.Open());
            Assert.Equal(ConnectionState.Closed, Connection.State);
        }
    }
}
