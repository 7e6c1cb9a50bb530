/*
 * Checks the Microsoft SQL Server metadata code against in-memory table storage. The writer is
 * registered by the unit and looked up through the writer factory by its name. It then turns a
 * table row and its column rows into a CREATE TABLE statement. The synonym cursor reads a synonyms
 * query and splits each base-object name into catalog, schema and table. It fills the parts that
 * name does not give from the synonym's own catalog and schema.
 */
using System.Runtime.CompilerServices;
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P008
{
    public class MsSqlMetaDataTests
    {
        [Fact]
        public void TheRegisteredMsSqlWriterWritesItsOwnTypesAndKey()
        {
            // Running the unit's static constructor registers its writer before the factory is
            // asked for it by name.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMsSqlMetaData).TypeHandle);
            TDBXMetaDataWriter Writer = TDBXMetaDataWriterFactory.CreateWriter(null, "Microsoft SQL Server");
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = "CUSTOMER";
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            TDBXMetaDataColumn[] Parts = { new TDBXInt32Column("ID"), new TDBXUnicodeVarCharColumn("NOTE", 20) };
            for (int I = 0; I < Parts.Length; I++)
            {
                Columns.Insert();
                Parts[I].CopyColumnToTableStorage(Columns);
                // Column ordinals count from 1, after the column has copied its own fields into
                // the row.
                Columns.ColumnOrdinal = I + 1;
                Columns.Post();
            }
            StringBuilder Sql = new StringBuilder();
            // The writer reads the table row under the cursor, so the storage is moved back to its
            // first row after the post.
            Table.First();
            Writer.MakeSqlCreate(Sql, Table, Columns);
            // The Int32 column becomes int and the 20-character unicode varchar becomes
            // nvarchar(20), each on its own indented line.
            Assert.Equal("CREATE TABLE CUSTOMER(\n  ID int,\n  NOTE nvarchar(20));\n", Sql.ToString());
        }

        [Fact]
        public void ASynonymsBaseObjectIsSplitAndItsMissingPartsAreTheSynonymsOwn()
        {
            // The synonyms query gives the synonym's catalog, schema and name and its base object's
            // name in the fourth column; the cursor splits that name into ordinals 3 to 5.
            TDBXSynonymsTableStorage Query = new TDBXSynonymsTableStorage();
            Query.Insert();
            Query.CatalogName = "shop";
            Query.SchemaName = "sales";
            Query.SynonymName = "CUST";
            Query.TableCatalogName = "hq.dbo.CUSTOMER";
            Query.Post();
            Query.Insert();
            Query.CatalogName = "shop";
            Query.SchemaName = "sales";
            Query.SynonymName = "ORD";
            // A bare name with no dots, so only the table part comes from it.
            Query.TableCatalogName = "ORDERS";
            Query.Post();
            // The scanner is given a double quote and a bracket pair as its quoting characters,
            // which it uses to split the dotted names.
            TDBXTable Cursor = new TDBXMsSqlCustomMetaDataReader.TDBXMsSqlSynonymTableCursor(new TADOProviderContext(), new TDBXSqlScanner("\"", "[", "]"), TDBXMetaDataCollectionColumns.CreateSynonymsColumns(), Query);

            Assert.True(Cursor.First());
            Assert.Equal("CUST", Cursor[2].AsString);
            // The first row's "hq.dbo.CUSTOMER" splits into three parts, filling ordinals 3, 4 and
            // 5 in order.
            Assert.Equal("hq", Cursor[3].AsString);
            Assert.Equal("dbo", Cursor[4].AsString);
            Assert.Equal("CUSTOMER", Cursor[5].AsString);
            Assert.True(Cursor.Next());
            // With one part only, "ORDERS" fills the table ordinal and the synonym's own "shop"
            // and "sales" fill the rest.
            Assert.Equal("shop", Cursor[3].AsString);
            Assert.Equal("sales", Cursor[4].AsString);
            Assert.Equal("ORDERS", Cursor[5].AsString);
        }

        [Fact]
        public void ASynonymWhoseBaseObjectGivesNoTableHasTheSynonymsOwnSchemaAndCatalog()
        {
            TDBXSynonymsTableStorage Query = new TDBXSynonymsTableStorage();
            Query.Insert();
            Query.CatalogName = "shop";
            Query.SchemaName = "sales";
            Query.SynonymName = "NONE";
            Query.TableCatalogName = "";
            Query.Post();
            TDBXTable Cursor = new TDBXMsSqlCustomMetaDataReader.TDBXMsSqlSynonymTableCursor(new TADOProviderContext(), new TDBXSqlScanner("\"", "[", "]"), TDBXMetaDataCollectionColumns.CreateSynonymsColumns(), Query);

            Assert.True(Cursor.First());
            // read on a thread of its own, so a parse that never ends fails this test, not the run
            string Catalog = null;
            System.Exception Error = null;
            System.Threading.Thread Reader = new System.Threading.Thread(() => { try { Catalog = Cursor[3].AsString; } catch (System.Exception E) { Error = E; } }, 256 * 1024);
            Reader.Start();
            Reader.Join();
            Assert.Null(Error);
            Assert.Equal("shop", Catalog);
            Assert.Equal("sales", Cursor[4].AsString);
            // An empty base-object name yields no table name at all, not an empty string.
            Assert.True(Cursor[5].IsNull());
        }
    }
}
