/*
 * Runs the BRCC32 task against a small resource script written into a fresh temporary folder,
 * through TaskRunner. The expectations are that the task hands the tool a temporary copy of the
 * script and deletes it afterwards. The logged command line and any reported errors must still
 * name the real app.rc.
 */
using System.IO;
using Elrevia.Build.Tasks.Shared;
using Elrevia.Tests.P073;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P001
{
    [Collection("BuildTasks")]
    public class BRCC32Tests
    {
        /// <summary>
        /// Overwrites app.rc with the given script text and points both the input and the .res
        /// output into the same folder. Verbose is on, and the first test expects the logged
        /// command line to start with "-v".
        /// </summary>
        static BRCC32 Brcc(string dir, string rc)
        {
            File.WriteAllText(Path.Combine(dir, "app.rc"), rc);
            return new BRCC32 { ToolExe = "brcc32.exe", PlatformTarget = "Win32", Verbose = true,
                Compile = new ITaskItem[] { new TaskItem(Path.Combine(dir, "app.rc")) },
                ResFiles = new ITaskItem[] { new TaskItem(Path.Combine(dir, "app.res")) } };
        }

        [Fact]
        public void CompilesAResourceScriptThroughATemporaryCopy()
        {
            string dir = TaskRunner.TempDir();
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(Brcc(dir, "1 ICON \"app.ico\"\n")));

            Assert.Contains("-v " + Path.Combine(dir, "app.rc") + " -fo" + Path.Combine(dir, "app.res"), runner.Log);
            // The tool was given a copy of the script, which the task removed again.
            string[] res = File.ReadAllLines(Path.Combine(dir, "app.res"));
            Assert.EndsWith(".tmp", res[1]);
            Assert.False(File.Exists(res[1]));
            // Only app.rc and app.res may remain, so the copy must not have been left in this
            // folder either.
            Assert.Equal(2, Directory.GetFiles(dir).Length);
        }

        [Fact]
        public void AnErrorLineNamesTheScriptNotItsCopy()
        {
            string dir = TaskRunner.TempDir();
            TaskRunner runner = new TaskRunner();

            Assert.False(runner.Run(Brcc(dir, "#error no icon\n")));

            Assert.Equal(Path.Combine(dir, "app.rc"), runner.Errors[0].File);
            Assert.Equal(1, runner.Errors[0].LineNumber);
            Assert.Equal("no icon", runner.Errors[0].Message);
        }
    }
}
