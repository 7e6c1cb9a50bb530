/*
 * Launches the IdeHost stub under mono with the string-module command and checks the report it
 * prints. The report gives the module creator's kind, its file system and file name, and then the
 * source lines after a source heading. The host must exit with zero, and the whole output becomes
 * the failure message so a failing run shows what it printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P087
{
    // string-module, run as an IdeHost process: the string-list editor's module creator over a
    // string list's lines saved to a string stream.
    public class StringsModuleTests
    {
        [Fact]
        public void TheStringsModuleCreatorIsATextModuleInTheStringsFileSystemWhoseSourceIsTheLines()
        {
            // The host path is reached by climbing five directories from the test's output folder
            // into the stubs tree.
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" string-module Form1.Memo1.Lines")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // All output is read before WaitForExit, so a full output pipe cannot stall the host.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            Assert.Contains("creator  Text", output);
            Assert.Contains("file system  Delphi.TStringsFileSystem", output);
            Assert.Contains("file  Form1.Memo1.Lines", output);
            // Everything after the first "source\n" is the module source; the 7 skips its six
            // letters and the newline. Lines are split on either line ending with empty entries
            // dropped, so a trailing newline adds no line.
            string source = output.Substring(output.IndexOf("source\n") + 7);
            Assert.Equal(new[] { "first line", "second line" }, source.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
