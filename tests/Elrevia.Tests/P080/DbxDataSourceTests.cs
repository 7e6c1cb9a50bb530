using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P080
{
    // The web data source on the AdoDbxClient provider (by its invariant name) over the MySQL
    // driver against MariaDB: a select with a parameter, an update, the select again.
    public class DbxDataSourceTests
    {
        [Fact]
        public void TheDataSourceSelectsAndUpdatesThroughTheProvider()
        {
            TextWriter Console0 = Console.Out;
            StringWriter Output = new StringWriter();
            Console.SetOut(Output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs080.DataSource(new[] { Path.GetDirectoryName(AdoDbxConnectionTests.DbxFactory().DriversFile), "ConnectionName=MySQLConnection;User_Name=elrevia;Password=elrevia" }));
            }
            finally
            {
                Console.SetOut(Console0);
            }
            string Text = Output.ToString();
            Assert.Contains("select: id=2, name=Brian" + Environment.NewLine + "select: id=3", Text);
            Assert.Contains("updated: 1 row(s) by TAdoDbxCommand" + Environment.NewLine + "select: id=2, name=Bruno", Text);
        }
    }
}
