using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-activity20 on a copy of examples/CSharp, run as the host runs it: the
    /// plug-in start loads the UML 2.0 activity module, whose create diagram action is applicable to
    /// the project's UML 2.0 design package and refused by the licence check; behind it the diagram
    /// is made, the module's create actions make an activity (an empty name refused) and its
    /// control nodes and actions, its link action the control flows, of which a second flow into
    /// the decision is refused by the module's control node rule; the diagram is saved and read back.</summary>
    public class Activity20DiagramTests
    {
        [Fact]
        public void TheActivityDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-activity20 \"" + folder + "\" Order Receive Ship")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Activity20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_activity_diagram_20: applicable True, can apply False (licence of ActivityDiagram20: refused)", output);
            Assert.Contains("$create_activity_20_in_package: Activity20", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("$create_control_flow_20: refused", output);
            Assert.Contains("read back 7 of 7", output);
            Assert.Contains("activity: Activity20 Order", output);
            Assert.Contains("  ControlFlow20: Receive -> DecisionNode201", output);
            Assert.Contains("  ControlFlow20: MergeNode201 -> ActivityFinalNode201", output);
            Assert.DoesNotContain("ControlFlow20: InitialNode201 -> DecisionNode201", output);
        }
    }
}
