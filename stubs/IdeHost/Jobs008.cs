// Stands in for the native IDE core's data explorer calls into a connection's metadata (008): the
// metadata commands (Dbx.MetaData) of a DBX connection, read by its dialect's metadata reader.
using System;
using System.Linq;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs008
    {
        /// <summary>The read-only metadata units, which register each dialect's metadata command factory.</summary>
        static readonly System.Collections.Generic.Dictionary<string, Type> Units = new System.Collections.Generic.Dictionary<string, Type>
        {
            { "MsSql", typeof(ZaldeTix.Units.DBXMsSqlReadOnlyMetaData) }, { "Db2", typeof(ZaldeTix.Units.DBXDb2ReadOnlyMetaData) },
            { "MySql", typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData) }, { "Oracle", typeof(ZaldeTix.Units.DBXOracleReadOnlyMetaData) },
            { "Informix", typeof(ZaldeTix.Units.DBXInformixReadOnlyMetaData) }, { "Interbase", typeof(ZaldeTix.Units.DBXInterbaseReadOnlyMetaData) },
            { "Firebird", typeof(ZaldeTix.Units.DBXFirebirdReadOnlyMetaData) }, { "SybaseASA", typeof(ZaldeTix.Units.DBXSybaseASAReadOnlyMetaData) },
            { "SybaseASE", typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData) }, { "DataStore", typeof(ZaldeTix.Units.DBXDataStoreReadOnlyMetaData) },
        };

        /// <summary>
        /// dialect [command ...]: starts the dialect's read-only metadata unit, which registers its
        /// command factory with the class registry; the factory made by name gives its reader (on
        /// the ADO provider context, with no connection), and a metadata command reads each of the
        /// reader's own collections (GetDataTypes and GetReservedWords by default) through it.
        /// </summary>
        public static int Dialect(string[] args)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(Units[args[0]].TypeHandle);
            var Factory = (TDBXMetaDataCommandFactory)TClassRegistry.GetClassRegistry(null).CreateInstance("ZaldeTix.TDBX" + args[0] + "MetaDataCommandFactory");
            TDBXMetaDataReader Reader = Factory.CreateMetaDataReader();
            Reader.Context = new TADOProviderContext();
            Console.WriteLine("reader: {0} ({1})", Reader.GetType().Name, Reader.ProductName);
            int Result = 0;
            foreach (string Text in args.Length > 1 ? args.Skip(1) : new[] { "GetDataTypes", "GetReservedWords" })
            {
                var Command = new TDBXMetaDataCommand(new TDBXContext(), null, Reader);
                Command.Text = Text;
                try
                {
                    TDBXReader Rows = Command.ExecuteQuery();
                    int Count = 0;
                    for (; Rows.Next(); Count++)
                        if (Count < 3)
                            Console.WriteLine("  {0}={1}", Rows[0].ValueType.Name, Rows[0].AsString);
                    Console.WriteLine("{0}: {1} rows", Text, Count);
                    Rows.Dispose();
                }
                catch (Exception E)
                {
                    Console.WriteLine("{0} stops: {1}: {2}", Text, E.GetType().Name, E.Message);
                    Result = 1;
                }
                Command.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// folder connection [command ...]: opens the connection by name through the factory over
        /// the folder's ini files (the MySQL units started), then runs each metadata command
        /// (GetTables, GetColumns customers, GetIndexes customers by default) as a Dbx.MetaData
        /// command of the connection and prints its rows.
        /// </summary>
        public static int Reader(string[] args)
        {
            Jobs091.StartMySqlUnits();
            var Factory = new TDBXIniFileConnectionFactory();
            Factory.DriversFile = System.IO.Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = System.IO.Path.Combine(args[0], "dbxconnections.ini");
            Factory.Open();
            TDBXConnection Connection = Factory.GetConnection(args[1], "", "");
            Console.WriteLine("open: {0} {1} {2}", Connection.GetType().Name, Connection.ProductName, Connection.ProductVersion);
            string[] Texts = args.Length > 2 ? new string[args.Length - 2] : new[] { "GetTables", "GetColumns customers", "GetIndexes customers" };
            if (args.Length > 2)
                Array.Copy(args, 2, Texts, 0, Texts.Length);
            int Result = 0;
            foreach (string Text in Texts)
            {
                Console.WriteLine("{0}:", Text);
                TDBXCommand Command = Connection.CreateCommand();
                try
                {
                    Command.CommandType = TDBXCommandTypes.DbxMetaData;
                    Command.Text = Text;
                    TDBXReader Rows = Command.ExecuteQuery();
                    int Count = 0;
                    while (Rows.Next())
                    {
                        var Line = new System.Text.StringBuilder("  ");
                        for (int I = 0; I < Rows.ColumnCount; I++)
                            if (!Rows[I].IsNull())
                                Line.Append(Rows[I].ValueType.Name).Append('=').Append(Rows[I].AsString).Append(' ');
                        Console.WriteLine(Line.ToString().TrimEnd());
                        Count++;
                    }
                    Console.WriteLine("  {0} rows", Count);
                    Rows.Dispose();
                }
                catch (Exception E)
                {
                    Console.WriteLine("  stops: {0}: {1}", E.GetType().Name, E.Message);
                    Result = 1;
                }
                Command.Dispose();
            }
            Connection.Free();
            return Result;
        }
    }
}
