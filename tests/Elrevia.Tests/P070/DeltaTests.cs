using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>together-delta, run as the host runs it: a class appended to a C# project's source
    /// file on disk, in the file's namespace, reaches the model at the end of a model transaction as
    /// 070's SciDeltaProvider reports it, found by its code uin through FindSciElementPerformer; the
    /// source stays as written.</summary>
    public class DeltaTests
    {
        [Fact]
        public void AClassAddedOnDiskReachesTheModelAsTheCodeModelsDelta()
        {
            string project, output = RunDelta("namespace Zoo.Animals {\n    public class Lion { }\n}\n", out project);

            Assert.Contains("before: not in the model", output);
            Assert.Contains("delta new: Class source:" + project + ":Zoo.Animals.Hexagon", output);
            Assert.Contains("after: in the model: source:" + project + ":Zoo.Animals.Hexagon in Animals", output);
        }

        /// <summary>A class in the global namespace: the walk from it stops at the root namespace,
        /// which stands for the project in the model (085's SciHelperImpl gives it the project's uin).</summary>
        [Fact]
        public void AClassAddedToTheGlobalNamespaceReachesTheModelUnderItsProject()
        {
            string project, output = RunDelta("public class Circle { }\n", out project);

            Assert.Contains("delta new: Class source:" + project + ":Hexagon", output);
            Assert.Contains("after: in the model: source:" + project + ":Hexagon in " + project, output);
        }

        static string RunDelta(string source, out string project)
        {
            string folder = Path.Combine(Path.GetTempPath(), "p070d-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            string code = Path.Combine(folder, "Code.cs");
            File.WriteAllText(code, source);
            project = Path.GetFileName(folder);
            File.WriteAllText(Path.Combine(folder, project + ".dproj"), "");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-delta \"" + folder + "\" Hexagon")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            Assert.StartsWith(source, File.ReadAllText(code));
            Assert.Contains("class Hexagon", File.ReadAllText(code));
            return output;
        }
    }
}
