using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P043
{
    // The model view's jobs, each run as its own IdeHost process (the model view's tree then holds
    // the job's elements at its top, as the job shows it; in this process the test plug-ins'
    // projects and stores fill it).
    public class RenameTests
    {
        internal static string RunJob(string arguments)
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        // The registered rename (044's), run from the model view's context menu, opens the tree's
        // in-place editor, and the name typed there renames the package in the model.
        [Fact]
        public void TheRenameFromTheModelViewTakesTheNameTypedIntoTheTree()
        {
            string output = RunJob("together-rename Boxes Cartons");

            Assert.Contains("$rename_element on Boxes: applied, edited", output);
            Assert.Contains("after: Cartons", output);
            Assert.Contains("node:   Cartons", output);
        }

        // The model view's open diagram is refused by the licence check; what it runs behind the
        // check opens the diagram with a shape for each package.
        [Fact]
        public void TheDiagramOpenedFromTheModelViewBehindTheLicenceCheckShowsItsPackages()
        {
            string output = RunJob("together-open-diagram Crates Pallets");

            Assert.Contains("node:   Crates", output);
            Assert.Contains("$open_diagram on main: applicable True, can apply False (licence of the diagram: refused)", output);
            Assert.Contains("opened: Elrevia.Together.Diagram.Core.Diagram, 2 elements", output);
            Assert.Contains("shape: Pallets", output);
        }
    }
}
