using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	/// <summary>
	/// TDBXClientCommand implements a TDBXCommand that will execute thru DataSnap
	/// on a server.
	/// </summary>
	[TUnitName("ZaldeTix.DBXClient")]
	public class TDBXClientCommand : TDBXCommand  /* ZaldeTix.TDBXCommand */
	{
		/// <summary>
		/// JSon stream reader instance
		/// </summary>
		private TDBXJSonStreamReader FDbxReader;  /* private TDBXJSonStreamReader */
		/// <summary>
		/// JSon stream writer instance
		/// </summary>
		private TDBXJSonStreamWriter FDbxWriter;  /* private TDBXJSonStreamWriter */
		/// <summary>
		/// DBX connection handle
		/// </summary>
		private int FConnectionHandle;  /* private System.Int32 */
		/// <summary>
		/// DBX command handle
		/// </summary>
		private int FCommandHandle;  /* private System.Int32 */
		/// <summary>
		/// Rows affected from the most recent command execution
		/// </summary>
		private long FRowsAffected;  /* private System.Int64 */
		/// <summary>
		/// Is the derived reader updateable?
		/// </summary>
		private bool FUpdateable;  /* private System.Boolean */
		/// <summary>
		/// DBX client connection instance
		/// </summary>
		private TDBXClientConnection FConnection;  /* private TDBXClientConnection */
		/// <summary>
		/// Row buffer for reader
		/// </summary>
		private TDBXRowBuffer FDbxReaderBuffer;  /* private TDBXRowBuffer */
		/// <summary>
		/// List of active table readers
		/// </summary>
		private TDBXActiveTableReaderList FDBXActiveTableReaderList;  /* private TDBXActiveTableReaderList */
		/// <summary>
		/// Row buffer for parameters
		/// </summary>
		internal TDBXRowBuffer FDbxParameterBuffer;  /* internal TDBXRowBuffer */
		/// <summary>
		/// Parameter values have been changed since last message
		/// </summary>
		internal bool FParameterTypeChange;  /* internal System.Boolean */
		/// <summary>
		/// JSon row used for parameters returned from the server
		/// </summary>
		internal TDBXJSonRow FParameterRow;  /* internal TDBXJSonRow */

		/// <summary>
		/// Execute the command and create a DBX reader
		/// </summary>
		/// <returns>DBX reader instance</returns>
		private TDBXReader Execute()
		{
			TDBXExecuteMessage Message = default(TDBXExecuteMessage);

			Message = FConnection.FDBXConHandler.ExecuteMessage;
			Message.CommandHandle = FCommandHandle;
			Message.Prepared = base.IsPrepared;
			Message.Parameters = GetParameters();
			Message.Row = FParameterRow;
			Message.CommandType = base.CommandType;
			Message.Command = base.Text;
			Message.ActiveStreamerRowList = FDBXActiveTableReaderList;
			// Tells the server to re-read parameter types; the flag is cleared once the execute
			// completes.
			Message.ParameterTypeChanged = FParameterTypeChange;
			FConnection.FDBXConHandler.DbxExecute(Message);
			FRowsAffected = Message.RowsAffected;
			FCommandHandle = Message.CommandHandle;
			// The server reports the isolation level only for some replies, so -1 leaves the
			// connection's level as it was.
			if (Message.IsolationLevel > -1)
			{
				FConnection.updateIsolationLevel(Message.IsolationLevel);
			}
			// Not reached if DbxExecute throws, so a failed execute still resends the type change
			// next time.
			FParameterTypeChange = false;
			return Message.ReturnReader;
		}

		/// <summary>
		/// Returns a TDBXClientCommand instance.
		/// </summary>
		internal TDBXClientCommand(TDBXContext DBXContext, TDBXClientConnection Connection, int ConnectionHandle, TDBXJSonStreamReader DbxReader, TDBXJSonStreamWriter DbxWriter)
			: base(DBXContext)
		{
			FConnectionHandle = ConnectionHandle;
			FDbxReader = DbxReader;
			FDbxWriter = DbxWriter;
			FConnection = Connection;
		}

		/// <summary>
		/// Set the desired number of rows to be fetched from the server to better
		/// align the server fetch block size with the client side
		/// TDBXCommand::FetchRows setting
		/// </summary>
		/// <param name="RowSetSize">Requested number of rows to be fetched in a block</param>
		protected override void SetRowSetSize(long RowSetSize)  /* System.Void; */
		{
			System.Diagnostics.Debug.Assert(false, "Not Implemented yet");
		}

		protected override void SetMaxBlobSize(long MaxBlobSize)  /* System.Void; */
		{
		}

		/// <summary>
		/// Get the number of rows affected the most recent command execute
		/// </summary>
		protected override long GetRowsAffected()  /* System.Int64;*/
		{
			long longRet = default(long);
			longRet = FRowsAffected;
			return longRet;
		}
		protected override TDBXRow CreateParameterRow()  /* ZaldeTix.TDBXRow;*/
		{
			TDBXRow tdbxRowRet = default(TDBXRow);
			if (FDbxParameterBuffer == null)
			{
				FDbxParameterBuffer = new TDBXRowBuffer();
				FDbxParameterBuffer.Client = true;
				FDbxParameterBuffer.DbxStreamReader = FDbxReader;
				FDbxParameterBuffer.DbxStreamWriter = FDbxWriter;
				FDbxParameterBuffer.MinBufferSize = FDbxWriter.CalcRowBufferSize();
				FDbxParameterBuffer.ParameterBuffer = true;
			}
			// The buffer is shared between parameter rows and must carry the current command
			// handle.
			FDbxParameterBuffer.CommandHandle[0] = FCommandHandle;
			if (FDBXActiveTableReaderList != null)
			{
				System.Diagnostics.Debug.Assert(false, "Assertion failure");
			}
			FDBXActiveTableReaderList = new TDBXActiveTableReaderList();
			FParameterRow = new TDBXClientParameterRow(FDBXContext, FCommandHandle, this, FDbxReader, FDbxWriter, FDbxParameterBuffer);
			tdbxRowRet = FParameterRow;
			return tdbxRowRet;
		}
		protected override TDBXReader DerivedExecuteQuery()  /* ZaldeTix.TDBXReader;*/
		{
			TDBXReader dataReader = default(TDBXReader);
			dataReader = Execute();
			// When the last parameter is the return parameter, the returned reader is also stored
			// in it, without passing ownership.
			if ((dataReader != null) && (FParameters != null) && (FParameters.Count > 0) && (FParameters[FParameters.Count - 1].ParameterDirection == (int)TDBXParameterDirections.ReturnParameter))
			{
				FParameters[FParameters.Count - 1].Value.SetDBXReader(dataReader, false);
			}
			return dataReader;
		}
		protected override void DerivedExecuteUpdate()  /* System.Void; */
		{
			Execute();
		}
		protected override void DerivedPrepare()  /* System.Void; */
		{
			TDBXPrepareMessage Message = default(TDBXPrepareMessage);
			int ordinal = default(int);

			Message = FConnection.FDBXConHandler.PrepareMessage;
			Message.Parameters = base.Parameters;
			Message.CommandHandle = FCommandHandle;
			Message.CommandType = base.CommandType;
			Message.Command = base.Text;
			Message.ParameterTypeChanged = FParameterTypeChange;
			FConnection.FDBXConHandler.DbxPrepare(Message);
			// Parameters are bound to this command up to the first null entry.
			for (ordinal = 0; ordinal < FParameters.Count; ++ordinal)
			{
				if (FParameters[ordinal] != null)
				{
					FParameters[ordinal].ConnectionHandler = this;
				}
				else
				{
					break;
				}
			}
			FCommandHandle = Message.CommandHandle;
			if (FDbxParameterBuffer != null)
			{
				FDbxParameterBuffer.CommandHandle[0] = FCommandHandle;
			}
			// The server may keep the type-change flag set, so it is taken from the message rather
			// than cleared.
			FParameterTypeChange = Message.ParameterTypeChanged;
		}
		protected override void DerivedOpen()  /* System.Void; */
		{
			// -1 means no server-side command exists yet; close and next-result skip the server
			// call for it.
			FCommandHandle = -1;
		}
		protected override void DerivedClose()  /* System.Void; */
		{
			if ((FDbxWriter != null) && (FCommandHandle >= 0))
			{
				// Errors while telling the server to close are ignored so the local table-reader
				// list is still freed.
				try
				{
					FDbxWriter.WriteCommandCloseObject(FCommandHandle);
				}
				catch (Exception)
				{
				}
			}
			object dbxactiveTableReaderList = FDBXActiveTableReaderList;
			SysUtils.FreeAndNil(ref dbxactiveTableReaderList);
			FDBXActiveTableReaderList = dbxactiveTableReaderList as TDBXActiveTableReaderList;
		}
		protected override TDBXReader DerivedGetNextReader()  /* ZaldeTix.TDBXReader;*/
		{
			TDBXNextResultMessage hlNextResultMsg = default(TDBXNextResultMessage);
			TDBXReader hlReader = default(TDBXReader);
			// Only a handle of zero or above asks the server for another result; otherwise there are no
			// more readers.
			if (FCommandHandle >= 0)
			{
				hlNextResultMsg = FConnection.FDBXConHandler.NextResultMessage;
				hlNextResultMsg.CommandHandle = FCommandHandle;
				FConnection.FDBXConHandler.DbxNextResult(hlNextResultMsg);
				FRowsAffected = hlNextResultMsg.RowsAffected;
				FUpdateable = hlNextResultMsg.Updateable;
				hlReader = hlNextResultMsg.NextResult;
			}
			else
			{
				hlReader = null;
			}
			return hlReader;
		}
		protected override void DerivedClearParameters()  /* System.Void; */
		{
			int[] tempStorage = default(int[]);

			if (FDbxParameterBuffer != null)
			{
				FDbxParameterBuffer.Cancel();
				// A fresh array is given to the buffer so the old array, set to -1, no longer
				// refers to this command.
				tempStorage = new int[1];
				tempStorage[0] = FCommandHandle;
				FDbxParameterBuffer.CommandHandle[0] = -1;
				FDbxParameterBuffer.CommandHandle = tempStorage;
				FDBXActiveTableReaderList.CloseAllActiveTableReaders();
			}
		}
		protected override void SetText(string Value)  /* System.Void; */
		{
			int pos = default(int);

			// Pos is 1-based, so keeping pos - 1 characters drops the first NUL and everything
			// after it; for "ab\0c" Pos is 3 and "ab" is kept.
			pos = Elrevia.Delphi.Units.System.Pos("\0", Value);
			if (pos > 0)
			{
				base.SetText(Value.Substring(0, pos - 1));
			}
			else
			{
				base.SetText(Value);
			}
		}

		/// <summary>
		/// Destroy TDBXClientCommand class object
		/// </summary>
		[TIdentifier("Destroy")]
		public override void Dispose()  /* override. */
		{
			if (!Disposed_)
			{
				// FreeAndNil works on an object reference, so each field is copied out, freed, and
				// written back as null.
				object hlDBXReaderBuffer = FDbxReaderBuffer;
				SysUtils.FreeAndNil(ref hlDBXReaderBuffer);
				FDbxReaderBuffer = hlDBXReaderBuffer as TDBXRowBuffer;
				object hlDBXParameterBuffer = FDbxParameterBuffer;
				SysUtils.FreeAndNil(ref hlDBXParameterBuffer);
				FDbxParameterBuffer = hlDBXParameterBuffer as TDBXRowBuffer;
				object hlDBXActiveTableReaderList = FDBXActiveTableReaderList;
				SysUtils.FreeAndNil(ref hlDBXActiveTableReaderList);
				FDBXActiveTableReaderList = hlDBXActiveTableReaderList as TDBXActiveTableReaderList;
				base.Dispose();
				Disposed_ = true;
			}
		}
	}
}
