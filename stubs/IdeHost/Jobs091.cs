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
        public static void StartMySqlUnits()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
        }

        public static int Connect(string[] args)
        {
            StartMySqlUnits();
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

        /// <summary>Opens the ADO.NET provider's connection on the MySQL driver (the package's units started) through the folder's ini files.</summary>
        internal static ZaldeTix.TAdoDbxConnection OpenAdo(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            var DbxFactory = new ZaldeTix.TDBXIniFileConnectionFactory();
            DbxFactory.DriversFile = System.IO.Path.Combine(args[0], "dbxdrivers.ini");
            DbxFactory.ConnectionsFile = System.IO.Path.Combine(args[0], "dbxconnections.ini");
            DbxFactory.Open();
            var Connection = (ZaldeTix.TAdoDbxConnection)ZaldeTix.TAdoDbxProviderFactory.Instance.CreateConnection();
            Connection.set_ConnectionFactory(DbxFactory);
            Connection.ConnectionString = args[1];
            Connection.Open();
            Console.WriteLine("open: {0} {1}", Connection.GetType().Name, Connection.State);
            return Connection;
        }

        private static System.Data.Common.DbCommand Command(System.Data.Common.DbConnection Connection, string Text, params object[] NamesAndValues)
        {
            var Command = ZaldeTix.TAdoDbxProviderFactory.Instance.CreateCommand();
            Command.Connection = Connection;
            Command.CommandText = Text;
            for (int I = 0; I < NamesAndValues.Length; I += 2)
            {
                var Parameter = Command.CreateParameter();
                Parameter.ParameterName = (string)NamesAndValues[I];
                Parameter.Value = NamesAndValues[I + 1];
                Command.Parameters.Add(Parameter);
            }
            return Command;
        }

        private static object Count(System.Data.Common.DbConnection Connection)
        {
            return Command(Connection, "SELECT COUNT(*) FROM customers").ExecuteScalar();
        }

        /// <summary>
        /// folder "connection string": the ADO.NET provider over the MySQL driver, as the data
        /// explorer uses it: a command with a parameter read by a data reader, a data adapter
        /// filling a data set, the command builder writing a changed row back (and back again), one
        /// transaction committed and one rolled back.
        /// </summary>
        public static int Ado(string[] args)
        {
            try
            {
                var Connection = OpenAdo(args);
                using (var Reader = Command(Connection, "SELECT id, name FROM customers WHERE id >= @id ORDER BY id", "id", 2).ExecuteReader())
                    while (Reader.Read())
                        Console.WriteLine("reader: {0}={1}, {2}={3}", Reader.GetName(0), Reader.GetValue(0), Reader.GetName(1), Reader.GetValue(1));
                var Adapter = ZaldeTix.TAdoDbxProviderFactory.Instance.CreateDataAdapter();
                Adapter.SelectCommand = Command(Connection, "SELECT id, name, balance FROM customers ORDER BY id");
                var Builder = ZaldeTix.TAdoDbxProviderFactory.Instance.CreateCommandBuilder();
                Builder.DataAdapter = Adapter;
                var Data = new System.Data.DataSet();
                Adapter.Fill(Data, "customers");
                System.Data.DataTable Table = Data.Tables["customers"];
                foreach (System.Data.DataRow Row in Table.Rows)
                    Console.WriteLine("adapter: {0}, {1}, {2}", Row[0], Row[1], Row[2]);
                Table.Rows[1]["name"] = "Bruno";
                Console.WriteLine("builder: {0}", Builder.GetUpdateCommand().CommandText);
                Console.WriteLine("update: {0} row(s); name of 2 is now {1}", Adapter.Update(Table), Command(Connection, "SELECT name FROM customers WHERE id = @id", "id", 2).ExecuteScalar());
                Table.Rows[1]["name"] = "Brian";
                Adapter.Update(Table);
                var Transaction = Connection.BeginTransaction();
                var Insert = Command(Connection, "INSERT INTO customers (id, name) VALUES (@id, @name)", "id", 10, "name", "Dora");
                Insert.Transaction = Transaction;
                Insert.ExecuteNonQuery();
                Transaction.Commit();
                Console.WriteLine("committed: {0} customers", Count(Connection));
                Transaction = Connection.BeginTransaction();
                var Delete = Command(Connection, "DELETE FROM customers WHERE id = @id", "id", 10);
                Delete.Transaction = Transaction;
                Delete.ExecuteNonQuery();
                Transaction.Rollback();
                Console.WriteLine("rolled back: {0} customers", Count(Connection));
                Command(Connection, "DELETE FROM customers WHERE id = @id", "id", 10).ExecuteNonQuery();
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

        /// <summary>
        /// folder "connection string" [collection ...]: the ADO.NET connection's GetSchema over the
        /// MySQL metadata reader, whose queries run through the driver: tables, columns and indexes
        /// by default.
        /// </summary>
        public static int Schema(string[] args)
        {
            try
            {
                var Connection = OpenAdo(args);
                for (int I = args.Length > 2 ? 2 : 0; I < (args.Length > 2 ? args.Length : 3); I++)
                {
                    string Collection = args.Length > 2 ? args[I] : new[] { "Tables", "Columns", "Indexes" }[I];
                    System.Data.DataTable Table = Connection.GetSchema(Collection);
                    Console.WriteLine("{0}: {1} rows", Collection, Table.Rows.Count);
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
