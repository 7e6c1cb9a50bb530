using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>together-property, run as the host runs it: a C# property's accessors read and its type
    /// set through 070's PropertyPropertyPerformer in a model command; the source changes.</summary>
    public class PropertyTests
    {
        [Fact]
        public void APropertysTypeIsSetThroughItsPropertyPerformer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p070p-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            string code = Path.Combine(folder, "Code.cs");
            File.WriteAllText(code, "namespace Demo {\n    public class Shape {\n        string name;\n        public string Name { get { return name; } }\n    }\n}\n");
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(folder) + ".dproj"), "");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-property \"" + folder + "\" Attribute Name $Getter $Setter $shortType=object")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("$Getter: True", output);
            Assert.Contains("$Setter: False", output);
            Assert.Contains("$shortType: object", output);
            Assert.Contains("public object Name {", File.ReadAllText(code));
        }
    }
}
