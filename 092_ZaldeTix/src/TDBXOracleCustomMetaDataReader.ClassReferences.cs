/*
 * Holds the metaclasses for the Oracle custom metadata reader and its two nested cursor types, one
 * for columns and one for index columns. Each metaclass sets its instance type handle and parent
 * metaclass in its constructor, keeps one static instance, and exposes __n44d8890f883820620ec58307
 * to create the described object. TDBXOracleMetaDataReaderClass uses the reader's metaclass
 * instance q as its parent, so that chain relies on the static constructor here having run. Both
 * cursor factories take the reader, the column descriptors and a TDBXTable, and pass them straight
 * to the cursor constructor.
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
public partial class TDBXOracleCustomMetaDataReader : TDBXBaseMetaDataReader {

  /// <summary>
  /// Metadata for the TDBXOracleCustomMetaDataReader class.
  /// </summary>
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TDBXOracleCustomMetaDataReaderClass : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader {

    public TDBXOracleCustomMetaDataReaderClass() : base() {
      FInstanceTypeHandle = typeof(TDBXOracleCustomMetaDataReader).TypeHandle;
      // The parent is the base reader's metaclass, which lets class-reference lookups walk up to
      // TDBXBaseMetaDataReader.
      FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
    }

    static TDBXOracleCustomMetaDataReaderClass() {
      // TDBXOracleMetaDataReaderClass reads q for its parent; that access runs this static
      // constructor first, so q is assigned before it is read there.
      q = new TDBXOracleCustomMetaDataReader.TDBXOracleCustomMetaDataReaderClass();
      RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleCustomMetaDataReader).TypeHandle);
    }

    /// <summary>
    /// Returns a new reader typed as object, so callers cast it to the type they need.
    /// </summary>
    public virtual object __n44d8890f883820620ec58307() {
      return new TDBXOracleCustomMetaDataReader();
    }
  }


  public partial class TDBXOracleColumnsCursor : TDBXCustomMetaDataTable {

    /// <summary>
    /// Metadata for the TDBXOracleColumnsCursor class.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXOracleColumnsCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable {

      public TDBXOracleColumnsCursorClass() : base() {
        // The handle names the nested cursor class, not the reader class that encloses it.
        FInstanceTypeHandle = typeof(TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor).TypeHandle;
        FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
      }

      static TDBXOracleColumnsCursorClass() {
        // The one metaclass instance for the columns cursor goes in y; the cursor type itself
        // initializes afterwards.
        y = new TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor.TDBXOracleColumnsCursorClass();
        RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor).TypeHandle);
      }

      /// <summary>
      /// Arguments reach the cursor constructor unchanged; this method adds no checks for null or
      /// empty Columns.
      /// </summary>
      protected internal virtual object __n44d8890f883820620ec58307([In]TDBXOracleCustomMetaDataReader Provider, [In]TDBXValueType[] Columns, [In]TDBXTable Cursor) {
        return new TDBXOracleCustomMetaDataReader.TDBXOracleColumnsCursor(Provider, Columns, Cursor);
      }
    }
  }

  public partial class TDBXOracleIndexColumnsCursor : TDBXCustomMetaDataTable {

    /// <summary>
    /// Metadata for the TDBXOracleIndexColumnsCursor class.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXOracleIndexColumnsCursorClass : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable {

      public TDBXOracleIndexColumnsCursorClass() : base() {
        FInstanceTypeHandle = typeof(TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor).TypeHandle;
        FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
      }

      static TDBXOracleIndexColumnsCursorClass() {
        // Same pattern as the columns cursor, with the single metaclass instance held in z.
        z = new TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor.TDBXOracleIndexColumnsCursorClass();
        RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor).TypeHandle);
      }

      /// <summary>
      /// Same argument order as the columns cursor factory: provider, column descriptors, then the
      /// source table.
      /// </summary>
      protected internal virtual object __n44d8890f883820620ec58307([In]TDBXOracleCustomMetaDataReader Provider, [In]TDBXValueType[] Columns, [In]TDBXTable Cursor) {
        return new TDBXOracleCustomMetaDataReader.TDBXOracleIndexColumnsCursor(Provider, Columns, Cursor);
      }
    }
  }
}

}
