/*
 * Acts as the setup anchor for the Informix metadata writer. Its static constructor forces the
 * common table, writer, platform, names and common units, and also the Informix reader unit, so
 * initialising the writer always initialises the reader first. Both writer classes force this unit
 * from their own static constructors. Initialization has an empty body, so ordering dependencies
 * is the only job here.
 */
namespace ZaldeTix.Units
{
    public sealed class DBXInformixMetaDataWriter
    {
        static DBXInformixMetaDataWriter()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataWriter).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommonTable).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataWriter).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXPlatform).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
