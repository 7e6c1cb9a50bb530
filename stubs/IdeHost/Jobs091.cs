using System;
using System.Runtime.CompilerServices;

namespace IdeHost
{
    /// <summary>The MySQL driver part (091): its driver class registered by name.</summary>
    internal static class Jobs091
    {
        /// <summary>
        /// Starts the DbxMySql unit, which registers TDBXMySQLDriver under "MySQL" with the driver
        /// registry, then opens the connection as dbx-connect does: a connection whose driver is
        /// "MySQL" is made by the registered class, which loads its native library on connecting.
        /// </summary>
        public static int Connect(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxMySql).TypeHandle);
            Console.WriteLine("registered: MySQL = {0}", typeof(ZaldeTix.TDBXMySQLDriver).FullName);
            return Jobs005.Connect(args);
        }
    }
}
