using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-deployment20 on a copy of examples/CSharp, run as the host runs it: the
    /// plug-in start loads the UML 2.0 deployment module, whose create diagram action is applicable
    /// to the project's UML 2.0 design package and refused by the licence check; behind it the
    /// diagram is made, the module's create actions make two nodes (an empty name refused) and an
    /// artifact, its link actions a communication path and a deployment, the path's supplier end is
    /// set through 086's performers, and the diagram is saved and read back.</summary>
    public class DeploymentDiagramTests
    {
        [Fact]
        public void TheDeploymentDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-deployment20 \"" + folder + "\" Web Database")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Deployment20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_deployment_diagram_20: applicable True, can apply False (licence of DeploymentDiagram20: refused)", output);
            Assert.Contains("$create_artifact_20_in_package: Artifact20", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("supplier end: private, $supplierNotNavigable", output);
            Assert.Contains("read back 3 of 3", output);
            Assert.Contains("  CommunicationPath20: Web -> Database", output);
            Assert.Contains("  Deployment20: Artifact201 -> Web", output);
        }
    }
}
