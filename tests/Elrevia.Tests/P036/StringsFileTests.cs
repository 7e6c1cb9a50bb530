using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P036
{
    // strings-file, run as its own IdeHost process: the string-list file system added to the
    // module services, a memo's lines kept as its file, renamed, closed and dropped.
    public class StringsFileTests
    {
        [Fact]
        public void AMemosLinesFileFollowsTheMemosRenameAndClosesWhenTheMemoGoes()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" strings-file Notes")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd().Replace("\r", "");
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            // The file is the property kept under the lines' module, the same one when asked again.
            Assert.Contains("Form1.Memo1.Lines: exists True, its module True, age 0, same when asked again True", output);
            // The rename rebuilds the name from the form, the new component name and the property.
            Assert.Contains("renamed: Form1.Notes.Lines exists True, Form1.Memo1.Lines exists False, module file Form1.Notes.Lines", output);
            // Freeing the memo closes the module; the freed property's file is gone.
            Assert.Contains("module Form1.Notes.Lines closed\nproperty freed: Form1.Notes.Lines exists False", output);
            Assert.Contains("file system removed: True", output);
        }
    }
}
