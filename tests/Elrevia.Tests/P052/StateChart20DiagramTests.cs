using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-statechart20 on a copy of examples/CSharp, run as the host runs it: the
    /// plug-in start loads the UML 2.0 state chart module, whose create diagram action is applicable
    /// to the project's UML 2.0 design package and refused by the licence check; behind it the
    /// diagram is made, the module's create actions make a state machine (an empty name refused), a
    /// region, an initial pseudostate (a second refused by the module's rule), states, a choice and
    /// a final state, its link action the transitions (one into the initial refused), its guard
    /// performer a transition's guard; the diagram is saved and read back.</summary>
    public class StateChart20DiagramTests
    {
        [Fact]
        public void TheStateChartIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-statechart20 \"" + folder + "\" Order Placed Shipped")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.StateChart20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_statechart_diagram_20: applicable True, can apply False (licence of StateDiagram20: refused)", output);
            Assert.Contains("$create_state_machine_20_in_package: StateMachine", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("$create_initial_20: can't apply", output);
            Assert.Contains("pseudostates: rc:pseudostate:initial, rc:pseudostate:choice", output);
            Assert.Contains("$create_transition_link_20: refused", output);
            Assert.Contains("guard: paid", output);
            Assert.Contains("read back 6 of 6", output);
            Assert.Contains("state machine: StateMachine Order", output);
            Assert.Contains("  TransitionLink20: Placed -> PseudoState202", output);
            Assert.Contains("  TransitionLink20: PseudoState202 -> FinalState201", output);
            Assert.DoesNotContain("-> PseudoState201", output);
        }
    }
}
