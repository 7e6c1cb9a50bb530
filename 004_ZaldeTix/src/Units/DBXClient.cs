/*
 * Runs the static initializers of the listed units in the order written when DBXClient is first
 * used, and only afterwards calls the empty gx. Several of these units start DBXClient again from
 * their own initializers. The runtime lets such an inner call return while DBXClient's initializer
 * is still in progress, so the inner unit carries on without waiting for the rest of this list.
 * TypeReferences declares one static field for each of seven client classes, each named after its
 * type.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXClient
    {
        static DBXClient()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransport).TypeHandle);
            // DBXStreamer starts DBXClient again from its own initializer, and that call returns
            // at once because DBXClient's is already running on this thread. DBXStreamer then
            // finishes its own list before control comes back here.
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            // Through DbxDatasnap this reaches DBXClient once more, which again returns at once.
            // DbxDatasnap's gs therefore registers its driver before DBXClient's own initializer
            // has finished.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerJSonClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXSocketChannelManaged).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransportFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DSNames).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            gx();
        }

        public static void gx()
        {
        }

        private static class TypeReferences
        {
            private static TDBXClientDriverLoader TDBXClientDriverLoader;

            private static TDBXClientDriver TDBXClientDriver;

            private static TDBXClientTransaction TDBXClientTransaction;

            private static TDBXClientConnection TDBXClientConnection;

            private static TDBXClientCommand TDBXClientCommand;

            private static TDBXJSonByteReader TDBXJSonByteReader;

            private static TDBXClientParameterRow TDBXClientParameterRow;
        }
    }
}
