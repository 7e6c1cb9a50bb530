using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// TDBXJSonClientInputConnectionHandler is a JSon based implementation of 
	/// the TDBXInputConnectionHandler abstract class. It is used by the 
	/// TDBXClientDriver and passes JSon style messages from the client to the
	/// server (input).
	/// </summary>
	[TUnitName("ZaldeTix.DBXMessageHandlerJSonClient")]
	public class TDBXJSonClientInputConnectionHandler : TDBXJSonConnectionHandler  /* ZaldeTix.TDBXJSonConnectionHandler */
	{
		/// <summary>
		/// Creates an instance of the TDBXJSonClientInputConnectionHandler class. 
		/// This class does not maintain the State of the DBX connection, because
		/// it assumes that the message are coming from a location that keeps
		/// the DBX connection open.
		/// </summary>
		/// <param name="ADbxContext">The DBX context to use for the connection</param>
		/// <param name="ADbxStreamReader">The JSon reader used to read messages from the client</param>
		/// <param name="ADbxStreamWriter">The JSon reader used to write messages to the client</param>
		/// <param name="ARowBuffer">Row buffer used to read/write rows</param>
		public TDBXJSonClientInputConnectionHandler([In] TDBXContext ADbxContext, [In] TDBXJSonStreamReader ADbxStreamReader, [In] TDBXJSonStreamWriter ADbxStreamWriter, [In] TDBXRowBuffer ARowBuffer)
			: base(ADbxContext, true, ADbxStreamReader, ADbxStreamWriter, ARowBuffer, false)
		{
		}

		/// <summary>
		/// Returns the command handler acquired by this connection
		/// </summary>
		/// <param name="Message">The DBXMessage used to acquire the command handler</param>
		public override TDBXCommandHandler AcquireCommandHandler(TDBXCommandMessage Message)
		{
			TDBXCommandHandler tdbxCommandHandlerRet = default(TDBXCommandHandler);
			return tdbxCommandHandlerRet;
		}

		/// <summary>
		/// Returns the value FALSE since in the client the client already
		/// had the Message sent above the net (the server did that)
		/// </summary>
		/// <returns>Always false</returns>
		public override bool DbxBeforeRequest()
		{
			bool booleanRet = default(bool);
			return booleanRet;
		}

		/// <summary>
		/// Response to the DBXConnectMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the connect command</param>
		public override void DbxConnect(TDBXConnectMessage Message)
		{
		}
		/// <summary>
		/// Response to the DBXDisconnectMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the close command</param>
		public override void DbxDisconnect(TDBXDisconnectMessage Message)
		{
		}

		/// <summary>
		/// Response to the DBXOpenMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the open command</param>
		public override void DbxOpen(TDBXOpenMessage Message)
		{
		}

		/// <summary>
		/// Response to the DBXTxBeginMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the begin transaction command</param>
		public override void DbxTxBegin(TDBXTxBeginMessage Message)
		{
			Message.TransactionHandle = FDbxStreamReader.ReadIntResultObject();
		}

		/// <summary>
		/// Response to the DBXTxEndMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the commit or rollback command</param>
		public override void DbxTxEnd(TDBXTxEndMessage Message)
		{
			FDbxStreamReader.NextResultObjectStart();
			FDbxStreamReader.SkipToEndOfObject();
		}
		/// <summary>
		/// Response to the DBXVendorPropertyMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the vendor property command</param>
		public override void DbxVendorProperty(TDBXVendorPropertyMessage Message)
		{
		}
		/// <summary>
		/// Response to the DBXCommandCloseMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the close command</param>
		public override void DbxCommandClose(TDBXCommandCloseMessage Message)  /* System.Void; */
		{
		}
		/// <summary>
		/// Response to DBXErrorMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the error command</param>
		public override void DbxErrorMessage(TDBXErrorMessage Message)
		{
		}

		/// <summary>
		/// Response to DBXExecuteMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the execute query or update command</param>
		public override void DbxExecute(TDBXExecuteMessage Message)
		{
			int code = default(int);
			int ordinal = default(int);
			TDBXParameterList parameters = default(TDBXParameterList);
			int lastReaderOrdinal = default(int);
			int parameterOrdinal = default(int);
			TDBXParameter parameter = default(TDBXParameter);
			TDBXJSonRow jSONRow = default(TDBXJSonRow);
			TDBXRowBuffer rowBuffer = default(TDBXRowBuffer);
			bool hasLongReader = false;

			parameters = Message.Parameters;
			Message.IsolationLevel = -1;
			// -1 marks "not reported"; both values stay at -1 unless the reply carries the
			// matching result object, and Execute only applies an isolation level above -1.
			Message.RowsAffected = -1;

			// Side requests (blob, row block, callback, metadata, error) can arrive before the
			// result; each is served in turn until a reply whose code is 2 ends the loop.
			do
			{
				FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
				FDbxStreamReader.Next(TDBXTokens.StringStartToken);
				code = FDbxStreamReader.ReadStringCode();
				switch (code)
				{
					case TDBXStringCodes.MoreBlob:
						HandleParameterMoreBlobRequest(parameters);
						break;
					case TDBXStringCodes.Next:
						HandleParameterNextRequest(Message);
						break;
					case TDBXStringCodes.Error:
						FDbxStreamReader.ReadErrorBody();
						break;
					case TDBXStringCodes.Callback:
						HandleCallbackRequest(parameters);
						break;
					case TDBXStringCodes.Metadata:
						HandleMetadataData();
						break;
				}
			}
			while (FDbxStreamReader.StringCode != TDBXStringCodes.Result);
			FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			TDBXReader tdbxReader = default(TDBXReader);
			tdbxReader = null;
			parameterOrdinal = -1;
			lastReaderOrdinal = -1;
			// Without a result object the rest of the reply is skipped and ReturnReader stays
			// null.
			if (FDbxStreamReader.Next() == TDBXTokens.ObjectStartToken)
			{
				try
				{
					// The opening token of the first entry was already consumed by the Next() test
					// above, so only later entries read it here.
					bool firstEntry = true;
					do
					{
						if (firstEntry == true)
						{
							firstEntry = false;
						}
						else
						{
							FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
						}
						FDbxStreamReader.Next(TDBXTokens.StringStartToken);
						code = FDbxStreamReader.ReadStringCode();
						switch (code)
						{
							case TDBXStringCodes.Handle:
								FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
								FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
								Message.CommandHandle = FDbxStreamReader.ReadInt();
								FDbxStreamReader.SkipToEndOfObject();
								break;
							case TDBXStringCodes.Session:
								FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
								FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
								FDbxStreamReader.ReadBoolean();
								FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
								Message.IsolationLevel = FDbxStreamReader.ReadInt();
								FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
								FDbxStreamReader.ReadString();
								FDbxStreamReader.SkipToEndOfObject();
								break;
							case TDBXStringCodes.Table:
								FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
								FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
								// With no parameter row or no parameters, a reader result is the
								// command's own return reader rather than a table parameter.
								if ((parameters == null) || (Message.Row == null) || (parameters.Count < 1))
								{
									tdbxReader = ReadDBXReaderMetaData();
								}
								else
								{
									// A new row generation is started only once, before the first
									// table-valued parameter of this reply is filled.
									if (lastReaderOrdinal < 0)
									{
										((TDBXRow)Message.Row).NewRowGeneration();
									}
									lastReaderOrdinal = FindNextReaderOrdinal(parameters, lastReaderOrdinal);
									if (lastReaderOrdinal < 0)
									{
										tdbxReader = ReadDBXReaderMetaData();
									}
									else
									{
										// parameterOrdinal keeps the first reader ordinal so the
										// first data of every reader from there to
										// lastReaderOrdinal can be read after the metadata loop.
										if (parameterOrdinal < 0)
										{
											parameterOrdinal = lastReaderOrdinal;
										}
										parameter = parameters[lastReaderOrdinal];
										parameter.Value.SetDBXReader(((TDBXReader)ReadDBXReaderMetaData()), true);
									}
								}
								break;
							case TDBXStringCodes.Rows:
								FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
								FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
								Message.RowsAffected = FDbxStreamReader.ReadLong();
								FDbxStreamReader.SkipToEndOfObject();
								break;
							case TDBXStringCodes.Parameters:
								ReadParameters(Message);
								break;
							case TDBXStringCodes.Data:
								FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
								FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
								jSONRow = Message.Row as TDBXJSonRow;
								rowBuffer = (jSONRow != null) ? jSONRow.RowBuffer : null;
								if (rowBuffer == null)
								{
									// Without a JSON row buffer, output or non-table return values
									// cannot be taken from this reply; this is recorded and raised
									// as an error once the reply has been fully read.
									for (ordinal = 0; (!(hasLongReader) && (ordinal < parameters.Count)); ordinal += 1)
									{
										parameter = parameters[ordinal];
										switch (parameter.ParameterDirection)
										{
											case (int)TDBXParameterDirections.OutParameter:
												hasLongReader = true;
												break;
											case (int)TDBXParameterDirections.ReturnParameter:
												if (parameter.DataType != TDBXDataTypes.TableType)
												{
													hasLongReader = true;
												}
												break;
										}
									}
								}
								else
								{
									rowBuffer.ReadDataBytes();
								}
								FDbxStreamReader.SkipToEndOfObject();
								break;
							default:
								FDbxStreamReader.SkipToEndOfObject();
								break;
						}
					}while(FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken);

				}
				finally
				{
					// Runs even when a handler throws, so the stream is left after the result
					// object for the next message.
					FDbxStreamReader.SkipToEndOfObject();
				}
				// Readers' first data follows the metadata in the stream, so it can only be read
				// once the whole result object has been consumed.
				if (lastReaderOrdinal > -1)
				{
					for (ordinal = parameterOrdinal; ordinal <= lastReaderOrdinal; ++ordinal)
					{
						parameter = parameters[ordinal];
						if (parameter.DataType == TDBXDataTypes.TableType)
						{
							tdbxReader = parameters[ordinal].Value.GetDBXReader();
							((TDBXJSonReader)tdbxReader).ReadFirstData();
							// Blocks for successive table readers are separated by a value
							// separator, which is not present after the last one.
							if (ordinal != lastReaderOrdinal)
							{
								FDbxStreamReader.NextValueSeparator();
							}
						}
					}
				}
				else
				{
					if (tdbxReader != null)
					{
						((TDBXJSonReader)tdbxReader).ReadFirstData();
					}
				}
			}
			else
			{
				FDbxStreamReader.SkipToEndOfObject();
			}
			Message.ReturnReader = tdbxReader;
			// Thrown last so the stream is already positioned past the reply and ReturnReader is
			// set.
			if (hasLongReader)
			{
				throw new TDBXError(30, DBXClientResStrs.GetResourceString(DBXClientResStrs.SNeedsPrepare));
			}
		}

		/// <summary>
		/// Response to the DBXMoreBlobMessage
		/// </summary>
		/// <param name="Message">The DBXMessage to support blobs and moreblobs</param>
		public override void DbxMoreBlob(TDBXMoreBlobMessage Message)
		{
		}

		/// <summary>
		/// Response to the DBXNextMessage
		/// </summary>
		/// <param name="Message">The DBXMessage to support moving to the next row</param>
		public override void DbxNext(TDBXNextMessage Message)
		{
		}

		/// <summary>
		/// Response to DBXNextResultMessage
		/// </summary>
		/// <param name="Message">The DBXMessage to finish a command execution and the NextResult</param>
		public override void DbxNextResult(TDBXNextResultMessage Message)
		{
			bool hasReader = default(bool);
			int last = default(int);

			FDbxStreamReader.NextResultObjectStart();
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			hasReader = FDbxStreamReader.ReadBoolean();
			FDbxStreamReader.NextValueSeparator();
			Message.RowsAffected = FDbxStreamReader.ReadLong();
			FDbxStreamReader.NextValueSeparator();
			Message.Updateable = FDbxStreamReader.ReadBoolean();
			FDbxStreamReader.NextValueSeparator();
			last = FDbxStreamReader.ReadInt();
			FDbxStreamReader.SkipToEndOfObject();
			// A trailing reader block is present only when the server reports a reader and last is
			// not negative; otherwise NextResult is cleared.
			if (hasReader && last > -1)
			{
				FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
				FDbxStreamReader.Next(TDBXTokens.StringStartToken);
				FDbxStreamReader.ReadStringCode();
				FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
				FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
				Message.NextResult = ReadDBXReader();
			}
			else
			{
				Message.NextResult = null;
			}
		}

		/// <summary>
		/// Response to DBXPrepareMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the prepare statement command</param>
		public override void DbxPrepare(TDBXPrepareMessage Message)
		{
			int code = default(int);

			// Command handle, parameter metadata and the entry handled by code 18 may arrive in
			// any order; code 18's values are read only to advance the stream.
			FDbxStreamReader.NextResultObjectStart();
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			try
			{
				do
				{
					FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
					FDbxStreamReader.Next(TDBXTokens.StringStartToken);
					code = FDbxStreamReader.ReadStringCode();
					switch (code)
					{
						case TDBXStringCodes.Fields:
							FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
							FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
							FDbxStreamReader.ReadInt();
							FDbxStreamReader.NextValueSeparator();
							FDbxStreamReader.ReadBoolean();
							FDbxStreamReader.SkipToEndOfObject();
							break;
						case TDBXStringCodes.Handle:
							FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
							FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
							Message.CommandHandle = FDbxStreamReader.ReadInt();
							FDbxStreamReader.SkipToEndOfObject();
							break;
						case TDBXStringCodes.Parameters:
							ReadParameters(Message);
							break;
					}
				}
				while (FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken);
			}
			finally
			{
				FDbxStreamReader.SkipToEndOfObject();
			}
		}

		/// <summary>
		/// Response to DBXReaderCloseMessage
		/// </summary>
		/// <param name="Message">The DBXMessage sent by the Reader's close command</param>
		public override void DbxReaderClose(TDBXReaderCloseMessage Message)
		{
		}
		protected internal override string GetProductName()  /* System.String; */
		{
			string stringRet = default(string);
			return stringRet;
		}

		/// <summary>
		/// Sends all the data associated with a single additional blob
		/// </summary>
		/// <param name="Parameters">List of parmeters to find blob</param>
		internal void HandleParameterMoreBlobRequest([In] TDBXParameterList Parameters)
		{
			TDBXValue dBXValue = default(TDBXValue);
			int ordinal = default(int);
			int parameterOrdinal = default(int);
			TDBXParameter tdbxParameter = default(TDBXParameter);
			int vectorParameterPosition = default(int);
			// Of the request's fields only the parameter ordinal and the table-parameter position
			// are used; the others are read to keep the stream aligned.
			FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			FDbxStreamReader.ReadInt();
			FDbxStreamReader.NextValueSeparator();
			FDbxStreamReader.ReadInt();
			FDbxStreamReader.NextValueSeparator();
			FDbxStreamReader.ReadLong();
			FDbxStreamReader.NextValueSeparator();
			parameterOrdinal = FDbxStreamReader.ReadInt();
			FDbxStreamReader.NextValueSeparator();
			vectorParameterPosition = FDbxStreamReader.ReadInt();
			FDbxStreamReader.SkipToEndOfObject();
			dBXValue = null;
			// The position counts only table parameters in the In or InOut direction; when it
			// reaches zero the value is taken from that table's current row at parameterOrdinal.
			for (ordinal = 0; ordinal < Parameters.Count; ++ordinal)
			{
				tdbxParameter = Parameters[ordinal];
				if (tdbxParameter.DataType == TDBXDataTypes.TableType)
				{
					TDBXReaderValue readerValue = default(TDBXReaderValue);
					int direction = tdbxParameter.ParameterDirection;
					if ((direction == (int)TDBXParameterDirections.InParameter) || (direction == (int)TDBXParameterDirections.InOutParameter))
					{
						vectorParameterPosition = vectorParameterPosition - 1;
					}
					if (vectorParameterPosition == 0)
					{
						readerValue = (tdbxParameter.Value as TDBXReaderValue);
						dBXValue = readerValue.GetDBXReader()[parameterOrdinal];
						break;
					}
				}
			}
			// A position that matches no table means the blob belongs to a plain parameter at
			// parameterOrdinal.
			if (dBXValue == null)
			{
				dBXValue = Parameters[parameterOrdinal].Value;
			}
			FDbxStreamWriter.WriteDataObject(TDBXDriverHelp.GetStreamReader(dBXValue));
		}

		/// <summary>
		/// Handle a callback request from the server.
		/// 
		/// Parse the message.
		/// Invoke any client callback if registered.
		/// Send response.
		/// </summary>
		internal void HandleCallbackRequest([In] TDBXParameterList Parameters)
		{
			TJSONValue callbackReq = default(TJSONValue);
			TJSONValue callbackResp = default(TJSONValue);
			int dataLength = default(int);
			TDBXParameter param = default(TDBXParameter);
			int parameterOrdinal = default(int);
			byte[] @data = default(byte[]);
			FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			dataLength = FDbxStreamReader.ReadInt();
			FDbxStreamReader.NextValueSeparator();
			// A negative length gives an empty buffer instead of an invalid array size.
			@data = new byte[dataLength < 0 ? 0 : dataLength];
			FDbxStreamReader.ReadDataBytes(@data, 0, dataLength);
			FDbxStreamReader.SkipToEndOfObject();
			// Any failure, including bad JSON or a parameter that is not a callback, is sent back
			// to the server as an RPC error rather than thrown, so the execute loop keeps reading.
			try
			{
				callbackReq = TJSONObject.ParseJSONValue(@data, 0, true);
				if (callbackReq == null)
				{
					throw new TDBXError(32, DBXClientResStrs.GetResourceString(DBXClientResStrs.SCallbackBadInput));
				}
				try
				{
					// The request is an array of the parameter ordinal, the callback id and the
					// argument passed to the callback.
					parameterOrdinal = SysUtils.StrToInt(((callbackReq as TJSONArray).Get(0) as TJSONNumber).Value());
					int callback_id = ((callbackReq as TJSONArray).Get(1) as TJSONNumber).AsInt;
					param = Parameters[parameterOrdinal];
					if ((param == null) || (param.DataType != TDBXDataTypes.CallbackType))
					{
						throw new TDBXError(32, DBXClientResStrs.GetResourceString(DBXClientResStrs.SBadCallbackParameter));
					}
					callbackResp = TDBXDatasnapDriver.InvokeClientCallback(TDBXDatasnapDriver.ak.el, callback_id, param, (callbackReq as TJSONArray).Get(2));
				}
				finally
				{
					callbackReq.Free();
				}
				if (callbackResp == null)
				{
					// A null result is sent as JSON null so the server always receives a response
					// value.
					callbackResp = new TJSONNull();
				}
				try
				{
					FDbxStreamWriter.WriteCallbackResponse(callbackResp);
				}
				finally
				{
					callbackResp.Free();
				}
			}
			catch (Exception e)
			{
				FDbxStreamWriter.WriteRpcError(TDBXPlatform.GetClassName(e), 0, e.Message, null);
			}
			// Flushed on both paths, since the server waits for this reply before going on.
			FDbxStreamWriter.Flush();
		}

		/// <summary>
		/// Handles the server's request for the next block of rows of a
		/// table parameter: finds the active table reader by its ordinal and
		/// writes its next rows.
		/// </summary>
		/// <param name="Message">Execute message holding the active table readers.</param>
		internal void HandleParameterNextRequest([In] TDBXExecuteMessage Message)
		{
			TDBXActiveTableReaderItem targetItem = default(TDBXActiveTableReaderItem);
			int targetOrdinal = default(int);

			FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
			FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
			targetOrdinal = FDbxStreamReader.ReadInt();
			FDbxStreamReader.NextValueSeparator();
			FDbxStreamReader.ReadLong();
			FDbxStreamReader.NextValueSeparator();
			int vectorParameterPosition = 0;
			vectorParameterPosition = FDbxStreamReader.ReadInt();
			FDbxStreamReader.SkipToEndOfObject();

			TDBXActiveTableReaderList activeTableReaderList = Message.ActiveStreamerRowList;

			// The ordinal names a table reader registered in the message's active list; the long
			// that follows is read only to advance.
			targetItem = activeTableReaderList.FindStreamerRowItem(targetOrdinal);

			WriteNext(vectorParameterPosition, targetItem.StreamerRow as TDBXJSonRow, targetItem.Reader, false);

			FDbxStreamWriter.Flush();
		}

		/// <summary>
		/// Returns the ordinal of the next output parameter that holds a reader,
		/// searching after the given ordinal.
		/// </summary>
		/// <param name="Parameters">ParameterList that describe the properties of the executed stored procedure.</param>
		/// <param name="InLastReaderOrdinal">The ordinal of the last reader found, or a negative value.</param>
		/// <returns>Next position in ParameterList where next result set is set.</returns>
		internal int FindNextReaderOrdinal([In] TDBXParameterList Parameters, [In] int InLastReaderOrdinal)
		{
			// With no output readers expected, -1 is returned for every call.
			int length = Parameters.Count;
			int position = InLastReaderOrdinal + 1;
			if (IsNoDBXReaderParameterReturn(Parameters))
			{
				return -1;
			}
			while (position < length)
			{
				if (IsOutputDBXReader(Parameters[position]))
				{
					return position;
				}
				position++;
			}
			// Finding no reader on the first search is allowed and yields the negative input;
			// running out after at least one was found means the server sent more readers than
			// parameters hold.
			if (((InLastReaderOrdinal < 0) && (position == length)))
			{
				return InLastReaderOrdinal;
			}
			throw new TDBXError(30, DBXClientResStrs.GetResourceString(DBXClientResStrs.SNotEnoughReaders));
		}
	}
}
