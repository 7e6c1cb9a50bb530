/*
 * Provides the metaclass for Oracle driver properties, keeping its single instance in v and
 * offering two creation methods, one taking a TDBXContext and one taking none. Both override
 * members of the base properties metaclass, so code holding the base class reference receives
 * TDBXOracleProperties objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;

namespace ZaldeTix {
[TUnitName("ZaldeTix.DbxOracle")]
public partial class TDBXOracleProperties : TDBXProperties {

  /// <summary>
  /// Metadata for the TDBXOracleProperties class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOraclePropertiesClass : TDBXProperties.__n588e1e90054acabb9c742d7d {

    public TDBXOraclePropertiesClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleProperties).TypeHandle;
      FClassParent = TDBXProperties.__n588e1e90054acabb9c742d7d.Instance;
    }

    static TDBXOraclePropertiesClass() {
      v = new TDBXOracleProperties.TDBXOraclePropertiesClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleProperties).TypeHandle);
    }

    /// <summary>
    /// The context is passed to the properties constructor unchanged.
    /// </summary>
    public override object __n44d8890f883820620ec58307(TDBXContext DBXContext) {
      object Result = new TDBXOracleProperties(DBXContext);
      return Result;
    }

    public override object __n44d8890f883820620ec58307() {
      object Result = new TDBXOracleProperties();
      return Result;
    }
  }
}

}
