using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The rename refactoring works on the refactorings' code model (050): a C# class of 002's
    // model, which implements only 076's API, is refused and its file stays as it was; a library's
    // class (071) reaches the refactoring, which disables its action: the class is read-only.
    [Collection("TogetherCore")]
    public class RenameTests
    {
        public RenameTests(Elrevia.Tests.P081.StartedCore core) { }

        static int Run(string[] args, out string output)
        {
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                return IdeHost.Jobs034.Rename(args);
            }
            finally
            {
                Console.SetOut(console);
                output = writer.ToString();
            }
        }

        [Fact]
        public void ALibrarysClassIsReadOnlyForTheRefactoring()
        {
            IdeHost.IdeCore.Start();
            string output;
            Assert.Equal(1, Run(new[] { "VFS.Constants", "Names", typeof(VFS.Constants).Assembly.Location }, out output));
            Assert.Contains("(disabled)", output);
            Assert.Contains("refused: ", output);
        }

        [Fact]
        public void ACSharpClassOf002sModelIsRefused()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), "P034Rename");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Code.cs");
            File.WriteAllText(file, "namespace Demo { public class Circle { } }");
            string output;
            Assert.Equal(1, Run(new[] { "Demo.Circle", "Ring", folder }, out output));
            Assert.Contains("Demo.Circle can't be refactored", output);
            Assert.Contains("class Circle", File.ReadAllText(file));
        }
    }
}
