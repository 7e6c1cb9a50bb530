/*
 * Client side of a connection that talks to a server over a channel as a JSON stream. DerivedOpen
 * creates the channel from the driver and wraps it in a stream reader and writer. It then builds
 * an output handler chained to an input handler, sends every connection property in a connect
 * object and reads back the connection handle, product name and an optional protocol version.
 * Transactions and vendor-property lookups go through the handler and the reader and writer set up
 * there, so DerivedOpen must succeed before they are used. DerivedClose sends a disconnect only
 * while the handle is non-negative, then frees the channel and handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXClient")]
  public class TDBXClientConnection : TDBXConnection
  {
  #region Field Members
    private TDbxChannel FChannel;
    internal TDBXClientDriver FDriver;
    internal TDBXJSonClientOutputConnectionHandler FDBXConHandler;
    internal TDBXJSonStreamReader FDbxReader;
    internal TDBXJSonStreamWriter FDbxWriter;
    internal int FConnectionHandle;
    internal String FProductName;
    internal int FProtocolVersion;
    internal TStringList FVendorProps;
  #endregion
  #region Methods

    /// <summary>
    /// Stores the isolation level in the inherited field without sending anything to the server.
    /// </summary>
    internal void updateIsolationLevel(int IsolationLevel)
    {
      this.FIsolationLevel = IsolationLevel;
    }

    protected override TDBXTransaction CreateAndBeginTransaction(
      [In] int Isolation)
    {
      TDBXTxBeginMessage msg;
      TDBXTransaction result;
      // Fills the handler's single reused begin message. The transaction handle is read back from
      // that same message after DbxTxBegin has written the request and passed the message to the
      // chained handler.
      msg = FDBXConHandler.TxBeginMessage;
      msg.IsolationLevel = Isolation;
      FDBXConHandler.DbxTxBegin(msg);
      result = new TDBXClientTransaction(this, Isolation, msg.TransactionHandle);
      return result;
    }

    protected override void Commit([In] TDBXTransaction InTransaction)
    {
      TDBXTxEndMessage msg;
      msg = FDBXConHandler.TxEndMessage;
      msg.Commit = true;
      // The cast assumes the transaction was created by CreateAndBeginTransaction, which is where
      // its server handle comes from.
      msg.TransactionHandle = (((TDBXClientTransaction)(InTransaction))).
        FTransactionHandle;
      FDBXConHandler.DbxTxEnd(msg);
    }

    protected override void Rollback([In] TDBXTransaction InTransaction)
    {
      TDBXTxEndMessage msg;
      msg = FDBXConHandler.TxEndMessage;
      msg.Commit = false;
      // Same path as Commit, but with Commit false, so the server ends the transaction by rolling
      // it back.
      msg.TransactionHandle = (((TDBXClientTransaction)(InTransaction))).
        FTransactionHandle;
      FDBXConHandler.DbxTxEnd(msg);
    }

    protected override void SetTraceInfoEvent(
      [In] TDBXTraceEvent TraceInfoEvent)
    {
      base.SetTraceInfoEvent(TraceInfoEvent);
    }

    protected override void DerivedOpen()
    {
      // Stays false until the whole handshake has been read, so any exception on the way makes the
      // finally block close the half-open connection before the exception propagates.
      bool Completed = false;

      int Current;
      int Count;

      String[] Name = null;
      String[] Value = null;
      int BufferKBSize;

      try
      {
        this.FChannel = this.FDriver.CreateChannel();
        this.FChannel.DBXProperties = this.FConnectionProperties;
        FChannel.Open();
        BufferKBSize = this.FConnectionProperties.GetInteger("BufferKBSize");
        // Zero or negative means unset. For example, 0 becomes 32, and the shift by 10 gives
        // buffers of 32 << 10 = 32768 bytes.
        if (BufferKBSize < 1)
        {
          BufferKBSize = 32;
        }
        FDbxReader = new TDBXJSonStreamReader();
        FDbxReader.DbxChannel = FChannel;
        FDbxReader.DbxContext = FDBXContext;
        FDbxReader.ReadBufferSize = BufferKBSize << 10;
        FDbxReader.Open();
        FDbxWriter = new TDBXJSonStreamWriter();
        FDbxWriter.DbxChannel = FChannel;
        FDbxWriter.WriteBufferSize = BufferKBSize << 10;
        FDbxWriter.Open();

        {
          // Both handlers get the same reader, writer and a null row buffer. The input handler
          // becomes the output handler's next handler, which reads the replies to what the output
          // handler writes.
          TDBXJSonClientInputConnectionHandler localInputHandler;
          TDBXRowBuffer localRowBuffer;
          localRowBuffer = null;
          localInputHandler = new TDBXJSonClientInputConnectionHandler
            (FDBXContext, FDbxReader, FDbxWriter, localRowBuffer);
          FDBXConHandler = new TDBXJSonClientOutputConnectionHandler
            (FDBXContext, localInputHandler, FDbxReader, FDbxWriter, localRowBuffer);
        }
        FDbxWriter.WriteConnectObjectStart();
        FDbxWriter.WriteParamsStart();
        Count = FConnectionProperties.Properties.Count;
        FConnectionProperties.GetLists(ref Name, ref Value);
        Current = 0;
        // Writes the properties as one object of name/value strings with separators only between
        // pairs. With Count 2 the output is pair 0, a separator, then pair 1. With Count 0 the
        // object is empty and the loop never runs.
        FDbxWriter.WriteObjectStart();
        if (Current < Count)
        {
          do
          {
            FDbxWriter.WriteNamedString(Name[Current], Value[Current]);
            ++Current;
            if (Current < Count)
            {
              FDbxWriter.WriteValueSeparator();
            }
          }
          while (!(Current == Count));
        }
        // Closes the property object, then the params array, then the connect object, in the
        // reverse order of how they were opened.
        FDbxWriter.WriteObjectEnd();
        FDbxWriter.WriteArrayEnd();
        FDbxWriter.WriteObjectEnd();
        FDbxWriter.Flush();
        // The reply is read as an array: an integer connection handle, a separator, the product
        // name string, then a protocol version only if another separator follows. Otherwise
        // FProtocolVersion keeps its default of 0.
        FDbxReader.NextResultObjectStart();
        FDbxReader.Next(TDBXTokens.ArrayStartToken);
        this.FConnectionHandle = FDbxReader.ReadInt();
        FDbxReader.Next(TDBXTokens.ValueSeparatorToken);
        FProductName = FDbxReader.ReadString();
        Current = FDbxReader.Next();
        if (Current == TDBXTokens.ValueSeparatorToken)
        {
          this.FProtocolVersion = FDbxReader.ReadInt();
        }
        // Skips any further reply content so the reader is positioned after this result object for
        // the next exchange.
        FDbxReader.SkipToEndOfObject();
        Completed = true;
      }
      finally
      {
        if (!Completed)
        {
          this.Close();
        }
      }
    }

    protected override void DerivedGetCommandTypes([In]
      TStrings List)
    {
      List.Add("DataSnap.ServerMethod");
    }

    protected override void DerivedGetCommands(
      [In] string CommandType, [In] TStrings List)
    {
      int Ordinal;
      TDBXCommand Command;
      TDBXReader Reader = null;

      // Only the server-method command type is answered. For any other type the list is left
      // unchanged.
      if (CommandType == "DataSnap.ServerMethod")
      {
        Command = CreateCommand();
        Command.CommandType = "DataSnap.ServerMethod";
        Command.Text = "DSAdmin.GetServerMethods";
        try
        {
          Reader = Command.ExecuteQuery();
          // The ordinal of the MethodAlias column is looked up once and used for every row.
          Ordinal = ((TDBXValueList)(Reader)).GetOrdinal("MethodAlias");
          while (Reader.Next())
          {
            List.Add((Reader[Ordinal]).GetWideString());
          }
        }
        finally
        {
          // Frees the reader and command even when the query or the read fails.
          object __tmp0_ = Reader;
          SysUtils.FreeAndNil(ref __tmp0_);
          Reader = __tmp0_ as TDBXReader;
          object __tmp1_ = Command;
          SysUtils.FreeAndNil(ref __tmp1_);
          Command = __tmp1_ as TDBXCommand;
        }
      }
    }

    protected override void DerivedClose()
    {
      // A handle of -1 means no connection was made or it was already closed. In that case no
      // disconnect is sent.
      if (this.FConnectionHandle >= 0)
      {
        try
        {
          FDbxWriter.WriteDisconnectObject(FConnectionHandle);
          // Flush and write failures are swallowed so that closing still goes on to free the
          // channel and handler.
          try
          {
            FDbxWriter.Flush();
          }
          catch (System.Exception)
          {
          }
          this.FConnectionHandle = -1;
        }
        catch (System.Exception)
        {
        }
      }
      // Reset again here because an exception from WriteDisconnectObject skips the assignment
      // inside the try.
      this.FConnectionHandle = -1;
      {
        object __tmp0_ = FChannel;
        SysUtils.FreeAndNil(ref __tmp0_);
        FChannel = __tmp0_ as TDbxChannel;
      }
      {
        object __tmp1_ = FDBXConHandler;
        SysUtils.FreeAndNil(ref __tmp1_);
        FDBXConHandler = __tmp1_ as TDBXJSonClientOutputConnectionHandler;
      }
    }

    protected override String GetProductName()
    {
      String result;
      result = FProductName;
      return result;
    }

    public TDBXClientConnection(TDBXConnectionBuilder ConnectionBuilder) : base(ConnectionBuilder)
    {
      FVendorProps = new TStringList();
      // -1 marks the connection as not yet opened, which DerivedClose checks.
      this.FConnectionHandle = -1;
    }

    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      // Guarded by Disposed_ so that repeated calls free FVendorProps only once.
      if (!this.Disposed_)
      {
        {
          object __tmp0_ = FVendorProps;
          SysUtils.FreeAndNil(ref __tmp0_);
          FVendorProps = __tmp0_ as TStringList;
        }
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override string GetVendorProperty([In] string Name)
    {
      int RetCount;
      string result = default(string);
      // Vendor properties are fetched from the server and cached only from protocol version 2 up.
      // FProtocolVersion is 0 when the connect reply carried no version.
      if (FProtocolVersion >= TDBXJSonStreamWriter.ProtocolVersion2)
      {
        // FVendorProps holds "Name=value" lines. For example, after the server answers "abc" for
        // "X", the line "X=abc" is stored and later calls for "X" return "abc" without a round
        // trip.
        RetCount = FVendorProps.IndexOfName(Name);
        if (RetCount > -1)
        {
          result = FVendorProps.get_ValueFromIndex(RetCount);
        }
        else
        {
          FDbxWriter.WriteVendorProperty(Name);
          FDbxReader.NextResultObjectStart();
          FDbxReader.Next(TDBXTokens.ArrayStartToken);
          result = FDbxReader.ReadString();
          FDbxReader.SkipToEndOfObject();
          FVendorProps.Add(Name + "=" + result);
        }
      }
      else
      {
        base.GetVendorProperty(Name);
      }
      return result;
    }
  #endregion
  #region Initialization
    static TDBXClientConnection()
    {
      // Forces the unit type's static constructor to run before this class is used.
      RuntimeHelpers.RunClassConstructor(typeof
        (ZaldeTix.Units.DBXClient).TypeHandle);
    }
  #endregion
  }
}
