/*
 * On first use of DbxSybaseASE, starts the System unit, then DBXDynalink, which registers the
 * driver loader class, then the SybaseASE read-only metadata unit, and finally calls an empty
 * Initialization. The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxSybaseASE {
        static DbxSybaseASE() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxSybaseASE).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxSybaseASE.Initialization();
        }
        public static void Initialization() {
        }
    }
}
