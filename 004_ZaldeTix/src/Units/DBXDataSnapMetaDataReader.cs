/*
 * Runs the static initializers of the listed table, metadata and platform units, in the order
 * written, the first time DBXDataSnapMetaDataReader is used, then calls the empty gz.
 * TypeReferences declares a single field typed TDBXDataSnapMetaDataReader.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public sealed class DBXDataSnapMetaDataReader
    {
        static DBXDataSnapMetaDataReader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXDataSnapMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
            // Reaching gz means each call above either ran its initializer or found it already in
            // progress or complete.
            gz();
        }

        public static void gz()
        {
        }

        private static class TypeReferences
        {
            private static TDBXDataSnapMetaDataReader TDBXDataSnapMetaDataReader;
        }
    }
}
