using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P043
{
    // together-rename, run as its own IdeHost process (the model view's tree then holds the job's
    // packages at its top, as the job shows it; in this process the test plug-ins' projects and
    // stores fill it): the registered rename (044's), run from the model view's context menu,
    // opens the tree's in-place editor, and the name typed there renames the package in the model.
    public class RenameTests
    {
        [Fact]
        public void TheRenameFromTheModelViewTakesTheNameTypedIntoTheTree()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-rename Boxes Cartons")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();

            Assert.True(job.ExitCode == 0, output);
            Assert.Contains("$rename_element on Boxes: applied, edited", output);
            Assert.Contains("after: Cartons", output);
            Assert.Contains("node: Cartons", output);
        }
    }
}
