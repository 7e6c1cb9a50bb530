/*
 * Sets up the transport layer. Its static constructor first initializes the units it depends on,
 * DBXEncryption among them, and then registers the cypher transport filter with
 * TTransportFilterFactory. That registration happens once per process, when the type initializer
 * runs, so a filter lookup can find the cypher filter only after this class has been initialized.
 * ImplementationTypes records the unit's channel, client and channel info, communication layer
 * factory and filter collection types.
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
  ///  Unit 'DBXTransport'
  /// </summary>
  public sealed class DBXTransport {
    /// <summary>
    /// All nine other units listed below finish their own initialization before InitInternalUnit
    /// runs, so their setup is complete when the filter is registered.
    /// </summary>
    static DBXTransport() {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXEncryption).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonResStrs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClientResStrs).TypeHandle);
      InitInternalUnit();
      return;
    }

    #region Internal Unit Implementation
    /// <summary>
    /// Registers the unit's transport filter (PC1) with the filter factory by its id, so a
    /// connection's filter list can name it. Written: the registration was in no file.
    /// </summary>
    public static void InitInternalUnit() {
      // Only the class is handed over, wrapped in a TMetaClass; no TTransportCypherFilter instance
      // is constructed at this point.
      TTransportFilterFactory.RegisterFilter(new TFactoryObject.TMetaClass(typeof(TTransportCypherFilter)));
    }
    private class ImplementationTypes {
      private TDbxChannel TDbxChannel;
      private TDBXClientInfo TDBXClientInfo;
      private TDBXChannelInfo TDBXChannelInfo;
      private TDBXCommunicationLayerFactory TDBXCommunicationLayerFactory;
      private TDBXLocalChannel TDBXLocalChannel;
      private TDBXSocketChannelInfo TDBXSocketChannelInfo;
      private TFilterProperties TFilterProperties;
      private TTransportFilter TTransportFilter;
      private TTransportCypherFilter TTransportCypherFilter;
      private TTransportFilterCollection TTransportFilterCollection;
      private TTransportFilterFactory TTransportFilterFactory;
      private TTransportFilterItem TTransportFilterItem;
      private TTransportFilterTools TTransportFilterTools;
    }
    #endregion
  }
}
