/*
 * Runs the C++ build tasks BCC32, TASM32, TLIB, ILINK32 and CreateTempDpr through TaskRunner,
 * using files written to a fresh temporary folder. Each test fills in the task's properties and
 * runs it once or twice. It then checks the command line recorded in runner.Log, the object paths
 * the task produced, or the errors in runner.Errors. The collection attribute groups these tests
 * with the other build-task tests, so xUnit does not run them in parallel with those.
 */
using System.IO;
using Elrevia.Build.Tasks.Cpp;
using Elrevia.Tests.P073;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P024
{
    [Collection("BuildTasks")]
    public class CppToolTests
    {
        /// <summary>
        /// Writes text to a file in dir and returns the full path, so one call both creates a
        /// source file and yields the path to pass as an item.
        /// </summary>
        static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Wraps each path in an MSBuild TaskItem whose ItemSpec is that path. With no arguments it
        /// returns an empty array.
        /// </summary>
        static ITaskItem[] Items(params string[] specs)
        {
            ITaskItem[] items = new ITaskItem[specs.Length];
            for (int i = 0; i < specs.Length; i++) items[i] = new TaskItem(specs[i]);
            return items;
        }

        [Fact]
        public void CompilesEachSourceToAnObjectInTheOutputFolder()
        {
            string dir = TaskRunner.TempDir();
            BCC32 bcc = new BCC32 { ToolExe = "bcc32.exe", PlatformTarget = "Win32", PCHUsage = "None", NoLink = true,
                Compile = Items(Write(dir, "a.cpp", "int a;\n"), Write(dir, "b.c", "int b;\n"), Write(dir, "c.d.cpp", "int c;\n")), OutputDir = dir, Defines = "X;Y" };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(bcc));

            // The logged command line must contain -c, each name from the semicolon-separated
            // Defines as its own -D switch, and -n joined directly to the output folder.
            Assert.Contains("-c -DX -DY -n" + dir, runner.Log);
            Assert.Equal(new[] { Path.Combine(dir, "a.obj"), Path.Combine(dir, "b.obj"), Path.Combine(dir, "c.d.obj") }, System.Array.ConvertAll(bcc.ObjFiles, i => i.ItemSpec));
        }

        [Fact]
        public void AnErrorDirectiveFailsTheCompileWithItsPlace()
        {
            string dir = TaskRunner.TempDir();
            BCC32 bcc = new BCC32 { ToolExe = "bcc32.exe", PlatformTarget = "Win32", PCHUsage = "None",
                Compile = Items(Write(dir, "a.cpp", "int a;\n#error not ported\n")), OutputDir = dir };
            TaskRunner runner = new TaskRunner();

            Assert.False(runner.Run(bcc));

            Assert.Single(runner.Errors);
            Assert.Equal(2, runner.Errors[0].LineNumber);
            Assert.Equal("E2000", runner.Errors[0].Code);
            Assert.Equal("not ported", runner.Errors[0].Message);
        }

        [Fact]
        public void AssemblesASourceToItsObject()
        {
            string dir = TaskRunner.TempDir();
            string obj = Path.Combine(dir, "u.obj");
            TASM32 tasm = new TASM32 { ToolExe = "tasm32.exe", PlatformTarget = "Win32", CaseSensitivity = "CaseSensitive",
                Compile = Items(Write(dir, "u.asm", "  .model flat\n  end\n")), ObjFiles = Items(obj) };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(tasm));

            Assert.Contains("/ml " + Path.Combine(dir, "u.asm") + " , " + obj, runner.Log);
        }

        [Fact]
        public void AddsObjectsToALibraryThenUpdatesIt()
        {
            string dir = TaskRunner.TempDir();
            string lib = Path.Combine(dir, "u.lib");
            TaskRunner runner = new TaskRunner();

            // The first run must log /N /P32, the library and /a with a.obj. The second run, which
            // has no PageSize, must log the library and then /u with b.obj.
            Assert.True(runner.Run(new TLIB { ToolExe = "tlib.exe", PlatformTarget = "Win32", PageSize = "32",
                ObjFiles = Items(Write(dir, "a.obj", "")), OutputFile = Items(lib) }));
            Assert.True(runner.Run(new TLIB { ToolExe = "tlib.exe", PlatformTarget = "Win32",
                ObjFiles = Items(Write(dir, "b.obj", "")), OutputFile = Items(lib) }));

            Assert.Contains("/N /P32 " + lib + " /a " + Path.Combine(dir, "a.obj"), runner.Log);
            Assert.Contains(lib + " /u " + Path.Combine(dir, "b.obj"), runner.Log);
        }

        [Fact]
        public void WritesAProgramUsingThePascalUnitsOfACppProject()
        {
            string dir = TaskRunner.TempDir();
            string cwd = Directory.GetCurrentDirectory();
            TaskRunner runner = new TaskRunner();
            try
            {
                // The program goes to pasall.tmp in the current folder, as MSBuild sets it to the project's.
                Directory.SetCurrentDirectory(dir);
                // Unit1 is given with a folder and Unit2 without. Both appear in the uses clause
                // under the file name without its extension, with the path quoted as given, and
                // the last entry ends with a semicolon.
                Assert.True(runner.Run(new CreateTempDpr { PasFiles = Items(@"src/Unit1.pas", "Unit2.pas") }));
                Assert.Equal(new[] { "program pasall;", "uses", "  Unit1 in 'src/Unit1.pas',", "  Unit2 in 'Unit2.pas';", "begin", "end." },
                    File.ReadAllLines(Path.Combine(dir, "pasall.tmp")));

                // An empty PasFiles list makes the task fail and report that the parameter is
                // required.
                Assert.False(runner.Run(new CreateTempDpr { PasFiles = Items() }));
                Assert.Equal("PasFiles parameter is required", runner.Errors[0].Message);
            }
            finally
            {
                // The current folder belongs to the whole process, so it is restored even when an
                // assertion fails; otherwise later tests would run inside the temporary folder.
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void LinksObjectsLibrariesAndResourcesIntoAnExecutable()
        {
            string dir = TaskRunner.TempDir();
            string exe = Path.Combine(dir, "app.exe");
            ILINK32 link = new ILINK32 { ToolExe = "ilink32.exe", PlatformTarget = "Win32",
                ObjFiles = Items(Write(dir, "a.obj", "")), LibFiles = Items(Write(dir, "u.lib", "")),
                ResFiles = Items(Write(dir, "app.res", "")), OutputFile = Items(exe) };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(link));

            // The same task object runs again with an object file that was never written, and the
            // link must fail with an unable-to-open message.
            link.ObjFiles = Items(Path.Combine(dir, "missing.obj"));
            Assert.False(runner.Run(link));
            Assert.Contains("Unable to open file", runner.Errors[0].Message);
        }
    }
}
