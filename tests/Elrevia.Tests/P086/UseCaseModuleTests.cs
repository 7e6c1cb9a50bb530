using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-usecase, run as the host runs it (its own process: the test core's
    /// plug-ins register other performers for the same metaclasses): the plug-in start loads the use
    /// case diagram module, two use cases are made in a design package through the model and named
    /// through the module's name performer, and the module's includes link create performer joins
    /// them in the design storage.</summary>
    public class UseCaseModuleTests
    {
        [Fact]
        public void TheModuleLoadsAndTwoUseCasesAreMadeRenamedAndLinked()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-usecase Login Authenticate")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.UseCase", output);
            Assert.Contains("diagram: Use Case Diagram UseCases", output);
            Assert.Contains("use cases: Use Case1, Use Case2", output);
            Assert.Contains("link: Includes Link", output);
            Assert.Contains("node: Use Case Login", output);
            Assert.Contains("Includes Link: Login -> Authenticate", output);
        }
    }
}
