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
    }
}
