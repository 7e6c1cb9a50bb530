/*
 * Drives the ini-file connection factory from two files written to a fresh temp directory. The
 * drivers file lists installed drivers and their sections, and the connections file names a driver
 * for each connection. Open writes both files, points the factory at them and opens it, so every
 * test sees only its own configuration. The tests read driver and connection names and properties
 * back. They also check which error each stage of GetConnection gives: an unknown connection name,
 * an unregistered loader class, and a loader whose native library cannot be loaded.
 */
using System.IO;
using Elrevia.Vcl.Classes;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    [Collection("DBX driver registry")]
    public class ConnectionFactoryTests
    {
        /// <summary>
        /// Each call uses a new randomly named directory, so tests in this collection never read
        /// each other's files.
        /// </summary>
        private static TDBXIniFileConnectionFactory Open(string Drivers, string Connections)
        {
            string Dir = Path.Combine(Path.GetTempPath(), "p005-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"), Drivers);
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"), Connections);
            TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            return Factory;
        }

        [Fact]
        public void IniFilesGiveDriversAndConnectionsByNameAndAnUnknownNameIsTheFrameworksError()
        {
            // VendorLib is written with spaces around its value, and the later GetDriverProperties
            // assertion expects it trimmed. The loader class named here is never registered, which
            // the last assertion relies on.
            TDBXIniFileConnectionFactory Factory = Open(
                "[Installed Drivers]\nOther=1\n\n[Other]\nDriverAssemblyLoader=ZaldeTix.NoSuchLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\nVendorLib = libmysql.dll \n",
                "[Test]\nDriverName=Other\nHostName=localhost\n");
            TStringList Names = new TStringList();
            Factory.GetDriverNames(Names);
            // The drivers file's driver comes first; driver classes other parts register (004's Datasnap) follow it.
            Assert.Equal("Other", Names[0]);
            Names.Clear();
            Factory.GetConnectionItems(Names);
            Assert.Equal("Test", Names.CommaText);
            TDBXProperties Connection = Factory.GetConnectionProperties("Test");
            Assert.Equal("localhost", Connection["HostName"]);
            Assert.Equal("Test", Connection["ConnectionName"]);
            Assert.Equal("libmysql.dll", Factory.GetDriverProperties("Other")["VendorLib"]);

            // An unknown connection name fails with the framework error whose message is
            // SInvalidArgument.
            TDBXError Error = Assert.Throws<TDBXError>(() => Factory.GetConnection("Nowhere", "", ""));
            Assert.Equal("SInvalidArgument", Error.Message);
            // A known connection gets as far as its driver's DriverAssemblyLoader class, whose
            // name is not in the class registry, so the registry's own error comes out.
            Assert.Throws<EClassRegistryError>(() => Factory.GetConnection("Test", "", ""));
        }

        [Fact]
        public void TheDynalinkLoaderIsMadeByClassNameAndStopsWhereItsDriverLibraryCannotBeLoaded()
        {
            TDBXIniFileConnectionFactory Factory = Open(
                "[Installed Drivers]\nOther=1\n\n[Other]\nDriverAssemblyLoader=ZaldeTix.TDBXDynalinkDriverLoader\nDriverAssembly=ZaldeTix.DbxCommonDriver\nLibraryName=dbxora.dll\nGetDriverFunc=getSQLDriverORACLE\n",
                "[Test]\nDriverName=Other\n");
            TDBXError Error = Assert.Throws<TDBXError>(() => Factory.GetConnection("Test", "", ""));
            Assert.Equal(TDBXErrorCodes.DriverInitFailed, Error.ErrorCode);
            Assert.Contains("dbxora.dll", Error.Message);
        }

        [Fact]
        public void ADriversFileWithoutInstalledDriversIsRefused()
        {
            // The drivers file lacks an Installed Drivers section, so Open itself throws, before
            // any lookup.
            Assert.Throws<TDBXError>(() => Open("[MySQL]\nVendorLib=x\n", "[Test]\nDriverName=MySQL\n"));
        }
    }
}
