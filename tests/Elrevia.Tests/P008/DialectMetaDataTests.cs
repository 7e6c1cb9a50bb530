/*
 * For each dialect, runs its read-only metadata unit's static constructor. That constructor
 * registers a metadata command factory in the class registry under ZaldeTix.TDBX, the dialect, and
 * MetaDataCommandFactory. The test then makes that factory by name, takes its reader, and runs
 * GetDataTypes over the reader, checking that at least one row with a type name comes back.
 */
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P008
{
    /// <summary>Each dialect's metadata command factory, registered by its read-only metadata unit, as dbx-metadata-dialect makes it.</summary>
    public class DialectMetaDataTests
    {
        [Theory]
        [InlineData(typeof(ZaldeTix.Units.DBXMsSqlReadOnlyMetaData), "MsSql", "Microsoft SQL Server")]
        [InlineData(typeof(ZaldeTix.Units.DBXOracleReadOnlyMetaData), "Oracle", "Oracle")]
        [InlineData(typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData), "SybaseASE", "Sybase SQL Server")]
        public void ADialectsRegisteredFactoryGivesItsReaderWhoseDataTypesACommandReads(System.Type Unit, string Dialect, string Product)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            var Factory = (TDBXMetaDataCommandFactory)TClassRegistry.GetClassRegistry(null).CreateInstance("ZaldeTix.TDBX" + Dialect + "MetaDataCommandFactory");
            TDBXMetaDataReader Reader = Factory.CreateMetaDataReader();
            Reader.Context = new TADOProviderContext();
            Assert.Equal(Product, Reader.ProductName);
            // The command wraps the reader directly, so GetDataTypes is answered from the reader.
            var Command = new TDBXMetaDataCommand(new TDBXContext(), null, Reader);
            Command.Text = "GetDataTypes";
            TDBXReader Rows = Command.ExecuteQuery();
            Assert.True(Rows.Next());
            Assert.False(Rows[TDBXDataTypesIndex.TypeName].IsNull());
            Rows.Dispose();
            Command.Dispose();
        }
    }
}
