/*
 * Acts as the setup anchor for the Informix metadata reader. Touching this class runs its static
 * constructor, which forces the System, DBXCommon, DBXCommonTable, DBXMetaDataReader, DBXPlatform,
 * DBXSqlScanner, DBXMetaDataNames and SysUtils units in that listed order. RunClassConstructor
 * runs a type's static constructor at most once, so types that reach this unit through several
 * paths do not repeat its setup. Initialization has an empty body, so this unit adds no state of
 * its own.
 */
namespace ZaldeTix.Units
{
    public sealed class DBXInformixMetaDataReader
    {
        static DBXInformixMetaDataReader()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommonTable).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXPlatform).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXSqlScanner).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
