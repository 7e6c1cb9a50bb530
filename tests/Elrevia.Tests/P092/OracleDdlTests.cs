/*
 * Has the writer registered for Oracle render a three-column CREATE TABLE from table and column
 * storages, after the Oracle metadata unit's class constructor has run, and compares the exact
 * SQL. The columns are posted one row each with ordinals 1 to 3. First makes the table row current
 * before the writer runs.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P092
{
    public class OracleDdlTests
    {
        [Fact]
        public void TheRegisteredOracleWriterWritesItsOwnTypesForEachColumn()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXOracleMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Oracle");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXInt32Column Id = new TDBXInt32Column("ID");
            Id.Nullable = false;
            TDBXMetaDataColumn[] Parts = { Id, new TDBXDecimalColumn("BALANCE", 10, 2), new TDBXUnicodeVarCharColumn("NOTE", 20) };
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
            // Both the Int32 and the decimal become NUMBER, with precision and scale 10,0 and
            // 10,2. The Unicode varchar becomes NVARCHAR2 of length 20. Only the id, marked not
            // nullable, gets NOT NULL.
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID NUMBER(10,0) NOT NULL,\n  BALANCE NUMBER(10,2),\n  NOTE NVARCHAR2(20));\n", Sql.ToString());
        }
    }
}
