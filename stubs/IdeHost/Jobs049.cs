// Stands in for the native IDE core's use of the data explorer (049): the explorer's ADO.NET
// connections, kept in its settings through its connection manager, listed as the explorer's
// tree lists them (ISQLDataSource), and one opened through its connection wrapper; the DBX
// connections of the dbExpress settings files the registry names (as the IDE's install names them).
using System;
using System.Data;
using System.IO;
using Microsoft.Win32;
using ZaldeTix.Explorer;
using ZaldeTix.Schema;

namespace IdeHost
{
    public static class Jobs049
    {
        /// <summary>
        /// name "odbc connection string": the connection is added to the explorer's settings
        /// (the user's DataExplorer.config under the IDE's application data folder) unless there,
        /// its string set and saved; then each provider the explorer offers and its connections are
        /// listed, and the named one is opened through its ConnWrapper. Listing its tables goes
        /// through 005/007's metadata loader, which is not built yet. With a folder, its
        /// dbxdrivers.ini and dbxconnections.ini are named in the registry as the IDE's install
        /// names them, and the explorer's DBX drivers and their connections are listed from them.
        /// </summary>
        public static int Explorer(string[] args)
        {
            AdoNetConnectionManager manager = AdoNetDataSource.Manager;
            if (!manager.ConnectionExists(args[0]))
                manager.AddConnectionByInvariantName("System.Data.Odbc", args[0]);
            manager.SetConnectionString(args[0], args[1]);
            manager.SaveChanges();
            Console.WriteLine("settings: {0}", AdoNetConfigManager.Config.FilePath);

            ISQLDataSource source = new AdoNetDataSource();
            foreach (string provider in source.GetProviders())
            {
                Console.WriteLine("provider {0}: {1}", provider, String.Join(", ", source.GetConnections(provider)));
                Console.WriteLine("  objects: {0}", String.Join(", ", source.GetDbObjectTypes(provider)));
            }

            if (args.Length > 2)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ZALVETOR\QUAVABEX\6.0\dbExpress"))
                {
                    key.SetValue("Driver Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxdrivers.ini")));
                    key.SetValue("Connection Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxconnections.ini")));
                }
                ISQLDataSource dbx = new DbxDataSource();
                foreach (string driver in dbx.GetProviders())
                    Console.WriteLine("dbx driver {0}: {1}", driver, String.Join(", ", dbx.GetConnections(driver)));
            }

            ConnWrapper connection = manager.NewConnection(args[0]);
            try
            {
                connection.Open();
                Console.WriteLine("{0} ({1}): {2}, {3}", args[0], connection.InvariantProviderName, connection.State, connection.AdoNetConnection.ServerVersion);
                connection.Close();
                Console.WriteLine("{0}: {1}", args[0], connection.State);
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("open stops: {0}: {1}", E.GetType().FullName, E.Message);
                return 1;
            }
        }
    }
}
