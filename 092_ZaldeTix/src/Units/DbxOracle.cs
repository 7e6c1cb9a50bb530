/*
 * Registers TDBXOracleDriver's class reference with TDBXDriverRegistry under "Oracle" once its
 * dependencies have loaded. Those dependencies include the read-only metadata and metadata units,
 * so the command factory and metadata writer are registered before the driver.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class DbxOracle {

  static DbxOracle() {
    RuntimeHelpers.RunClassConstructor(typeof(DbxOracle).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
    // Initializing these two units registers the Oracle metadata command factory and metadata
    // writer.
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleReadOnlyMetaData).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaData).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
    Initialization();
  }

  public static void Initialization() {
    // The key "Oracle" matches the driver name the ADO connection and provider factory report; u
    // is cast to the registry's class-reference type.
    TDBXDriverRegistry.RegisterDriverClass("Oracle", (TDBXDriver.__n0f6cf03f8611a672d5555a24)TDBXOracleDriver.TDBXOracleDriverClass.u);
  }
}

}
