using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P087
{
    // design-registrations, run as its own IdeHost process (the component registry's start sets
    // the Classes unit's registration procedures for the process, as in P036's package test).
    public class DesignRegistrationTests
    {
        static string Run(string args)
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" design-registrations " + args)
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        // a component's lines: its heading and the indented editor lines under it
        private static string Block(string output, string heading)
        {
            int start = output.IndexOf(heading + "\n");
            Assert.True(start >= 0, heading);
            int end = output.IndexOf("\nsr", start + heading.Length);
            return output.Substring(start, (end < 0 ? output.Length : end) - start);
        }

        [Fact]
        public void TheStandardSystemAndWin31PagesRegisterTheirComponentsAndEditors()
        {
            string output = Run("");
            Assert.Contains("package 087_ElreviaVclDesign", output);
            Assert.Contains("package 072_ElreviaVclDesign", output);
            foreach (string Name in new[] { "TOpenDialog", "TSaveDialog", "TFontDialog", "TPageSetupDialog", "TOpenPictureDialog" })
                Assert.Contains("srDialogs: " + Name, output);
            // StdReg's standard page: the action list's component editor, the string list editor
            // for a list box's Items, and the Win32 page's date and time picker
            Assert.Contains("  component editor TActionListEditor", Block(output, "srStandard: TActionList"));
            Assert.Contains("  Items [TStringListProperty]", Block(output, "srStandard: TListBox"));
            Assert.Contains("srWin95: TDateTimePicker", output);
            // 084's floating menu designer (the environment option EmbeddedMenuDesigner is off):
            // the menu editor and the menu item property editor for the menus
            Assert.Contains("package 084_ElreviaVclDesign", output);
            Assert.Contains("  component editor TMenuEditor", Block(output, "srStandard: TMainMenu"));
            Assert.Contains("  Items [TMenuItemProperty]", Block(output, "srStandard: TPopupMenu"));
            foreach (string Name in new[] { "TTimer", "TPaintBox", "TMediaPlayer" })
                Assert.Contains("srSystem: " + Name, output);
            // the filter editor is registered for the open dialog's Filter, and reaches its
            // descendants (the save and picture dialogs); the find dialog has no Filter
            Assert.Contains("  Filter [TFilterProperty]", Block(output, "srDialogs: TSaveDialog"));
            Assert.Contains("  FileName [TMPFilenameProperty]", Block(output, "srSystem: TMediaPlayer"));
            Assert.DoesNotContain("Filter", Block(output, "srDialogs: TFindDialog"));
            // 072's Win31 page: the notebook's component and page list editors, and 087's filter
            // editor for the filter combo box
            Assert.Contains("  component editor TNotebookEditor", Block(output, "srWin31: TNotebook"));
            Assert.Contains("  Pages [TPageListProperty]", Block(output, "srWin31: TNotebook"));
            Assert.Contains("  Filter [TFilterProperty]", Block(output, "srWin31: TFilterComboBox"));
            foreach (string Name in new[] { "THeader", "TOutline", "TFileListBox", "TDirectoryListBox", "TDriveComboBox", "TTabbedNotebook" })
                Assert.Contains("srWin31: " + Name, output);
        }
    }
}
