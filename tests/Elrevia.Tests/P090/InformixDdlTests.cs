/*
 * Tests check the SQL written by the writer that the factory returns for "Informix Dynamic
 * Server", and how the Informix reader parses procedure text. Each writer test runs the Informix
 * metadata unit's static constructor first, because the factory lookup depends on it. Non-public
 * writer and reader methods are reached through reflection, so a change to their names or
 * parameter types breaks these tests at run time rather than at compile time.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P090
{
    public class InformixDdlTests
    {
        [Fact]
        public void TheRegisteredInformixWriterWritesADecimalAsMoney()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Informix Dynamic Server");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            // The decimal with precision 10 and scale 2 must come out as MONEY(10,2), and setting
            // Nullable to false on ID must add NOT NULL.
            TDBXMetaDataColumn[] Parts = { Id, new TDBXDecimalColumn("BALANCE", 10, 2) };
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                // Ordinals start at 1, so I = 0 gives ID ordinal 1 and BALANCE ordinal 2, the
                // order the expected SQL lists them in.
                Columns.ColumnOrdinal = I + 1;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            // The cursor is moved back to the single inserted row before MakeSqlCreate reads from
            // the table storage.
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID INTEGER NOT NULL,\n  BALANCE MONEY(10,2));\n", Sql.ToString());
        }

        [Fact]
        public void ARenameOfATableInASchemaNamesTheNewTableAlone()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Informix Dynamic Server");
            StringBuilder Sql = new StringBuilder();
            // The five-parameter overload is picked by its signature. Only the old name is
            // qualified with the schema "informix", and the new name stays bare.
            typeof(TDBXBaseMetaDataWriter).GetMethod("MakeSqlTableRename", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(StringBuilder), typeof(string), typeof(string), typeof(string), typeof(string) }, null)
                .Invoke(Writer, new object[] { Sql, null, "informix", "TEMP_CUSTOMER", "CUSTOMER" });
            Assert.Equal("RENAME TABLE informix.TEMP_CUSTOMER TO CUSTOMER;\n", Sql.ToString());
        }

        [Fact]
        public void AProcedureWithAnEmptyParameterListHasNoParameter()
        {
            var Params = new System.Collections.ArrayList();
            // The list is handed in and filled by ParseProcedure. Because "noargs()" has empty
            // parentheses, it must receive no entry.
            typeof(TDBXInformixCustomMetaDataReader).GetMethod("ParseProcedure", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new TDBXInformixCustomMetaDataReader(), new object[] { "CREATE PROCEDURE noargs() RETURNING INT; RETURN 1; END PROCEDURE", "PROCEDURE", Params });
            Assert.Empty(Params);
        }
    }
}
