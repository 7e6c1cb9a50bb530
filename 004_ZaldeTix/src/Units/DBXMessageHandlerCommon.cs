/*
 * Makes sure the units this message-handling unit depends on have run their static constructors,
 * in a fixed order, when the class is first touched, and then calls an empty per-unit init hook.
 * Its nested ImplementationTypes class names the unit's handler and message types as fields, each
 * typed and named alike. These run from the connection, command and protocol handlers to the
 * prepare, execute, transaction and vendor-property messages.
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
  ///  Unit 'DBXMessageHandlerCommon'
  /// </summary>
  public sealed class DBXMessageHandlerCommon {
    /// <summary>
    /// Each RunClassConstructor call runs that type's static constructor if it has not already run.
    /// DBXCommon, DBXStream and the other listed units are therefore ready before this unit's own
    /// hook, and moving these lines changes which unit initializes first.
    /// </summary>
    static DBXMessageHandlerCommon() {
      // Naming its own type here returns at once, since the runtime already counts this type's
      // initialization as in progress on the current thread.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClientResStrs).TypeHandle);
      // Called last so that it sees every listed dependency already initialized; its body is
      // empty.
      InitInternalUnit();
      return;
    }

    #region Internal Unit Implementation
    public static void InitInternalUnit() {}
    private class ImplementationTypes {
      private TDBXCommandHandler[] TDBXCommandHandlerArray;
      private TDBXConnectionHandler[] TDBXConnectionHandlerArray;
      private TDBXCommandHandler TDBXCommandHandler;
      private TDBXConnectionHandler TDBXConnectionHandler;
      private TDBXDisconnectHandler TDBXDisconnectHandler;
      private TDBXMessage TDBXMessage;
      private TDBXErrorMessage TDBXErrorMessage;
      private TDBXDisconnectMessage TDBXDisconnectMessage;
      private TDBXConnectMessage TDBXConnectMessage;
      private TDBXCommandMessage TDBXCommandMessage;
      private TDBXExecuteMessage TDBXExecuteMessage;
      private TDBXCommandCloseMessage TDBXCommandCloseMessage;
      private TDBXMoreBlobMessage TDBXMoreBlobMessage;
      private TDBXNextMessage TDBXNextMessage;
      private TDBXNextResultMessage TDBXNextResultMessage;
      private TDBXOpenMessage TDBXOpenMessage;
      private TDBXPrepareMessage TDBXPrepareMessage;
      private TDBXProtocolHandler TDBXProtocolHandler;
      private TDBXReaderCloseMessage TDBXReaderCloseMessage;
      private TDBXTxBeginMessage TDBXTxBeginMessage;
      private TDBXTxEndMessage TDBXTxEndMessage;
      private TDBXVendorPropertyMessage TDBXVendorPropertyMessage;
    }
    #endregion
  }
}
