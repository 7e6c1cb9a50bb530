/*
 * Opens BdpConnection objects built from a connection string plus a separate options string, and
 * checks how far opening gets and which error it stops with. One test reads DbExpressConnection's
 * option parsing directly. The other tests check that a missing assembly and a provider with no
 * driver class each give their own BdpException message.
 */
using System;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using Xunit;

namespace Elrevia.Tests.P009
{
    public class BdpConnectionTests
    {
        /// <summary>
        /// The Assembly entry is what lets opening get past loading the provider; the third test
        /// drops it to get a different failure.
        /// </summary>
        private const string DbxString = "Provider=DbExpress;Assembly=059_ZaldeTixExplorer;Database=elrevia;HostName=localhost;UserName=elrevia;Password=elrevia";

        /// <summary>
        /// Builds an unopened connection. The options go in a separate property from the connection
        /// string, so each test can vary the driver options alone.
        /// </summary>
        private static BdpConnection Connection(string ConnectionString, string Options)
        {
            BdpConnection Connection = new BdpConnection();
            Connection.ConnectionString = ConnectionString;
            Connection.ConnectionOptions = Options;
            return Connection;
        }

        [Fact]
        public void TheDriverIsLoadedByAssemblyNameAndOpeningStopsAtTheDbxBridgesNativeLibrary()
        {
            BdpConnection Dbx = Connection(DbxString, "DriverName=MySQL;DbxLibrary=dbxmys.dll;EntryPoint=getSQLDriverMYSQL;VendorLib=libmysql.dll");
            // The test passes only while bdpdbx25.dll cannot be found: the driver assembly has
            // already loaded, and the native library is the next thing opening needs.
            DllNotFoundException Error = Assert.Throws<DllNotFoundException>(() => Dbx.Open());
            Assert.Contains("bdpdbx25.dll", Error.Message);
        }

        [Fact]
        public void TheDbxBridgeReadsEachOptionUpToItsSemicolon()
        {
            var Dbx = new ZaldeTix.Explorer.DbExpressConnection();
            // The trailing semicolon and the "False" value check two things: each value ends at
            // its own semicolon, and QualifyNames is read into QualifyObjectNames as a boolean.
            Dbx.SetOptions("DriverName=MySQL;QualifyNames=False;VendorLib=libmysql.dll;");
            Assert.Equal("MySQL", Dbx.DriverName);
            Assert.Equal("libmysql.dll", Dbx.VendorLib);
            Assert.False(Dbx.QualifyObjectNames);
        }

        [Fact]
        public void WithoutAnAssemblyOrADriverClassInItOpeningIsRefused()
        {
            // Without an Assembly entry, opening fails at once with AssemblyNotSet. With an
            // assembly but Provider=None, it gets further and fails with ProviderInitFailed.
            BdpConnection NoAssembly = Connection("Provider=DbExpress;Database=elrevia", "");
            Assert.Equal("AssemblyNotSet", Assert.Throws<BdpException>(() => NoAssembly.Open()).Message);
            BdpConnection NoDriver = Connection("Provider=None;Assembly=ZaldeTix.Common;Database=elrevia", "");
            Assert.Equal("ProviderInitFailed", Assert.Throws<BdpException>(() => NoDriver.Open()).Message);
        }
    }
}
