using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P036
{
    // design-package, run as its own IdeHost process: the component registry's start sets the
    // Classes and ActnList units' registration procedures for the process, and the 016 and 017
    // tests check those units without them.
    public class DesignPackageTests
    {
        [Fact]
        public void TheSamplesPackageIsLoadedItsRegisterRunAndItsSevenComponentsKept()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" design-package")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            Assert.Contains("package 017_ElreviaVcl", output);
            foreach (string Name in new[] { "TSpinButton", "TSpinEdit", "TCalendar", "TColorGrid", "TGauge", "TDirectoryOutline", "TCollapsePanel" })
                Assert.Contains(Name + " (unit", output);
        }
    }
}
