/*
 * Tests the ADO.NET provider by going through TAdoDbxProviderFactory for connections, commands,
 * adapters and command builders, against a `customers` table. The table must hold ids 1 to 3
 * (Brian at 2, Carla at 3), with a NULL balance on the third row. Open and Command are the shared
 * helpers. Each test opens its own connection. Any row a test changes or inserts is put back or
 * deleted before it ends, so the tests can run in any order and again.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P080
{
    /// <summary>The ADO.NET provider over the MySQL driver, against MariaDB's sample table.</summary>
    public class AdoDbxMySqlTests
    {
        /// <summary>
        /// The connection factory is set before the connection string and Open. The string gives
        /// only a connection name and credentials, no host or database.
        /// </summary>
        private static TAdoDbxConnection Open()
        {
            var Connection = (TAdoDbxConnection)TAdoDbxProviderFactory.Instance.CreateConnection();
            Connection.set_ConnectionFactory(AdoDbxConnectionTests.DbxFactory());
            Connection.ConnectionString = "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia";
            Connection.Open();
            return Connection;
        }

        private static DbCommand Command(DbConnection Connection, string Text, string Name = null, object Value = null)
        {
            DbCommand Command = TAdoDbxProviderFactory.Instance.CreateCommand();
            Command.Connection = Connection;
            Command.CommandText = Text;
            if (Name != null)
            {
                DbParameter Parameter = Command.CreateParameter();
                Parameter.ParameterName = Name;
                Parameter.Value = Value;
                Command.Parameters.Add(Parameter);
            }
            return Command;
        }

        [Fact]
        public void ACommandWithAParameterAnAdapterTheCommandBuilderAndTransactionsWorkThroughTheDriver()
        {
            TAdoDbxConnection Connection = Open();
            // With id >= 2 ordered by id, the first row read is id 2, Brian.
            using (DbDataReader Reader = Command(Connection, "SELECT name FROM customers WHERE id >= @id ORDER BY id", "id", 2).ExecuteReader())
            {
                Assert.True(Reader.Read());
                Assert.Equal("Brian", Reader.GetString(0));
            }

            // The builder is attached to the adapter so that Update can derive its UPDATE from the
            // select command.
            DbDataAdapter Adapter = TAdoDbxProviderFactory.Instance.CreateDataAdapter();
            Adapter.SelectCommand = Command(Connection, "SELECT id, name, balance FROM customers ORDER BY id");
            DbCommandBuilder Builder = TAdoDbxProviderFactory.Instance.CreateCommandBuilder();
            Builder.DataAdapter = Adapter;
            DataTable Table = new DataTable();
            Adapter.Fill(Table);
            // Rows come in id order, so Rows[2] is the third row, whose balance is NULL and
            // arrives as DBNull.Value.
            Assert.Equal(DBNull.Value, Table.Rows[2]["balance"]);
            Table.Rows[0]["name"] = "Ada L";
            // Only row 0 was changed, so Update writes exactly one row.
            Assert.Equal(1, Adapter.Update(Table));
            Assert.Equal("Ada L", Command(Connection, "SELECT name FROM customers WHERE id = @id", "id", 1).ExecuteScalar());
            // Restores the original name so later runs see the same data; this Update's count is
            // not checked.
            Table.Rows[0]["name"] = "Ada";
            Adapter.Update(Table);

            // The insert is rolled back first, and the test expects DBNull.Value when the select
            // finds no row for id 20.
            DbTransaction Transaction = Connection.BeginTransaction();
            DbCommand Insert = Command(Connection, "INSERT INTO customers (id, name) VALUES (20, @name)", "name", "Eve");
            Insert.Transaction = Transaction;
            Insert.ExecuteNonQuery();
            Transaction.Rollback();
            Assert.Equal(DBNull.Value, Command(Connection, "SELECT name FROM customers WHERE id = @id", "id", 20).ExecuteScalar());
            // The same Insert command is reused, so its Transaction must be pointed at the new
            // transaction before it runs again.
            Transaction = Connection.BeginTransaction();
            Insert.Transaction = Transaction;
            Insert.ExecuteNonQuery();
            Transaction.Commit();
            Assert.Equal("Eve", Command(Connection, "SELECT name FROM customers WHERE id = @id", "id", 20).ExecuteScalar());
            // Deletes id 20 so that a later run can insert it again.
            Command(Connection, "DELETE FROM customers WHERE id = @id", "id", 20).ExecuteNonQuery();
            Connection.Close();
        }

        [Fact]
        public void ACommandGivenANewTextAfterItRanPreparesAndRunsTheNewText()
        {
            TAdoDbxConnection Connection = Open();
            // Cast to TAdoDbxCommand to read IsPrepared. Running the parameterized command leaves
            // it prepared, and setting a new CommandText clears that.
            TAdoDbxCommand Select = (TAdoDbxCommand)Command(Connection, "SELECT name FROM customers WHERE id = @id", "id", 3);
            Assert.Equal("Carla", Select.ExecuteScalar());
            Assert.True(Select.IsPrepared);
            Select.CommandText = "SELECT id FROM customers WHERE id = @id";
            Assert.False(Select.IsPrepared);
            // Convert.ToInt32 accepts whatever integer type the driver returns for id.
            Assert.Equal(3, Convert.ToInt32(Select.ExecuteScalar()));
            // The same change of text is checked on a command with no parameters.
            DbCommand Plain = Command(Connection, "SELECT name FROM customers WHERE id = 3");
            Assert.Equal("Carla", Plain.ExecuteScalar());
            Plain.CommandText = "SELECT id FROM customers WHERE id = 3";
            Assert.Equal(3, Convert.ToInt32(Plain.ExecuteScalar()));
            Connection.Close();
        }

        [Fact]
        public void AReaderOpenedToCloseTheConnectionClosesItWhenClosed()
        {
            TAdoDbxConnection Connection = Open();
            // With CommandBehavior.CloseConnection, closing the reader closes the connection, so
            // this test never calls Close itself.
            Command(Connection, "SELECT name FROM customers").ExecuteReader(CommandBehavior.CloseConnection).Close();
            Assert.Equal(ConnectionState.Closed, Connection.State);
        }

        [Fact]
        public void TheSchemaTableNamesTheOuterTableWhenTheSelectListHoldsASubqueryWithAFunctionCall()
        {
            TAdoDbxConnection Connection = Open();
            // The select list holds a subquery with COUNT(*) over information_schema;
            // BaseTableName must still name the outer table.
            using (DbDataReader Reader = Command(Connection, "SELECT name, (SELECT COUNT(*) FROM information_schema.tables) AS n FROM customers").ExecuteReader())
                Assert.Equal("customers", Reader.GetSchemaTable().Rows[0]["BaseTableName"]);
            Connection.Close();
        }

        [Fact]
        public void GetSchemaReadsTablesColumnsAndIndexesThroughTheMySqlMetaDataReader()
        {
            TAdoDbxConnection Connection = Open();
            // Each GetSchema collection is filtered to the customers rows, because other tables
            // may be listed too.
            Assert.Contains("customers", Connection.GetSchema("Tables").Rows.Cast<DataRow>().Select(Row => Row["TableName"]));
            DataRow[] Columns = Connection.GetSchema("Columns").Rows.Cast<DataRow>().Where(Row => (string)Row["TableName"] == "customers").ToArray();
            // Columns come back in table order: id, name, balance. Name is a non-nullable varchar
            // of precision 40, and balance is nullable.
            Assert.Equal(new object[] { "id", "name", "balance" }, Columns.Select(Row => Row["ColumnName"]));
            Assert.Equal("varchar", Columns[1]["TypeName"]);
            Assert.Equal(40, System.Convert.ToInt32(Columns[1]["Precision"]));
            Assert.False((bool)Columns[1]["IsNullable"]);
            Assert.True((bool)Columns[2]["IsNullable"]);
            DataRow[] Indexes = Connection.GetSchema("Indexes").Rows.Cast<DataRow>().Where(Row => (string)Row["TableName"] == "customers").ToArray();
            // PRIMARY must be marked primary, and IX_NAME is expected to be non-unique.
            Assert.True((bool)Indexes.Single(Row => (string)Row["IndexName"] == "PRIMARY")["IsPrimary"]);
            Assert.False((bool)Indexes.Single(Row => (string)Row["IndexName"] == "IX_NAME")["IsUnique"]);
            Connection.Close();
        }
    }
}
