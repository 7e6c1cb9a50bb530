/*
 * Registers TDBXHTTPLayer under the name "http" with TDBXCommunicationLayerFactory when the class
 * is first initialized, and removes that registration at finalization. The static constructor
 * first initializes DBXTransport and the other dependencies, then queues Finalization, then
 * registers.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using ZaldeTix;

#pragma warning disable 109

namespace ZaldeTix.Units {
  /// <summary>
  ///  Unit 'DSHTTPLayer'
  /// </summary>
  public sealed class DSHTTPLayer {
    static DSHTTPLayer() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSHTTPLayer).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClientResStrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
      // Queuing the finalizer before registering pairs the "http" entry with its removal at
      // shutdown.
      Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
      InitInternalUnit();
      return;
    }

    #region Implementation Calls
    /// <summary>
    /// Empty; the layer is registered in InitInternalUnit instead.
    /// </summary>
    public static void Register() {}

    public static void Finalization() {
      #region statement: UnregisterLayer
      // Uses the same "http" key as RegisterLayer below, and the two strings must match for the
      // entry to be removed.
      TDBXCommunicationLayerFactory.UnregisterLayer("http");
      #endregion
    }

    #endregion

    #region Internal Unit Implementation
    public static void InitInternalUnit() {
      #region statement: RegisterLayer
      TDBXCommunicationLayerFactory.RegisterLayer("http", new TFactoryObject.TMetaClass(typeof(TDBXHTTPLayer)));
      #endregion
      return;
    }
    private class ImplementationTypes {
      private TDBXHTTPLayer TDBXHTTPLayer;
      private TDSHTTPClient TDSHTTPClient;
      private TDSHTTPResponseStream TDSHTTPResponseStream;
    }
    #endregion
  }
}
