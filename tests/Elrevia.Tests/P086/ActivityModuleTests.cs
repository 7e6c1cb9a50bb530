using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-activity, run as the host runs it (its own process, as
    /// together-usecase): the plug-in start loads the activity diagram module; its name performer
    /// refuses an empty name, its elements are joined by transitions and an object flow in the
    /// design storage, and an activity's action expression is set through the property browser's
    /// inspectable object from the module's property provider.</summary>
    public class ActivityModuleTests
    {
        [Fact]
        public void TheModuleLoadsAndAnActivityDiagramIsMadeThroughItsPerformers()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-activity Order Ship")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Activity", output);
            Assert.Contains("diagram: Activity Diagram Activities", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("Transition: Order -> Decision1", output);
            Assert.Contains("Transition: Decision1 -> ShipOrder", output);
            Assert.Contains("Object Flow: ShipOrder -> Object1", output);
            Assert.Contains("inspector: , $description, $name, @stereotype", output);
            Assert.Contains("action expression: ShipOrder", output);
        }
    }
}
