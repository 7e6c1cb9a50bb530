using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P052
{
    /// <summary>together-class20 on a copy of examples/CSharp, run as the host runs it: the plug-in
    /// start loads the UML 2.0 class diagram module, whose create diagram action is applicable to
    /// the project's UML 2.0 design package and refused by the licence check; behind it the diagram
    /// is made, the module's create actions make two classes and an interface, the 2.0 link actions
    /// a generalization and an association, and the diagram is saved and read back.</summary>
    public class Class20DiagramTests
    {
        [Fact]
        public void TheClassDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-class20 \"" + folder + "\" Order RushOrder IShipping")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.Class20 (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("$create_class_diagram_20: applicable True, can apply False (licence of rc:Design Class Diagram 20: refused)", output);
            Assert.Contains("diagram: ClassDiagram20 CSharp", output);
            Assert.Contains("$create_interface_20_in_package: rc:design:Interface20", output);
            Assert.Contains("$create_generalization_link_20: Generalization20 RushOrder -> Order", output);
            Assert.Contains("$create_association_link_20: KernelAssociation20 Order -> IShipping", output);
            Assert.Contains("read back 3 of 3", output);
            Assert.Contains("  Generalization20: RushOrder -> Order", output);
            Assert.Contains("  KernelAssociation20: Order -> IShipping", output);
        }
    }
}
