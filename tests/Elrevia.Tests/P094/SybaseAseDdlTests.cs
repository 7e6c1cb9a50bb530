/*
 * Has the writer registered for "Sybase SQL Server" render CREATE TABLE for a one-row table
 * storage and a two-row column storage, and compares the exact SQL text. Each column is copied
 * into the column storage as its own posted row, with a 1-based ordinal.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P094
{
    public class SybaseAseDdlTests
    {
        [Fact]
        public void TheRegisteredAseWriterQuotesIdentifiersAndWritesAUnicodeVarCharAsUniVarChar()
        {
            // Forces the static constructor of DBXSybaseASEMetaData to run, so whatever it sets up
            // is done before CreateWriter looks up the dialect name.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Sybase SQL Server");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            TDBXMetaDataColumn[] Parts = { Id, new TDBXUnicodeVarCharColumn("NOTE", 20) };
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                // Ordinals start at 1, so ID is column 1 and NOTE column 2, the order the expected
                // SQL lists them in.
                Columns.ColumnOrdinal = I + 1;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            // Moves the table storage onto its only row, so MakeSqlCreate reads the CUSTOMER name
            // from it.
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            // ID was made non-nullable and gets NOT NULL; the Unicode varchar of length 20 comes
            // out as univarchar(20), after a SET QUOTED_IDENTIFIER ON line.
            Assert.Equal("SET QUOTED_IDENTIFIER ON;\nCREATE TABLE CUSTOMER(\n  ID int NOT NULL,\n  NOTE univarchar(20));\n", Sql.ToString());
        }
    }
}
