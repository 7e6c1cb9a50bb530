using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-usecase20 on a copy of examples/CSharp, run as the host runs it: the UML
    /// 2.0 use case module's create diagram action is applicable to the project's UML 2.0 design
    /// package and refused by the licence check; behind it the diagram is made, the module's create
    /// actions make an actor and two use cases (each with its behavior), its link actions an
    /// include and an extend link, and the diagram is saved and read back.</summary>
    public class UseCase20DiagramTests
    {
        [Fact]
        public void TheUseCaseDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-usecase20 \"" + folder + "\" Login Authenticate")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("$create_usecase_diagram_20: applicable True, can apply False (licence of UseCaseDiagram20: refused)", output);
            Assert.Contains("$create_actor_20_in_package: Actor20", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("read back 3 of 3", output);
            Assert.Contains("  classifierBehavior: Login -> Behavior1", output);
            Assert.Contains("  Include20: Login -> Authenticate", output);
            Assert.Contains("  Extend20: Authenticate -> Login", output);
        }
    }
}
