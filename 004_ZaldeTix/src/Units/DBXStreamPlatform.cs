/*
 * Runs the static initializers of the listed DBX, timestamp, BCD and class-library units, in the
 * order written, the first time DBXStreamPlatform is used, then calls the empty gq. TypeReferences
 * declares a single field typed TDBXJSonRow.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXStreamPlatform
    {
        static DBXStreamPlatform()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXStreamPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXStream).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
            // SqlTimSt and FMTBcd start only after the DBX units above, so those units have been
            // started by the time these two run.
            RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            gq();
        }

        public static void gq()
        {
        }

        private static class TypeReferences
        {
            private static TDBXJSonRow TDBXJSonRow;
        }
    }
}
