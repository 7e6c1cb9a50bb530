using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P026
{
    /// <summary>together-classproperties, run as the host runs it: a new class's properties come
    /// from the class diagram's property provider (its factories, on the C# module's list) through
    /// the property browser's inspectable object; abstract set through its inspector property
    /// reaches the source, a visibility that C# has not (Pascal's published) is refused and left.</summary>
    public class ClassPropertiesTests
    {
        [Fact]
        public void AbstractSetThroughTheInspectorReachesTheSourceARefusedVisibilityIsLeft()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p026p-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo {\n    public class Circle { }\n}\n");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-classproperties \"" + folder + "\" $abstract=True @visibility=published")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("property $abstract: True", output);
            Assert.Contains("Class1.cs: public abstract class Class1 {", output);
            Assert.Contains("@visibility=published: refused", output);
            Assert.Contains("property @visibility: public", output);
        }
    }
}
