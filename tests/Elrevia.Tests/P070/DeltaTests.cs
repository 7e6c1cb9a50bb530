using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>together-delta, run as the host runs it: a class appended to a C# project's source
    /// file on disk reaches the model at the end of a model transaction as 070's SciDeltaProvider
    /// reports it, found by its code uin through FindSciElementPerformer; the source stays as written.</summary>
    public class DeltaTests
    {
        [Fact]
        public void AClassAddedOnDiskReachesTheModelAsTheCodeModelsDelta()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p070d-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            string code = Path.Combine(folder, "Code.cs");
            File.WriteAllText(code, "namespace Demo {\n    public class Circle { }\n}\n");
            string project = Path.GetFileName(folder);
            File.WriteAllText(Path.Combine(folder, project + ".dproj"), "");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-delta \"" + folder + "\" Hexagon")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("before: not in the model", output);
            Assert.Contains("delta new: Class source:" + project + ":Demo.Hexagon", output);
            Assert.Contains("after: in the model: source:" + project + ":Demo.Hexagon in Demo", output);
            Assert.Contains("class Circle", File.ReadAllText(code));
            Assert.Contains("class Hexagon", File.ReadAllText(code));
        }
    }
}
