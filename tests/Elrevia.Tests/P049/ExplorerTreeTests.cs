using System;
using System.Data.Odbc;
using System.Diagnostics;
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

        // A dbExpress connection opens through the AdoDbxClient provider, which the host's
        // settings register as the IDE's install does, so each job runs as its own IdeHost
        // process: the tree lists its tables and a table's columns from the MySQL metadata reader,
        // and the table viewer shows the table's rows, against MariaDB.
        [Fact]
        public void TheDbxMySqlConnectionListsItsTablesAndShowsTheirRows()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-dbx", "DSN=elrevia;UID=elrevia;PWD=elrevia", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P049", "dbx") });
            string text = RunHost("data-explorer-tree MySQLConnection customers");
            Assert.Contains("MYSQLCONNECTION/Tables: ", text);
            Assert.Contains("  customers", text);
            Assert.Contains("    balance (decimal)", text);
            text = RunHost("table-viewer MySQLConnection customers");
            Assert.Contains("rows, editable", text);
            Assert.Contains("1 | Ada | 10.5", text);
        }

        // The table designer's names go through the connection's metadata loader: a reserved
        // word is quoted as the MySQL dialect quotes it, a plain name stays bare.
        [Fact]
        public void TheTableDesignerQuotesNamesThroughTheMetadataLoader()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-design", "DSN=elrevia;UID=elrevia;PWD=elrevia", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P049", "dbx") });
            Assert.Contains("`select` (MySQL)", RunHost("table-designer MySQLConnection select"));
            // The grid is filled from the loader's data types and the table's columns.
            Assert.Contains("name | varchar | 40 | 0 | False | False", RunHost("table-designer MySQLConnection customers"));
        }

        // As the IDE runs the explorer: the table's context menu, run through the IDE's menu
        // calls, has the explorer's IDE side open the table's data in the IDE's TableViewer page.
        [Fact]
        public void TheTablesMenuOpensItsDataInTheIdesPage()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-ide", "DSN=elrevia;UID=elrevia;PWD=elrevia", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P049", "dbx") });
            string text = RunHost("data-explorer-ide MySQLConnection customers");
            Assert.Contains("page MYSQLCONNECTION: customers", text);
            Assert.Contains("1 | Ada | 10.5", text);
            Assert.Contains("page closed: True", text);
        }

        // The data connection dialog's dbExpress source: its connection properties, found through
        // the factories' controller, take the driver's defaults when it is chosen, show no
        // password, and test against MariaDB.
        [Fact]
        public void TheDialogsDbxPropertiesTakeTheDriversDefaultsAndTestTheConnection()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-dialog", "DSN=elrevia;UID=elrevia;PWD=elrevia", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P049", "dbx") });
            string text = RunHost("ado-connection-properties MySQL localhost elrevia elrevia elrevia");
            Assert.Contains("complete: False", text);
            Assert.Contains("libraryname=dbxmys.dll", text);
            Assert.DoesNotContain("password", text);
            Assert.Contains("test: succeeded", text);
        }

        private static string RunHost(string arguments, int exitCode = 0)
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true });
            string text = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == exitCode, text);
            return text;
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
