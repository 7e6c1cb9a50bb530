/*
 * Sets up a shared provider registry for metadata writer factories when the class is first
 * initialized. It also registers a finalization handler that frees the writer registry. The static
 * constructor initializes its dependencies first, then registers the finalizer, then creates the
 * registry list.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using ZaldeTix;

namespace ZaldeTix.Units
{
    public sealed class DBXMetaDataWriterFactory
    {
        /// <summary>
        /// Ends with a dot.
        /// </summary>
        public const string SWriterPrefix = "Elrevia.MetaDataWriter.";

        static DBXMetaDataWriterFactory()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassRegistry).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
            // Registers the handler before the registry is created, so the cleanup step is queued
            // even if the next call throws.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            InitializeProviderRegistry();
        }

        public static void Finalization()
        {
            // Calls FreeWriterRegistry with a null argument.
            TDBXMetaDataWriterFactory.FreeWriterRegistry(null);
        }

        /// <summary>
        /// Each call assigns a new TStringList and replaces whatever list the field held before.
        /// </summary>
        public static void InitializeProviderRegistry()
        {
            TDBXMetaDataWriterFactory.FProviderRegistry = new TStringList();
        }

        private static class WriterFactoryHolder
        {
            private static TDBXMetaDataWriterFactory TDBXMetaDataWriterFactory;
        }
    }
}
