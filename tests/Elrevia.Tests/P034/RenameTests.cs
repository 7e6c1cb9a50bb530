using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The rename refactoring works on the refactorings' code model (050): a C# class of 002's
    // model, which implements only 076's API, is refused and its file stays as it was.
    public class RenameTests
    {
        [Fact]
        public void ACSharpClassOf002sModelIsRefused()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), "P034Rename");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Code.cs");
            File.WriteAllText(file, "namespace Demo { public class Circle { } }");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int result;
            try
            {
                result = IdeHost.Jobs034.Rename(new[] { "Demo.Circle", "Ring", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal(1, result);
            Assert.Contains("Demo.Circle can't be refactored", output.ToString());
            Assert.Contains("class Circle", File.ReadAllText(file));
        }
    }
}
