/*
 * Renders CREATE TABLE statements through the writer registered for MySQL and checks the quoting,
 * type names and character set it writes. CreateTable runs the MySQL metadata unit's class
 * constructor and fills one table row plus one column row per part. It then has the writer produce
 * the statement text.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P091
{
    public class MySqlDdlTests
    {
        static string CreateTable(params TDBXMetaDataColumn[] Parts)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "MySQL");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            // Columns are stored in the order given, with ordinals starting at 1; First makes the
            // table row current again before writing.
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                Columns.ColumnOrdinal = I + 1;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            return Sql.ToString();
        }

        [Fact]
        public void TheRegisteredMySqlWriterQuotesNamesAndWritesItsOwnTypes()
        {
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            // Table and column names are wrapped in backquotes and type names are lower case. The
            // decimal is written with a space after the comma, as decimal(10, 2).
            Assert.Equal("CREATE TABLE `CUSTOMER`(\n  `ID` int NOT NULL,\n  `BALANCE` decimal(10, 2));\n",
                CreateTable(Id, new TDBXDecimalColumn("BALANCE", 10, 2)));
        }

        [Fact]
        public void AUnicodeColumnGetsTheUtf8CharacterSet()
        {
            // Only this column's fragment is checked: a Unicode varchar keeps its length and is
            // given the utf8 character set.
            Assert.Contains("`NAME` varchar(10) CHARACTER SET utf8", CreateTable(new TDBXUnicodeVarCharColumn("NAME", 10)));
        }
    }
}
