/*
 * Runs metadata commands such as GetDatabase and GetDataTypes through the read-only MySQL metadata
 * reader and turns each result row into a dictionary from column name to string. Read runs that
 * unit's class constructor and creates the command factory by its registered class name through
 * TClassRegistry. It gives the factory's reader a context and a version string, then executes the
 * command text and collects the rows.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P091
{
    public class MySqlMetaDataCommandTests
    {
        /// <summary>The rows of a metadata command run on the registered factory's reader, each "column=value".</summary>
        static List<Dictionary<string, string>> Read(string Text)
        {
            // Every call builds a new factory, reader and command, so the tests share no reader
            // state.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            TDBXMetaDataCommandFactory Factory = (TDBXMetaDataCommandFactory)TClassRegistry.GetClassRegistry(null)
                .CreateInstance("ZaldeTix.TDBXMySqlMetaDataCommandFactory");
            TDBXMetaDataReader Reader = Factory.CreateMetaDataReader();
            Reader.Context = new TADOProviderContext();
            Reader.Version = "5.0.0";
            TDBXMetaDataCommand Command = new TDBXMetaDataCommand(new TDBXContext(), null, Reader);
            Command.Text = Text;
            TDBXReader Rows = Command.ExecuteQuery();
            var Result = new List<Dictionary<string, string>>();
            while (Rows.Next())
            {
                var Row = new Dictionary<string, string>();
                for (int I = 0; I < Rows.ColumnCount; I++)
                {
                    // Keys are the column names from each value's type, and a database null is
                    // stored as null rather than an empty string.
                    Row[Rows[I].ValueType.Name] = Rows[I].IsNull() ? null : Rows[I].AsString;
                }
                Result.Add(Row);
            }
            return Result;
        }

        [Fact]
        public void TheDatabaseCollectionIsOneRowOfTheReadersCapabilities()
        {
            var Rows = Read("GetDatabase");
            // GetDatabase answers with exactly one row, whose quote character is the backquote
            // that the MySQL writer puts around names.
            Assert.Single(Rows);
            Assert.Equal("MySQL", Rows[0]["ProductName"]);
            Assert.Equal("`", Rows[0]["QuoteChar"]);
        }

        [Fact]
        public void TheDataTypesCollectionListsTheDialectsTypes()
        {
            // Each GetDataTypes row is reduced to its TypeName.
            var Names = Read("GetDataTypes").ConvertAll(Row => Row["TypeName"]);
            Assert.Contains("varchar", Names);
            Assert.Contains("int", Names);
            // A mediumint is a 24-bit integer.
            var Mediumint = Read("GetDataTypes").Find(Row => Row["TypeName"] == "mediumint");
            // DbxDataType holds the Int32 type's ToString text, and ColumnSize holds the string 7.
            Assert.Equal(TDBXDataTypes.Int32Type.ToString(), Mediumint["DbxDataType"]);
            Assert.Equal("7", Mediumint["ColumnSize"]);
        }
    }
}
