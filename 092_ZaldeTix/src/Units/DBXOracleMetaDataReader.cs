/*
 * Loads, in listed order, the units the Oracle metadata reader depends on: the runtime System
 * unit, common DBX, common tables, metadata names, the reader base, platform and SysUtils. It
 * registers nothing of its own; its Initialization has an empty body.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units {
public sealed class DBXOracleMetaDataReader {

  static DBXOracleMetaDataReader() {
    RuntimeHelpers.RunClassConstructor(typeof(DBXOracleMetaDataReader).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
    Initialization();
  }

  public static void Initialization() {
  }
}

}
