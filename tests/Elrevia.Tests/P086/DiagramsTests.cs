using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-diagrams on a copy of examples/CSharp, run as the host runs it: every
    /// diagram module that the plug-in start loads gives a diagram in the project's design package,
    /// with the nodes and the link made through its performers, saved to its file and read back.</summary>
    public class DiagramsTests
    {
        [Fact]
        public void EachLoadedDiagramTypeIsMadeSavedAndReadBack()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p086-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-diagrams \"" + folder + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("Use Case Diagram: CSharp.txvuse", output);
            Assert.Contains("Use Case Use Case1, Use Case Use Case2, Includes Link Use Case1 -> Use Case2; read back 3 of 3", output);
            Assert.Contains("State Diagram: CSharp.txvstc", output);
            Assert.Contains("Activity Diagram: CSharp.txvact", output);
            Assert.Contains("Component Diagram: CSharp.txvcmp", output);
            Assert.Contains("Deployment Diagram: CSharp.txvdpl", output);
            Assert.Contains("rc:design:AssociationLink Node1 -> Node2", output);
        }
    }
}
