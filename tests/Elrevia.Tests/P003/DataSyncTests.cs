/*
 * Exercises the data provider and remoting layer against an ODBC data source. A DataSync holding
 * DataProviders fills a DataSet with a table per provider and saves changes back. A DataHub does
 * the same through its DataPort, and a RemoteServer serves a DataSync to a RemoteConnection over
 * TCP. Tests that write rows each use their own id and delete that row in finally directly through
 * ODBC, so a failed assertion leaves nothing behind. The database behind the connection string
 * needs customers and orders tables.
 */
using System.Data;
using System.Data.Odbc;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Remoting;
using Xunit;

namespace Elrevia.Tests.P003
{
    public class DataSyncTests
    {
        /// <summary>
        /// Providers and clean-up commands share this one connection string, so they reach the same
        /// database.
        /// </summary>
        private const string Odbc = "DSN=elrevia;UID=elrevia;PWD=elrevia";

        /// <summary>
        /// Scans the customers table linearly and compares id through Convert.ToInt32, whatever
        /// numeric type the driver reports. Returns null when no row matches, which the tests use
        /// to assert absence.
        /// </summary>
        private static DataRow Find(DataSet Data, int Id)
        {
            foreach (DataRow Row in Data.Tables["customers"].Rows)
                if (System.Convert.ToInt32(Row["id"]) == Id)
                    return Row;
            return null;
        }

        [Fact]
        public void AProvidersRowsAreFilledAndAnAddedThenDeletedRowIsResolvedBack()
        {
            // Each test that writes uses a different fixed id, so their rows never collide.
            const int Id = 90003;
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider("customers", "customers", new OdbcDataAdapter("SELECT id, name FROM customers", new OdbcConnection(Odbc))));
            try
            {
                DataSet Data = Sync.GetData();
                // The filled table carries the provider's name in its DataProvider extended
                // property.
                Assert.Equal("customers", Data.Tables["customers"].ExtendedProperties["DataProvider"]);
                Assert.Null(Find(Data, Id));
                // Rows.Add takes values in column order, id then name, as the SELECT lists them.
                Data.Tables["customers"].Rows.Add(Id, "Hub");
                Sync.SaveData(Data);
                // SaveData leaves the DataSet it was given with no pending changes.
                Assert.False(Data.HasChanges());

                // A fresh GetData reads the row back from the database, which shows the save
                // reached it; the delete is then checked the same way.
                Data = Sync.GetData();
                Assert.Equal("Hub", Find(Data, Id)["name"]);
                Find(Data, Id).Delete();
                Sync.SaveData(Data);
                Assert.Null(Find(Sync.GetData(), Id));
            }
            finally
            {
                // The clean-up runs whether or not the test got this far. If the row is already
                // gone, the delete affects no rows.
                using (OdbcConnection Connection = new OdbcConnection(Odbc))
                {
                    Connection.Open();
                    OdbcCommand Delete = new OdbcCommand("DELETE FROM customers WHERE id = ?", Connection);
                    // ODBC binds ? markers by position, so the parameter name here is only a
                    // label.
                    Delete.Parameters.AddWithValue("id", Id);
                    Delete.ExecuteNonQuery();
                }
            }
        }
    
        // The data-sync job's path: a DataHub fills its DataSet from its data port (the DataSync)
        // when made active, and applies its changes back through it.
        [Fact]
        public void ADataHubFillsFromItsDataPortAndAppliesItsChangesBack()
        {
            const int Id = 90005;
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider("customers", "customers", new OdbcDataAdapter("SELECT id, name FROM customers", new OdbcConnection(Odbc))));
            DataHub Hub = new DataHub();
            // DataPort and DataSet are both set before Active, because activation fills this
            // DataSet from the port.
            Hub.DataPort = Sync;
            Hub.DataSet = new DataSet();
            try
            {
                // Turning Active on fills Hub.DataSet. Setting it to true again further down
                // refills it from the database, which is how the applied row is read back.
                Hub.Active = true;
                Assert.Null(Find(Hub.DataSet, Id));
                Hub.DataSet.Tables["customers"].Rows.Add(Id, "Hub");
                // ApplyChanges sends the added row through the DataSync and leaves the hub with no
                // pending changes.
                Hub.ApplyChanges();
                Assert.False(Hub.HasChanges());
                Hub.Active = true;
                Assert.Equal("Hub", Find(Hub.DataSet, Id)["name"]);
            }
            finally
            {
                using (OdbcConnection Connection = new OdbcConnection(Odbc))
                {
                    Connection.Open();
                    OdbcCommand Delete = new OdbcCommand("DELETE FROM customers WHERE id = ?", Connection);
                    Delete.Parameters.AddWithValue("id", Id);
                    Delete.ExecuteNonQuery();
                }
            }
        }

        // A designed DataSet whose tables are related: the hub drops the relation to refill the
        // tables and rebuilds it on the new ones, each time it is made active.
        [Fact]
        public void ADataHubKeepsTheRelationOfItsTablesEachTimeItIsMadeActive()
        {
            DataSync Sync = new DataSync();
            foreach (string Table in new string[] { "customers", "orders" })
            {
                OdbcDataAdapter Adapter = new OdbcDataAdapter("SELECT * FROM " + Table, new OdbcConnection(Odbc));
                // AddWithKey brings the primary key into the filled schema, which the last
                // assertion reads on customers.
                Adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                Sync.Providers.Add(new DataProvider(Table, Table, Adapter));
            }
            // The designed DataSet already holds both tables, with one column each, and the
            // customer_orders relation between them before the hub fills it.
            DataSet Data = new DataSet();
            Data.Tables.Add("customers").Columns.Add("id", typeof(int));
            Data.Tables.Add("orders").Columns.Add("customer_id", typeof(int));
            Data.Relations.Add("customer_orders", Data.Tables["customers"].Columns["id"], Data.Tables["orders"].Columns["customer_id"]);
            DataHub Hub = new DataHub();
            Hub.DataPort = Sync;
            Hub.DataSet = Data;

            Hub.Active = true;
            // Activating a second time checks that the relation survives refilling tables that
            // were already filled, not only the first fill of the designed ones.
            Hub.Active = true;
            Assert.Equal("customer_orders", Hub.DataSet.Relations[0].RelationName);
            Assert.Equal("customer_id", Hub.DataSet.Tables["orders"].ParentRelations[0].ChildColumns[0].ColumnName);
            Assert.Equal("id", Hub.DataSet.Tables["customers"].PrimaryKey[0].ColumnName);
        }

        // The data-hub-designers job: on a designed form the server's designer names its URI
        // after the component, and the connection's provider type editor lists the server's
        // providers over loopback TCP.
        [Fact]
        public void TheDesignersNameTheServerAndTheEditorListsItsProviders()
        {
            // The local is named Console, so System.Console is spelled out for the calls. Output
            // is restored in finally even if the job throws.
            System.IO.TextWriter Console = System.Console.Out;
            System.IO.StringWriter Output = new System.IO.StringWriter();
            System.Console.SetOut(Output);
            try
            {
                // The job's arguments are the connection string, the provider's query, its table
                // name and a port number.
                Assert.Equal(0, IdeHost.Jobs003.Designers(new string[] { Odbc, "SELECT id, name FROM customers", "customers", "18097" }));
            }
            finally
            {
                System.Console.SetOut(Console);
            }
            string Text = Output.ToString();
            // The checked lines show the designer attached to the hub, the server URI named after
            // the component, and the provider type the editor read from the server.
            Assert.Contains("dataHub1: DataHubDesigner", Text);
            Assert.Contains("server URI: remoteServer1", Text);
            Assert.Contains("ProviderType = ZaldeTix.Provider.DataSync", Text);
        }

        [Fact]
        public void ARemoteServerServesItsDataSyncOverLoopbackTcpToARemoteConnection()
        {
            const int Id = 90004;
            DataSync Sync = new DataSync();
            Sync.Providers.Add(new DataProvider("customers", "customers", new OdbcDataAdapter("SELECT id, name FROM customers", new OdbcConnection(Odbc))));
            RemoteServer Server = new RemoteServer();
            Server.DataSync = Sync;
            Server.ChannelType = ChannelType.Tcp;
            Server.Port = 18094;
            // The connection below must use the same channel type, port and URI to reach what the
            // server publishes.
            Server.URI = "DataSync";
            using (OdbcConnection Connection = new OdbcConnection(Odbc))
            {
                Connection.Open();
                // The row is inserted directly through ODBC before the server starts, so the value
                // read at the end can only have come from the database through the server.
                OdbcCommand Insert = new OdbcCommand("INSERT INTO customers (id, name) VALUES (?, ?)", Connection);
                Insert.Parameters.AddWithValue("id", Id);
                Insert.Parameters.AddWithValue("name", "Remote");
                Insert.ExecuteNonQuery();
                Server.Start();
                try
                {
                    RemoteConnection Remote = new RemoteConnection();
                    Remote.ChannelType = ChannelType.Tcp;
                    Remote.Host = "localhost";
                    Remote.Port = 18094;
                    Remote.URI = "DataSync";
                    Remote.ProviderType = "ZaldeTix.Provider.DataSync";
                    // Exactly one provider name is expected, the DataSync's type. GetData then
                    // returns a DataSet with a customers table, so Find works on it as on a local
                    // one.
                    Assert.Equal(new string[] { "ZaldeTix.Provider.DataSync" }, Remote.GetProviders());
                    Assert.Equal("Remote", Find(Remote.GetData(), Id)["name"]);
                }
                finally
                {
                    // The server is stopped before the row is deleted, on the connection that is
                    // still open inside the using block.
                    Server.Stop();
                    OdbcCommand Delete = new OdbcCommand("DELETE FROM customers WHERE id = ?", Connection);
                    Delete.Parameters.AddWithValue("id", Id);
                    Delete.ExecuteNonQuery();
                }
            }
        }
    }
}
