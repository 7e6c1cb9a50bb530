/*
 * Runs the static initializers of the listed units, in the order written, the first time
 * DBXTransportFilter is used, then calls gv, which is empty. TypeReferences declares a single
 * field typed TDBXFilterSocketChannel.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXTransportFilter
    {
        static DBXTransportFilter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransportFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXTransport).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXClientResStrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            // If any initializer above throws, the exception leaves this constructor before gv.
            // Every later use of DBXTransportFilter then raises TypeInitializationException.
            gv();
        }

        public static void gv()
        {
        }

        private static class TypeReferences
        {
            private static TDBXFilterSocketChannel TDBXFilterSocketChannel;
        }
    }
}
