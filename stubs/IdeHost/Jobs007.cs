// Stands in for the native IDE core's data explorer calls into the metadata writers (007): the DDL
// of a table with its columns, primary key and indexes in a dialect, written by the dialect's writer.
using System;
using System.Text;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs007
    {
        /// <summary>
        /// dialect table name:type[:size[:scale]] ... [key=col,...] [index=name:col,...]: the
        /// dialect's writer (registered by its metadata unit) is made by the writer factory and
        /// writes CREATE TABLE, the primary key and each index.
        /// </summary>
        public static int Ddl(string[] args)
        {
            string Dialect = args[0];
            // The dialects' metadata units that build, started as loading their driver starts them.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDb2MetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXOracleMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXFirebirdMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInterbaseMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMsSqlMetaData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreMetaData).TypeHandle);
            TDBXMetaDataWriter Writer;
            try
            {
                Writer = TDBXMetaDataWriterFactory.CreateWriter(null, Dialect);
            }
            catch (TDBXError Error)
            {
                Console.WriteLine("TDBXError {0}: {1}", Error.ErrorCode, Error.Message);
                return 1;
            }

            // No connection: the ADO context only holds the tables the reader's lists are kept in.
            Writer.Context = new TADOProviderContext();
            TDBXTablesTableStorage Table = new TDBXTablesTableStorage();
            Table.Insert();
            Table.TableName = args[1];
            Table.Post();
            TDBXColumnsTableStorage Columns = new TDBXColumnsTableStorage();
            string Keys = Array.Find(args, Arg => Arg.StartsWith("key="));
            string[] Key = Keys == null ? new string[0] : Keys.Substring(4).Split(',');
            TDBXIndexesTableStorage Indexes = new TDBXIndexesTableStorage();
            TDBXIndexColumnsTableStorage IndexColumns = new TDBXIndexColumnsTableStorage();
            int Ordinal = 0;
            for (int I = 2; I < args.Length; I++)
            {
                if (args[I].StartsWith("key="))
                    continue;
                if (args[I].StartsWith("index="))
                {
                    string[] Parts = args[I].Substring(6).Split(':');
                    AddIndex(Indexes, IndexColumns, args[1], Parts[0], false, Parts[1].Split(','));
                }
                else
                {
                    Columns.Insert();
                    ColumnOf(args[I].Split(':'), Array.IndexOf(Key, args[I].Split(':')[0]) < 0).CopyColumnToTableStorage(Columns);
                    Columns.TableName = args[1];
                    Columns.ColumnOrdinal = ++Ordinal;
                    Columns.Post();
                }
            }
            if (Key.Length > 0)
                AddIndex(Indexes, IndexColumns, args[1], "PK_" + args[1], true, Key);

            StringBuilder Sql = new StringBuilder();
            try
            {
                Table.First();
                Writer.MakeSqlCreate(Sql, Table, Columns);
                for (bool More = Indexes.First(); More; More = Indexes.Next())
                    Writer.MakeSqlCreate(Sql, Indexes, Rows(IndexColumns, Indexes.IndexName));
            }
            catch (TDBXMetaDataError Error)
            {
                Console.WriteLine("TDBXMetaDataError: {0}", Error.Message);
                return 1;
            }
            Console.Write(Sql.ToString());
            return 0;
        }

        /// <summary>
        /// folder "connection string" table name:type[:size[:scale]] ... [key=col,...] [index=name:col,...]:
        /// the ADO metadata provider on the connection (its dialect from folder/dialects.config by the
        /// product the connection reports) creates the table, its indexes and primary key, reads its
        /// columns and indexes back through the dialect's reader and drops it.
        /// </summary>
        public static int Provider(string[] args)
        {
            try
            {
                var Map = new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(args[0], "dialects.config") };
                TAdoMetaDataProvider.RegisterConfiguration(System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(Map, System.Configuration.ConfigurationUserLevel.None));
                var Connection = Jobs091.OpenAdo(args);
                var Provider = new TAdoMetaDataProvider(Connection);
                Console.WriteLine("provider: {0} {1}", Provider.DatabaseProduct, Provider.DatabaseVersion);
                string Keys = Array.Find(args, Arg => Arg.StartsWith("key="));
                var Table = new TDBXMetaDataTable();
                Table.TableName = args[2];
                for (int I = 3; I < args.Length; I++)
                    if (!args[I].StartsWith("key=") && !args[I].StartsWith("index="))
                        Table.AddColumn(ColumnOf(args[I].Split(':'), Keys == null || Array.IndexOf(Keys.Substring(4).Split(','), args[I].Split(':')[0]) < 0));
                Console.WriteLine(Provider.MakeCreateTableSql(Table.TableStorage, Table.ColumnsStorage).Trim());
                Provider.CreateTable(Table);
                foreach (string Arg in args)
                    if (Arg.StartsWith("index="))
                        Provider.CreateIndex(new TDBXMetaDataIndex(args[2], Arg.Substring(6).Split(':')[0], Arg.Substring(6).Split(':')[1].Split(',')));
                if (Keys != null)
                    Provider.CreatePrimaryKey(new TDBXMetaDataIndex(args[2], "PK_" + args[2], Keys.Substring(4).Split(',')));
                var Columns = (TDBXColumnsTableStorage)Provider.GetCollection("GetColumns " + Provider.QuoteIdentifierIfNeeded(args[2]));
                while (Columns.Next())
                    Console.WriteLine("column: {0} {1} precision={2} scale={3} nullable={4}", Columns.ColumnName, Columns.TypeName, Columns[TDBXColumnsIndex.Precision].IsNull() ? "" : Columns.Precision.ToString(),
                        Columns[TDBXColumnsIndex.Scale].IsNull() ? "" : Columns.Scale.ToString(), Columns.Nullable);
                Columns.Close();
                var Indexes = (TDBXIndexesTableStorage)Provider.GetCollection("GetIndexes " + Provider.QuoteIdentifierIfNeeded(args[2]));
                while (Indexes.Next())
                    Console.WriteLine("index: {0} primary={1} unique={2}", Indexes.IndexName, Indexes.Primary, Indexes.Unique);
                Indexes.Close();
                Console.WriteLine("dropped: {0}", Provider.DropTable(args[2]));
                Connection.Close();
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("stops: {0}: {1}", E.GetType().Name, E.Message);
                Console.WriteLine(E.StackTrace);
                return 1;
            }
        }

        static void AddIndex(TDBXIndexesTableStorage Indexes, TDBXIndexColumnsTableStorage IndexColumns, string Table, string Name, bool Primary, string[] Columns)
        {
            Indexes.Insert();
            Indexes.TableName = Table;
            Indexes.IndexName = Name;
            Indexes.Primary = Primary;
            Indexes.Unique = Primary;
            Indexes.Ascending = true;
            Indexes.Post();
            for (int I = 0; I < Columns.Length; I++)
            {
                IndexColumns.Insert();
                IndexColumns.TableName = Table;
                IndexColumns.IndexName = Name;
                IndexColumns.ColumnName = Columns[I];
                IndexColumns.ColumnOrdinal = I + 1;
                IndexColumns.Ascending = true;
                IndexColumns.Post();
            }
        }

        /// <summary>The index's own columns, as the writer takes them.</summary>
        static TDBXTable Rows(TDBXIndexColumnsTableStorage All, string IndexName)
        {
            TDBXIndexColumnsTableStorage Own = new TDBXIndexColumnsTableStorage();
            for (bool More = All.First(); More; More = All.Next())
                if (All.IndexName == IndexName)
                {
                    Own.Insert();
                    Own.TableName = All.TableName;
                    Own.IndexName = IndexName;
                    Own.ColumnName = All.ColumnName;
                    Own.ColumnOrdinal = All.ColumnOrdinal;
                    Own.Ascending = All.Ascending;
                    Own.Post();
                }
            return Own;
        }

        internal static TDBXMetaDataColumn ColumnOf(string[] Spec, bool Nullable)
        {
            int Size = Spec.Length > 2 ? int.Parse(Spec[2]) : 0;
            TDBXMetaDataColumn Column;
            switch (Spec[1])
            {
                case "smallint": Column = new TDBXInt16Column(Spec[0]); break;
                case "int": Column = new TDBXInt32Column(Spec[0]); break;
                case "bigint": Column = new TDBXInt64Column(Spec[0]); break;
                case "double": Column = new TDBXDoubleColumn(Spec[0]); break;
                case "decimal": Column = new TDBXDecimalColumn(Spec[0], Size, Spec.Length > 3 ? int.Parse(Spec[3]) : 0); break;
                case "date": Column = new TDBXDateColumn(Spec[0]); break;
                case "time": Column = new TDBXTimeColumn(Spec[0]); break;
                case "timestamp": Column = new TDBXTimestampColumn(Spec[0]); break;
                case "boolean": Column = new TDBXBooleanColumn(Spec[0]); break;
                case "char": Column = new TDBXAnsiCharColumn(Spec[0], Size); break;
                case "nchar": Column = new TDBXUnicodeCharColumn(Spec[0], Size); break;
                case "text": Column = new TDBXAnsiLongColumn(Spec[0]); break;
                case "ntext": Column = new TDBXUnicodeLongColumn(Spec[0]); break;
                case "blob": Column = new TDBXBinaryLongColumn(Spec[0]); break;
                case "nvarchar": Column = new TDBXUnicodeVarCharColumn(Spec[0], Size); break;
                default: Column = new TDBXAnsiVarCharColumn(Spec[0], Size); break;
            }
            Column.Nullable = Nullable;
            return Column;
        }
    }
}
