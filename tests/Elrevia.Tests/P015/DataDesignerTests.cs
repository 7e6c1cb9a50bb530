using System;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Windows.Forms;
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
                DataSet dataSet = Jobs015.EditDataSet(shell, host);

                Assert.Empty(shell.Script);
                DataTable customers = dataSet.Tables["Customers"], orders = dataSet.Tables["Orders"];
                Assert.Equal(new[] { "Id", "Name" }, new[] { customers.Columns[0].ColumnName, customers.Columns[1].ColumnName });
                Assert.Equal(typeof(int), orders.Columns["CustomerId"].DataType);
                // The tables and columns were made through the designer, so they are sited in it.
                Assert.NotNull(orders.Columns["CustomerId"].Site);
                Assert.Equal(new[] { customers.Columns["Id"] }, customers.PrimaryKey);
                DataRelation relation = Assert.Single(dataSet.Relations.Cast<DataRelation>());
                Assert.Equal("CustomersOrders", relation.RelationName);
                Assert.Same(orders.Columns["CustomerId"], relation.ChildColumns[0]);
                Assert.NotNull(orders.Constraints["CustomersOrders"]);
            }
            finally
            {
                Jobs015.Release(surface);
            }
        }

        [Fact]
        public void ThePackageEntryRegistersTheSchemaService()
        {
            IdeCore.Start();
            Assert.IsType<Elrevia.Studio.TypeMappings.OTADatasetSchemaUtil>(ElreviaIDE.GetService(typeof(IOTADatasetSchemaUtil)));
        }
    }
}
