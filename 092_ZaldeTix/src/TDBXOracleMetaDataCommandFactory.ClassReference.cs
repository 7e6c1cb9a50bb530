/*
 * Provides the metaclass for the Oracle metadata command factory; its static instance s is the
 * class reference DBXOracleReadOnlyMetaData registers at start-up and unregisters at finalization.
 * The metaclass ties the factory's type handle to its parent metaclass and creates factories with
 * no arguments.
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
[TUnitName("ZaldeTix.DBXOracleReadOnlyMetaData")]
public partial class TDBXOracleMetaDataCommandFactory : TDBXMetaDataCommandFactory {

  /// <summary>
  /// Metadata for the TDBXOracleMetaDataCommandFactory class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOracleMetaDataCommandFactoryClass : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory {

    public TDBXOracleMetaDataCommandFactoryClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleMetaDataCommandFactory).TypeHandle;
      FClassParent = TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance;
    }

    static TDBXOracleMetaDataCommandFactoryClass() {
      // DBXOracleReadOnlyMetaData reads s when registering, which runs this constructor so s is
      // set first.
      s = new TDBXOracleMetaDataCommandFactory.TDBXOracleMetaDataCommandFactoryClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleMetaDataCommandFactory).TypeHandle);
    }

    public virtual object __n44d8890f883820620ec58307() {
      return new TDBXOracleMetaDataCommandFactory();
    }
  }
}

}
