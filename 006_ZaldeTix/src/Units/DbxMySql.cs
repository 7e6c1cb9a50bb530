/*
 * On first use of DbxMySql, starts the System unit, then DBXDynalink, which registers the driver
 * loader class, then the MySql read-only metadata unit, and finally calls an empty Initialization.
 * The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxMySql {
        static DbxMySql() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxMySql).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxMySql.Initialization();
        }
        public static void Initialization() {
        }
    }
}
