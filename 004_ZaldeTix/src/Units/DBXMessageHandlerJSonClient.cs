/*
 * Runs the static initializers of the listed units, in the order written, the first time
 * DBXMessageHandlerJSonClient is used, then calls gt, which is empty. DBXMessageHandlerCommon
 * appears here and is also started by DBXMessageHandlerJSonCommon. Whichever call reaches it first
 * runs it, and the later call does nothing more. TypeReferences declares fields typed
 * TDBXJSonClientInputConnectionHandler and TDBXJSonClientOutputConnectionHandler.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXMessageHandlerJSonClient
    {
        static DBXMessageHandlerJSonClient()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerJSonClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerJSonCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
            // DbxDatasnap's initializer ends by registering the Datasnap driver, so that
            // registration is done before gt runs. The exception is when DbxDatasnap was already
            // mid-initialization further up the call chain; then this call returns before its
            // registration.
            RuntimeHelpers.RunClassConstructor(typeof(DbxDatasnap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClientResStrs).TypeHandle);
            gt();
        }

        public static void gt()
        {
        }

        private static class TypeReferences
        {
            private static TDBXJSonClientInputConnectionHandler TDBXJSonClientInputConnectionHandler;

            private static TDBXJSonClientOutputConnectionHandler TDBXJSonClientOutputConnectionHandler;
        }
    }
}
