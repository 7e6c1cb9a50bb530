/*
 * Initializes the listed client, JSON, transport and platform units, then registers a driver class
 * with TDBXDriverRegistry under the name "Datasnap" through gs. It also exposes the DS_CONTEXT
 * string constant. TypeReferences declares fields typed TDBXDatasnapProperties and
 * TDBXDatasnapDriver.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DbxDatasnap
    {
        /// <summary>
        /// The trailing slash is part of the value.
        /// </summary>
        public const string DS_CONTEXT = "datasnap/";

        static DbxDatasnap()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxDatasnap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            gs();
        }

        public static void gs()
        {
            // Registers under the name "Datasnap". This runs last in the static constructor, after
            // DBXClient, DBXTransport and the other listed units have been started.
            TDBXDriverRegistry.RegisterDriverClass("Datasnap", TDBXDatasnapDriver.ak.el);
        }

        private static class TypeReferences
        {
            private static TDBXDatasnapProperties TDBXDatasnapProperties;

            private static TDBXDatasnapDriver TDBXDatasnapDriver;
        }
    }
}
