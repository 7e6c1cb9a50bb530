using System;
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
        public void TheTableViewerIsMadeOverTheConnection()
        {
            IdeHost.Jobs049.Explorer(new string[] { "elrevia-viewer", "DSN=elrevia;UID=elrevia;PWD=elrevia" });
            string text = Run(IdeHost.Jobs049.TableView, "elrevia-viewer", "customers");
            Assert.Contains("viewer stops: System.IndexOutOfRangeException", text);
        }
    }
}
