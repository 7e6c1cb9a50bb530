/*
 * Creates a metadata writer by dialect name after forcing the driver unit's static initialisation.
 * It fills table and column storage for one table with three columns and checks the CREATE TABLE
 * text the writer produces.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P046
{
    public class InterbaseDdlTests
    {
        [Fact]
        public void TheDriverUnitRegistersTheInterbaseWriterWhichWritesItsOwnTypes()
        {
            // The driver unit starts the metadata unit, which registers the writer by its dialect.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxInterbase).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Interbase");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            // Each row is begun with Insert, filled, and committed with Post, in that order.
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXMetaDataColumn[] Parts = { new TDBXInt32Column("ID"), new TDBXDecimalColumn("BALANCE", 10, 2), new TDBXUnicodeVarCharColumn("NOTE", 20) };
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                // Ordinals start at 1 and fix the order of the columns in the statement.
                Columns.ColumnOrdinal = I + 1;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            // First moves back to the table's single row, so the writer reads CUSTOMER.
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            // Columns are on separate lines, indented by two spaces. The decimal keeps its
            // precision and scale, and the Unicode varchar gets a character set clause.
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID INTEGER,\n  BALANCE DECIMAL(10, 2),\n  NOTE VARCHAR(20) CHARACTER SET UNICODE_FSS);\n", Sql.ToString());
        }
    }
}
