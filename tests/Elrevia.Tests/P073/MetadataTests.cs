/*
 * Checks the option metadata of the Delphi compiler task and how the tool managers find tasks.
 * Switch asks the task's metadata for one option and lets it append its switch to a fresh
 * CommandLineBuilder, so the returned string is only that option's part. The tests cover defaults,
 * quoting, a kibitz run that logs options, reading a task's parameters through IToolMetadata, and
 * finding task factories in a tool folder named by an environment variable. The BuildTasks
 * collection keeps these tests from running alongside the others in it.
 */
using System;
using System.IO;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Common.Metadata;
using Elrevia.Build.Tasks.Delphi;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P073
{
    [Collection("BuildTasks")]
    public class MetadataTests
    {
        static string Switch(DCC task, string option)
        {
            CommandLineBuilder b = new CommandLineBuilder();
            task.Metadata.GetOption(option).AppendCommandLineSwitch(task, b);
            return b.ToString();
        }

        [Fact]
        public void OptionsWriteTheirSwitchOnlyWhenTheValueDiffersFromTheDefault()
        {
            DCC dcc = new DCC { PlatformTarget = "Win32" };
            // Optimize left at its default writes nothing; setting it to false writes -$O-.
            Assert.Equal("", Switch(dcc, "Optimize"));
            dcc.Optimize = false;
            Assert.Equal("-$O-", Switch(dcc, "Optimize"));
            Assert.Equal("", Switch(dcc, "Define"));
            // The trailing semicolon is dropped: A;B; becomes -DA;B.
            dcc.Define = "A;B;";
            Assert.Equal("-DA;B", Switch(dcc, "Define"));
            // A path with a space is quoted and loses its trailing backslash: C:\my out\ becomes
            // -E"C:\my out".
            dcc.ExeOutput = @"C:\my out\";
            Assert.Equal("-E\"C:\\my out\"", Switch(dcc, "ExeOutput"));
        }

        [Fact]
        public void AKibitzRunReportsTheOptionsInsteadOfRunningTheTool()
        {
            string dir = TaskRunner.TempDir();
            DCC dcc = new DCC { ToolExe = "dcc32.exe", PlatformTarget = "Win32", KibitzTask = "CodeInsight", Define = "DEBUG",
                DelphiCompile = new[] { new TaskItem(Path.Combine(dir, "Hello.dpr")) }, ExeOutput = dir };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(dcc));

            // The first logged message is exactly the non-default switches, Define and then
            // ExeOutput.
            Assert.Equal("-DDEBUG -E" + dir, runner.Messages[0]);
            Assert.DoesNotContain(runner.Messages, m => m.Contains("stand-in"));
        }

        [Fact]
        public void TheIdeReadsATasksParametersThroughTheComMetadataAccess()
        {
            ToolInfoManager manager = new ToolInfoManager();
            string assembly = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elrevia.Build.Tasks.Shared.dll");

            IToolMetadata metadata = manager.LoadFromAssembly(assembly, "Elrevia.Build.Tasks.Shared.GetFileHash");

            // The loaded metadata is returned again when looked up by the task's short name in
            // lower case.
            Assert.Same(metadata, manager.GetMetadata("getfilehash"));
            IOptionGroup group = metadata.GetGroups()[0];
            Assert.Equal("Parameters", group.Name());
            Assert.Equal(new[] { "InputFile", "Hash" }, Array.ConvertAll(group.Options(), o => o.Name()));
            // A type name the assembly lacks throws a plain Exception, which Assert.Throws matches
            // only by that exact type.
            Assert.Throws<Exception>(() => manager.LoadFromAssembly(assembly, "Elrevia.Build.Tasks.Shared.NoSuchTask"));
        }

        [Fact]
        public void FindsTaskFactoriesInTheToolFolderByNameAndByFileExtension()
        {
            // The tool folder is %QUAVABEX%\bin, a Windows path: here that is a folder named "q\bin".
            string dir = TaskRunner.TempDir();
            string bin = Path.Combine(dir, "q\\bin");
            Directory.CreateDirectory(bin);
            File.Copy(typeof(DCC).Assembly.Location, Path.Combine(bin, "Elrevia.Build.Tasks.Delphi.dll"));
            // The variable is set for the whole process, so later tests in the same process see it
            // too.
            Environment.SetEnvironmentVariable("QUAVABEX", Path.Combine(dir, "q"));

            Assert.IsType<DCC>(ToolTaskManager.CreateTask("DCC"));
            // CreateTaskFor picks a task by file extension: .dpr gives DCC, and .txt gives null.
            Assert.IsType<DCC>(ToolTaskManager.CreateTaskFor("Project1.dpr"));
            Assert.Null(ToolTaskManager.CreateTaskFor("readme.txt"));
            Assert.Equal("dcc", ToolTaskManager.GetMetadata("dcc").Name);
        }
    }
}
