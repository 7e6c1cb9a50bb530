using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The hierarchy view's trees come from the inheritance searcher the refactoring module installs
    // (034's), over 002's C# classes: a class's descendants nest under it, its ancestors under it;
    // 029's viewer shows the descendants in its pane.
    [Collection("TogetherCore")]
    public class HierarchyTests
    {
        public HierarchyTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void DescendantsAndAncestorsNestUnderTheClass()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), "P034Hierarchy");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"),
                "namespace Demo { public class Shape { } public class Circle : Shape { } public class Disc : Circle { } public class Square : Shape { } }");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, IdeHost.Jobs034.Hierarchy(new[] { "Demo.Circle", folder }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string nl = Environment.NewLine;
            Assert.Contains("descendants:" + nl + "  Demo.Circle" + nl + "    Demo.Disc" + nl + "ancestors:", output.ToString());
            Assert.Contains("ancestors:" + nl + "  Demo.Circle" + nl + "    Demo.Shape" + nl, output.ToString());
            Assert.Contains("pane: Hierarchy for Circle" + nl + "  Circle" + nl + "    Disc" + nl, output.ToString());
        }
    }
}
