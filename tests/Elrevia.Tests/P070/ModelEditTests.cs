using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>together-edit, run as the host runs it (its own process: the test core's plug-ins
    /// register other create performers for the same metaclasses): a class created in a C# project
    /// with model support, an attribute and an operation added to it, the class renamed, moved into a
    /// package and another class deleted, each a command through 070's create (CreateOperationPerformer
    /// among them), property, paste (SciPasteNodePerformer) and delete performers; the source changes
    /// through 002's C# model, and the undo service undoes the command that added a file.</summary>
    public class ModelEditTests
    {
        [Fact]
        public void AClassIsCreatedGetsAnAttributeAndAnOperationIsRenamedAndMovedAnotherIsDeletedAndTheMoveIsUndone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p070-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            string code = Path.Combine(folder, "Code.cs");
            File.WriteAllText(code, "namespace Demo {\n    public class Circle { }\n    public class Square { }\n}\n");
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(folder) + ".dproj"), "");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-edit \"" + folder + "\" Square Demo")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            Assert.Contains("created: Class1", output);
            Assert.Contains("Class1.cs: int Field1;", output);
            Assert.Contains("Class1.cs: string Field1;", output);
            Assert.Contains("Class1.cs: int Method1() {", output);
            Assert.Contains("Class1.cs: int Method1Renamed() {", output);
            Assert.Contains("renamed: Class1 -> Class1Renamed", output);
            Assert.Contains("Class1.cs: public class Class1Renamed {", output);
            Assert.Contains("deleted: Square (gone from the model)", output);
            Assert.DoesNotContain("Square", File.ReadAllText(code));
            Assert.Contains("class Circle", File.ReadAllText(code));
            Assert.Contains("moved: Class1Renamed -> Demo", output);
            Assert.Contains("Class1Renamed.cs: public class Class1Renamed {", output);
            Assert.Contains("undo: move class", output);
            Assert.Contains("after undo: Class1Renamed.cs removed", output);
            Assert.False(File.Exists(Path.Combine(folder, "Class1Renamed.cs")), output);
        }
    }
}
