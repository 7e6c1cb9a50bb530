/*
 * Runs the ADO metadata provider against a live MySQL-compatible server, and runs the IDE host's
 * metadata job as a separate process. The first test registers a throwaway dialect configuration
 * and opens a connection through a DBX factory from another test class. It then creates a randomly
 * named table and its primary key through the provider, reads columns and indexes back, and drops
 * the table. The second starts the job under mono with a table definition on its command line and
 * reads the columns it prints.
 */
using System.Configuration;
using System.IO;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P007
{
    /// <summary>The ADO metadata provider on the ADO.NET provider over the MySQL driver, against MariaDB.</summary>
    public class MetaDataProviderTests
    {
        [Fact]
        public void TheProviderCreatesATableThroughItsDialectsWriterReadsItBackAndDropsIt()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            string Config = Path.Combine(Path.GetTempPath(), "p007-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(Config, "<configuration><configSections><section name=\"DialectConfigurationSection\" type=\"ZaldeTix.TDialectConfigurationSection, ZaldeTix.DbxCommonDriver\" /></configSections>"
                + "<DialectConfigurationSection><Dialect ProductName=\"MySQL\" DialectType=\"ZaldeTix.TDBXMySqlMetaDataWriter, 091_ZaldeTix\" /></DialectConfigurationSection></configuration>");
            // Maps product MySQL to the MySQL writer, read from the mapped temp file rather than
            // from the program's configuration.
            TAdoMetaDataProvider.RegisterConfiguration(ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Config }, ConfigurationUserLevel.None));
            var Connection = (TAdoDbxConnection)TAdoDbxProviderFactory.Instance.CreateConnection();
            Connection.set_ConnectionFactory(Elrevia.Tests.P080.AdoDbxConnectionTests.DbxFactory());
            Connection.ConnectionString = "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia";
            Connection.Open();
            // GetRandomFileName contains a dot, which is removed to leave a plain identifier. The
            // random part keeps runs from colliding on the shared server.
            string Name = "P007_" + Path.GetRandomFileName().Replace(".", "");
            var Provider = new TAdoMetaDataProvider(Connection);
            Assert.Equal("MySQL", Provider.DatabaseProduct);

            var Table = new TDBXMetaDataTable();
            Table.TableName = Name;
            var Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            Table.AddColumn(Id);
            Table.AddColumn(new TDBXAnsiVarCharColumn("NAME", 40));
            Provider.CreateTable(Table);
            // The key is added once the table exists, as an index that names the table and the ID
            // column.
            Provider.CreatePrimaryKey(new TDBXMetaDataIndex(Name, "PK_" + Name, "ID"));
            try
            {
                // A collection is requested by its name followed by the table name, and read with
                // Next from before its first row.
                var Columns = (TDBXColumnsTableStorage)Provider.GetCollection("GetColumns " + Name);
                Assert.True(Columns.Next());
                Assert.Equal("ID", Columns.ColumnName);
                Assert.False(Columns.Nullable);
                Assert.True(Columns.Next());
                Assert.Equal("varchar", Columns.TypeName);
                // NAME comes back as varchar with precision 40, the length given to its column
                // description.
                Assert.Equal(40, Columns.Precision);
                Assert.False(Columns.Next());
                Columns.Close();
                var Indexes = (TDBXIndexesTableStorage)Provider.GetCollection("GetIndexes " + Name);
                Assert.True(Indexes.Next());
                Assert.True(Indexes.Primary);
                Indexes.Close();
            }
            finally
            {
                // Exactly one table of that name: it is dropped; none is left to drop again.
                Assert.True(Provider.DropTable(Name));
                // DropTable reports whether a table was dropped, so a second call on the same name
                // gives false.
                Assert.False(Provider.DropTable(Name));
                Connection.Close();
            }
        }

        [Fact]
        public void TheProviderJobShowsNoPrecisionOrScaleADateLacks()
        {
            // Five levels above the test's output directory is taken as the repository root,
            // holding the IdeHost build and examples/dbx.
            string Root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string Name = "P007_" + Path.GetRandomFileName().Replace(".", "");
            // Each column argument is NAME:type, followed by precision and scale where given; SEEN
            // gives neither.
            var Job = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(Root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe")
                + "\" dbx-metadata-provider \"" + Path.Combine(Root, "examples/dbx") + "\" ConnectionName=MySQLConnection " + Name + " AMOUNT:decimal:7:2 SEEN:date") { UseShellExecute = false, RedirectStandardOutput = true });
            string Output = Job.StandardOutput.ReadToEnd();
            // Standard output is read to the end before waiting, so a full pipe cannot stall the
            // child process.
            Job.WaitForExit();
            Assert.Contains("column: AMOUNT decimal precision=7 scale=2 nullable=True", Output);
            Assert.Contains("column: SEEN date precision= scale= nullable=True", Output);
        }
    }
}
