/*
 * Registers the Informix metadata command factory's class reference with
 * TDBXMetaDataCommandFactory, and unregisters it at shutdown. The static constructor forces the
 * System, metadata reader, command factory and Informix reader units, queues Finalization, and
 * then runs Initialization. This means the factory is registered only after the reader side is set
 * up. The driver unit forces this unit, so loading the driver makes the factory available.
 */
namespace ZaldeTix.Units
{
    public sealed class DBXInformixReadOnlyMetaData
    {
        static DBXInformixReadOnlyMetaData()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixReadOnlyMetaData).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXInformixMetaDataReader).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            global::ZaldeTix.TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory((global::Elrevia.Delphi.ClassReference) ZaldeTix.TDBXInformixMetaDataCommandFactory.c.w);
        }

        public static void Initialization()
        {
            global::ZaldeTix.TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory((global::Elrevia.Delphi.ClassReference) ZaldeTix.TDBXInformixMetaDataCommandFactory.c.w);
        }
    }
}
