/*
 * Opens a real connection through the driver class registered for MySQL, using drivers and
 * connections files written to a fresh temp folder. It runs a query with one parameter against a
 * server on localhost that must hold an elrevia database, user and customers table. After reading
 * the rows it checks that a wrong password fails with ConnectionFailed. The class constructor's
 * registration is removed in finally.
 */
using System.IO;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P091
{
    public class MySqlDriverTests
    {
        [Fact]
        public void TheRegisteredMySqlDriverClassConnectsToMariaDbAndRunsAQueryWithAParameter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
            string Dir = Path.Combine(Path.GetTempPath(), "p091-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            // No loader is named: the driver comes from the class registered under "MySQL".
            File.WriteAllText(Path.Combine(Dir, "dbxdrivers.ini"), "[Installed Drivers]\nMySQL=1\n\n[MySQL]\nLibraryName=dbxmys.dll\nMetaDataAssemblyLoader=ZaldeTix.TDBXMySqlMetaDataCommandFactory\n");
            // The connection entry names only the driver, host and database; the user name and
            // password come from GetConnection.
            File.WriteAllText(Path.Combine(Dir, "dbxconnections.ini"), "[Test]\nDriverName=MySQL\nHostName=localhost\nDatabase=elrevia\n");
            try
            {
                TDBXIniFileConnectionFactory Factory = new TDBXIniFileConnectionFactory();
                Factory.DriversFile = Path.Combine(Dir, "dbxdrivers.ini");
                Factory.ConnectionsFile = Path.Combine(Dir, "dbxconnections.ini");
                Factory.Open();

                TDBXConnection Connection = Factory.GetConnection("Test", "elrevia", "elrevia");
                Assert.IsType<TDBXDynalinkConnection>(Connection);
                TDBXCommand Command = Connection.CreateCommand();
                Command.Text = "SELECT name, balance FROM customers WHERE id >= ? ORDER BY id";
                TDBXParameter Parameter = Command.CreateParameter();
                // The parameter's type is set and the parameter is added before its value is set.
                // The ? placeholder gets 2, so the rows start at id 2.
                Parameter.DataType = TDBXDataTypes.Int32Type;
                Command.Parameters.AddParameter(Parameter);
                Parameter.Value.SetInt32(2);
                TDBXReader Reader = Command.ExecuteQuery();
                Assert.Equal(2, Reader.ColumnCount);
                Assert.True(Reader.Next());
                // The name column is read as a wide string.
                Assert.Equal(TDBXDataTypes.WideStringType, Reader[0].ValueType.DataType);
                Assert.Equal("Brian", Reader[0].AsString);
                Assert.True(Reader.Next());
                Assert.Equal("Carla", Reader[0].AsString);
                // The second row's balance is a database NULL, checked with IsNull rather than
                // read as a value.
                Assert.True(Reader[1].IsNull());
                Assert.False(Reader.Next());
                Reader.Dispose();
                Command.Dispose();
                Connection.Free();

                // The same factory given the wrong password throws a TDBXError carrying
                // ConnectionFailed and the server's access-denied text.
                TDBXError Error = Assert.Throws<TDBXError>(() => Factory.GetConnection("Test", "elrevia", "wrong"));
                Assert.Equal(TDBXErrorCodes.ConnectionFailed, Error.ErrorCode);
                Assert.Contains("Access denied", Error.Message);
            }
            finally
            {
                // The registration lasts for the process: other tests' drivers files don't describe MySQL.
                TDBXDriverRegistry.UnregisterDriverClass("MySQL");
            }
        }
    }
}
