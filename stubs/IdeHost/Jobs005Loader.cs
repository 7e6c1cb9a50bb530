// Stands in for the data explorer's calls into the metadata loader (005): the dialects registered
// from a configuration file, a loader made on an open ADO.NET connection, and collections fetched
// into their typed tables (TTablesTable, TColumnsTable ...).
using System;
using System.Configuration;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs005Loader
    {
        /// <summary>
        /// folder "connection string" [name=value | collection ...]: registers folder/dialects.config, opens the
        /// connection as ado-dbx-mysql does, makes a TMetaDataLoader on it and prints each
        /// collection's typed table and rows (Indexes and ReservedWords by default).
        /// </summary>
        public static int Loader(string[] args)
        {
            try
            {
                var Map = new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(args[0], "dialects.config") };
                TMetaDataLoader.RegisterConfiguration(ConfigurationManager.OpenMappedExeConfiguration(Map, ConfigurationUserLevel.None));
                var Connection = Jobs091.OpenAdo(args);
                var Loader = new TMetaDataLoader(Connection);
                Console.WriteLine("loader: {0} {1}, quotes {2}{3}", Loader.DatabaseProduct, Loader.DatabaseVersion, Loader.IdentifierQuotePrefix, Loader.IdentifierQuoteSuffix);
                string[] Collections = args.Length > 2 ? new string[args.Length - 2] : new[] { "Indexes", "ReservedWords" };
                if (args.Length > 2)
                    Array.Copy(args, 2, Collections, 0, Collections.Length);
                var Filters = new TDBXFilterProps();
                foreach (string Collection in Collections)
                {
                    // name=value sets a filter (TableName=customers, TableType=TABLE ...) for the
                    // collections after it.
                    if (Collection.Contains("="))
                    {
                        Filters[Collection.Substring(0, Collection.IndexOf('='))] = Collection.Substring(Collection.IndexOf('=') + 1);
                        continue;
                    }
                    Filters[TDBXFilterPropName.MetaData] = Collection;
                    System.Data.DataTable Table = Loader.GetSchema(Filters);
                    Console.WriteLine("{0}: {1}, {2} rows", Collection, Table.GetType().Name, Table.Rows.Count);
                    foreach (System.Data.DataRow Row in Table.Rows)
                    {
                        var Line = new System.Text.StringBuilder("  ");
                        foreach (System.Data.DataColumn Column in Table.Columns)
                            if (Row[Column] != DBNull.Value)
                                Line.Append(Column.ColumnName).Append('=').Append(Row[Column]).Append(' ');
                        Console.WriteLine(Line.ToString().TrimEnd());
                    }
                }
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
    }
}
