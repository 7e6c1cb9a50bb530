/*
 * Runs the find-usages job on small C# projects written to fresh temporary folders and checks what
 * it prints. Each test starts the IDE core and redirects Console.Out to a StringWriter around the
 * Usages call, restoring it in finally. It then looks for the element's line, and for the using
 * file's path followed by the usage lines indented under it. The constructor takes the shared
 * StartedCore fixture but uses nothing from it.
 */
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
            // A GUID parent folder keeps each run's project apart from every other run.
            string folder = Path.Combine(Path.GetTempPath(), "P029-" + Guid.NewGuid().ToString("N"), "P029Usages");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            File.WriteAllText(Path.Combine(folder, "Use.cs"), "namespace Demo.Other { class Disc : Demo.Circle { } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            // Usages writes to the console, so its output is captured here; the original writer is
            // restored in finally so that a failure does not swallow later output.
            Console.SetOut(writer);
            int result;
            try
            {
                // The arguments are the element's qualified name and the project folder; 0 means
                // success.
                result = IdeHost.Jobs029.Usages(new[] { "Demo.Circle", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            // The captured output serves as the assertion message, so a failure shows what the job
            // printed.
            Assert.True(result == 0, output);
            // The element itself is printed by its short name, indented four spaces.
            Assert.Contains("    Circle" + Environment.NewLine, output);
            // The full path of Use.cs is followed on the next line by the usage text as written in
            // the source, Demo.Circle, indented six spaces.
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
                // A method is named with its parentheses, while its call in Use.cs is listed by
                // name alone, as Area.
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

        [Theory]
        [InlineData("int Fit() { return new Demo.Circle().Size; }", 1)]
        [InlineData("int Fit(Demo.Circle c) { return 0; } Demo.Circle kept;", 2)]
        public void AClassNamedThroughItsNamespaceInABodyOrDeclaredAsAMembersTypeIsListed(string members, int count)
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P029-" + Guid.NewGuid().ToString("N"), "P029Qualified" + count);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { public int Size; } }");
            File.WriteAllText(Path.Combine(folder, "Use.cs"), "namespace Demo.Other { class Disc { " + members + " } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                Assert.Equal(0, IdeHost.Jobs029.Usages(new[] { "Demo.Circle", folder }));
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            // The output is cut from the Use.cs path onward and split on line breaks. With two
            // usages this gives four pieces: the path line, two usage lines and the empty piece
            // after the last break. Subtracting 2 leaves the usage count.
            string usages = output.Substring(output.IndexOf(Path.Combine(folder, "Use.cs")));
            Assert.True(usages.Split('\n').Length - 2 == count, output);
        }
    }
}
