using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-start, run as the host runs it (its own process): the plug-in start loads
    /// 086's common module with its five providers, and the design class diagram's module.</summary>
    public class CommonModuleTests
    {
        [Fact]
        public void TheCommonModuleLoadsWithItsProviders()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-start")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Common (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            foreach (string provider in new string[] { "Common.Diagram.CommonDiagramExtensionProvider", "Common.ModelPerformers.MDModelProvider",
                "Common.ModelPerformers.ModelProvider", "Common.Actions.CommonActionsExtensionProvider", "Common.Properties.CommonPropertyProvider" })
                Assert.Contains("Elrevia.Together.UMLDiagrams1x." + provider, output);
            // the design class diagram's module, with the providers that build
            Assert.Contains("module: Module.Diagram.DesignClass (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions.ActionProvider", output);
            Assert.Contains("Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes.DiagramProvider", output);
        }
    }
}
