/*
 * Registers the Oracle metadata command factory class with TDBXMetaDataCommandFactory when this
 * unit initializes, and adds a finalization handler that unregisters it. The reader units load
 * first, so the reader types exist before any factory is registered.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class DBXOracleReadOnlyMetaData {

  static DBXOracleReadOnlyMetaData() {
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleReadOnlyMetaData).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataReader).TypeHandle);
    Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
    Initialization();
  }

  public static void Finalization() {
    // Passes the same class reference as the registration, so the matching entry is removed.
    TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory((Elrevia.Delphi.ClassReference)TDBXOracleMetaDataCommandFactory.TDBXOracleMetaDataCommandFactoryClass.s);
  }

  public static void Initialization() {
    // Reading s runs TDBXOracleMetaDataCommandFactoryClass's static constructor, so the reference
    // is set before registration.
    TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory((Elrevia.Delphi.ClassReference)TDBXOracleMetaDataCommandFactory.TDBXOracleMetaDataCommandFactoryClass.s);
  }
}

}
