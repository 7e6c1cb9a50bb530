using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-statechart, run as the host runs it (its own process, as
    /// together-usecase): the plug-in start loads the state chart module; its performers let one
    /// history into a state, join the states by transitions in the design storage and refuse a
    /// guard that holds the transition label's separators.</summary>
    public class StateChartModuleTests
    {
        [Fact]
        public void TheModuleLoadsAndAStateChartIsMadeThroughItsPerformers()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-statechart Idle Running")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.StateChart", output);
            Assert.Contains("diagram: State Diagram States", output);
            Assert.Contains("history in Idle: History1; a second one: refused", output);
            Assert.Contains("guard ready[1]: refused", output);
            Assert.Contains("Transition: Start State1 -> Idle", output);
            Assert.Contains("Transition: Idle -> Running on done", output);
        }
    }
}
