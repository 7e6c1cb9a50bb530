/*
 * On first use of DbxMsSql, starts the System unit, then DBXDynalink, which registers the driver
 * loader class, then the MsSql read-only metadata unit, and finally calls an empty Initialization.
 * The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxMsSql {
        static DbxMsSql() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxMsSql).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMsSqlReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxMsSql.Initialization();
        }
        public static void Initialization() {
        }
    }
}
