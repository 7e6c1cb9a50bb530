using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-component20 on a copy of examples/CSharp, run as the host runs it: the
    /// plug-in start loads the UML 2.0 component module, whose create diagram action is applicable
    /// to the project's UML 2.0 design package and refused by the licence check; behind it the
    /// diagram is made, the module's create action makes two components (indirectly instantiated; an
    /// empty name refused), its delegation connector action links them (its kind set by the module's
    /// create performer), its aggregation link action makes a KernelAssociation20 whose @link the
    /// class 2.0 module's performer keeps, and the diagram is saved and read back.</summary>
    public class ComponentDiagramTests
    {
        [Fact]
        public void TheComponentDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-component20 \"" + folder + "\" Billing Payments")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Component20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_component_diagram_20: applicable True, can apply False (licence of ComponentDiagram20: refused)", output);
            Assert.Contains("$create_component_20_in_package: Component20 Component201", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("read back 2 of 2", output);
            // The create action's and the connector performer's properties reach the design elements.
            Assert.Contains("  @isIndirectlyInstantiated = True", output);
            Assert.Contains("  rc:delegationConnector20: Billing -> Payments (@kind delegation)", output);
            Assert.Contains("  KernelAssociation20: Payments -> Billing (@link aggregation)", output);
        }
    }
}
