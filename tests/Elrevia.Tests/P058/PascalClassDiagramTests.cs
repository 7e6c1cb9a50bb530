using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P058
{
    /// <summary>together-pascal, run as the host runs it (its own process), on a copy of
    /// examples/Pascal: the units and their classes and members come into the model with the class
    /// diagram's registration classes, 058's diagram provider shows units on its own viewmap and class
    /// helpers on 026's class viewmap, and 058's create performers write a property and a constructor
    /// into the first class; the property renamed through 058's property provider.</summary>
    public class PascalClassDiagramTests
    {
        [Fact]
        public void APascalProjectsUnitsAndClassesReachTheClassDiagram()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p058-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            string examples = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/Pascal"));
            foreach (string file in Directory.GetFiles(examples, "*.pas"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-pascal \"" + folder + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("(delphi)", output);
            Assert.Contains("Package Shapes (rc:Namespace)", output);
            Assert.Contains("Class TCircle (rc:Class)", output);
            Assert.Contains("Operation Create (rc:Constructor)", output);
            Assert.Contains("Attribute Name (rc:Property)", output);
            Assert.Contains("viewmap rc:Module: DelphiModuleViewmap", output);
            Assert.Contains("viewmap rc:ClassHelper: SCClassViewmap", output);
            // the property (with its accessors) and the constructor reach the first class's declaration
            Assert.Contains("property: Attribute Property1 (rc:Property)", output);
            Assert.Contains("constructor: Operation Create (rc:Constructor)", output);
            // renamed through 058's property provider (the browser's $name property), accessors with it
            Assert.Contains("  property $name: Radius", output);
            Assert.Matches(@"\.pas: .*property Radius : Integer read GetRadius write SetRadius;.*constructor Create;", output);
            // the accessors' and the constructor's bodies are written at the unit's end, each ending with its
            // own "end;" line; the getter as a function
            string units = (File.ReadAllText(Path.Combine(folder, "Shapes.pas")) + File.ReadAllText(Path.Combine(folder, "Circles.pas"))).Replace("\r", "");
            Assert.Matches(@"\nend;\n\nfunction T\w+\.GetRadius: Integer;\nbegin\nend;\nprocedure T\w+\.SetRadius\(val : Integer\);\nbegin\nend;\nconstructor T\w+\.Create;\nbegin\n\s*inherited Create;\nend;\nend\.", units);
        }
    }
}
