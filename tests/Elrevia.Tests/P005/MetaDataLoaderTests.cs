/*
 * Runs the metadata loader over the ADO.NET provider, once against a live MySQL-compatible server
 * and once over a connection that is never opened. Each test first writes a throwaway
 * configuration that maps the product name MySQL to its metadata writer type, and registers it
 * with the loader. The first test reads the index and column collections of an existing table into
 * typed tables. The second builds typed rows by hand and asks the loader for CREATE TABLE text.
 */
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
        /// <summary>
        /// The configuration is opened as a mapped exe configuration from the temp file rather than
        /// from the program's own config. Its section type is an assembly-qualified name that
        /// System.Configuration loads when the section is read.
        /// </summary>
        private static void RegisterMySqlDialect()
        {
            string Config = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(Config, "<configuration><configSections><section name=\"DialectConfigurationSection\" type=\"ZaldeTix.TDialectConfigurationSection, ZaldeTix.DbxCommonDriver\" /></configSections>"
                + "<DialectConfigurationSection><Dialect ProductName=\"MySQL\" DialectType=\"ZaldeTix.TDBXMySqlMetaDataWriter, 091_ZaldeTix\" /></DialectConfigurationSection></configuration>");
            TMetaDataLoader.RegisterConfiguration(ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Config }, ConfigurationUserLevel.None));
        }

        [Fact]
        public void TheLoaderFetchesACollectionIntoItsTypedTableThroughTheConfiguredDialect()
        {
            // Running the provider unit's static constructor registers the MySQL client provider
            // before any connection is made.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            RegisterMySqlDialect();
            var Connection = (TAdoDbxConnection)TAdoDbxProviderFactory.Instance.CreateConnection();
            // The DBX factory comes from another test class's helper and supplies the
            // MySQLConnection entry named in the connection string.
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
            // Single also asserts that exactly one of the table's index rows is primary.
            TIndexesRow Primary = Indexes.Rows.Cast<TIndexesRow>().Single(Row => Row.IsPrimary);
            Assert.Equal("PRIMARY", Primary.IndexName);
            Assert.True(Primary.IsUnique);
            // The query's positions and sizes are 64-bit integers: the typed table takes them as its
            // own Int32 columns.
            Filters["MetaData"] = "Columns";
            // TableName stays customers from the index request, so only the MetaData filter
            // changes.
            TColumnsTable Columns = Assert.IsType<TColumnsTable>(Loader.GetSchema(Filters));
            Assert.Equal(new[] { "id", "name", "balance" }, Columns.Rows.Cast<TColumnsRow>().Select(Row => Row.ColumnName));
            Assert.Equal(40, ((TColumnsRow)Columns.Rows[1]).Precision);
            Connection.Close();
        }

        [Fact]
        public void TheLoaderWritesATableOfTypedRowsInItsDialect()
        {
            // The table designer's path: a new table's typed rows, written by the loader's writer.
            RegisterMySqlDialect();
            // Product and version are given directly, and the connection passed in is never opened
            // by the test.
            TMetaDataLoader Loader = new TMetaDataLoader("MySQL", "05.00.0000", null, false, TAdoDbxProviderFactory.Instance.CreateConnection());
            TTablesTable Tables = new TTablesTable();
            Tables.Rows.Add(new object[] { null, null, "CUSTOMER", "TABLE" });
            TColumnsTable Columns = new TColumnsTable();
            TColumnsRow Id = Columns.NewColumnsRow();
            Columns.Rows.Add(Id);
            Id.TableName = "CUSTOMER";
            Id.ColumnName = "ID";
            Id.TypeName = "INT";
            // False gives NOT NULL in the output, and the nullable NAME column gets no null
            // clause.
            Id.IsNullable = false;
            Id.Ordinal = 1;
            TColumnsRow Name = Columns.NewColumnsRow();
            Columns.Rows.Add(Name);
            Name.TableName = "CUSTOMER";
            Name.ColumnName = "NAME";
            Name.TypeName = "VARCHAR";
            // Precision 40 becomes the varchar(40) length, while ID sets none and its type shows
            // no length.
            Name.Precision = 40;
            Name.IsNullable = true;
            Name.Ordinal = 2;
            var Sql = new System.Text.StringBuilder();
            Loader.MakeSqlCreate(Sql, Tables.Rows[0], Columns);
            Assert.Equal("CREATE TABLE `CUSTOMER`(\n  `ID` int NOT NULL,\n  `NAME` varchar(40));\n", Sql.ToString());
        }
    }
}
