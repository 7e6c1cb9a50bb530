using System.Configuration;
using System.IO;
using System.Linq;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    /// <summary>The metadata loader on the ADO.NET provider over the MySQL driver, against MariaDB.</summary>
    public class MetaDataLoaderTests
    {
        [Fact]
        public void TheLoaderFetchesACollectionIntoItsTypedTableThroughTheConfiguredDialect()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            string Config = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(Config, "<configuration><configSections><section name=\"DialectConfigurationSection\" type=\"ZaldeTix.TDialectConfigurationSection, ZaldeTix.DbxCommonDriver\" /></configSections>"
                + "<DialectConfigurationSection><Dialect ProductName=\"MySQL\" DialectType=\"ZaldeTix.TDBXMySqlMetaDataWriter, 091_ZaldeTix\" /></DialectConfigurationSection></configuration>");
            TMetaDataLoader.RegisterConfiguration(ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Config }, ConfigurationUserLevel.None));
            var Connection = (TAdoDbxConnection)TAdoDbxProviderFactory.Instance.CreateConnection();
            Connection.set_ConnectionFactory(Elrevia.Tests.P080.AdoDbxConnectionTests.DbxFactory());
            Connection.ConnectionString = "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia";
            Connection.Open();

            // The product and its version come from the connection; the version picks the
            // reader's MySQL 5 queries.
            TMetaDataLoader Loader = new TMetaDataLoader(Connection);
            Assert.Equal("MySQL", Loader.DatabaseProduct);
            TDBXFilterProps Filters = new TDBXFilterProps();
            Filters["MetaData"] = "Indexes";
            Filters["TableName"] = "customers";
            TIndexesTable Indexes = Assert.IsType<TIndexesTable>(Loader.GetSchema(Filters));
            TIndexesRow Primary = Indexes.Rows.Cast<TIndexesRow>().Single(Row => Row.IsPrimary);
            Assert.Equal("PRIMARY", Primary.IndexName);
            Assert.True(Primary.IsUnique);
            Connection.Close();
        }
    }
}
