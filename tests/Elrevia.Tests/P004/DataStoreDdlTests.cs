/*
 * Checks that the data-store metadata unit's class constructor registers its writer with the
 * writer factory, and that building a CREATE TABLE statement through that writer raises a metadata
 * error with an ADO provider context. The storages hold one posted table row, CUSTOMER, and one
 * Int32 column, ID, at ordinal 1.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    public class DataStoreDdlTests
    {
        [Fact]
        public void TheDataStoreUnitRegistersItsWriterWhoseReaderRefusesAServerOfNoVersion()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "BlackfishSQL");
            Assert.IsType<TDBXDataStoreMetaDataWriter>(Writer);
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            Columns.Insert();
            new TDBXInt32Column("ID").CopyColumnToTableStorage(Columns);
            Columns.ColumnOrdinal = 1;
            Columns.Post();
            // First puts the table storage back on its only row before MakeSqlCreate reads it.
            Table.First();
            // the types come from the server's own list, read only from a server of version 8 or later
            TDBXMetaDataError Error = Assert.Throws<TDBXMetaDataError>(() => Writer.MakeSqlCreate(new StringBuilder(), Table, Columns));
            Assert.Contains("SCannotLoadMetaDataForJds7", Error.Message);
        }
    }
}
