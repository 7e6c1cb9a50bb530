// Stands in for the native IDE core's use of the BDP provider (009): a BdpConnection opened from
// its connection string, its driver loaded by assembly name.
using System;
using System.Data;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace IdeHost
{
    public static class Jobs009
    {
        /// <summary>
        /// "connection string" ["options"]: prints the provider, assembly, database and host the
        /// string names, then opens the connection: the pool manager loads the assembly, takes its
        /// ISQLConnection class, hands it the options and connects. Prints the state, or where the
        /// open stops.
        /// </summary>
        public static int Connect(string[] args)
        {
            BdpConnection Connection = new BdpConnection();
            Connection.ConnectionString = args[0];
            if (args.Length > 1)
                Connection.ConnectionOptions = args[1];
            foreach (string Key in new string[] { "Provider", "Assembly", "Database", "HostName", "UserName" })
                Console.WriteLine("{0} = {1}", Key, BdpMetaDataHelper.GetValueForKey(Connection.ConnectionString, Key));
            try
            {
                Connection.Open();
                Console.WriteLine("open: {0}", Connection.State);
                Connection.Close();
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
