using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>together-designclass on a copy of examples/CSharp, run as the host runs it: the
    /// plug-in start loads the design class diagram module, whose create diagram action is
    /// applicable to the project's 1.x design package and refused by the licence check; behind it
    /// the diagram is made, the module's create actions make two classes, an interface and a
    /// class's members, the diagram's link actions a generalization, an implementation (the
    /// module's generalization performers: a class pointing to an interface implements it) and an
    /// association; a visibility is set through the property browser (the module's visibility
    /// performer), and the diagram is saved and read back.</summary>
    public class DesignClassDiagramTests
    {
        [Fact]
        public void TheDesignClassDiagramIsMadeThroughTheModulesActionsAndSaved()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = Path.Combine(Path.GetTempPath(), "p086-" + Guid.NewGuid().ToString("N"), "CSharp");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "examples/CSharp")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "CSharp.dproj"), "");
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" together-designclass \"" + folder + "\" Order RushOrder IShipping")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("module: Module.Diagram.DesignClass (", output);
            Assert.Contains("$create_design_class_diagram: applicable True, can apply False (licence of rc:Design Class Diagram: refused)", output);
            Assert.Contains("diagram: Class Diagram CSharp", output);
            Assert.Contains("read back 3 of 3", output);
            Assert.Contains("node: rc:design:Class RushOrder (private)", output);
            Assert.Contains("  Generalization Link: RushOrder -> Order", output);
            Assert.Contains("  Implementation Link: Order -> IShipping", output);
            Assert.Contains("  rc:design:AssociationLink: Order -> IShipping", output);
            Assert.Contains("  rc:design:Attribute total : Integer", output);
        }
    }
}
