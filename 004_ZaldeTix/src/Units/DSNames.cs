/*
 * Makes sure System and DBXCommon are initialized before this unit of names is used, then calls an
 * empty hook. ImplementationTypes lists the unit's column, method and life-cycle name types.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix.Units;
using ZaldeTix;

#pragma warning disable 109

namespace ZaldeTix.Units {
  /// <summary>
  ///  Unit 'DSNames'
  /// </summary>
  public sealed class DSNames {
    /// <summary>
    /// Besides itself, only two units are initialized here, so touching DSNames pulls in no
    /// transport or stream unit.
    /// </summary>
    static DSNames() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSNames).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      InitInternalUnit();
      return;
    }

    #region Internal Unit Implementation
    /// <summary>
    /// Empty: nothing is registered by this unit.
    /// </summary>
    public static void InitInternalUnit() {}
    private class ImplementationTypes {
      private TDSAdminMethods TDSAdminMethods;
      private TDSCacheColumns TDSCacheColumns;
      private TDSClassColumns TDSClassColumns;
      private TDSConnectionColumns TDSConnectionColumns;
      private TDSLifeCycle TDSLifeCycle;
      private TDSMetadataMethods TDSMetadataMethods;
      private TDSMethodColumns TDSMethodColumns;
      private TDSMethodParametersColumns TDSMethodParametersColumns;
      private TDSPackageColumns TDSPackageColumns;
    }
    #endregion
  }
}
