/*
 * Provides the metaclass for the Oracle metadata writer; its instance t is the class reference
 * DBXOracleMetaData registers with TDBXMetaDataWriterFactory under "Oracle" and removes again at
 * finalization. It creates writers with no arguments.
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
[TUnitName("ZaldeTix.DBXOracleMetaDataWriter")]
public partial class TDBXOracleMetaDataWriter : TDBXBaseMetaDataWriter {

  /// <summary>
  /// Metadata for the TDBXOracleMetaDataWriter class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOracleMetaDataWriterClass : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter {

    public TDBXOracleMetaDataWriterClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleMetaDataWriter).TypeHandle;
      FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
    }

    static TDBXOracleMetaDataWriterClass() {
      // DBXOracleMetaData reading t is what runs this constructor before registration.
      t = new TDBXOracleMetaDataWriter.TDBXOracleMetaDataWriterClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleMetaDataWriter).TypeHandle);
    }

    public virtual object __n44d8890f883820620ec58307() {
      return new TDBXOracleMetaDataWriter();
    }
  }
}

}
