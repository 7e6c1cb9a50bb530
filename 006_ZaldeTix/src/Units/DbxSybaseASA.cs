/*
 * On first use of DbxSybaseASA, starts the System unit, then DBXDynalink, which registers the
 * driver loader class, then the SybaseASA read-only metadata unit, and finally calls an empty
 * Initialization. The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxSybaseASA {
        static DbxSybaseASA() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxSybaseASA).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXSybaseASAReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxSybaseASA.Initialization();
        }
        public static void Initialization() {
        }
    }
}
