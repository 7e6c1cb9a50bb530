/*
 * Renders a two-column CREATE TABLE with the writer registered as "Adaptive Server Anywhere",
 * available once the Sybase ASA metadata unit's class constructor has run. It fills table and
 * column storages row by row and compares the exact SQL.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P093
{
    public class SybaseAsaDdlTests
    {
        [Fact]
        public void TheRegisteredAsaWriterSpellsOutBothNullableAndNotNull()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Adaptive Server Anywhere");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            // Only the id is marked not nullable; the note column keeps its default.
            Id.Nullable = false;
            TDBXMetaDataColumn[] Parts = { Id, new TDBXUnicodeVarCharColumn("NOTE", 20) };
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
            // Unlike the other dialects checked in these tests, a nullable column is written with
            // an explicit NULL. The id gets NOT NULL, the nvarchar(20) note gets NULL, and type
            // names are lower case.
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID integer NOT NULL,\n  NOTE nvarchar(20) NULL);\n", Sql.ToString());
        }
    }
}
