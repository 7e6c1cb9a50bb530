/*
 * Runs the static initializers of the listed units, in the order written, the first time this
 * class is used, and then calls gy, which is empty. The nested TypeReferences class declares one
 * static field typed TAdoDbxDatasnapProviderFactory and one typed TAdoDbxDatasnapConnection.
 */
namespace ZaldeTix.Units
{
    using ZaldeTix;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using System.Runtime.CompilerServices;

    public sealed class AdoDbxDatasnapClientProvider
    {
        static AdoDbxDatasnapClientProvider()
        {
            // The type's own initializer is already running on this thread, so this call returns
            // without running it a second time.
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxDatasnapClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DbxDatasnap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DSHTTPLayer).TypeHandle);
            gy();
        }

        public static void gy()
        {
        }

        private static class TypeReferences
        {
            private static TAdoDbxDatasnapProviderFactory TAdoDbxDatasnapProviderFactory;

            private static TAdoDbxDatasnapConnection TAdoDbxDatasnapConnection;
        }
    }
}
