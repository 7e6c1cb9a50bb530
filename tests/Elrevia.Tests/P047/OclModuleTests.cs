using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P047
{
    /// <summary>together-start, run as the host runs it: the plug-in start loads the OCL module
    /// (Config/Plugins.config) with its metadata, its model provider and its diagram provider,
    /// whose constraint decorator reads its icons from the core's images; beside it 086's common module
    /// with its five providers and the design class diagram's module.</summary>
    public class OclModuleTests
    {
        [Fact]
        public void ThePlugInStartLoadsTheOclModuleAndItsProviders()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-start")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Ocl (Module.ExtType.Model, Module.ExtType.Diagram)", output);
            // 052's use case 2.0 module, listed in Config/Plugins.config beside 086's.
            Assert.Contains("module: Module.Diagram.UseCase20", output);
            Assert.Contains("provider Module.ExtType.Model: Elrevia.Together.Ocl.Model.ModelPerformers.ModelProvider", output);
            Assert.Contains("provider Module.ExtType.Diagram: Elrevia.Together.Ocl.Model.Shapes.DiagramProvider", output);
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
