using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The refactoring menu for a C# class or method of 002's model: each refactoring's action
    // says whether it applies to the selection (a class can be renamed, moved and have an
    // interface or superclass extracted; a method's parameters can be changed, it can be pulled up
    // or pushed down).
    [Collection("TogetherCore")]
    public class MenuTests
    {
        public MenuTests(Elrevia.Tests.P081.StartedCore core) { }

        static string Menu(string element, string project)
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), project);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"),
                "namespace Demo { public class Shape { } public class Circle : Shape { public double Area(int scale) { return 0; } } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                Assert.Equal(0, IdeHost.Jobs034.Menu(new[] { element, folder }));
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }

        static bool Enabled(string menu, string id)
        {
            foreach (string line in menu.Split('\n'))
                if (line.StartsWith(id + ": "))
                    return !line.TrimEnd().EndsWith("(disabled)");
            throw new Xunit.Sdk.XunitException(id + " is not in the menu");
        }

        [Fact]
        public void AClassCanBeRenamedMovedAndExtractedFromButNotPulledUp()
        {
            string menu = Menu("Demo.Circle", "P034MenuClass");
            Assert.True(Enabled(menu, "Rename"));
            Assert.True(Enabled(menu, "Move"));
            Assert.True(Enabled(menu, "ExtractInterface"));
            Assert.False(Enabled(menu, "PullUp"));
            Assert.False(Enabled(menu, "ChangeParameters"));
        }

        [Fact]
        public void AMethodsParametersCanBeChangedAndItCanBePulledUp()
        {
            string menu = Menu("Demo.Circle.Area(int)", "P034MenuMethod");
            Assert.True(Enabled(menu, "ChangeParameters"));
            Assert.True(Enabled(menu, "PullUp"));
            Assert.False(Enabled(menu, "Move"));
        }
    }
}
