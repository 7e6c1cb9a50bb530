/*
 * Message objects that each carry the data for one connection-level or command-level exchange and
 * pass themselves to the matching handler method through HandleMessage, so a handler receives a
 * typed message without testing its class. The error message is the only type with logic of its
 * own: assigning an exception derives an error code, the exception's class name and one flattened
 * text covering its chain of nested exceptions. The other types only store values such as handles,
 * properties, isolation level and the commit flag for the handler to read or fill in.
 */
namespace ZaldeTix {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;
using Elrevia.Vcl.Units;


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXErrorMessage : TDBXMessage {
    internal Exception FEx;
    internal Int32 FErrorCode;
    internal String FErrorMessage;
    internal String FErrorClassName;
    public virtual void HandleMessage([In]TDBXCommandHandler Handler) {
      Handler.DbxErrorMessage(this);
    }

    /// <summary>
    /// The exception is stored before InitDBXErrorMessage runs, because that method reads it back
    /// through the Error property; a null exception skips the derivation and leaves the previous
    /// code, class name and message as they were.
    /// </summary>
    protected internal void SetError([In]Exception Ex) {
      FEx = Ex;
      if (Ex != null) {
        InitDBXErrorMessage(this);
      }
    }

    /// <summary>
    /// Walks the exception chain recursively, one level per nested exception, and stops once Level
    /// passes 10, so at most eleven exceptions contribute. At level 0 the incoming Message is
    /// ignored and the exception's own text starts the result. For an outer "A" with inner "B",
    /// level 0 gives "A", level 1 gives "A" plus SCausedBy formatted with "B", and level 2 returns
    /// that unchanged because there is no further inner exception.
    /// </summary>
    internal String GetNestedMessage([In]String Message, [In]Exception Ex, [In]Int32 Level) {
      String Result;
      if (Ex == null || Level > 10) {
        Result = Message;
        return Result;
      }
      String LocExMessage;
      String ConcatMessage;
      LocExMessage = Ex.Message;
      // An exception whose message is reported as nil falls back to its ToString text, so each
      // level contributes something.
      if (DBXPlatform.StringIsNil(LocExMessage)) {
        LocExMessage = Ex.ToString();
      }
      // An inner text that already appears in the accumulated message is not appended again, which
      // avoids repeating text that wrappers copy from their inner exception.
      if (Level > 0 && DBXPlatform.StringIndexOf(Message, LocExMessage) < 0) {
        ConcatMessage = Message+SysUtils.Format(DBXClientResStrs.SCausedBy, new object[] { LocExMessage });
      }
      else {
        ConcatMessage = Level > 0 ? Message : LocExMessage;
      }
      Result = GetNestedMessage(ConcatMessage, TDBXPlatform.GetNestedException(Ex), Level + 1);
      return Result;
    }

    internal void InitDBXErrorMessage([In]TDBXErrorMessage Message) {
      var E = Message.Error;
      // Any exception that is not a TDBXError keeps this default code; a TDBXError supplies its
      // own ErrorCode.
      Int32 ErrorCode = 5;
      var ErrorMessage = E.Message;
      if (E is TDBXError) {
        var DbxE = E as TDBXError;
        ErrorCode = DbxE.ErrorCode;
        ErrorMessage = DbxE.Message;
      }
      // The stored message is always rebuilt from the whole chain, replacing the single message
      // taken above.
      ErrorMessage = GetNestedMessage("", E, 0);
      String ClassName;
      if (E == null) {
        ClassName = "error(null)";
      }
      else {
        ClassName = TDBXPlatform.GetClassName(E);
      }
      // Results are written through the public setters, so nothing here triggers SetError again.
      Message.ErrorClassName = ClassName;
      Message.ErrorCode = ErrorCode;
      Message.ErrorMessage = ErrorMessage;
    }

    [Browsable(false)]
    public Exception Error {
      get  {
        var Result = FEx;
        return Result;
      }
      // Setting this property runs SetError, which recomputes the derived error fields.
      [param: In]set  {
        SetError(value);
      }
    }

    [Browsable(false)]
    public Int32 ErrorCode {
      get  {
        var Result = FErrorCode;
        return Result;
      }
      set  {
        FErrorCode = value;
      }
    }

    [Browsable(false)]
    public String ErrorClassName {
      get  {
        var Result = FErrorClassName;
        return Result;
      }
      set  {
        FErrorClassName = value;
      }
    }

    [Browsable(false)]
    public String ErrorMessage {
      get  {
        var Result = FErrorMessage;
        return Result;
      }
      set  {
        FErrorMessage = value;
      }
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXConnectMessage : TDBXMessage {
    internal TDBXProperties FConnectProperties;
    internal Int32 FConnectionHandle;
    internal String FProductName;
    internal Boolean FSuccessfulConnect;
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxConnect(this);
    }

    [Browsable(false)]
    public String ProductName {
      get  {
        var Result = FProductName;
        return Result;
      }
      set  {
        FProductName = value;
      }
    }

    [Browsable(false)]
    public TDBXProperties ConnectProperties {
      get  {
        var Result = FConnectProperties;
        return Result;
      }
      set  {
        FConnectProperties = value;
      }
    }

    [Browsable(false)]
    public Int32 ConnectionHandle {
      get  {
        var Result = FConnectionHandle;
        return Result;
      }
      set  {
        FConnectionHandle = value;
      }
    }

    [Browsable(false)]
    public Boolean SuccessfulConnect {
      get  {
        var Result = FSuccessfulConnect;
        return Result;
      }
      set  {
        FSuccessfulConnect = value;
      }
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXDisconnectMessage : TDBXMessage {
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxDisconnect(this);
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXTxBeginMessage : TDBXMessage {
    internal Int32 FIsolationLevel;
    internal Int32 FTransactionHandle;
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxTxBegin(this);
    }

    [Browsable(false)]
    public Int32 IsolationLevel {
      get  {
        var Result = FIsolationLevel;
        return Result;
      }
      set  {
        FIsolationLevel = value;
      }
    }

    [Browsable(false)]
    public Int32 TransactionHandle {
      get  {
        var Result = FTransactionHandle;
        return Result;
      }
      set  {
        FTransactionHandle = value;
      }
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXTxEndMessage : TDBXMessage {
    internal Boolean FCommit;
    internal Int32 FTransactionHandle;
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxTxEnd(this);
    }

    [Browsable(false)]
    public Int32 TransactionHandle {
      get  {
        var Result = FTransactionHandle;
        return Result;
      }
      set  {
        FTransactionHandle = value;
      }
    }

    [Browsable(false)]
    public Boolean Commit {
      get  {
        var Result = FCommit;
        return Result;
      }
      set  {
        FCommit = value;
      }
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXVendorPropertyMessage : TDBXMessage {
    internal String FPropertyName;
    internal String FPropertyValue;
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxVendorProperty(this);
    }

    [Browsable(false)]
    public String PropertyName {
      get  {
        var Result = FPropertyName;
        return Result;
      }
      set  {
        FPropertyName = value;
      }
    }

    [Browsable(false)]
    public String PropertyValue {
      get  {
        var Result = FPropertyValue;
        return Result;
      }
      set  {
        FPropertyValue = value;
      }
    }
  }


[TUnitName("ZaldeTix.DBXMessageHandlerCommon")]
  public class TDBXOpenMessage : TDBXMessage {
    internal Int32 FConnectionHandle;
    public void HandleMessage([In]TDBXConnectionHandler Handler) {
      Handler.DbxOpen(this);
    }

    [Browsable(false)]
    public Int32 ConnectionHandle {
      get  {
        var Result = FConnectionHandle;
        return Result;
      }
      set  {
        FConnectionHandle = value;
      }
    }
  }

}
