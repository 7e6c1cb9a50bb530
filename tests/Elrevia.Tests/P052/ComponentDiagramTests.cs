using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-component20, run as the host runs it: the UML 2.0 component diagram's
    /// metadata and model providers name two components (an empty name refused), keep their
    /// properties on their design elements and register the delegation connector made between them
    /// through the template's kind (the registration class performer) and its create performer.</summary>
    public class ComponentDiagramTests
    {
        [Fact]
        public void ComponentsAndADelegationConnectorAreMadeThroughTheModule()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-component20 Billing Payments")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("empty name: refused", output);
            Assert.Contains("connector: rc:delegationConnector20", output);
            Assert.Contains("node: Component20 Billing", output);
            Assert.Contains("  @isIndirectlyInstantiated = true", output);
            Assert.Contains("  rc:delegationConnector20: Billing -> Payments", output);
        }
    }
}
