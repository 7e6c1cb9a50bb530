/*
 * Checks the typed metadata storages and the writer factory. A columns storage fills through
 * Insert, field setters and Post, and reads its rows back with First and Next. A writer asked for
 * an unregistered dialect fails with error code 22. The table type parser turns a comma-separated
 * list into flags.
 */
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    public class MetaDataStorageTests
    {
        [Fact]
        public void ATypedStorageKeepsItsRowsInTheFactorysTableAndReadsThemBackInOrder()
        {
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            Assert.Equal("Columns", Columns.DBXTableName);
            // Insert opens a pending row and Post stores it. Setters between them write to that
            // row, and rows read back in the order they were posted.
            Columns.Insert();
            Columns.TableName = "CUSTOMER";
            Columns.ColumnName = "ID";
            Columns.Precision = 10;
            Columns.Nullable = false;
            Columns.Post();
            Columns.Insert();
            Columns.TableName = "CUSTOMER";
            Columns.ColumnName = "NAME";
            Columns.Precision = 40;
            Columns.Nullable = true;
            Columns.Post();

            Assert.True(Columns.First());
            Assert.Equal("ID", Columns.ColumnName);
            Assert.Equal(10, Columns.Precision);
            Assert.False(Columns.Nullable);
            Assert.True(Columns.Next());
            Assert.Equal("NAME", Columns.ColumnName);
            Assert.True(Columns.Nullable);
            Assert.False(Columns.Next());
        }

        [Fact]
        public void AWriterForADialectNoDriverUnitRegisteredIsTheFrameworksError22()
        {
            TDBXError Error = Assert.Throws<TDBXError>(() => TDBXMetaDataWriterFactory.CreateWriter(null, "NoSuchDialect"));
            Assert.Equal(22, Error.ErrorCode);
        }

        /// <summary>
        /// Each listed type adds its flag, so TABLE and SYSTEM VIEW together give Table |
        /// SystemView.
        /// </summary>
        [Fact]
        public void AReadersTableTypeListNamingSystemViewsSelectsTheirFlag()
        {
            // "GetTables % SystemView" hands the base reader this list, whose SYSTEM_VIEWS parameter reads the flag.
            Assert.Equal(TDBXTableTypeFlag.Table | TDBXTableTypeFlag.SystemView, TDBXTableTypeParser.ParseTableTypes("TABLE,SYSTEM VIEW"));
        }
    }
}
