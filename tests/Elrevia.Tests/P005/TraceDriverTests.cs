/*
 * Wraps the counting driver from PoolDriverTests in the trace delegate driver and checks what
 * reaches the trace file. Open registers that driver under TraceTestDriver and writes ini files in
 * which the Traced connection delegates to a Trace section naming the file and its flags. It then
 * returns a connection from a freshly opened factory, and Dispose removes the registration. Each
 * test makes calls on the connection and a command, frees them, and reads the file, which holds
 * those calls written as Pascal-style statements.
 */
using System.IO;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    // The driver registry is the program's one: the test's driver stands in it only while a test runs.
    [Collection("DBX driver registry")]
    public class TraceDriverTests : System.IDisposable
    {
        /// <summary>
        /// Runs after each test, so TraceTestDriver does not stay in the shared registry.
        /// </summary>
        public void Dispose()
        {
            TDBXDriverRegistry.UnregisterDriverClass("TraceTestDriver");
        }

        // A connection on the test's own driver (PoolDriverTests') under the trace driver, its
        // trace going to a file, as dbxconnections.ini names them.
        private static TDBXConnection Open(string TraceFile, string TraceFlags)
        {
            // The same metaclass type under a second name keeps this collection's driver apart
            // from PoolDriverTests' PoolTestDriver.
            TDBXDriverRegistry.RegisterDriverClass("TraceTestDriver", new PoolDriverTests.CountingDriverClass());
            string Dir = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            string Drivers = Path.Combine(Dir, "dbxdrivers.ini"), Connections = Path.Combine(Dir, "dbxconnections.ini");
            File.WriteAllText(Drivers, "[Installed Drivers]\nDBXTrace=1\n\n" +
                "[DBXTrace]\nDriverUnit=DBXTrace\nDelegateDriver=True\nDriverAssemblyLoader=ZaldeTix.TDBXTraceDriverLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\n");
            // TraceFlags is a semicolon-separated list of what to record. The traced connection
            // delegates to the Trace section, so its calls pass through the trace driver.
            File.WriteAllText(Connections, "[Trace]\nDriverName=DBXTrace\nTraceFlags=" + TraceFlags + "\nTraceFile=" + TraceFile + "\n\n" +
                "[Traced]\nDriverName=TraceTestDriver\nDelegateConnection=Trace\n");
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Drivers;
            Factory.ConnectionsFile = Connections;
            Factory.Open();
            return Factory.GetConnection("Traced", "", "");
        }

        [Fact]
        public void ACommandsTextAndParametersAreTracedToTheTraceFile()
        {
            // A fresh log file per test, so the assertions see only this test's trace.
            string TraceFile = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName() + ".log");
            TDBXConnection Connection = Open(TraceFile, "COMMAND;PARAMETER;EXECUTE;CONNECT");
            // The factory hands back the trace wrapper, not the counting connection itself.
            Assert.IsType<TDBXTraceConnection>(Connection);
            TDBXCommand Command = Connection.CreateCommand();
            Command.Text = "SELECT NAME FROM CUSTOMER WHERE ID = ?";
            TDBXParameter Parameter = Command.CreateParameter();
            Parameter.DataType = TDBXDataTypes.Int32Type;
            Parameter.Value.SetInt32(7);
            Assert.Equal(7, Parameter.Value.GetInt32());
            Command.ExecuteUpdate();
            // CountingCommand reports one affected row, and that count comes back through the
            // wrapper.
            Assert.Equal(1, Command.RowsAffected);
            Command.Free();
            Connection.Free();
            // The file is read only after both objects are freed, so the trace of freeing them is
            // already there.
            string Trace = File.ReadAllText(TraceFile);
            Assert.Contains("Log Opened", Trace);
            Assert.Contains("{CONNECT        } ConnectionC", Trace);
            Assert.Contains(".Open;", Trace);
            // The command appears under the name _1, and the later statements on it use that name.
            Assert.Contains("_1 := ConnectionC", Trace);
            Assert.Contains("_1.Text := 'SELECT NAME FROM CUSTOMER WHERE ID = ?';", Trace);
            Assert.Contains("_1.Parameters[0].DataType := Int32Type;", Trace);
            Assert.Contains("_1.Parameters[0].Value.SetInt32(7);", Trace);
            Assert.Contains("_1.ExecuteUpdate;", Trace);
            Assert.Contains(" := CommandC", Trace);
            Assert.Contains("RowsAffectedC", Trace);
            Assert.Contains("FreeAndNil(ConnectionC", Trace);
        }

        [Fact]
        public void WhatTheFlagsLeaveOutIsNotTraced()
        {
            string TraceFile = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName() + ".log");
            // Only CONNECT is set, so the connection's Open is traced but creating the command and
            // setting its text are not.
            TDBXConnection Connection = Open(TraceFile, "CONNECT");
            TDBXCommand Command = Connection.CreateCommand();
            Command.Text = "SELECT 1";
            Command.Free();
            Connection.Free();
            string Trace = File.ReadAllText(TraceFile);
            Assert.Contains(".Open;", Trace);
            Assert.DoesNotContain("Text :=", Trace);
            Assert.DoesNotContain("CreateCommand", Trace);
        }
    }
}
