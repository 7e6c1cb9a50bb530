using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class DBXSybaseASAMetaDataWriter {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static DBXSybaseASAMetaDataWriter () {
      // The reader unit must be initialized first, because the writer's Open creates a
      // TDBXSybaseASAMetaDataReader.
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataWriter).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      /* Intentionally left blank */
    }

    /// <summary>
    /// Only lists the writer types whose static constructors depend on this unit.
    /// </summary>
    private sealed class InterfacedStaticVariables : object {
      #region Interface dependents

      private TDBXSybaseASACustomMetaDataWriter TDBXSybaseASACustomMetaDataWriter;
      private TDBXSybaseASAMetaDataWriter TDBXSybaseASAMetaDataWriter;

      #endregion
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DBXSybaseASAMetaDataWriter")]
  public partial class TDBXSybaseASACustomMetaDataWriter : TDBXBaseMetaDataWriter {
    /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class CustomWriterMeta : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter {
      /** <summary>Metadata class constructor</summary> */
      public CustomWriterMeta() {
        /** <summary>Store my instance actual type handle </summary> */
        FInstanceTypeHandle = typeof(@TDBXSybaseASACustomMetaDataWriter).TypeHandle;
        // The parent is the base writer's meta object, so lookups fall back to base writer
        // behaviour.
        FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
      }

      /** <summary>Metadata class static module initialization</summary> */
      static CustomWriterMeta() {
        // CustomWriterInstance is set before the type's static constructor runs; WriterMeta reads
        // it as its parent.
        CustomWriterInstance = new TDBXSybaseASACustomMetaDataWriter.CustomWriterMeta();

        /** <summary>Run the static initializer of the described type</summary> */
        RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASACustomMetaDataWriter).TypeHandle);
      }

      /** <summary>Type constructor call without args, with default arg values</summary> */
      public virtual object __n44d8890f883820620ec58307() {
        object result = new TDBXSybaseASACustomMetaDataWriter();
        return result;
      }
    }

    /** <summary>[override] Appends the NULL or NOT NULL clause of a column</summary> */
    protected internal override void MakeSqlNullable([System.Runtime.InteropServices.In] StringBuilder Buffer, [System.Runtime.InteropServices.In] TDBXTableRow Column) {
      // Column field 9 is read as a boolean with a default of true, so a missing value yields
      // "NULL" rather than "NOT NULL". For example, false gives " NOT NULL" and true gives "
      // NULL".
      if (!Column[9].GetBoolean(true)) {
        Buffer.Append(' ');
        Buffer.Append(@"NOT");
      }
      // The leading space is written in both branches, so the clause can follow the column type
      // directly.
      Buffer.Append(' ');
      Buffer.Append(@"NULL");
    }

    /** <summary>[override] Appends the statement that drops a secondary index</summary> */
    protected internal override void MakeSqlDropSecondaryIndex([System.Runtime.InteropServices.In] StringBuilder Buffer, [System.Runtime.InteropServices.In] TDBXTableRow Index) {
      // Names come from OriginalRow rather than the edited row, so the drop targets the index as
      // it exists now even if it was renamed.
      TDBXTableRow Original = Index.OriginalRow;
      Buffer.Append(@"DROP");
      Buffer.Append(' ');
      Buffer.Append(@"INDEX");
      Buffer.Append(' ');
      // Fields 1, 2 and 3 are each quoted separately and joined with dots. For example, values s,
      // t and i give the three quoted names s, t and i joined as s.t.i.
      MakeSqlIdentifier(Buffer, Original[1].GetWideString(null));
      Buffer.Append('.');
      MakeSqlIdentifier(Buffer, Original[2].GetWideString(null));
      Buffer.Append('.');
      MakeSqlIdentifier(Buffer, Original[3].GetWideString(null));
      Buffer.Append(';');
      // Ends with ";" and a newline so that several generated statements can be concatenated.
      Buffer.Append('\n');
    }

    static TDBXSybaseASACustomMetaDataWriter() {
      // Makes sure the writer unit, and through it the reader unit, is initialized before this
      // type is used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataWriter).TypeHandle);
    }

    /** <summary>Constructor without args</summary> */
    public TDBXSybaseASACustomMetaDataWriter() {
      /* Intentionally left blank */
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DBXSybaseASAMetaDataWriter")]
  public partial class TDBXSybaseASAMetaDataWriter : TDBXSybaseASACustomMetaDataWriter {
    /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class WriterMeta : TDBXSybaseASACustomMetaDataWriter.CustomWriterMeta {
      /** <summary>Metadata class constructor</summary> */
      public WriterMeta() {
        /** <summary>Store my instance actual type handle </summary> */
        FInstanceTypeHandle = typeof(@TDBXSybaseASAMetaDataWriter).TypeHandle;
        // The parent is the custom writer's singleton meta object; reading CustomWriterInstance
        // triggers that static constructor first.
        FClassParent = TDBXSybaseASACustomMetaDataWriter.CustomWriterMeta.CustomWriterInstance;
      }

      /** <summary>Metadata class static module initialization</summary> */
      static WriterMeta() {
        // WriterInstance is set before the type's static constructor runs. The metadata unit
        // registers this instance and later unregisters it.
        WriterInstance = new TDBXSybaseASAMetaDataWriter.WriterMeta();

        /** <summary>Run the static initializer of the described type</summary> */
        RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASAMetaDataWriter).TypeHandle);
      }

      /** <summary>Type constructor call without args, with default arg values</summary> */
      public override object __n44d8890f883820620ec58307() {
        object result = new TDBXSybaseASAMetaDataWriter();
        return result;
      }
    }

    /** <summary>Constructor of class TDBXSybaseASAMetaDataWriter</summary> */
    public TDBXSybaseASAMetaDataWriter() {
      // The constructor calls Open so that every writer has FReader set as soon as it is built.
      Open();
    }

    /** <summary>[override] Declaration of method Open, in class TDBXSybaseASAMetaDataWriter</summary> */
    public override void Open() {
      // The null check lets Open be called again without replacing a reader that is already set.
      if (FReader == null) {
        FReader = new TDBXSybaseASAMetaDataReader();
      }
    }

    /** <summary>[override] Declaration of method IsCatalogsSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsCatalogsSupported() {
      // Returning false means only schema qualification is generated, never catalog qualification.
      bool result = false;
      return result;
    }

    /** <summary>[override] Declaration of method IsSchemasSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsSchemasSupported() {
      bool result = true;
      return result;
    }

    /** <summary>[override] Declaration of method IsSerializedIsolationSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsSerializedIsolationSupported() {
      bool result = false;
      return result;
    }

    /** <summary>[override] Declaration of method IsMultipleStatementsSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsMultipleStatementsSupported() {
      bool result = false;
      return result;
    }

    /** <summary>[override] Declaration of method IsDDLTransactionsSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsDDLTransactionsSupported() {
      bool result = false;
      return result;
    }

    /** <summary>[override] Declaration of method IsDescendingIndexConstraintsSupported, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override bool IsDescendingIndexConstraintsSupported() {
      bool result = false;
      return result;
    }

    /** <summary>[override] Declaration of method GetSqlAutoIncrementKeyword, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override string GetSqlAutoIncrementKeyword() {
      // The dialect keyword the base writer inserts for auto-increment columns.
      string result = @"DEFAULT AUTOINCREMENT";
      return result;
    }

    /** <summary>[override] Declaration of method GetSqlRenameTable, in class TDBXSybaseASAMetaDataWriter</summary> */
    protected internal override string GetSqlRenameTable() {
      // The :SCHEMA_NAME, :TABLE_NAME and :NEW_TABLE_NAME placeholders are filled in by the base
      // writer. There is no :CATALOG_NAME, consistent with catalogs not being supported.
      string result = @"ALTER TABLE :SCHEMA_NAME.:TABLE_NAME RENAME :NEW_TABLE_NAME";
      return result;
    }

    static TDBXSybaseASAMetaDataWriter() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataWriter).TypeHandle);
    }
  }
}
