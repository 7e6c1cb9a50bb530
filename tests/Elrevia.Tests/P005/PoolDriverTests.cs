/*
 * Runs the pool delegate driver over a counting driver the test defines. Open registers that
 * driver class under PoolTestDriver in the process-wide driver registry and writes ini files. In
 * them, a connection names PoolTestDriver with DelegateConnection pointing at a Pool section on
 * the DBXPool driver. Open then opens a factory on those files, and Dispose removes the
 * registration after each test. CountingDriver's static Made counter records how many real
 * connections the pool asks the driver for. The tests check the pool's command set, its limit on
 * handed-out connections, and its count under MinConnections.
 */
using System.IO;
using Elrevia.Vcl.Classes;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    // The driver registry is the program's one: the test's driver stands in it only while a test runs.
    [Collection("DBX driver registry")]
    public class PoolDriverTests : System.IDisposable
    {
        /// <summary>
        /// xUnit calls this after each test, so the next test's Open registers the driver class
        /// afresh.
        /// </summary>
        public void Dispose()
        {
            TDBXDriverRegistry.UnregisterDriverClass("PoolTestDriver");
        }

        // A driver of the test's own, registered by name, under the pool (and TraceDriverTests'
        // trace driver).
        public class CountingDriver : TDBXDriver
        {
            /// <summary>
            /// Static, so it counts across every driver instance; a test that reads it must reset
            /// it first, as the pool-of-one test does.
            /// </summary>
            public static int Made;
            public CountingDriver(TDBXDriverDef DriverDef) : base(DriverDef)
            {
                AddCommandFactory("", (Context, Connection, MorphicCommand) => new CountingCommand(Context));
            }
            /// <summary>
            /// Every physical connection passes through here, so Made counts connections the pool
            /// really opened rather than ones it handed out again.
            /// </summary>
            protected override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder) { Made++; return new CountingConnection(ConnectionBuilder); }
            protected override void Close() { }
            public override string GetDriverVersion() { return "1"; }
        }

        /// <summary>
        /// Opens, closes and lists nothing, which is enough for the pool and trace drivers to wrap
        /// it.
        /// </summary>
        public class CountingConnection : TDBXConnection
        {
            public CountingConnection(TDBXConnectionBuilder ConnectionBuilder) : base(ConnectionBuilder) { }
            protected override TDBXTransaction CreateAndBeginTransaction(int Isolation) { return null; }
            protected override void Commit(TDBXTransaction Transaction) { }
            protected override void Rollback(TDBXTransaction Transaction) { }
            protected override void DerivedOpen() { }
            protected override void DerivedGetCommandTypes(TStrings List) { }
            protected override void DerivedGetCommands(string CommandType, TStrings List) { }
            protected override void DerivedClose() { }
            protected override TDBXDatabaseMetaData GetDatabaseMetaData() { return null; }
        }

        // Its commands run nothing and count one row each.
        public class CountingCommand : TDBXCommand
        {
            public CountingCommand(TDBXContext Context) : base(Context) { }
            protected override void SetRowSetSize(long RowSetSize) { }
            protected override void SetMaxBlobSize(long MaxBlobSize) { }
            /// <summary>
            /// Each command reports exactly one affected row, which the trace test reads back as
            /// RowsAffected.
            /// </summary>
            protected override long GetRowsAffected() { return 1; }
            protected override TDBXReader DerivedGetNextReader() { return null; }
            protected override void DerivedOpen() { }
            protected override void DerivedClose() { }
            protected override void DerivedPrepare() { }
            protected override TDBXReader DerivedExecuteQuery() { return null; }
            protected override void DerivedExecuteUpdate() { }
        }

        /// <summary>
        /// The registry is given this metaclass rather than a driver; FInstanceTypeHandle names
        /// CountingDriver as the type it stands for.
        /// </summary>
        public class CountingDriverClass : TDBXDriver.MetaClass
        {
            public CountingDriverClass() { FInstanceTypeHandle = typeof(CountingDriver).TypeHandle; }
        }

        /// <summary>
        /// By default the pool allows two connections. Callers may pass further newline-separated
        /// settings, such as MinConnections or ConnectTimeout, and these go into the Pool section.
        /// </summary>
        private static TDBXIniFileConnectionFactory Open(string Name, string Pool = "MaxConnections=2")
        {
            // Registered before the factory opens, so the name is known by the time a connection
            // on it is requested.
            TDBXDriverRegistry.RegisterDriverClass("PoolTestDriver", new CountingDriverClass());
            string Dir = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            string Drivers = Path.Combine(Dir, "dbxdrivers.ini"), Connections = Path.Combine(Dir, "dbxconnections.ini");
            File.WriteAllText(Drivers, "[Installed Drivers]\nDBXPool=1\nPoolTestDriver=1\n\n[PoolTestDriver]\nVendorLib=none\n\n" +
                "[DBXPool]\nDriverUnit=DBXPool\nDelegateDriver=True\nDriverAssemblyLoader=ZaldeTix.TDBXPoolDriverLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\n");
            // The named connection delegates to Pool, so GetConnection on it goes through the pool
            // driver.
            File.WriteAllText(Connections, "[Pool]\nDriverName=DBXPool\n" + Pool + "\n\n" +
                "[" + Name + "]\nDriverName=PoolTestDriver\nDatabase=test\nUser_Name=u\nDelegateConnection=Pool\n");
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Drivers;
            Factory.ConnectionsFile = Connections;
            Factory.Open();
            return Factory;
        }

        [Fact]
        public void APoolCommandOtherThanGetPoolsIsTheFrameworksError()
        {
            // On this connection, DbxPool command text other than the pool's known commands fails
            // with NotImplemented at execution.
            TDBXConnection Connection = Open("Other").GetConnection("Other", "", "");
            TDBXCommand Command = Connection.CreateCommand();
            Command.CommandType = TDBXCommandTypes.DbxPool;
            Command.Text = "GetNothing";
            TDBXError Error = Assert.Throws<TDBXError>(() => Command.ExecuteQuery());
            Assert.Equal(TDBXErrorCodes.NotImplemented, Error.ErrorCode);
            Command.Free();
            Connection.Free();
        }

        [Fact]
        public void APoolOfOneHandsOutNoSecondConnectionUntilTheFirstIsGivenBack()
        {
            // ConnectTimeout bounds how long the refused second request waits for the first
            // connection to come back.
            TDBXIniFileConnectionFactory Factory = Open("PoolOfOne", "MaxConnections=1\nConnectTimeout=100");
            CountingDriver.Made = 0;
            TDBXConnection First = Factory.GetConnection("PoolOfOne", "", "");
            Assert.Throws<TDBXError>(() => Factory.GetConnection("PoolOfOne", "", ""));
            First.Free();
            // Freeing gave the connection back to the pool, so this request reuses it and Made
            // stays at 1.
            TDBXConnection Again = Factory.GetConnection("PoolOfOne", "", "");
            Assert.Equal(1, CountingDriver.Made);
            Again.Free();
        }

        [Fact]
        public void APoolWithAMinimumCountsOnlyTheConnectionsItMade()
        {
            // One connection requested under MinConnections=1 gives a TotalConnections of 1 for
            // MinOne, so the connection handed out is counted once.
            TDBXConnection Connection = Open("MinOne", "MaxConnections=2\nMinConnections=1").GetConnection("MinOne", "min", "");
            TDBXCommand Command = Connection.CreateCommand();
            Command.CommandType = TDBXCommandTypes.DbxPool;
            Command.Text = TDBXPoolCommands.GetPools;
            TDBXReader Reader = Command.ExecuteQuery();
            string Total = null;
            // The reader may list other pools as well, so the loop picks the MinOne row by
            // connection name.
            while (Reader.Next())
                if (Reader[TDBXPoolsTable.ConnectionName].AsString == "MinOne")
                    Total = Reader[TDBXPoolsTable.TotalConnections].AsString;
            Assert.Equal("1", Total);
            Reader.Free();
            Command.Free();
            Connection.Free();
        }
    }
}
