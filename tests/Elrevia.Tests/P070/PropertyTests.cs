/*
 * Runs the IdeHost executable under mono with the together-property command, against a throwaway
 * folder that holds one C# file and an empty project file. It then checks the printed property
 * values and, where a value is set, the rewritten source. Run builds the folder, starts the host,
 * reads all of its standard output before waiting for exit, and fails with that output as the
 * message when the exit code is not zero. Each test passes an element kind, an element name and a
 * property list in the host's argument syntax.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>together-property, run as the host runs it: properties of a C# project's model elements
    /// read, and set in a model command, through 070's property performers.</summary>
    public class PropertyTests
    {
        static string Run(string code, string args, out string file)
        {
            string folder = Path.Combine(Path.GetTempPath(), "p070p-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            file = Path.Combine(folder, "Code.cs");
            File.WriteAllText(file, code);
            // The project file is empty and takes the folder's name, for example
            // p070p-1a2b3c4d.dproj beside Code.cs.
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(folder) + ".dproj"), "");
            // The host is found five folders above the test output folder, so moving either build
            // output breaks every test here.
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-property \"" + folder + "\" " + args)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading standard output to its end before WaitForExit keeps the host from blocking
            // on a full pipe buffer.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        [Fact]
        public void APropertysTypeIsSetThroughItsPropertyPerformer()
        {
            string file;
            // $shortType=object sets a value while the other two names only read. The getter-only
            // property reports $Setter False, and its declaration is rewritten in the file.
            string output = Run("namespace Demo {\n    public class Shape {\n        string name;\n        public string Name { get { return name; } }\n    }\n}\n",
                "Attribute Name $Getter $Setter $shortType=object", out file);
            Assert.Contains("$Getter: True", output);
            Assert.Contains("$Setter: False", output);
            Assert.Contains("$shortType: object", output);
            Assert.Contains("public object Name {", File.ReadAllText(file));
        }

        [Fact]
        public void AnImplementationLinksEndsAreItsClassAndInterface()
        {
            string file;
            string output = Run("namespace Demo {\n public interface IDrawer { void Draw(); }\n public class Pen : IDrawer { public void Draw() { } }\n}\n",
                "\"Implementation Link\" IDrawer $Supplier $Client", out file);
            Assert.Contains("$Supplier: IDrawer", output);
            Assert.Contains("$Client: Pen", output);
        }
    }
}
