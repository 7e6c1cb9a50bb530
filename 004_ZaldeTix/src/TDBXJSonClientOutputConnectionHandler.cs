/*
 * Client-side output handler that turns DBX request messages into JSON written on the stream
 * writer, then hands each message to the next handler to read the reply. Of the request methods,
 * only DbxTxBegin, DbxTxEnd, DbxExecute, DbxNextResult and DbxPrepare write anything. The
 * remaining request methods are empty, and AcquireCommandHandler and DbxBeforeRequest return null
 * and false. It preallocates one instance of each message type, exposed through properties, so
 * callers such as the client connection fill a shared message and pass it back in. Dispose frees
 * whichever message instances the fields hold.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMessageHandlerJSonClient")]
  public class TDBXJSonClientOutputConnectionHandler : TDBXJSonConnectionHandler
  {
  #region Field Members
    internal TDBXCommandCloseMessage FCommandCloseMessage;
    internal TDBXConnectMessage FConnectMessage;
    internal TDBXDisconnectMessage FDisconnectMessage;
    internal TDBXExecuteMessage FExecuteMessage;
    internal TDBXMoreBlobMessage FMoreBlobMessage;
    internal TDBXNextMessage FNextMessage;
    internal TDBXNextResultMessage FNextResultMessage;
    internal TDBXPrepareMessage FPrepareMessage;
    internal TDBXReaderCloseMessage FReaderCloseMessage;
    internal TDBXTxBeginMessage FTxBeginMessage;
    internal TDBXTxEndMessage FTxEndMessage;
    internal TDBXVendorPropertyMessage FVendorProperMessage;
    internal TDBXErrorMessage FErrorMessage;
    internal TDBXConnectionHandler FNextHandler;
  #endregion
  #region Methods
    public TDBXJSonClientOutputConnectionHandler(
      [In] TDBXContext ADbxContext, [In] TDBXConnectionHandler ANextHandler,
      [In] TDBXJSonStreamReader ADbxStreamReader,
      [In] TDBXJSonStreamWriter ADbxStreamWriter, [In] TDBXRowBuffer ARowBuffer) : base(ADbxContext, true, ADbxStreamReader, ADbxStreamWriter, ARowBuffer, true)
    {
      // The next handler is kept for forwarding messages and is also assigned to NextOwnedHandler
      // in the base class.
      FNextHandler = ANextHandler;
      NextOwnedHandler = ANextHandler;
      FCommandCloseMessage = new TDBXCommandCloseMessage();
      FConnectMessage = new TDBXConnectMessage();
      FDisconnectMessage = new TDBXDisconnectMessage();
      FExecuteMessage = new TDBXExecuteMessage();
      FMoreBlobMessage = new TDBXMoreBlobMessage();
      FNextMessage = new TDBXNextMessage();
      FNextResultMessage = new TDBXNextResultMessage();
      FPrepareMessage = new TDBXPrepareMessage();
      FReaderCloseMessage = new TDBXReaderCloseMessage();
      FTxBeginMessage = new TDBXTxBeginMessage();
      FTxEndMessage = new TDBXTxEndMessage();
      FVendorProperMessage = new TDBXVendorPropertyMessage();
      FErrorMessage = new TDBXErrorMessage();
    }

    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      // Runs once. Each of the thirteen message instances is freed before the base class is
      // disposed.
      if (!this.Disposed_)
      {
        {
          object __tmp0_ = FCommandCloseMessage;
          SysUtils.FreeAndNil(ref __tmp0_);
          FCommandCloseMessage = __tmp0_ as TDBXCommandCloseMessage;
        }
        {
          object __tmp1_ = FConnectMessage;
          SysUtils.FreeAndNil(ref __tmp1_);
          FConnectMessage = __tmp1_ as TDBXConnectMessage;
        }
        {
          object __tmp2_ = FDisconnectMessage;
          SysUtils.FreeAndNil(ref __tmp2_);
          FDisconnectMessage = __tmp2_ as TDBXDisconnectMessage;
        }
        {
          object __tmp3_ = FExecuteMessage;
          SysUtils.FreeAndNil(ref __tmp3_);
          FExecuteMessage = __tmp3_ as TDBXExecuteMessage;
        }
        {
          object __tmp4_ = FMoreBlobMessage;
          SysUtils.FreeAndNil(ref __tmp4_);
          FMoreBlobMessage = __tmp4_ as TDBXMoreBlobMessage;
        }
        {
          object __tmp5_ = FNextMessage;
          SysUtils.FreeAndNil(ref __tmp5_);
          FNextMessage = __tmp5_ as TDBXNextMessage;
        }
        {
          object __tmp6_ = FNextResultMessage;
          SysUtils.FreeAndNil(ref __tmp6_);
          FNextResultMessage = __tmp6_ as TDBXNextResultMessage;
        }
        {
          object __tmp7_ = FPrepareMessage;
          SysUtils.FreeAndNil(ref __tmp7_);
          FPrepareMessage = __tmp7_ as TDBXPrepareMessage;
        }
        {
          object __tmp8_ = FReaderCloseMessage;
          SysUtils.FreeAndNil(ref __tmp8_);
          FReaderCloseMessage = __tmp8_ as TDBXReaderCloseMessage;
        }
        {
          object __tmp9_ = FTxBeginMessage;
          SysUtils.FreeAndNil(ref __tmp9_);
          FTxBeginMessage = __tmp9_ as TDBXTxBeginMessage;
        }
        {
          object __tmp10_ = FTxEndMessage;
          SysUtils.FreeAndNil(ref __tmp10_);
          FTxEndMessage = __tmp10_ as TDBXTxEndMessage;
        }
        {
          object __tmp11_ = FVendorProperMessage;
          SysUtils.FreeAndNil(ref __tmp11_);
          FVendorProperMessage = __tmp11_ as TDBXVendorPropertyMessage;
        }
        {
          object __tmp12_ = FErrorMessage;
          SysUtils.FreeAndNil(ref __tmp12_);
          FErrorMessage = __tmp12_ as TDBXErrorMessage;
        }
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override TDBXCommandHandler AcquireCommandHandler(
      [In] TDBXCommandMessage Message)
    {
      TDBXCommandHandler result = null;
      return result;
    }

    public override bool DbxBeforeRequest()
    {
      bool result = false;
      return result;
    }

    public override void DbxConnect([In] TDBXConnectMessage Message)
    {
    }

    public override void DbxDisconnect([In] TDBXDisconnectMessage Message)
    {
    }

    public override void DbxOpen([In] TDBXOpenMessage Message)
    {
    }

    /// <summary>
    /// Writes the begin request with the isolation level. The chained handler then handles the
    /// message, which is where its transaction handle is read back.
    /// </summary>
    public override void DbxTxBegin([In] TDBXTxBeginMessage Message)
    {
      {
        FDbxStreamWriter.WriteTxBegin(Message.IsolationLevel);
        Message.HandleMessage(FNextHandler);
      }
    }

    public override void DbxTxEnd([In] TDBXTxEndMessage Message)
    {
      {
        // Sends the commit flag and server transaction handle, then lets the chained handler
        // process the reply.
        FDbxStreamWriter.WriteTxEnd(Message.Commit, Message.TransactionHandle);
        Message.HandleMessage(FNextHandler);
      }
    }

    public override void DbxVendorProperty([In] TDBXVendorPropertyMessage Message)
    {
    }

    public override void DbxCommandClose([In] TDBXCommandCloseMessage Message)
    {
    }

    public override void DbxErrorMessage([In] TDBXErrorMessage Message)
    {
    }

    public override void DbxExecute([In] TDBXExecuteMessage Message)
    {
      TDBXParameterList Parameters;
      TDBXJSonRow FSonRow;
      // Set only when the row buffer's parameter data was written. WriteInputStreamerParameters
      // uses it to decide whether its first table value needs a leading separator.
      bool DataWritten = false;
      FDbxStreamWriter.WriteExecuteStart();
      FSonRow = null;
      Parameters = null;
      // A prepared command is addressed by its handle alone. An unprepared one sends its handle,
      // command type and text in a fields object instead, and then FSonRow stays null, so no table
      // parameters are streamed.
      if (Message.Prepared)
      {
        FDbxStreamWriter.WriteHandleObject(Message.CommandHandle);
        Parameters = Message.Parameters;
        if (Parameters != null && Parameters.Count > 0)
        {
          // Parameter metadata is rewritten only when the types have changed since the last send.
          if (Message.ParameterTypeChanged)
          {
            WriteParameters(Message, true);
          }
          // The cast assumes the message row is a JSON row, which carries the buffered parameter
          // values.
          FSonRow = ((TDBXJSonRow)(Message.Row));
          TDBXRowBuffer LBuffer = FSonRow.RowBuffer;
          // A buffer offset of 0 means no parameter values were buffered, so no data object is
          // written.
          if (LBuffer.offset > 0)
          {
            try
            {
              FDbxStreamWriter.WriteValueSeparator();
              FDbxStreamWriter.WriteDataObject(LBuffer.Buffer, LBuffer.BufferOffset);
              DataWritten = true;
            }
            finally
            {
              // Posts the buffer even when writing fails, so the buffer is not left holding data
              // that was never sent.
              LBuffer.Post();
            }
          }
        }
      }
      else
      {
        FDbxStreamWriter.WriteExecuteFieldsObject
          (Message.CommandHandle, false, Message.CommandType, Message.Command);
      }
      if (FSonRow != null)
      {
        WriteInputStreamerParameters(Message.CommandHandle, 
          FSonRow, Message.ActiveStreamerRowList, Parameters, DataWritten);
      }
      // Closes the array and object opened by the execute start, then flushes so the server
      // receives the whole request before the chained handler reads the reply.
      FDbxStreamWriter.WriteArrayEnd();
      FDbxStreamWriter.WriteObjectEnd();
      FDbxStreamWriter.Flush();
      Message.HandleMessage(FNextHandler);
    }

    public override void DbxMoreBlob([In] TDBXMoreBlobMessage Message)
    {
    }

    public override void DbxNext([In] TDBXNextMessage Message)
    {
    }

    public override void DbxNextResult([In] TDBXNextResultMessage Message)
    {
      // Asks the server for the next result of the command handle, flushing before the chained
      // handler reads the answer.
      FDbxStreamWriter.WriteNextResultObject(Message.CommandHandle);
      FDbxStreamWriter.Flush();
      Message.HandleMessage(FNextHandler);
    }

    public override void DbxPrepare([In] TDBXPrepareMessage Message)
    {
      // Writes the command handle, type and text, then the parameter metadata. The request is
      // closed and flushed before the reply is read.
      FDbxStreamWriter.WritePrepareStart(Message.CommandHandle, false,
        Message.CommandType, Message.Command);
      WriteParameters(Message, true);
      FDbxStreamWriter.WriteArrayEnd();
      FDbxStreamWriter.WriteObjectEnd();
      FDbxStreamWriter.Flush();
      Message.HandleMessage(FNextHandler);
    }

    public override void DbxReaderClose([In] TDBXReaderCloseMessage Message)
    {
    }

    protected internal override String GetProductName()
    {
      // Always null here.
      String result = null;
      return result;
    }

    internal void WriteInputStreamerParameters([In] int CommandHandle,
      [In] TDBXStreamerRow StreamerRow, [In] TDBXActiveTableReaderList ActiveStreamerList,
      [In] TDBXParameterList Parameters, [In] bool DataWritten)
    {
      TDBXParameter FParameter;
      int FirstOrdinal;
      int LastOrdinal;
      int FOrd;
      FirstOrdinal = StreamerRow.FirstDBXReaderOrdinal;
      LastOrdinal = StreamerRow.LastDBXReaderOrdinal;
      // A first ordinal of -1 means the row has no reader columns, so nothing is written.
      if (FirstOrdinal > -1)
      {
        // Walks the ordinals from FirstOrdinal to LastOrdinal inclusive. Only table-typed
        // parameters that are In or InOut and not null are streamed.
        for (FOrd = FirstOrdinal; FOrd <= LastOrdinal; FOrd++)
        {
          FParameter = Parameters[FOrd];
          if (FParameter.DataType == TDBXDataTypes.TableType)
          {
            switch (FParameter.ParameterDirection)
            {
              case TDBXParameterDirections.InParameter:
              case TDBXParameterDirections.InOutParameter:
                if (!FParameter.Value.IsNull())
                {
                  // A fresh row handle is allocated for each streamed table, and the item is
                  // registered against this command handle.
                  TDBXActiveTableReaderItem FItem =
                    GetActiveTableReaderItem(ActiveStreamerList,
                    CommandHandle, ActiveStreamerList.AllocateRowHandle());
                  FItem.Reader = FParameter.Value.GetDBXReader();
                  // A separator is needed only if something precedes this value. For example, with
                  // DataWritten false and ordinals 2 to 4, where 2 and 4 are table values, ordinal
                  // 2 is written bare and ordinal 4 gets a separator.
                  if (DataWritten || (FOrd > FirstOrdinal))
                  {
                    FDbxStreamWriter.WriteValueSeparator();
                  }
                  WriteDBXReader(CommandHandle, FItem);
                }
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Each message property returns the preallocated instance. A setter replaces the reference
    /// without freeing the old instance, and Dispose frees whatever instance the field holds at
    /// that point.
    /// </summary>
    [Browsable(false)]
    public TDBXCommandCloseMessage CommandCloseMessage
    {
      get
      {
        TDBXCommandCloseMessage result = FCommandCloseMessage;
        return result;
      }
      set
      {
        FCommandCloseMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXConnectMessage ConnectMessage
    {
      get
      {
        TDBXConnectMessage result = FConnectMessage;
        return result;
      }
      set
      {
        FConnectMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXDisconnectMessage DisconnectMessage
    {
      get
      {
        TDBXDisconnectMessage result = FDisconnectMessage;
        return result;
      }
      set
      {
        FDisconnectMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXExecuteMessage ExecuteMessage
    {
      get
      {
        TDBXExecuteMessage result = FExecuteMessage;
        return result;
      }
      set
      {
        FExecuteMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXMoreBlobMessage MoreBlobMessage
    {
      get
      {
        TDBXMoreBlobMessage result = FMoreBlobMessage;
        return result;
      }
      set
      {
        FMoreBlobMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXNextMessage NextMessage
    {
      get
      {
        TDBXNextMessage result = FNextMessage;
        return result;
      }
      set
      {
        FNextMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXNextResultMessage NextResultMessage
    {
      get
      {
        TDBXNextResultMessage result = FNextResultMessage;
        return result;
      }
      set
      {
        FNextResultMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXPrepareMessage PrepareMessage
    {
      get
      {
        TDBXPrepareMessage result = FPrepareMessage;
        return result;
      }
      set
      {
        FPrepareMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXReaderCloseMessage ReaderCloseMessage
    {
      get
      {
        TDBXReaderCloseMessage result = FReaderCloseMessage;
        return result;
      }
      set
      {
        FReaderCloseMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXTxBeginMessage TxBeginMessage
    {
      get
      {
        TDBXTxBeginMessage result = FTxBeginMessage;
        return result;
      }
      set
      {
        FTxBeginMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXTxEndMessage TxEndMessage
    {
      get
      {
        TDBXTxEndMessage result = FTxEndMessage;
        return result;
      }
      set
      {
        FTxEndMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXVendorPropertyMessage VendorProperMessage
    {
      get
      {
        TDBXVendorPropertyMessage result = FVendorProperMessage;
        return result;
      }
      set
      {
        FVendorProperMessage = value;
      }
    }

    [Browsable(false)]
    public TDBXErrorMessage ErrorMessage
    {
      get
      {
        TDBXErrorMessage result = FErrorMessage;
        return result;
      }
      set
      {
        FErrorMessage = value;
      }
    }
  #endregion
  #region Initialization
    static TDBXJSonClientOutputConnectionHandler()
    {
      // Forces the unit type's static constructor to run before this handler class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof
        (ZaldeTix.Units.DBXMessageHandlerJSonClient).TypeHandle);
    }
  #endregion
  }
}
