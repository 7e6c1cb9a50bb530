/*
 * Builds a one-table, two-column description in table storages and has the writer registered for
 * Firebird render it as CREATE TABLE, then checks the exact SQL. The Firebird metadata unit's
 * class constructor is run first so that CreateWriter can find a writer by that name.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P089
{
    public class FirebirdDdlTests
    {
        [Fact]
        public void TheRegisteredFirebirdWriterGivesAUnicodeColumnItsCharacterSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXFirebirdMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Firebird");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            // The table gets a single row, inserted, named and posted; First makes it current
            // again before the writer runs.
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXMetaDataColumn[] Parts = { new TDBXInt32Column("ID"), new TDBXUnicodeVarCharColumn("NOTE", 20) };
            // Each column copies its definition into a new row of the column storage, with a
            // 1-based ordinal in array order.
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
            // The integer column keeps its default nullability and gets no NOT NULL. The Unicode
            // varchar keeps its length of 20 and gains the UNICODE_FSS character set.
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID INTEGER,\n  NOTE VARCHAR(20) CHARACTER SET UNICODE_FSS);\n", Sql.ToString());
        }
    }
}
