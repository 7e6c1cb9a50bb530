/*
 * Tests the tasks that drive whole builds. They evaluate another project and read back properties,
 * decide which inputs are out of date by comparing file times, gather project dependencies in
 * order, and bump the build number stored in a project file. Project files are written to
 * temporary folders, and file ages are set by hand so that the comparisons are fixed.
 */
using System.IO;
using Elrevia.Build.Tasks.Shared;
using System;
using Elrevia.Tests.P073;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P001
{
    [Collection("BuildTasks")]
    public class OrchestrationTests
    {
        /// <summary>
        /// The MSBuild 2003 namespace is needed on the root Project element for these project files
        /// to load.
        /// </summary>
        const string Ns = "xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"";

        /// <summary>
        /// Each call makes a new temporary folder, so files written by different tests never
        /// collide.
        /// </summary>
        static string Write(string name, string text)
        {
            string path = Path.Combine(TaskRunner.TempDir(), name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void BuildsAProjectAndReadsItsEvaluatedProperties()
        {
            string proj = Write("Sub.proj", "<Project " + Ns + "><PropertyGroup><Kind>console</Kind><Greeting>Hello $(Kind)</Greeting></PropertyGroup><Target Name=\"Make\" /></Project>");
            // Targets carries a CR/LF, spaces and a trailing ";", and the run must still find
            // Make. PropertyNames separates names with ".".
            EvaluateProperties task = new EvaluateProperties { Project = proj, Targets = "\r\n Make ;", PropertyNames = "Greeting.Kind" };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(task));
            // Each name and its value are followed by "|". Greeting shows $(Kind) already
            // expanded.
            Assert.Equal("Greeting|Hello console|Kind|console|", task.PropertyValues);

            task = new EvaluateProperties { Project = proj, Targets = "Missing", PropertyNames = "Kind" };
            // Asking for a target the project does not define makes the task fail.
            Assert.False(runner.Run(task));
        }

        [Fact]
        public void FindsTheInputsThatAreNewerThanTheOutputOrDependOnNewerFiles()
        {
            string dir = TaskRunner.TempDir();
            // The helper writes the file and sets its write time to a fixed day minus age days, so
            // a larger age means an older file.
            Func<string, int, ITaskItem> file = (name, age) =>
            {
                File.WriteAllText(Path.Combine(dir, name), name);
                File.SetLastWriteTime(Path.Combine(dir, name), new DateTime(2020, 1, 10).AddDays(-age));
                return new TaskItem(name);
            };
            ITaskItem output = file("app.exe", 5);
            // The output has age 5. old.pas (age 9) is older, so it is skipped. changed.pas (age
            // 1) is newer, so it is out of date. form.pas (age 9) is old itself but depends on
            // form.dfm (age 2), which is newer than the output.
            ITaskItem old = file("old.pas", 9), changed = file("changed.pas", 1), dependent = file("form.pas", 9);
            file("form.dfm", 2);
            dependent.SetMetadata("DependentOn", "form.dfm");
            DependencyCheck check = new DependencyCheck { ProjectFileName = Path.Combine(dir, "app.dproj"), OutputFile = output,
                InputFiles = new[] { old, changed, dependent } };
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(check));
            Assert.Equal(new[] { "changed.pas", "form.pas" }, Array.ConvertAll(check.OutOfDate, i => i.ItemSpec));
            Assert.Equal(new[] { "old.pas" }, Array.ConvertAll(check.Skipped, i => i.ItemSpec));

            // With AllOrNone set, one out-of-date input marks every input out of date, so both
            // come back.
            check = new DependencyCheck { ProjectFileName = Path.Combine(dir, "app.dproj"), OutputFile = output, InputFiles = new[] { old, changed }, AllOrNone = true };
            Assert.True(runner.Run(check));
            Assert.Equal(2, check.OutOfDate.Length);
        }

        [Fact]
        public void GathersAProjectsDependenciesEachOnceBeforeTheirDependents()
        {
            Func<string, string, ITaskItem> project = (name, dependencies) =>
            {
                TaskItem item = new TaskItem(name);
                item.SetMetadata("Dependencies", dependencies);
                return item;
            };
            // App depends on Lib and Core, and Lib depends on Core spelled "core.dproj". The
            // expected result lists Core once, before Lib. Tool is left out because App does not
            // depend on it, and App does not list itself.
            ITaskItem app = project("App.dproj", "Lib.dproj;Core.dproj");
            GatherDependencies gather = new GatherDependencies { InProject = app,
                AllProjects = new[] { app, project("Core.dproj", ""), project("Lib.dproj", "core.dproj"), project("Tool.dproj", "Core.dproj") } };

            Assert.True(new TaskRunner().Run(gather));
            Assert.Equal(new[] { "Core.dproj", "Lib.dproj" }, Array.ConvertAll(gather.Dependencies, i => i.ItemSpec));
        }

        [Fact]
        public void IncrementsTheBuildNumberOfTheConfigurationAndItsFileVersion()
        {
            // Release is keyed Cfg_1 and carries build 4 with file version 1.2.0.4. Debug is keyed
            // Cfg_2, and its property group is empty.
            string proj = Write("App.proj", "<Project " + Ns + ">" +
                "<PropertyGroup Condition=\"'$(Cfg_1_Win32)'!=''\"><VerInfo_Build>4</VerInfo_Build><VerInfo_Keys>FileVersion=1.2.0.4</VerInfo_Keys></PropertyGroup>" +
                "<PropertyGroup Condition=\"'$(Cfg_2_Win32)'!=''\" />" +
                "<ItemGroup><BuildConfiguration Include=\"Release\"><Key>Cfg_1</Key></BuildConfiguration><BuildConfiguration Include=\"Debug\"><Key>Cfg_2</Key></BuildConfiguration></ItemGroup></Project>");
            TaskRunner runner = new TaskRunner();

            Assert.True(runner.Run(new IncrementBuildNumber { ProjectFileName = proj, Configuration = "Release", Platform = "Win32", KeysString = "CompanyName=X;FileVersion=1.2.0.4" }));
            // Debug has no build number yet. The expected "<VerInfo_Build>1</VerInfo_Build>" shows
            // that it starts from 0 and is incremented to 1.
            Assert.True(runner.Run(new IncrementBuildNumber { ProjectFileName = proj, Configuration = "Debug", Platform = "Win32" }));

            string text = File.ReadAllText(proj);
            Assert.Contains("<VerInfo_Build>5</VerInfo_Build>", text);
            // For Release, the keys are rewritten from KeysString, with the last part of
            // FileVersion set to the new build number 5.
            Assert.Contains("<VerInfo_Keys>CompanyName=X;FileVersion=1.2.0.5</VerInfo_Keys>", text);
            Assert.Contains("<VerInfo_Build>1</VerInfo_Build>", text);
            Assert.Contains("The build number has been incremented to 5. Configuration [Release-Win32]", runner.Log);
        }
    }
}
