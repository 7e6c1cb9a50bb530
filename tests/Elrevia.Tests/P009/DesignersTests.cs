/*
 * Runs the design job with console output captured, then searches that text for each designer's
 * verbs, the connection string change and the editors' states. A second test puts a BdpCommand on
 * a design surface and sets its properties through property descriptors. It checks when changing
 * CommandType clears CommandText.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using ZaldeTix.Provider;
using Xunit;

namespace Elrevia.Tests.P009
{
    // The BDP designers on a designed form: their verbs, a named connection picked through the
    // connection string editor, and the three editors open under Xvfb.
    public class DesignersTests
    {
        [Fact]
        public void TheConnectionStringEditorGivesANamedConnectionAndTheEditorsOpen()
        {
            // The job reports only through Console.Out. The writer is swapped for a StringWriter
            // here and always restored in finally, even if the job throws, so later tests still
            // write to the real console.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // A return of 0 means the job finished; "MySQLConn" is the named connection the
                // job picks through the connection string editor.
                Assert.Equal(0, IdeHost.Jobs009Design.Designers(new string[] { "MySQLConn" }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string text = output.ToString();
            Assert.Contains("bdpDataAdapter1: BdpDataAdapterDesigner [Configure Data Adapter...]", text);
            Assert.Contains("changed: ConnectionString", text);
            Assert.Contains("ConnectionOptions = DriverName=MySQL", text);
            Assert.Contains("BdpCommandTextEditor \"Command Text Editor\": open", text);
            // Any editor reporting ": closed" fails the test, so every editor has to stay open.
            Assert.DoesNotContain(": closed", text);
        }

        [Fact]
        public void SettingTheCommandTypeItAlreadyHasKeepsTheCommandText()
        {
            // The surface comes from a fresh Shell and is released in finally, so a failed assert
            // does not leave the designer alive.
            DesignSurface surface = IdeHost.Jobs015.NewDesigner(new IdeHost.Jobs015.Shell());
            try
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                BdpCommand command = (BdpCommand)host.CreateComponent(typeof(BdpCommand), "bdpCommand1");
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(command);
                // Values are set through TypeDescriptor property descriptors, the same path a
                // property grid takes, rather than through the properties directly.
                properties["CommandText"].SetValue(command, "SELECT id FROM customers");
                // Setting CommandType to Text, the value it already holds, leaves CommandText
                // unchanged. Switching to StoredProcedure afterwards empties it to "".
                properties["CommandType"].SetValue(command, CommandType.Text);
                Assert.Equal("SELECT id FROM customers", command.CommandText);
                properties["CommandType"].SetValue(command, CommandType.StoredProcedure);
                Assert.Equal("", command.CommandText);
            }
            finally
            {
                IdeHost.Jobs015.Release(surface);
            }
        }
    }
}
