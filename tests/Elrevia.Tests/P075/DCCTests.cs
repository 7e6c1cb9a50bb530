/*
 * Runs the Delphi compiler task through TaskRunner on a one-file program written to a temp folder.
 * It then checks the output file, the logged command line, and how compiler messages become errors
 * and warnings. Dcc sets the options both tests share, so the non-default Define and Optimize
 * values and the out folder show up in the logged switches.
 */
using System.IO;
using Elrevia.Build.Tasks.Delphi;
using Elrevia.Tests.P073;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P075
{
    [Collection("BuildTasks")]
    public class DCCTests
    {
        static DCC Dcc(string dir, string source)
        {
            string dpr = Path.Combine(dir, "Hello.dpr");
            File.WriteAllText(dpr, source);
            // Optimize = false and Define both differ from their defaults, so both switches are
            // written, and ExeOutput points at an out subfolder.
            return new DCC
            {
                ToolExe = "dcc32.exe",
                PlatformTarget = "Win32",
                DelphiCompile = new[] { new TaskItem(dpr) },
                ExeOutput = Path.Combine(dir, "out"),
                Define = "RELEASE",
                Optimize = false,
            };
        }

        [Fact]
        public void CompilesAProjectWithTheOptionsOfItsMetadata()
        {
            string dir = TaskRunner.TempDir();
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(Dcc(dir, "program Hello;\nbegin\nend.\n")));

            Assert.True(File.Exists(Path.Combine(dir, "out", "Hello.exe")));
            // The switches appear in the metadata's order, not the initializer's: -$O- comes
            // before -D and -E.
            Assert.Contains("-$O- -DRELEASE -E" + Path.Combine(dir, "out"), runner.Log);
            // No -$R switch appears because that option is never set here.
            Assert.DoesNotContain("-$R", runner.Log);
            Assert.Contains("3 lines, 0.00 seconds.", runner.Log);
        }

        [Fact]
        public void AnErrorLineFromTheCompilerFailsTheTask()
        {
            string dir = TaskRunner.TempDir();
            TaskRunner runner = new TaskRunner();

            Assert.False(runner.Run(Dcc(dir, "program Hello;\n{$MESSAGE WARN 'check this'}\n{$MESSAGE HINT 'unused'}\n{$MESSAGE ERROR 'no way'}\nend.\n")));

            BuildErrorEventArgsAssert(runner, "E1030", 4, "no way");
            Assert.Equal(2, runner.Warnings.Count);
            Assert.Equal("W1054", runner.Warnings[0].Code);
            // The hint is logged as a warning with Subcategory Hint, which is why Warnings holds
            // two entries.
            Assert.Equal("Hint", runner.Warnings[1].Subcategory);
            Assert.False(File.Exists(Path.Combine(dir, "out", "Hello.exe")));
        }

        static void BuildErrorEventArgsAssert(TaskRunner runner, string code, int line, string message)
        {
            Assert.Single(runner.Errors);
            Assert.Equal(code, runner.Errors[0].Code);
            Assert.Equal(line, runner.Errors[0].LineNumber);
            Assert.EndsWith("Hello.dpr", runner.Errors[0].File);
            Assert.Equal(message, runner.Errors[0].Message);
        }
    }
}
