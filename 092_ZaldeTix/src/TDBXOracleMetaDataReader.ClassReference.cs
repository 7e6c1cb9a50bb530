/*
 * Provides the metaclass for the Oracle metadata reader, which derives from
 * TDBXOracleCustomMetaDataReader, and whose metaclass derives from that reader's metaclass. Its
 * single instance is kept in r, and it creates readers with no arguments.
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
[TUnitName("ZaldeTix.DBXOracleMetaDataReader")]
public partial class TDBXOracleMetaDataReader : TDBXOracleCustomMetaDataReader {

  /// <summary>
  /// Metadata for the TDBXOracleMetaDataReader class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOracleMetaDataReaderClass : TDBXOracleCustomMetaDataReader.TDBXOracleCustomMetaDataReaderClass {

    public TDBXOracleMetaDataReaderClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleMetaDataReader).TypeHandle;
      // The parent is q, the custom reader's metaclass instance; reading q runs that metaclass's
      // static constructor, so q is assigned by the time it is read here.
      FClassParent = TDBXOracleCustomMetaDataReader.TDBXOracleCustomMetaDataReaderClass.q;
    }

    static TDBXOracleMetaDataReaderClass() {
      r = new TDBXOracleMetaDataReader.TDBXOracleMetaDataReaderClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleMetaDataReader).TypeHandle);
    }

    public virtual object __n44d8890f883820620ec58307() {
      return new TDBXOracleMetaDataReader();
    }
  }
}

}
