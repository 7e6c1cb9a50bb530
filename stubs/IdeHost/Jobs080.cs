// Stands in for the native IDE core's data explorer calls into the ADO.NET provider over DBX
// (080): a provider factory's connection string builder and connection, opened through the DBX
// connection factory over a folder's dbxdrivers.ini/dbxconnections.ini.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using ZaldeTix;

namespace IdeHost
{
    public static class Jobs080
    {
        /// <summary>
        /// folder "connection string": the provider factory's connection string builder takes the
        /// string and gives it back, then the factory's connection, on the DBX connection factory
        /// over the folder's two ini files, opens with it and lists its metadata collections.
        /// </summary>
        public static int Connect(string[] args)
        {
            DbProviderFactory Factory = TAdoDbxProviderFactory.Instance;
            DbConnectionStringBuilder Builder = Factory.CreateConnectionStringBuilder();
            Builder.ConnectionString = args[1];
            foreach (string Key in Builder.Keys)
                Console.WriteLine("{0} = {1}", Key, Builder[Key]);
            Console.WriteLine("builder: {0} {1}", Builder.GetType().Name, Builder.ConnectionString);

            TDBXIniFileConnectionFactory DbxFactory = new TDBXIniFileConnectionFactory();
            DbxFactory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            DbxFactory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            DbxFactory.Open();
            TAdoDbxConnection Connection = (TAdoDbxConnection)Factory.CreateConnection();
            Connection.set_ConnectionFactory(DbxFactory);
            Connection.ConnectionString = Builder.ConnectionString;
            Connection.StateChange += (Sender, E) => Console.WriteLine("state: {0} -> {1}", E.OriginalState, E.CurrentState);
            Console.WriteLine("connection: {0} {1}", Connection.GetType().Name, Connection.State);
            try
            {
                Connection.Open();
                Console.WriteLine("open: {0} {1}", Connection.DataSource, Connection.ServerVersion);
                foreach (DataRow Row in Connection.GetSchema().Rows)
                    Console.WriteLine("collection: {0}", Row[0]);
                Connection.Close();
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("open stops: {0}: {1}", E.GetType().Name, E.Message);
                return 1;
            }
        }

        /// <summary>
        /// folder "connection string": the web data source (DbxDataSource) as a page binds it, its
        /// provider the AdoDbxClient invariant name, over the MySQL driver and the folder's ini
        /// files (the DBX connection factory): a select with a parameter, an update of the row's
        /// name whose command takes the select's column types, the select again, the name put back.
        /// </summary>
        public static int DataSource(string[] args)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            TDBXIniFileConnectionFactory DbxFactory = new TDBXIniFileConnectionFactory();
            DbxFactory.DriversFile = Path.Combine(args[0], "dbxdrivers.ini");
            DbxFactory.ConnectionsFile = Path.Combine(args[0], "dbxconnections.ini");
            DbxFactory.Open();
            TDBXConnectionFactory.SetConnectionFactory(DbxFactory);
            DbxDataSource Source = new DbxDataSource("ZaldeTix.AdoDbxClient", args[1], "SELECT id, name FROM customers WHERE id >= @id ORDER BY id");
            Source.SelectParameters.Add("id", TypeCode.Int32, "2");
            Source.UpdateCommand = "UPDATE customers SET name = @name WHERE id = @id";
            Source.UpdateParameters.Add("name", TypeCode.String, "Bruno");
            Source.UpdateParameters.Add("id", TypeCode.Int32, "2");
            Source.Updated += (Sender, E) => Console.WriteLine("updated: {0} row(s) by {1}", E.AffectedRows, E.Command.GetType().Name);
            try
            {
                string Before = Select(Source);
                Source.Update();
                Select(Source);
                Source.UpdateParameters["name"].DefaultValue = Before;
                Source.Update();
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("stops: {0}: {1}", E.GetType().Name, E.Message);
                return 1;
            }
        }

        /// <summary>Prints the data source's rows; the name of the first.</summary>
        static string Select(DbxDataSource Source)
        {
            string First = null;
            foreach (DataRowView Row in Source.Select(System.Web.UI.DataSourceSelectArguments.Empty))
            {
                Console.WriteLine("select: id={0}, name={1}", Row["id"], Row["name"]);
                First = First ?? (string)Row["name"];
            }
            return First;
        }
    }
}
