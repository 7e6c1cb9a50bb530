using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>diagram-edit, run as the host runs it: 044's find, zoom and delete actions run on an
    /// opened diagram through the action registry, as its context menu runs them.</summary>
    public class DiagramEditTests
    {
        [Fact]
        public void FindZoomAndDeleteRunOnTheOpenedDiagram()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" diagram-edit Shapes Circle Square")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("find Circle: found, selected Circle", output);
            Assert.Contains("find Nowhere: end of search", output);
            Assert.Contains("$zoom_in: applied, zoom factor 1.1", output);
            Assert.Contains("(confirmation on): applied, answered yes; deleted True", output);
            Assert.Contains("references: Shapes, Circle, uses", output);
        }
    }
}
