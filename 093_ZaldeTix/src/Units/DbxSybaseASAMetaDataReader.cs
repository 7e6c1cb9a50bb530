using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;
using Elrevia.Vcl.Units;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class DBXSybaseASAMetaDataReader {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static DBXSybaseASAMetaDataReader () {
      // RunClassConstructor on the type whose static constructor is already running returns at
      // once, so this line has no effect; the unit initializers below run in the listed order,
      // each dependency before this unit's own init.
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      // init runs last, after every dependency unit has been initialized; here it has no work, but
      // any registration added to it may rely on those units being ready.
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      /* Intentionally left blank */
    }

    /// <summary>
    /// This class is never instantiated. Its fields only record the types whose static constructors
    /// depend on this unit.
    /// </summary>
    private sealed class InterfacedStaticVariables : object {
      #region Interface dependents

      private TDBXSybaseASACustomMetaDataReader TDBXSybaseASACustomMetaDataReader;
      private TDBXSybaseASAMetaDataReader TDBXSybaseASAMetaDataReader;

      #endregion
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DBXSybaseASAMetaDataReader")]
  public partial class TDBXSybaseASACustomMetaDataReader : TDBXBaseMetaDataReader {
    /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class CustomReaderMeta : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader {
      /** <summary>Metadata class constructor</summary> */
      public CustomReaderMeta() {
        /** <summary>Store my instance actual type handle </summary> */
        FInstanceTypeHandle = typeof(@TDBXSybaseASACustomMetaDataReader).TypeHandle;
        // The base reader's meta instance is taken as the parent, which starts the base type's
        // static setup before this meta object is linked to it.
        FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
      }

      /** <summary>Metadata class static module initialization</summary> */
      static CustomReaderMeta() {
        // The singleton meta instance is assigned before the described type's static constructor
        // runs, so code reached from that constructor already sees a non-null
        // CustomReaderInstance.
        CustomReaderInstance = new TDBXSybaseASACustomMetaDataReader.CustomReaderMeta();

        /** <summary>Run the static initializer of the described type</summary> */
        RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASACustomMetaDataReader).TypeHandle);
      }

      /** <summary>Type constructor call without args, with default arg values</summary> */
      public virtual object __n44d8890f883820620ec58307() {
        // Builds a reader through the class metadata rather than a direct constructor call; each
        // call returns a new instance.
        object result = new TDBXSybaseASACustomMetaDataReader();
        return result;
      }
    }

    /** <summary>Metadata type declaration for class TDBXSybaseASAForeignKeyColumnsCursor</summary> */
    public partial class @TDBXSybaseASAForeignKeyColumnsCursor : TDBXCustomMetaDataTable {
      /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
      [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
      public partial class CursorMeta : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable {
        /** <summary>Metadata class constructor</summary> */
        public CursorMeta() {
          /** <summary>Store my instance actual type handle </summary> */
          FInstanceTypeHandle = typeof(@TDBXSybaseASAForeignKeyColumnsCursor).TypeHandle;
          // The parent link points at the generic metadata table's meta object, so lookups that
          // miss here fall back to the base cursor's metadata.
          FClassParent = TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance;
        }

        /** <summary>Metadata class static module initialization</summary> */
        static CursorMeta() {
          // This assignment has to come before the cursor type's static constructor, so that code
          // run from it can already read CursorInstance.
          CursorInstance = new TDBXSybaseASACustomMetaDataReader.TDBXSybaseASAForeignKeyColumnsCursor.CursorMeta();

          /** <summary>Run the static initializer of the described type</summary> */
          RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASACustomMetaDataReader.TDBXSybaseASAForeignKeyColumnsCursor).TypeHandle);
        }

        /** <summary>Type constructor call with the cursor's arguments</summary> */
        protected internal virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] TDBXSybaseASACustomMetaDataReader Provider, [System.Runtime.InteropServices.In] TDBXValueType[] Columns, [System.Runtime.InteropServices.In] TDBXTable Cursor) {
          // The three arguments are passed straight to the cursor constructor unchanged, and a new
          // cursor is built on every call.
          object result = new TDBXSybaseASACustomMetaDataReader.@TDBXSybaseASAForeignKeyColumnsCursor(Provider, Columns, Cursor);
          return result;
        }
      }
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DBXSybaseASAMetaDataReader")]
  public partial class TDBXSybaseASAMetaDataReader : TDBXSybaseASACustomMetaDataReader {
    /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class ReaderMeta : TDBXSybaseASACustomMetaDataReader.CustomReaderMeta {
      /** <summary>Metadata class constructor</summary> */
      public ReaderMeta() {
        /** <summary>Store my instance actual type handle </summary> */
        FInstanceTypeHandle = typeof(@TDBXSybaseASAMetaDataReader).TypeHandle;
        // The parent is the custom reader's singleton meta object, so it has to be created first;
        // touching CustomReaderInstance triggers that static constructor.
        FClassParent = TDBXSybaseASACustomMetaDataReader.CustomReaderMeta.CustomReaderInstance;
      }

      /** <summary>Metadata class static module initialization</summary> */
      static ReaderMeta() {
        // ReaderInstance is assigned before the type's static constructor runs, which keeps it
        // non-null for code reached during that run.
        ReaderInstance = new TDBXSybaseASAMetaDataReader.ReaderMeta();

        /** <summary>Run the static initializer of the described type</summary> */
        RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASAMetaDataReader).TypeHandle);
      }

      /** <summary>Type constructor call without args, with default arg values</summary> */
      public override object __n44d8890f883820620ec58307() {
        // Creates the concrete reader, the same type that CreateMetaDataReader and the writer's
        // Open use.
        object result = new TDBXSybaseASAMetaDataReader();
        return result;
      }
    }
  }
}
