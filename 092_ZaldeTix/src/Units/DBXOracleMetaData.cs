/*
 * Registers the Oracle metadata writer class with TDBXMetaDataWriterFactory under "Oracle" when
 * this unit initializes, and adds a finalization handler that unregisters it. The writer and
 * writer factory units are initialized first so both types exist before registration.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class DBXOracleMetaData {

  static DBXOracleMetaData() {
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaData).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataWriter).TypeHandle);
    Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
    Initialization();
  }

  public static void Finalization() {
    // Passes the same null, name and class reference that Initialization registers.
    TDBXMetaDataWriterFactory.UnRegisterWriter(null, "Oracle", (Elrevia.Delphi.ClassReference)TDBXOracleMetaDataWriter.TDBXOracleMetaDataWriterClass.t);
  }

  public static void Initialization() {
    // Reading t runs TDBXOracleMetaDataWriterClass's static constructor, so the reference is set
    // before it is registered.
    TDBXMetaDataWriterFactory.RegisterWriter(null, "Oracle", (Elrevia.Delphi.ClassReference)TDBXOracleMetaDataWriter.TDBXOracleMetaDataWriterClass.t);
  }
}

}
