using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class DBXSybaseASAReadOnlyMetaData {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static DBXSybaseASAReadOnlyMetaData () {
      // Dependency order matters: the reader unit is initialized before init registers a factory
      // whose CreateMetaDataReader builds that reader.
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAReadOnlyMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataReader).TypeHandle);
      // A finalization handler is registered before init, so Finalization can unregister the
      // factory when the runtime finalizes units.
      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      // Registers the shared factory singleton. Finalization removes that same instance, so both
      // calls must keep using FactoryInstance.
      TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXSybaseASAMetaDataCommandFactory.FactoryMeta.FactoryInstance);
    }

    /** <summary>Module finalization handler</summary> */
    public static void Finalization() {
      TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory(TDBXSybaseASAMetaDataCommandFactory.FactoryMeta.FactoryInstance);
    }

    /// <summary>
    /// Only records which types depend on this unit; this class is never instantiated.
    /// </summary>
    private sealed class InterfacedStaticVariables : object {
      #region Interface dependents

      private TDBXSybaseASAMetaDataCommandFactory TDBXSybaseASAMetaDataCommandFactory;

      #endregion
    }
  }
}

namespace ZaldeTix {

  [Elrevia.Delphi.TUnitName(@"ZaldeTix.DBXSybaseASAReadOnlyMetaData")]
  public partial class TDBXSybaseASAMetaDataCommandFactory : TDBXMetaDataCommandFactory {
    /** <summary>Type metadata class declaration, linking to its ancestor</summary> */
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public partial class FactoryMeta : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory {
      /** <summary>Metadata class constructor</summary> */
      public FactoryMeta() {
        /** <summary>Store my instance actual type handle </summary> */
        FInstanceTypeHandle = typeof(@TDBXSybaseASAMetaDataCommandFactory).TypeHandle;
        // The parent is the base command factory's meta object, so lookups fall back to the base
        // factory.
        FClassParent = TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance;
      }

      /** <summary>Metadata class static module initialization</summary> */
      static FactoryMeta() {
        // FactoryInstance is set before the factory type's static constructor runs. That
        // constructor initializes the unit, whose init registers FactoryInstance, so it must not
        // still be null.
        FactoryInstance = new TDBXSybaseASAMetaDataCommandFactory.FactoryMeta();

        /** <summary>Run the static initializer of the described type</summary> */
        RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASAMetaDataCommandFactory).TypeHandle);
      }

      /** <summary>Type constructor call without args, with default arg values</summary> */
      public virtual object __n44d8890f883820620ec58307() {
        object result = new TDBXSybaseASAMetaDataCommandFactory();
        return result;
      }
    }

    /** <summary>[override] Declaration of method CreateMetaDataReader, in class TDBXSybaseASAMetaDataCommandFactory</summary> */
    public override TDBXMetaDataReader CreateMetaDataReader() {
      // Each call builds a new reader and never shares one; the caller owns what is returned.
      TDBXMetaDataReader result = new TDBXSybaseASAMetaDataReader();
      return result;
    }

    static TDBXSybaseASAMetaDataCommandFactory() {
      // Touching the factory type forces its unit to initialize, which registers the factory
      // singleton before this type is first used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAReadOnlyMetaData).TypeHandle);
    }

    /** <summary>Constructor without args</summary> */
    public TDBXSybaseASAMetaDataCommandFactory() {
      /* Intentionally left blank */
    }
  }
}
