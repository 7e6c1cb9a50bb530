using System;
using System.IO;
using ZaldeTix.Explorer;
using Xunit;

namespace Elrevia.Tests.P049
{
    // The data explorer's ADO.NET connections: kept in its settings by its connection manager,
    // listed under the provider its shipped settings offer, and opened over the ODBC DSN of Install;
    // the DBX drivers and connections of the example ini files the registry names.
    public class ExplorerConnectionsTests
    {
        [Fact]
        public void TheExplorerListsItsOdbcConnectionAndOpensIt()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs049.Explorer(new string[] { "elrevia-test", "DSN=elrevia;UID=elrevia;PWD=elrevia", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P049", "dbx") }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains("provider Odbc Data Provider: ", text);
            Assert.Contains("dbx driver MYSQL: MYSQLCONNECTION", text);
            Assert.Contains("elrevia-test (System.Data.Odbc): Open", text);
            Assert.Contains("elrevia-test: Closed", text);
        }

        [Fact]
        public void AConnectionNameIsTakenOnce()
        {
            AdoNetConnectionManager manager = AdoNetDataSource.Manager;
            if (!manager.ConnectionExists("elrevia-twice"))
                manager.AddConnectionByInvariantName("System.Data.Odbc", "elrevia-twice");
            Assert.Throws<Exception>(() => manager.AddConnectionByInvariantName("System.Data.Odbc", "elrevia-twice"));
            manager.DeleteConnection("elrevia-twice");
            Assert.False(manager.ConnectionExists("elrevia-twice"));
        }
    }
}
