using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P047
{
    /// <summary>together-ocl, run as the host runs it: an OCL constraint note on a class in the
    /// design storage, its body set through the OCL module's performer, which analyses it (064),
    /// links it to the attributes it names and stores it; a rename reaches the text read back.</summary>
    public class OclNoteTests
    {
        static string Run(string body, params string[] type)
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-ocl \"" + body + "\" " + string.Join(" ", type))
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        [Fact]
        public void TheNoteIsAnalysedLinkedToWhatItNamesAndStored()
        {
            string output = Run("inv adult: self.age >= 18 and self.name.size() > 0", "Person", "age:Integer", "name:String");
            Assert.Contains("stored: inv adult: self.age >= 18 and self.name.size() > 0", output);
            Assert.Contains("semantic link: age at 16 -> age", output);
            Assert.Contains("semantic link: name at 35 -> name", output);
            Assert.Contains("read back: inv adult: self.ageRenamed >= 18 and self.name.size() > 0", output);
        }

        [Fact]
        public void ANoteWithErrorsKeepsItsErrorsAndGetsNoLinks()
        {
            string output = Run("inv: self.agee > 1", "Person", "age:Integer");
            Assert.Contains("errors: Unknown property agee of Person", output);
            Assert.Contains("stored: inv: self.agee > 1", output);
            Assert.DoesNotContain("semantic link:", output);
        }
    }
}
