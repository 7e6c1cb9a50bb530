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

        [Fact]
        public void TheSystemPageRegistersItsDialogsAndTheFilterAndMediaFileEditors()
        {
            string output = Run("");
            Assert.Contains("package 087_ElreviaVclDesign", output);
            foreach (string Name in new[] { "TOpenDialog", "TSaveDialog", "TFontDialog", "TPageSetupDialog", "TOpenPictureDialog" })
                Assert.Contains("srDialogs: " + Name, output);
            foreach (string Name in new[] { "TTimer", "TPaintBox", "TMediaPlayer" })
                Assert.Contains("srSystem: " + Name, output);
            // the filter editor is registered for the open dialog's Filter, and reaches its
            // descendants (the save and picture dialogs); the find dialog has no Filter
            Assert.Contains("srDialogs: TSaveDialog\n  Filter [TFilterProperty]", output);
            Assert.Contains("srSystem: TMediaPlayer\n  FileName [TMPFilenameProperty]", output);
            Assert.DoesNotContain("srDialogs: TFindDialog\n  ", output);
        }
    }
}
