using System;
using System.Runtime.CompilerServices;

namespace IdeHost
{
    /// <summary>The MySQL driver part (091): its driver class registered by name.</summary>
    internal static class Jobs091
    {
        /// <summary>
        /// Starts the DbxMySql unit, which registers TDBXMySQLDriver under "MySQL" with the driver
        /// registry, then opens the connection by name through the connection factory over the
        /// folder's ini files: the registered class loads its library (the adapter's stand-in, which
        /// hands the work to MariaDB) and connects. A query with a parameter (the least id, default
        /// 1) then runs through the connection's command, and its rows are read.
        /// </summary>
        public static int Connect(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            Console.WriteLine("registered: MySQL = {0}", typeof(ZaldeTix.TDBXMySQLDriver).FullName);
            var Factory = new ZaldeTix.TDBXIniFileConnectionFactory();
            Factory.DriversFile = System.IO.Path.Combine(args[0], "dbxdrivers.ini");
            Factory.ConnectionsFile = System.IO.Path.Combine(args[0], "dbxconnections.ini");
            try
            {
                Factory.Open();
                ZaldeTix.TDBXConnectionFactory.SetConnectionFactory(Factory);
                ZaldeTix.TDBXConnection Connection = Factory.GetConnection(args[1], args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "");
                Console.WriteLine("open: {0} {1}", Connection.GetType().Name, Connection.ProductName);
                ZaldeTix.TDBXCommand Command = Connection.CreateCommand();
                Command.Text = "SELECT id, name, balance FROM customers WHERE id >= ? ORDER BY id";
                ZaldeTix.TDBXParameter Parameter = Command.CreateParameter();
                Parameter.DataType = ZaldeTix.TDBXDataTypes.Int32Type;
                Command.Parameters.AddParameter(Parameter);
                Parameter.Value.SetInt32(args.Length > 4 ? int.Parse(args[4]) : 1);
                Console.WriteLine("query: {0} [{1}]", Command.Text, Parameter.Value.GetInt32());
                ZaldeTix.TDBXReader Reader = Command.ExecuteQuery();
                int Count = 0;
                while (Reader.Next())
                {
                    var Line = new System.Text.StringBuilder("  ");
                    for (int I = 0; I < Reader.ColumnCount; I++)
                        Line.Append(I > 0 ? ", " : "").Append(Reader[I].ValueType.Name).Append('=').Append(Reader[I].IsNull() ? "null" : Reader[I].AsString);
                    Console.WriteLine(Line);
                    Count++;
                }
                Console.WriteLine("{0} rows", Count);
                Reader.Dispose();
                Command.Dispose();
                Connection.Free();
                return 0;
            }
            catch (ZaldeTix.TDBXError E)
            {
                Console.WriteLine("TDBXError {0}: {1}", E.ErrorCode, E.Message);
                return 1;
            }
        }
            /// <summary>
        /// Starts the MySQL read-only metadata unit, which registers TDBXMySqlMetaDataCommandFactory
        /// with the class registry; the factory made from the registry gives its metadata reader,
        /// which a metadata command (TDBXMetaDataCommand) reads each collection through, as a
        /// connection's metadata commands do: the reader's own collections (data types, reserved
        /// words) and the database's capabilities need no server. A collection read by a query
        /// stops where the query goes to the connection, which this reader's context (the ADO provider context, with no connection) has none of.
        /// </summary>
        public static int MetaData(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            string name = "ZaldeTix." + typeof(ZaldeTix.TDBXMySqlMetaDataCommandFactory).Name;
            var registry = ZaldeTix.TClassRegistry.GetClassRegistry(null);
            Console.WriteLine("registered: {0} = {1}", name, registry.HasClass(name));
            var factory = (ZaldeTix.TDBXMetaDataCommandFactory)registry.CreateInstance(name);
            ZaldeTix.TDBXMetaDataReader reader = factory.CreateMetaDataReader();
            reader.Context = new ZaldeTix.TADOProviderContext();
            reader.Version = "5.0.0";
            Console.WriteLine("reader: {0} ({1})", reader.GetType().Name, reader.ProductName);
            var context = new ZaldeTix.TDBXContext();
            foreach (string text in args.Length > 0 ? args : new[] { "GetDatabase", "GetDataTypes", "GetReservedWords" })
            {
                var command = new ZaldeTix.TDBXMetaDataCommand(context, null, reader);
                command.Text = text;
                Console.WriteLine("{0}:", text);
                try
                {
                    ZaldeTix.TDBXReader rows = command.ExecuteQuery();
                    int count = 0;
                    while (rows.Next())
                    {
                        var line = new System.Text.StringBuilder("  ");
                        for (int i = 0; i < rows.ColumnCount; i++)
                        {
                            if (i > 0) line.Append(", ");
                            line.Append(rows[i].ValueType.Name).Append('=').Append(rows[i].IsNull() ? "null" : rows[i].AsString);
                        }
                        if (++count <= 12) Console.WriteLine(line);
                    }
                    Console.WriteLine("  {0} rows", count);
                    rows.Dispose();
                }
                catch (Exception e)
                {
                    Console.WriteLine("  stops: {0}: {1}", e.GetType().Name, e.Message);
                }
                command.Dispose();
            }
            return 0;
        }
    }
}
