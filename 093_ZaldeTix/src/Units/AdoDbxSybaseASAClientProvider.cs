using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Data.Common;
using ZaldeTix;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class AdoDbxSybaseASAClientProvider {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static AdoDbxSybaseASAClientProvider () {
      // The ASA driver unit is initialized ahead of init, so the driver is registered before any
      // provider factory or connection is created.
      RuntimeHelpers.RunClassConstructor(typeof(AdoDbxSybaseASAClientProvider).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DbxSybaseASA).TypeHandle);
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      /* Intentionally left blank */
    }

    /// <summary>
    /// Only lists the factory and connection types whose static constructors depend on this unit.
    /// </summary>
    private sealed class InterfacedStaticVariables : object {
      #region Interface dependents

      private TAdoDbxSybaseASAProviderFactory TAdoDbxSybaseASAProviderFactory;
      private TAdoDbxSybaseASAConnection TAdoDbxSybaseASAConnection;

      #endregion
    }
  }
}
