/*
 * Builds CREATE TABLE text with the Db2 metadata writer from column descriptions copied into typed
 * storages. Db2Writer runs the Db2 unit's static constructor so the writer factory knows the
 * dialect, then gives the writer a provider context. CreateTable fills a one-row tables storage
 * and a columns storage, then moves the tables storage back to its row before MakeSqlCreate reads
 * it.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P007
{
    public class DdlTests
    {
        static TDBXMetaDataWriter Db2Writer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDb2MetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Db2");
            Writer.Context = new TADOProviderContext();
            return Writer;
        }

        static string CreateTable(TDBXMetaDataWriter Writer, params TDBXMetaDataColumn[] Parts)
        {
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                // Ordinals run backwards: with three parts the first gets 3 and the last 1.
                // BALANCE, NAME, ID are stored in that order, and the ID, NAME, BALANCE output
                // shows the writer orders columns by ordinal.
                Columns.ColumnOrdinal = Parts.Length - I;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            // MakeSqlCreate reads the current table row, so the storage is moved back to its only
            // row first.
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            return Sql.ToString();
        }

        [Fact]
        public void TheDb2WriterPicksItsTypesAndWritesTheColumnsInOrdinalOrder()
        {
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            string Sql = CreateTable(Db2Writer(), new TDBXDecimalColumn("BALANCE", 10, 2), new TDBXAnsiVarCharColumn("NAME", 40), Id);
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID INTEGER NOT NULL,\n  NAME VARCHAR(40),\n  BALANCE DECIMAL(10, 2));\n", Sql);
        }

        [Fact]
        public void AUnicodeColumnTheDialectCannotHoldIsTheWritersError()
        {
            Assert.Throws<TDBXMetaDataError>(() => CreateTable(Db2Writer(), new TDBXUnicodeVarCharColumn("NAME", 10)));
        }
    }
}
