/*
 * Drives the connection administrator against a pair of ini files written into a fresh temporary
 * folder. The test builds an ini-file connection factory over them and swaps it into the static
 * factory slot by reflection. It then adds, edits, lists, renames and deletes connections through
 * the admin, and opens one through a SQL connection. The swap must happen before
 * GetConnectionAdmin is called. The finally block restores the previous factory and deletes the
 * folder.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.DBConnAdmin;
using Elrevia.Vcl.SqlExpr;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P063
{
    public class ConnectionEditorTests
    {
        [Fact]
        public void TheAdminKeepsConnectionsInTheRegistryFileAndTestConnectionOpensOneOnMariaDb()
        {
            // Forces the class constructor of DbxMySql to run now rather than on first use, so
            // whatever it sets up is in place before the MySQL driver is looked up.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
            string Dir = Path.Combine(Path.GetTempPath(), "p063-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"), "[Installed Drivers]\nMySQL=1\n\n[MySQL]\nLibraryName=dbxmys.dll\nVendorLib=libmysql.dll\nMetaDataAssemblyLoader=ZaldeTix.TDBXMySqlMetaDataCommandFactory\nHostName=localhost\nDatabase=elrevia\n");
            // A second connection with another driver lets the listing by driver name be seen to
            // leave it out, and is later removed by DeleteConnection.
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"), "[Other]\nDriverName=Oracle\n");
            var Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
            Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
            Factory.Open();
            // The factory is the process's one; other tests may have made theirs.
            FieldInfo Singleton = typeof(TDBXConnectionFactory).GetField("ConnectionFactorySingleton", BindingFlags.Static | BindingFlags.NonPublic);
            // Kept so the finally block can put back whatever factory was there before, even if
            // that is null.
            object Before = Singleton.GetValue(null);
            Singleton.SetValue(null, Factory);
            try
            {
                IConnectionAdmin Admin = Elrevia.Vcl.DBConnAdmin.Unit.GetConnectionAdmin();
                Admin.AddConnection("Test", "MySQL");
                var Values = new TStringList();
                Values.Add("User_Name=elrevia");
                Values.Add("Password=elrevia");
                Admin.ModifyConnection("Test", Values);
                var Names = new TStringList();
                Admin.GetConnectionNames(Names, "MySQL");
                // Only Test is listed, because Other's driver is Oracle and the listing asks for
                // MySQL.
                Assert.Equal("Test", Names.CommaText);
                // The expected text below shows that Values is replaced here, not appended to the
                // two lines added above.
                Admin.GetConnectionParams("Test", Values);
                // The driver's settings, less those that load the driver.
                Assert.Equal("DriverName=MySQL,HostName=localhost,Database=elrevia,User_Name=elrevia,Password=elrevia", Values.CommaText);

                var Connection = new TSQLConnection(null);
                Connection.ConnectionName = "Test";
                Assert.Equal("MySQL", Connection.DriverName);
                Connection.Connected = true;
                Assert.Equal("MySQL", Connection.DBXConnection.ProductName);
                Connection.Connected = false;
                // With the wrong password the server refuses the login, and the connection must
                // still report itself closed after the error.
                Connection.Params.set_Values("Password", "wrong");
                Assert.Contains("Access denied", Assert.Throws<TDBXError>(() => Connection.Connected = true).Message);
                Assert.False(Connection.Connected);

                Admin.RenameConnection("Test", "Renamed");
                Admin.DeleteConnection("Other");
                // An empty driver name lists every connection, so after the rename and the delete
                // only Renamed remains.
                Admin.GetConnectionNames(Names, "");
                Assert.Equal("Renamed", Names.CommaText);
                // After the rename the old name no longer exists, so assigning it as a connection
                // name raises a database error.
                Assert.Throws<Elrevia.Vcl.Db.EDatabaseError>(() => new TSQLConnection(null).ConnectionName = "Test");
            }
            finally
            {
                Singleton.SetValue(null, Before);
                Directory.Delete(Dir, true);
            }
        }
    }
}
