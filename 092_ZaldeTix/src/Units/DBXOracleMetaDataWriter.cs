/*
 * Loads the runtime System unit, the metadata writer base and the Oracle reader unit before its
 * own Initialization, which does no work.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class DBXOracleMetaDataWriter {

  static DBXOracleMetaDataWriter() {
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataWriter).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataReader).TypeHandle);
    Initialization();
  }

  public static void Initialization() {
  }
}

}
