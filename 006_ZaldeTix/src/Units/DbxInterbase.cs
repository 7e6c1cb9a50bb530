/*
 * On first use of DbxInterbase, starts the System unit, then DBXDynalink, which registers the
 * driver loader class, then the Interbase read-only metadata unit, and finally calls an empty
 * Initialization. The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxInterbase {
        static DbxInterbase() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXInterbaseReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxInterbase.Initialization();
        }
        public static void Initialization() {
        }
    }
}
