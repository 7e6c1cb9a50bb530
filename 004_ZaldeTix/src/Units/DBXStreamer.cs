/*
 * Runs the static initializers of the listed units, in the order written, the first time
 * DBXStreamer is used, then calls the empty go. TypeReferences declares a single field typed
 * TDBXJSonReader.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXStreamer
    {
        static DBXStreamer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
            // DBXClient's initializer starts DBXStreamer too. When this constructor was entered
            // from there, this call returns at once and the remaining entries still run.
            RuntimeHelpers.RunClassConstructor(typeof(DBXClient).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            go();
        }

        public static void go()
        {
        }

        private static class TypeReferences
        {
            private static TDBXJSonReader TDBXJSonReader;
        }
    }
}
