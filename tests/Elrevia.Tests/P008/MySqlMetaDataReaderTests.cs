using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P008
{
    /// <summary>A DBX connection's metadata commands, read by the MySQL reader against MariaDB.</summary>
    public class MySqlMetaDataReaderTests
    {
        [Fact]
        public void AConnectionsMetaDataCommandListsATablesColumnsInTheCollectionsTypes()
        {
            TDBXConnection Connection = Elrevia.Tests.P080.AdoDbxConnectionTests.DbxFactory().GetConnection("MySQLConnection", "elrevia", "elrevia");
            TDBXCommand Command = Connection.CreateCommand();
            Command.CommandType = TDBXCommandTypes.DbxMetaData;
            Command.Text = "GetColumns customers";
            TDBXReader Rows = Command.ExecuteQuery();
            // The server's version picks the reader's MySQL 5 query, whose positions and sizes are
            // 64-bit integers: the collection gives them as its own Int32 columns.
            Assert.True(Rows.Next());
            Assert.Equal("id", Rows[TDBXColumnsIndex.ColumnName].AsString);
            Assert.Equal(1, Rows[TDBXColumnsIndex.Ordinal].AsInt32);
            Assert.True(Rows.Next());
            Assert.Equal("name", Rows[TDBXColumnsIndex.ColumnName].AsString);
            Assert.Equal(40, Rows[TDBXColumnsIndex.Precision].AsInt32);
            Assert.True(Rows.Next());
            Assert.True(Rows[TDBXColumnsIndex.IsNullable].AsBoolean);
            Assert.False(Rows.Next());
            Rows.Dispose();
            Command.Dispose();
            Connection.Free();
        }
    }
}
