using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-compositestructure20 on a copy of examples/CSharp, run as the host runs it:
    /// the plug-in start loads the UML 2.0 composite structure module, whose create diagram action is
    /// applicable to the project's UML 2.0 design package and refused by the licence check; behind it
    /// the diagram is made, the module's create actions make a collaboration (an empty name refused
    /// by its name performer), a part and a referenced part, a port on the part (none on the
    /// collaboration), its link action a connector (none from the collaboration); the diagram is
    /// saved and read back.</summary>
    public class CompositeStructure20DiagramTests
    {
        [Fact]
        public void TheCompositeStructureIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-compositestructure20 \"" + folder + "\" Sale buyer seller")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.CompositeStructure20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_composite_structure_diagram_20: applicable True, can apply False (licence of CompositeStructureDiagram20: refused)", output);
            Assert.Contains("empty name: refused", output);
            Assert.Contains("$create_referenced_part_20: Part20", output);
            Assert.Contains("$create_port_20: not applicable", output);
            Assert.Contains("$create_connector_link_20: rc:connector20 Port201 -> seller", output);
            Assert.Contains("$create_connector_link_20: refused", output);
            Assert.Contains("read back 3 of 3", output);
            Assert.Contains("collaboration: Collaboration20 Sale", output);
            Assert.Contains("node: Part20 buyer", output);
        }
    }
}
