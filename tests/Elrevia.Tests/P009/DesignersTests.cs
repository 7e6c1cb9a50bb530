using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P009
{
    // The BDP designers on a designed form: their verbs, the connection string editor's list (the
    // test host's folder holds no BdpConnections.xml, so only its new-connection entry), and the
    // three editors open under Xvfb.
    public class DesignersTests
    {
        [Fact]
        public void TheDesignersOfferTheirVerbsAndTheEditorsOpen()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs009Design.Designers(new string[] { "MySQLConn" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains("bdpDataAdapter1: BdpDataAdapterDesigner [Configure Data Adapter...]", text);
            Assert.Contains("  <New Connection...>", text);
            Assert.Contains("BdpCommandTextEditor \"Command Text Editor\": open", text);
            Assert.DoesNotContain(": closed", text);
        }
    }
}
