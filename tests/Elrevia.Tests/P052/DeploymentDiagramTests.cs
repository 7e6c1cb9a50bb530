using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-deployment20, run as the host runs it: the UML 2.0 deployment diagram's
    /// model provider names two nodes (an empty name refused) and keeps a communication path's
    /// supplier visibility and navigability through 086's performers (the default navigable).</summary>
    public class DeploymentDiagramTests
    {
        [Fact]
        public void ACommunicationPathKeepsItsSupplierEndThroughTheModule()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-deployment20 Web Database")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("empty name: refused", output);
            Assert.Contains("communication path: Web -> Database", output);
            Assert.Contains("@supplierNavigability = $supplierNavigable\n", output);
            Assert.Contains("@supplierVisibility = private", output);
            Assert.Contains("@supplierNavigability = $supplierNotNavigable", output);
        }
    }
}
