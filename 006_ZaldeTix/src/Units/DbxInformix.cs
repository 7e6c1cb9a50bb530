/*
 * On first use of DbxInformix, starts the System unit, then DBXDynalink, which registers the
 * driver loader class, then the Informix read-only metadata unit, and finally calls an empty
 * Initialization. The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxInformix {
        static DbxInformix() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxInformix).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInformixReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxInformix.Initialization();
        }
        public static void Initialization() {
        }
    }
}
