using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-component, run as the host runs it (its own process): the plug-in start
    /// loads the component and deployment modules; the component module's create performers judge a
    /// supports link and aggregations by their template's kind, and its link performer keeps that
    /// kind when an end moves (078's DMLinkPerformer.GetTemplate).</summary>
    public class ComponentModuleTests
    {
        [Fact]
        public void TheModulesLoadAndTheLinksKeepTheirKindWhenAnEndMoves()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-component Order Billing")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Component", output);
            Assert.Contains("module: Module.Diagram.Deployment", output);
            Assert.Contains("component in Component3: refused", output);
            Assert.Contains("supports link Order -> Component3: supports", output);
            Assert.Contains("aggregation Order -> Billing: aggregation", output);
            Assert.Contains("aggregation Order -> Component3: refused", output);
            Assert.Contains("aggregation end moved to Component3: refused", output);
            Assert.Contains("association end moved to Component3: moved", output);
            Assert.Contains("association ends: supplier $supplierNavigable; client visibility open: refused, private: private", output);
            Assert.Contains("inspector on Order: , $description, $explanation, $name, $type, @stereotype, @visibility", output);
        }
    }
}
