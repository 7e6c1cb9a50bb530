using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P029
{
    // Find usages: the engine the refactorings installed (034's SfuEngineImpl) searches the
    // project of the element (the parameters' default scope), and the find-usages pane (029's
    // SfuPane) docked through the message panes lists the element and the usages under each file.
    [Collection("TogetherCore")]
    public class UsagesTests
    {
        public UsagesTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void TheUsagesOfAClassInAnotherFileAreListedInThePaneUnderThatFile()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P029-" + Guid.NewGuid().ToString("N"), "P029Usages");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            File.WriteAllText(Path.Combine(folder, "Use.cs"), "namespace Demo.Other { class Disc : Demo.Circle { } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs029.Usages(new[] { "Demo.Circle", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.True(result == 0, output);
            Assert.Contains("    Circle" + Environment.NewLine, output);
            Assert.True(output.Contains(Path.Combine(folder, "Use.cs") + Environment.NewLine + "      Demo.Circle"), output);
        }

        [Fact]
        public void TheCallsOfAMethodInAnotherFilesBodyAreListedInThePane()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P029-" + Guid.NewGuid().ToString("N"), "P029MemberUsages");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { public double Area() { return 1; } } }");
            File.WriteAllText(Path.Combine(folder, "Use.cs"), "namespace Demo.Other { class Disc { double Twice(Demo.Circle c) { return c.Area() * 2; } } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                Assert.Equal(0, IdeHost.Jobs029.Usages(new[] { "Demo.Circle.Area()", folder }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.Contains("    Area()" + Environment.NewLine, output);
            Assert.True(output.Contains(Path.Combine(folder, "Use.cs") + Environment.NewLine + "      Area" + Environment.NewLine), output);
        }
    }
}
