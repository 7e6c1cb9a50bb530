/*
 * Runs the class constructors of the runtime System unit, the ADO DBX client provider, DBXCommon
 * and DbxOracle, in that order, before its own Initialization, so loading this unit also registers
 * the Oracle driver.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class AdoDbxOracleClientProvider {

  static AdoDbxOracleClientProvider() {
    RuntimeHelpers.RunClassConstructor(typeof(AdoDbxOracleClientProvider).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DbxOracle).TypeHandle);
    Initialization();
  }

  public static void Initialization() {
  }
}

}
