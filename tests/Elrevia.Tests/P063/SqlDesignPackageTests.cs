/*
 * Runs the IdeHost executable under mono as a child process for each design-time check and matches
 * its printed report, and also calls the table-name helpers directly. Run waits for the process.
 * It fails the test with the captured output when the exit code is non-zero, and otherwise returns
 * stdout for the Contains checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P063
{
    // design-registrations with the SQL package and sql-property-editors, each run as its own
    // IdeHost process (the component registry's start sets the process's registration procedures).
    public class SqlDesignPackageTests
    {
        /// <summary>
        /// Five levels up from the test's output folder. The paths handed to IdeHost, and its
        /// working directory, are relative to this folder.
        /// </summary>
        static string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        static string Run(string args)
        {
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" " + args)
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Root });
            // Stdout is read to the end before WaitForExit, so the child cannot block on a full
            // output pipe while the test waits for it.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            return output;
        }

        [Fact]
        public void TheSqlPageRegistersItsComponentsAndEditors()
        {
            string output = Run("design-registrations 063_ElreviaVclDesign/bin/Debug/net48/063_ElreviaVclDesign.dll");
            // Each block names the component, then its component editor if it has one, then each
            // property with its editor class in brackets, indented as the host prints them.
            Assert.Contains("srSQL: TSQLConnection\n  component editor TSQLConnectionEditor\n  ConnectionName [TSQLConnectionsProperty]\n  DriverName [TSQLDriversProperty]\n  Params [TValueListProperty]\n", output);
            Assert.Contains("srSQL: TSQLMonitor\n  FileName [TSQLMonitorFileNameProperty]\n", output);
            // the query publishes its SQL, not the command text; the table has no component editor
            Assert.Contains("srSQL: TSQLQuery\n  component editor TSqlQueryEditor\n  Params [TQueryParamsProperty]\n  SQL [TStringListProperty]\n", output);
            Assert.Contains("srSQL: TSQLTable\n  IndexFieldNames [TIdxColNamesProperty]\n  IndexName [TSQLIndexNameProperty]\n  MasterFields [TSQLTableFieldLinkProperty]\n", output);
            Assert.Contains("  CommandText [TSQLEditProperty]", output);
        }

        [Fact]
        public void TheNameEditorsListWhatTheDatabaseHolds()
        {
            // examples/dbx is the data the name editors read. Each expected line shows a property,
            // its editor and the names it offers.
            string output = Run("sql-property-editors examples/dbx");
            Assert.Contains("TSQLConnection.DriverName [TSQLDriversProperty]  MySQL,Oracle,", output);
            Assert.Contains("TSQLTable.TableName [TSQLTableNameProperty]  customers", output);
            Assert.Contains("TSQLTable.IndexName [TSQLIndexNameProperty]  IX_NAME,PRIMARY", output);
            Assert.Contains("TSQLTable.IndexFieldNames [TIdxColNamesProperty]  id\n", output);
            Assert.Contains("executed  UPDATE customers SET id = id", output);
            // the SQL editor reads its form file and runs up to its memo's window (Win32)
            Assert.Contains("CommandText [TSQLEditProperty] dialog stops  EntryPointNotFoundException in SendMessage", output);
        }

        [Fact]
        public void TheTableOfAQueryIsItsOnlyTable()
        {
            // GetTableNameFromSQL finds the single table behind backquotes and a table alias.
            Assert.Equal("customers", Elrevia.Vcl.DBCommon.Unit.GetTableNameFromSQL("select id, name from `customers` c where id = 1"));
            // With a join, GetTableNameFromSQL still returns the first table named.
            Assert.Equal("a", Elrevia.Vcl.DBCommon.Unit.GetTableNameFromSQL("SELECT * FROM a JOIN b ON a.id = b.id"));
            // GetTableNameFromQuery returns empty when more than one table is named, whether by a
            // comma list or by a join.
            Assert.Equal("", Elrevia.Vcl.DBCommon.Unit.GetTableNameFromQuery("SELECT * FROM a, b"));
            Assert.Equal("", Elrevia.Vcl.DBCommon.Unit.GetTableNameFromQuery("SELECT * FROM a JOIN b ON a.id = b.id"));
            // An UPDATE statement yields no table name.
            Assert.Equal("", Elrevia.Vcl.DBCommon.Unit.GetTableNameFromSQL("UPDATE a SET x = 1"));
        }
    }
}
