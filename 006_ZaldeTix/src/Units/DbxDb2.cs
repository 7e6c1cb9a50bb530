/*
 * On first use of DbxDb2, starts the System unit, then DBXDynalink, which registers the driver
 * loader class, then the DB2 read-only metadata unit, and finally calls an empty Initialization.
 * The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxDb2 {
        static DbxDb2() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxDb2).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDb2ReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxDb2.Initialization();
        }
        public static void Initialization() {
        }
    }
}
