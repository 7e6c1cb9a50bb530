using System;
using System.Data.Odbc;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P049
{
    // The explorer's tool window as the IDE gets it: its tree of providers and connections from
    // the settings, and the connection's context menu read through IDataExplorer's menu commands.
    public class ExplorerTreeTests
    {
        private static string Run(Func<string[], int> job, params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                job(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void TheTreeListsTheConnectionAndItsMenu()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-tree", "DSN=elrevia;UID=elrevia;PWD=elrevia" });
            string text = Run(IdeHost.Jobs049.ExplorerTree, "elrevia-tree");
            Assert.Contains("dbExpress", text);
            Assert.Contains("ADO.NET", text);
            Assert.Contains("  Odbc Data Provider: ", text);
            Assert.Contains("menu Refresh", text);
            Assert.Contains("menu Close Connection", text);
        }

        [Fact]
        public void TheTableViewerShowsTheTablesRows()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-viewer", "DSN=elrevia;UID=elrevia;PWD=elrevia" });
            using (OdbcConnection connection = new OdbcConnection("DSN=elrevia;UID=elrevia;PWD=elrevia"))
            {
                connection.Open();
                new OdbcCommand("INSERT INTO customers (id, name) VALUES (949, 'Viewer')", connection).ExecuteNonQuery();
                try
                {
                    string text = Run(IdeHost.Jobs049.TableView, "elrevia-viewer", "customers");
                    Assert.Contains("rows, editable", text);
                    Assert.Contains("949 | Viewer", text);
                }
                finally
                {
                    new OdbcCommand("DELETE FROM customers WHERE id = 949", connection).ExecuteNonQuery();
                }
            }
        }
    }
}
