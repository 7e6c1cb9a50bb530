/*
 * On first use of DbxOracle, starts the System unit, then DBXDynalink, which registers the driver
 * loader class, then the Oracle read-only metadata unit, and finally calls an empty
 * Initialization. The call on its own type returns without recursing.
 */
namespace ZaldeTix.Units {
    public sealed class DbxOracle {
        static DbxOracle() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbxOracle).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXOracleReadOnlyMetaData).TypeHandle);
            global::ZaldeTix.Units.DbxOracle.Initialization();
        }
        public static void Initialization() {
        }
    }
}
