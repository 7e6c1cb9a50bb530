using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P029
{
    // A rename with Preview checked in its dialog: the worker prepares, the preview pane (029's
    // PreviewPaneImpl) goes through the message panes to the IDE's refactoring view, which lists
    // the usages and declarations under their file; nothing is written until the view's Refactor.
    [Collection("TogetherCore")]
    public class PreviewTests
    {
        public PreviewTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void ARenamesPreviewListsTheChangesAndLeavesTheFilesAsTheyWere()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P029-" + Guid.NewGuid().ToString("N"), "P029Preview");
            Directory.CreateDirectory(folder);
            string code = "namespace Demo { public class Circle { public double Area() { return 0; } public double Twice() { return 2 * Area(); } } }";
            File.WriteAllText(Path.Combine(folder, "Code.cs"), code);
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs029.Preview(new[] { "Demo.Circle.Area()", "Size", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.True(result == 0, output);
            Assert.Contains("  " + Path.Combine(folder, "Code.cs") + Environment.NewLine + "    Area" + Environment.NewLine, output);
            Assert.Contains("Code.cs: unchanged" + Environment.NewLine + "refactor: Code.cs: changed", output);
            Assert.Equal(code.Replace("Area()", "Size()"), File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }
    }
}
