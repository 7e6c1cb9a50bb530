/*
 * Runs the IdeHost program under mono as a separate process for the menu-designer and
 * menu-template scenarios, then checks the text it prints. A third test runs in-process: it
 * deletes the first of two designer items and checks which item is selected afterwards. Run builds
 * the host's path from the test assembly's base directory, reads everything the host prints, and
 * fails with that text when the exit code is not zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using Elrevia.Vcl.Design.VCLMenu;
using Elrevia.Vcl.Design.VCLMenuDesigner;
using Elrevia.Vcl.Design.VCLMenuEditor;
using Moq;
using Xunit;

namespace Elrevia.Tests.P084
{
    // menu-designer and menu-template, each run as its own IdeHost process (the environment option
    // is read by the package's Register when the package loads).
    public class MenuDesignerTests
    {
        static string Run(string args)
        {
            // The path climbs five folders from the test output directory to reach the host's
            // build output, so moving the test project's output folder deeper or shallower breaks
            // every out-of-process test.
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            // Only the host path is quoted. The arguments are appended as they are, so a scenario
            // name and its value separated by a space reach the host as two arguments.
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + args)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the whole output before waiting for exit keeps the child from blocking on a
            // full pipe, which would otherwise hang WaitForExit.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            // The captured output is the assertion message, so a failing run shows what the host
            // printed.
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        [Fact]
        public void TheEmbeddedMenuDesignerOptionRegistersTheEmbeddedEditorsInsteadOfTheFloatingOnes()
        {
            string output = Run("menu-designer embedded");
            // The expected block uses bare newlines and two-space indents exactly as the host
            // prints them.
            Assert.Contains("srStandard: TMainMenu\n  component editor TVCLWin32MenuEditor\n  Items [TVCLWin32MenuItemProperty]\n", output);
            // The leading T matters: TVCLWin32MenuItemProperty] does not contain
            // "TMenuItemProperty]", so only the floating editor's name trips this check.
            Assert.DoesNotContain("TMenuItemProperty]", output);
        }
    
        [Fact]
        public void AMenuSavedAsATemplateIsReadBackFromTheTemplateFileWithItsItems()
        {
            // A fresh GUID makes the description unique, so a template left in the template file
            // by an earlier run cannot satisfy the check.
            string description = "Test" + Guid.NewGuid().ToString("N");
            string output = Run("menu-template " + description);
            Assert.Contains("template " + description + "\n  &File\n    &Open...\n    &Save\n    -\n    E&xit\n  &Help\n    &About...\n", output);
        }

        [Fact]
        public void DeletingTheFirstItemSelectsTheItemThatTakesItsPlace()
        {
            // SetupAllProperties makes SelectedItem a stored property, so the value Delete assigns
            // can be read back.
            var Designer = new Mock<IMenuDesigner>().SetupAllProperties();
            var Items = new TDesignerItemList();
            Designer.Setup(D => D.Items).Returns(Items);
            var First = new Mock<IDesignerItem>().SetupAllProperties();
            var Second = new Mock<IDesignerItem>().SetupAllProperties();
            First.Object.Designer = Second.Object.Designer = Designer.Object;
            Items.Add(First.Object);
            Items.Add(Second.Object);
            // The editor is built with null arguments; Delete reaches the list and the selection
            // only through the item's Designer.
            new TVCLWin32MenuEditor(null, null).Delete(First.Object);
            Assert.Same(Second.Object, Designer.Object.SelectedItem);
            // Exactly one item is left after the delete, and it is the one now selected.
            Assert.Equal(1, Items.Count());
        }
    }
}
