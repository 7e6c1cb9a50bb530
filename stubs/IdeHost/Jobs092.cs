using System;
using System.Runtime.CompilerServices;

namespace IdeHost
{
    /// <summary>The Oracle driver part (092): its driver class registered by name.</summary>
    internal static class Jobs092
    {
        /// <summary>
        /// Starts the DbxOracle unit, which registers its metadata writer and TDBXOracleDriver under
        /// "Oracle", then opens the connection as dbx-connect does: a connection whose driver is
        /// "Oracle" is made by the registered class, which loads its native library on connecting.
        /// </summary>
        public static int Connect(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxOracle).TypeHandle);
            Console.WriteLine("registered: Oracle = {0}", typeof(ZaldeTix.TDBXOracleDriver).FullName);
            return Jobs005.Connect(args);
        }
    }
}
