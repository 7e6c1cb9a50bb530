/*
 * Registers the Informix metadata writer's class reference with TDBXMetaDataWriterFactory under
 * "Informix Dynamic Server", and unregisters it at shutdown. The static constructor first forces
 * the System, writer factory and writer units to initialise, then queues Finalization, and runs
 * Initialization last. As a result, registration happens only after those units are ready. Both
 * calls pass null and the same name and reference, so the unregistration matches the registration
 * exactly.
 */
namespace ZaldeTix.Units
{
    public sealed class DBXInformixMetaData
    {
        static DBXInformixMetaData()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaData).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataWriterFactory).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInformixMetaDataWriter).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            global::ZaldeTix.TDBXMetaDataWriterFactory.UnRegisterWriter(null, "Informix Dynamic Server", (global::Elrevia.Delphi.ClassReference) ZaldeTix.TDBXInformixMetaDataWriter.e.y);
        }

        public static void Initialization()
        {
            global::ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "Informix Dynamic Server", (global::Elrevia.Delphi.ClassReference) ZaldeTix.TDBXInformixMetaDataWriter.e.y);
        }

    }
}
