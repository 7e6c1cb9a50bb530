/*
 * Drives the data designer's collection editors and dialogs on a fresh design surface per test,
 * with surface and shell from Jobs015. Form steps are queued on shell.Script in the order their
 * forms open, and an empty Script afterwards shows every step ran. Further tests edit connection
 * strings through a helper and build an ODBC adapter's schema into an XSD file. Every surface is
 * released in a finally block so a failing test does not keep it.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P015
{
    public class DataDesignerTests
    {
        [Fact]
        public void TheDataSetIsBuiltThroughItsEditorsAndDialogs()
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            try
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                // EditDataSet makes the tables, key and relation only through the editors,
                // answering the dialogs from the shell's script.
                DataSet dataSet = Jobs015.EditDataSet(shell, host);

                Assert.Empty(shell.Script);
                DataTable customers = dataSet.Tables["Customers"], orders = dataSet.Tables["Orders"];
                Assert.Equal(new[] { "Id", "Name" }, new[] { customers.Columns[0].ColumnName, customers.Columns[1].ColumnName });
                Assert.Equal(typeof(int), orders.Columns["CustomerId"].DataType);
                // The tables and columns were made through the designer, so they are sited in it.
                Assert.NotNull(orders.Columns["CustomerId"].Site);
                // The primary key holds Id alone.
                Assert.Equal(new[] { customers.Columns["Id"] }, customers.PrimaryKey);
                // Assert.Single fails on no relation as well as on several, and hands back the one
                // there is.
                DataRelation relation = Assert.Single(dataSet.Relations.Cast<DataRelation>());
                Assert.Equal("CustomersOrders", relation.RelationName);
                Assert.Same(orders.Columns["CustomerId"], relation.ChildColumns[0]);
                // Adding a relation also gives the child table Orders a foreign key constraint
                // under the relation's name.
                Assert.NotNull(orders.Constraints["CustomersOrders"]);
            }
            finally
            {
                Jobs015.Release(surface);
            }
        }

        [Fact]
        public void TheRelationDialogRefusesColumnsOfDifferentTypes()
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            // The message box text is read from the console, so the console's writer is saved here
            // and put back in the finally block.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                DataSet dataSet = (DataSet)host.CreateComponent(typeof(DataSet), "dataSet1");
                // Id is int but CustomerId is string, which is what the relation dialog must
                // refuse.
                dataSet.Tables.Add("Customers").Columns.Add("Id", typeof(int));
                dataSet.Tables.Add("Orders").Columns.Add("CustomerId", typeof(string));
                // First step, on the collection editor: Add opens the relation dialog, which the
                // second step answers, then Close ends the editor.
                shell.Script.Enqueue((Action<Form>)delegate (Form form)
                {
                    Jobs015.Click(form, "addButton");
                    Jobs015.Click(form, "closeButton");
                });
                shell.Script.Enqueue((Action<Form>)delegate (Form form)
                {
                    ((ComboBox)Jobs015.Find(form, "parentTableComboBox")).SelectedItem = dataSet.Tables["Customers"];
                    ((ComboBox)Jobs015.Find(form, "childTableComboBox")).SelectedItem = dataSet.Tables["Orders"];
                    DataTable keys = (DataTable)((DataGrid)Jobs015.Find(form, "columnsGrid")).DataSource;
                    // Clearing the grid drops any pair the dialog filled in, so exactly one pair
                    // is left: parent column, then child column.
                    keys.Rows.Clear();
                    keys.Rows.Add(dataSet.Tables["Customers"].Columns["Id"], dataSet.Tables["Orders"].Columns["CustomerId"]);
                    Jobs015.Find(form, "relationNameTextBox").Text = "CustomersOrders";
                    Jobs015.Click(form, "OKButton");
                });
                // Redirected only now, so nothing written before the edit mixes into the captured
                // text.
                Console.SetOut(output);
                Jobs015.Edit(dataSet, "Relations", "Microsoft.VSDesigner.Data.Design.DataRelationCollectionEditor");

                // The refusal leaves neither a relation nor a constraint behind.
                Assert.Empty(dataSet.Relations);
                Assert.Empty(dataSet.Tables["Orders"].Constraints);
                Assert.Contains("message box: The column Id of table Customers and the column CustomerId of table Orders have different types.", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                Jobs015.Release(surface);
            }
        }

        [Fact]
        public void AForeignKeyMadeInItsDialogLeadsFromTheChildTableToTheParent()
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            try
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                DataSet dataSet = (DataSet)host.CreateComponent(typeof(DataSet), "dataSet1");
                DataTable customers = dataSet.Tables.Add("Customers"), orders = dataSet.Tables.Add("Orders");
                customers.Columns.Add("Id", typeof(int));
                orders.Columns.Add("CustomerId", typeof(int));
                host.Container.Add(orders, "Orders");
                shell.Script.Enqueue((Action<Form>)delegate (Form form)
                {
                    // The add button's menu is a private field, read by reflection; the item whose
                    // text is the foreign key resource string is clicked.
                    ContextMenu menu = (ContextMenu)form.GetType().GetField("addButtonMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    foreach (MenuItem item in menu.MenuItems)
                        if (item.Text == Elrevia.Studio.TypeMappings.RM.GetString("CNCE_ForeignKeyConstraint"))
                            item.PerformClick();
                    Jobs015.Click(form, "closeButton");
                });
                shell.Script.Enqueue((Action<Form>)delegate (Form form)
                {
                    ((ComboBox)Jobs015.Find(form, "parentTableComboBox")).SelectedItem = customers;
                    DataTable keys = (DataTable)((DataGrid)Jobs015.Find(form, "columnsGrid")).DataSource;
                    keys.Rows.Clear();
                    keys.Rows.Add(customers.Columns["Id"], orders.Columns["CustomerId"]);
                    Jobs015.Find(form, "relationNameTextBox").Text = "FK_Orders";
                    Jobs015.Click(form, "OKButton");
                });
                Jobs015.Edit(orders, "Constraints", "Microsoft.VSDesigner.Data.Design.ConstraintsCollectionEditor");

                Assert.Empty(shell.Script);
                ForeignKeyConstraint key = Assert.IsType<ForeignKeyConstraint>(orders.Constraints["FK_Orders"]);
                // Columns are the child's and RelatedColumns the parent's, so the key leads from
                // Orders.CustomerId to Customers.Id.
                Assert.Equal(new[] { orders.Columns["CustomerId"] }, key.Columns);
                Assert.Equal(new[] { customers.Columns["Id"] }, key.RelatedColumns);
            }
            finally
            {
                Jobs015.Release(surface);
            }
        }

        /// <summary>
        /// Edits a connection string on a fresh surface and returns the result; each entry of edits
        /// is a keyword=value pair set in the prompt.
        /// </summary>
        static string Edit(string provider, string initial, params string[] edits)
        {
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            try
            {
                return Jobs015.EditConnectionString(shell, (IDesignerHost)surface.GetService(typeof(IDesignerHost)), provider, initial, edits);
            }
            finally
            {
                Jobs015.Release(surface);
            }
        }

        [Fact]
        public void AnOdbcConnectionStringIsEditedInsideTheOleDbBridgesString()
        {
            // The prompt gets "provider=MSDASQL;extended properties=..."; what is set there comes
            // back as the ODBC string's own keywords.
            DbConnectionStringBuilder result = new DbConnectionStringBuilder { ConnectionString = Edit("odbc", "DSN=elrevia;UID=elrevia", "Database=orders", "PWD=secret") };
            // DbConnectionStringBuilder keys ignore case, so "DSN" from the input is found as
            // "dsn".
            Assert.Equal("elrevia", result["dsn"]);
            Assert.Equal("orders", result["database"]);
            Assert.Equal("secret", result["pwd"]);
            Assert.False(result.ContainsKey("provider"));
        }

        [Fact]
        public void ASqlConnectionStringLosesTheOleDbProvider()
        {
            DbConnectionStringBuilder result = new DbConnectionStringBuilder { ConnectionString = Edit("sql", "Data Source=localhost;Initial Catalog=orders", "User ID=sa") };
            Assert.Equal("sa", result["user id"]);
            Assert.Equal("orders", result["initial catalog"]);
            Assert.False(result.ContainsKey("provider"));
        }

        [Fact]
        public void AValueHoldingAQuoteAndASemicolonSurvivesTheEdit()
        {
            // The password is quoted because it holds a semicolon, and the edit must quote it
            // again for it to parse back whole.
            DbConnectionStringBuilder result = new DbConnectionStringBuilder { ConnectionString = Edit("sql", "Data Source=localhost;Password=\"it's;on\"", "User ID=sa") };
            Assert.Equal("it's;on", result["password"]);
            Assert.Equal("sa", result["user id"]);
        }

        [Fact]
        public void TheOdbcAdaptersSchemaComesFromPostgreSqlAndIsGeneratedAsADataSet()
        {
            IdeCore.Start();
            Jobs015.Shell shell = new Jobs015.Shell();
            DesignSurface surface = Jobs015.NewDesigner(shell);
            // A unique folder under the temp path, deleted with its contents in the finally block.
            string folder = Path.Combine(Path.GetTempPath(), "p015-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                // The schema is read through this connection string's DSN, so the test needs that
                // data source reachable.
                OdbcDataAdapter adapter = Jobs015.NewOdbcAdapter(host, "DSN=elrevia;UID=elrevia;PWD=elrevia", "SELECT id, customer_id, total FROM orders");
                Assert.Equal("OdbcDataAdapterDesigner", host.GetDesigner(adapter).GetType().Name);
                Jobs015.MapTable(shell, adapter, "Orders");
                // The adapter's default source table "Table" now maps to the DataSet table
                // "Orders".
                Assert.Equal("Orders", adapter.TableMappings["Table"].DataSetTable);
                Jobs015.GenerateDataSet(shell, surface, adapter, folder, "OrdersData");

                Assert.Empty(shell.Script);
                DataSet read = new DataSet();
                // GenerateDataSet wrote the file under the name it was given, so the schema is
                // read back from there.
                read.ReadXmlSchema(Path.Combine(folder, "OrdersData.xsd"));
                Assert.Equal("OrdersData", read.DataSetName);
                DataTable table = Assert.Single(read.Tables.Cast<DataTable>());
                Assert.Equal("Orders", table.TableName);
                Assert.Equal(new[] { "id", "customer_id", "total" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                Assert.Equal(typeof(decimal), table.Columns["total"].DataType);
                // The key read back is the id column alone.
                Assert.Equal(table.Columns["id"], Assert.Single(table.PrimaryKey));
            }
            finally
            {
                Jobs015.Release(surface);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnAdapterWithoutASelectCommandHasNoSchema()
        {
            // An adapter made without a select command makes the schema fill throw
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Elrevia.Studio.TypeMappings.DataDesignerUtil.DataAdapterFillSchema(new OdbcDataAdapter(), new DataSet(), SchemaType.Mapped, null));
        }

        [Fact]
        public void ThePackageEntryRegistersTheSchemaService()
        {
            IdeCore.Start();
            // The service must be this exact type once IdeCore.Start has run.
            Assert.IsType<Elrevia.Studio.TypeMappings.OTADatasetSchemaUtil>(ElreviaIDE.GetService(typeof(IOTADatasetSchemaUtil)));
        }
    }
}
