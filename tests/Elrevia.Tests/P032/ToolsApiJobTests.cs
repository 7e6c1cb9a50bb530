/*
 * Checks three Tools API services: the code updater, which queues offset-based edits against a
 * file and writes them on Commit, and the documentation manager, which finds one member's entry in
 * an XML documentation file and renders it as HTML. The documentation tests start the IDE core
 * first so the manager can be got as a service.
 */
using System.IO;
using Elrevia.Studio;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P032
{
    public class ToolsApiJobTests
    {
        [Fact]
        public void CodeUpdaterAppliesQueuedEditsInOffsetOrder()
        {
            // Offsets refer to the original text "var X: Integer;" of length 15, and the edits are
            // queued out of order. The X at offset 4 is deleted, and the two inserts at offset 4
            // land in the order queued, "Count" then "er", giving "Counter". The insert at 15
            // appends after the semicolon.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "var X: Integer;");
            CodeUpdater updater = new CodeUpdater(new IdeHost.EditWriter(file));
            updater.Add(15, " // count");
            updater.Delete(4, 1);
            updater.Add(4, "Count");
            updater.Add(4, "er");
            Assert.True(updater.HasChanges);
            updater.Commit();
            Assert.Equal("var Counter: Integer; // count", File.ReadAllText(file));
            Assert.False(updater.HasChanges);
        }

        [Fact]
        public void DocumentationManagerTurnsAMembersDocumentationIntoHelpHtml()
        {
            IdeHost.IdeCore.Start();
            DocumentationManager documentation = (DocumentationManager)ElreviaIDE.GetService(typeof(DocumentationManager));
            string xmlFile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "P032", "Shapes.xml");

            // The lower-case key still finds the member, so the lookup is expected to ignore case.
            // A member missing from the file gives null.
            string xml = documentation.GetDocumentation(xmlFile, "m:shapes.circle.scale(system.double)");
            string html = documentation.TransformXMLToHTML(xml);

            Assert.Contains("<i>factor</i>", html);
            Assert.Contains("<b>Shapes.Circle</b>", html);
            Assert.Contains("Returns: The new radius.", html);
            Assert.Null(documentation.GetDocumentation(xmlFile, "M:Shapes.Circle.Move"));
        }

        [Fact]
        public void DocumentationWithoutMembersGivesNothingInsteadOfHanging()
        {
            IdeHost.IdeCore.Start();
            DocumentationManager documentation = (DocumentationManager)ElreviaIDE.GetService(typeof(DocumentationManager));
            string xmlFile = Path.GetTempFileName();
            File.WriteAllText(xmlFile, "<?xml version=\"1.0\"?><doc><assembly><name>Shapes</name></assembly></doc>");

            // The lookup runs on a pool thread with a ten-second wait, so a lookup that never ends
            // fails the test instead of blocking the run.
            System.Threading.Tasks.Task<string> lookup = System.Threading.Tasks.Task.Run(() => documentation.GetDocumentation(xmlFile, "T:Shapes.Circle"));

            Assert.True(lookup.Wait(10000));
            Assert.Null(lookup.Result);
            File.Delete(xmlFile);
        }
    }
}
