/*
 * Runs the static initializers of the listed units in the order written when
 * DBXMessageHandlerJSonCommon is first used, then calls the empty gr. TypeReferences declares a
 * single field typed TDBXJSonConnectionHandler.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXMessageHandlerJSonCommon
    {
        static DBXMessageHandlerJSonCommon()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerJSonCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
            // Here DBXMessageHandlerCommon comes after DBXJSON, whereas
            // DBXMessageHandlerJSonClient starts it before this unit. Either way it runs once, on
            // whichever call reaches it first.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMessageHandlerCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClientResStrs).TypeHandle);
            gr();
        }

        public static void gr()
        {
        }

        private static class TypeReferences
        {
            private static TDBXJSonConnectionHandler TDBXJSonConnectionHandler;
        }
    }
}
