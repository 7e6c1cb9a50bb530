using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P012
{
    [Collection("SciModel")] // they open projects, whose refactoring manager the IDE holds as one service
    public class FindReferencesTests
    {
        // The C++ compiler is not here: P012/bcc32.exe answers its reference search from the
        // files' names, and goes on the path.
        private static string Project(string compilerOutput)
        {
            string folder = Path.Combine(Path.GetTempPath(), "p012-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "main.cpp"), "int total(int a, int b);\nint main()\n{ return total(1, 2); }\n");
            File.WriteAllText(Path.Combine(folder, "util.cpp"), "int total(int a, int b)\n{\n    return a + b;\n}\n");
            if (compilerOutput != null)
                File.WriteAllText(Path.Combine(folder, "compiler-output"), compilerOutput);
            string compiler = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P012");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(compiler))
                Environment.SetEnvironmentVariable("PATH", compiler + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            IdeHost.IdeCore.Start();
            return folder;
        }

        /// <summary>The job's exit code and the search's part of the find-references view.</summary>
        private static string Find(string folder, int exitCode)
        {
            Assert.Equal(exitCode, IdeHost.Jobs012.FindReferences(new string[] { folder, Path.Combine(folder, "main.cpp"), "3", "12" }));
            string view = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.Refactoring.IFindReferenceUserInterface)).ToString();
            return view.Substring(view.LastIndexOf("strReferencesFoundTo")).Replace("\r", "");
        }

        [Fact]
        public void TheReferencesTheCompilerFindsAreListedOncePerFile()
        {
            string found = Find(Project(null), 0);

            // The files come in no set order; util.cpp's definition, which every file's run
            // reports, is listed once.
            Assert.Contains("\n  util.cpp\n    int total(int a, int b)\n", found);
            Assert.Contains("\n  main.cpp\n    { return total(1, 2); }\n", found);
            Assert.Equal(5, found.Split('\n').Length - 1);
        }

        [Fact]
        public void TheCompilersErrorForTheSymbolIsShown()
        {
            Assert.Equal("strReferencesFoundTo\n  No references were found.\n", Find(Project("  error = 13\n"), 1));
        }
    }
}
