using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P005
{
    /// <summary>dbx-pool and dbx-trace as the host runs them (their own process: the MySQL driver's
    /// registration lasts for the process), over the MySQL driver and MariaDB: the pool hands a
    /// connection given back out again; a traced query's parameter, columns and rows reach the file.</summary>
    public class PoolTraceJobTests
    {
        private static string Run(string job)
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            string examples = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/dbx"));
            string dir = Path.Combine(Path.GetTempPath(), "p005-job-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" " + job + " \"" + examples + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, output);
            return output;
        }

        [Fact]
        public void ThePoolHandsTheConnectionGivenBackOutAgainAndTheTraceHoldsTheQuery()
        {
            string pool = Run("dbx-pool");
            Assert.Contains("first: TDBXPoolConnection", pool);
            Assert.Contains("AvailableConnections=0 TotalConnections=1", pool.Substring(pool.IndexOf("again:")));
            Assert.Contains("TotalConnections=2", pool.Substring(pool.IndexOf("second beside it:")));

            string trace = Run("dbx-trace");
            Assert.Contains("row: Ada", trace);
            Assert.Contains("Parameters[0].Value.SetInt32(1);", trace);
            Assert.Contains("{name  WideStringType }", trace);
            Assert.Contains("1 row(s) read", trace);
        }
    }
}
