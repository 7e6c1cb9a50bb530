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
        // The package lies in a folder whose name holds parentheses: it keeps its path when the
        // manager turns its $(NAME) macros into %NAME%.
        [Fact]
        public void TheSamplesPackageIsLoadedItsRegisterRunAndItsSevenComponentsKept()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            string folder = Path.Combine(Path.GetTempPath(), "pkg (" + Guid.NewGuid().ToString("N") + ")");
            Directory.CreateDirectory(folder);
            string package = Path.Combine(folder, "017_ElreviaVcl.dll");
            File.Copy(Path.Combine(Path.GetDirectoryName(host), "017_ElreviaVcl.dll"), package);
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" design-package \"" + package + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Directory.Delete(folder, true);
            Assert.True(job.ExitCode == 0, output);
            Assert.Contains("package 017_ElreviaVcl (" + package + ")", output);
            foreach (string Name in new[] { "TSpinButton", "TSpinEdit", "TCalendar", "TColorGrid", "TGauge", "TDirectoryOutline", "TCollapsePanel" })
                Assert.Contains(Name + " (unit", output);
        }

        // A package file that is not there: the manager shows its error in a modal form of the UI
        // service, which the host reads and closes as the user would, and the job ends.
        [Fact]
        public void AMissingPackageEndsTheJobOnTheManagersMessage()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" design-package \"" + missing + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            System.Threading.Tasks.Task<string> output = job.StandardOutput.ReadToEndAsync();
            bool ended = job.WaitForExit(60000);
            if (!ended)
                job.Kill();
            Assert.True(ended, "the job waits on the message");
            Assert.Contains("message \"\": System.IO.FileNotFoundException: / File name: '" + missing + "'", output.Result);
            Assert.Contains("pressed OK", output.Result);
            Assert.Equal(1, job.ExitCode);
        }
    }
}
