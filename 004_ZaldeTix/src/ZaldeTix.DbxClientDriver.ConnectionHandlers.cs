/*
 * Reads and writes the connection-level messages of a token-based DBX stream protocol: result-set
 * headers and row batches, parameter lists, and metadata and callback payloads that are parsed as
 * JSON. Every method works on the same reader, writer and row buffer held in the fields, so calls
 * must follow the stream's token order. Each read method consumes one object and skips to its end,
 * so the next read starts aligned. A result set goes out as a header from WriteFirst followed by
 * byte batches from WriteNext, and comes back in through ReadDBXReaderMetaData and ReadValueTypes.
 * The abstract base declares the connection operations that concrete handlers supply and rejects
 * any access to a command handle.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
namespace ZaldeTix
{
	/// <summary>
	/// Base for handlers that talk over a JSON token stream; the reader, writer and row buffer are
	/// given by the caller and are freed on dispose only when AOwnsStreamers is true.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMessageHandlerJSonCommon")]
	public abstract class TDBXJSonConnectionHandler : ZaldeTix.TDBXConnectionHandler
{
	/// <summary>
	/// Token reader shared by every read method here and handed to each row and row buffer this
	/// handler creates.
	/// </summary>
	protected internal ZaldeTix.TDBXJSonStreamReader FDbxStreamReader;
	
	/// <summary>
	/// Token writer shared by every write method and by created rows; its CalcRowBufferSize also
	/// fixes the batch threshold of new row buffers.
	/// </summary>
	protected internal ZaldeTix.TDBXJSonStreamWriter FDbxStreamWriter;
	
	/// <summary>
	/// Row buffer from the constructor; CreateRowBuffer only checks whether it is null or its
	/// Client flag, to set the Client flag of new buffers.
	/// </summary>
	protected internal ZaldeTix.TDBXRowBuffer FDbxRowBuffer;
	
	/// <summary>
	/// When true, ReadParameters passes each newly stored parameter to
	/// TDBXDriverHelp.UpdateParameterType.
	/// </summary>
	protected internal bool FUsesDbxParameters;
	
	/// <summary>
	/// Decides whether Dispose frees the reader, writer and row buffer or leaves them to their
	/// creator.
	/// </summary>
	protected internal bool FOwnsStreamers;
	
	public TDBXJSonConnectionHandler([In] ZaldeTix.TDBXContext ADbxContext, [In] bool AUsesDbxParameters, [In] ZaldeTix.TDBXJSonStreamReader ADbxStreamReader, [In] ZaldeTix.TDBXJSonStreamWriter ADbxStreamWriter, [In] ZaldeTix.TDBXRowBuffer ARowBuffer, [In] bool AOwnsStreamers) : base(ADbxContext)
	{
		this.FDbxStreamReader = ADbxStreamReader;
		this.FDbxStreamWriter = ADbxStreamWriter;
		this.FDbxRowBuffer = ARowBuffer;
		this.FUsesDbxParameters = AUsesDbxParameters;
		this.FOwnsStreamers = AOwnsStreamers;
	}
	
	/// <summary>
	/// The Disposed_ guard makes repeat calls do nothing. Each field is copied into an object local
	/// because FreeAndNil takes an object by ref; casting the cleared local back leaves the field
	/// null, so later code cannot reach a freed streamer.
	/// </summary>
	[TIdentifierAttribute("Destroy")]
	public override void Dispose()
	{
		if (!this.Disposed_)
		{
			if (this.FOwnsStreamers)
			{
				object reader = this.FDbxStreamReader;
				
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref reader);
				
				this.FDbxStreamReader = reader as ZaldeTix.TDBXJSonStreamReader;
				object writer = this.FDbxStreamWriter;
				
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref writer);
				
				this.FDbxStreamWriter = writer as ZaldeTix.TDBXJSonStreamWriter;
				object rowBuffer = this.FDbxRowBuffer;
				
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref rowBuffer);
				
				this.FDbxRowBuffer = rowBuffer as ZaldeTix.TDBXRowBuffer;
			}
			
			base.Dispose();
			this.Disposed_ = true;
		}
	}
	
	/// <summary>
	/// Looks the row up by RowHandle and, on a miss, creates a row bound to CommandHandle and
	/// registers it under that handle, so later calls with the same handle reuse one row.
	/// </summary>
	public ZaldeTix.TDBXActiveTableReaderItem GetActiveTableReaderItem([In] ZaldeTix.TDBXActiveTableReaderList ActiveStreamerRowList, [In] int CommandHandle, [In] int RowHandle)
	{
		var Result = ActiveStreamerRowList.FindStreamerRowItem(RowHandle);
		
		if (Result == null)
		{
			var row = this.CreateJSonRow(CommandHandle, true);
			
			Result = ActiveStreamerRowList.AddDBXStreamerRow(row, RowHandle, true, false);
		}
		return Result;
	}
	
	/// <summary>
	/// Every row gets its own new row buffer tied to CommandHandle, while sharing this handler's
	/// reader and writer.
	/// </summary>
	public ZaldeTix.TDBXJSonRow CreateJSonRow([In] int CommandHandle, [In] bool OwnsRow)
	{
		var Result = new TDBXJSonRow(this.DBXContext, this.FDbxStreamReader, this.FDbxStreamWriter, this.CreateRowBuffer(CommandHandle), OwnsRow);
		
		return Result;
	}
	
	/// <summary>
	/// ReadFirstData runs right after the header is parsed, so the returned reader already holds
	/// the first batch of row data.
	/// </summary>
	public ZaldeTix.TDBXReader ReadDBXReader()
	{
		var reader = this.ReadDBXReaderMetaData();
		reader.ReadFirstData();
		var Result = (ZaldeTix.TDBXReader)reader;
		
		return Result;
	}
	
	/// <summary>
	/// Reads header objects until the token after an object is no longer 13. A Fields object sets
	/// the table handle, cursor flag and optional row count, BCD format and flags flag. A Columns
	/// object builds the row and its column values from the values read so far, so Fields must come
	/// before Columns for them to apply. Defaults when a trailing item is missing: handle -1, row
	/// count 0, BCD format 1, flags false.
	/// </summary>
	public ZaldeTix.TDBXJSonReader ReadDBXReaderMetaData()
	{
		ZaldeTix.TDBXJSonRow row1 = null;
		int tableHandle = -1;
		int rowCount = 0;
		bool fromCursor = false;
		var context = this.DBXContext;
		
		int bcdFormat = 1;
		bool dbxFlags = false;
		TDBXWritableValue[] valueList = null;
		do
		{
			switch(this.FDbxStreamReader.ReadStringCode())
			{
				// Reads the column count and then ReadValueTypes consumes one array per column;
				// the row is created with the current tableHandle and does not own itself.
				case TDBXStringCodes.Columns:
					{
						this.FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
						this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
						var columnCount = this.FDbxStreamReader.ReadInt();
						row1 = this.CreateJSonRow(tableHandle, false);
						row1.BcdFormat = bcdFormat;
						valueList = this.ReadValueTypes(context, row1, columnCount, dbxFlags);
					}
					break;
				// The fields array is table handle, cursor flag, row count, BCD format, flags
				// flag, in the order WriteFirst writes them. Each later item is read only if a
				// value separator precedes it, so shorter arrays keep the defaults.
				case TDBXStringCodes.Fields:
					{
						this.FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
						this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
						tableHandle = this.FDbxStreamReader.ReadInt();
						this.FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
						fromCursor = this.FDbxStreamReader.ReadBoolean();
						if (this.FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken)
						{
							rowCount = this.FDbxStreamReader.ReadInt();
							if (this.FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken)
							{
								bcdFormat = this.FDbxStreamReader.ReadInt();
								if (this.FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken)
								{
									dbxFlags = this.FDbxStreamReader.ReadBoolean();
								}
							}
						}
					}
					break;
			}
			// Skips whatever remains of the current object, including codes not matched above, so
			// the loop test sees the token after it.
			this.FDbxStreamReader.SkipToEndOfObject();
		}
		while (!(this.FDbxStreamReader.Next() != 13));
		this.FDbxStreamReader.SkipToEndOfObject();
		// The row count read from Fields is stored as the row's handle, matching WriteFirst, which
		// writes the row handle in that slot.
		row1.RowHandle = rowCount;
		var reader = new ZaldeTix.TDBXJSonReader(context, row1, rowCount, tableHandle, valueList, this.FDbxStreamReader, this.FDbxStreamWriter, row1.RowBuffer, fromCursor);
		var Result = (ZaldeTix.TDBXJSonReader)reader;
		
		return Result;
	}
	
	/// <summary>
	/// Consumes a metadata message only to advance the stream; the parsed object is freed at once.
	/// </summary>
	public void HandleMetadataData()
	{
		var result = this.ReadMetadataData();
		result.Free();
	}
	
	/// <summary>
	/// Expects a name separator, then an array of a byte count and that many bytes. A negative
	/// count gives an empty array. The bytes are parsed as JSON after the object is skipped.
	/// </summary>
	public TJSONObject ReadMetadataData()
	{
		TJSONObject Result = null;
		
		this.FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
		this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
		var result = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
		byte[] bytes = new byte[result < 0 ? 0 : result];
		this.FDbxStreamReader.ReadDataBytes(bytes, 0, result);
		this.FDbxStreamReader.SkipToEndOfObject();
		try
		{
			// Parse exceptions are swallowed so that both a parse failure and a value that is not
			// an object end in the same TDBXError below.
			Result = TJSONObject.ParseJSONValue(bytes, 0, true) as TJSONObject;
		}
		catch (Exception)
		{
		}
		if (Result == null)
		{
			throw new TDBXError(29, Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SMetadataParseError"));
		}
		return Result;
	}
	
	/// <summary>
	/// A callback message is an object whose first member is named by a string code; only the Error
	/// and Data codes are accepted, and any other code raises TDBXError 32.
	/// </summary>
	public TJSONValue ReadCallbackData()
	{
		TJSONValue Result = null;
		this.FDbxStreamReader.Next(TDBXTokens.ObjectStartToken);
		this.FDbxStreamReader.Next(TDBXTokens.StringStartToken);
		switch(this.FDbxStreamReader.ReadStringCode())
		{
			case TDBXStringCodes.Error:
				// For Error, ReadErrorBody handles the body first, then the method goes on to read
				// the byte array as it does for Data.
				this.FDbxStreamReader.ReadErrorBody();
				break;
			case TDBXStringCodes.Data:
				break;
			default:
				throw new TDBXError(32, Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SInvalidCallbackMessageFormat"));
				
		}
		this.FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
		this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
		var ByteCount = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.Next(TDBXTokens.ValueSeparatorToken);
		byte[] Bytes = new byte[ByteCount < 0 ? 0 : ByteCount];
		this.FDbxStreamReader.ReadDataBytes(Bytes, 0, ByteCount);
		this.FDbxStreamReader.SkipToEndOfObject();
		// Any JSON value is accepted here, unlike ReadMetadataData, which requires an object; only
		// a null result is rejected.
		Result = TJSONObject.ParseJSONValue(Bytes, 0, true);
		if (Result == null)
		{
			throw new TDBXError(32, Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SCallbackArgParseError"));
		}
		return Result;
	}
	
	/// <summary>
	/// Writes a table object with a fields array and then a columns array, in the layout
	/// ReadDBXReaderMetaData reads. NeedsNext is cleared so the first WriteNext copies the current
	/// row without advancing the reader first.
	/// </summary>
	public void WriteFirst([In] int CommandHandle, [In] int RowHandle, [In] ZaldeTix.TDBXJSonRow DbxRow, [In] ZaldeTix.TDBXReader Value, [In] int BcdFormat)
	{
		var valueList = Value;
		var columnCount = valueList.ColumnCount;
		DbxRow.NeedsNext = false;
		this.FDbxStreamWriter.WriteTableObjectStart();
		this.FDbxStreamWriter.WriteFieldsObjectStart();
		this.FDbxStreamWriter.WriteInt(CommandHandle);
		this.FDbxStreamWriter.WriteValueSeparator();
		this.FDbxStreamWriter.WriteBoolean(valueList.Updateable);
		this.FDbxStreamWriter.WriteValueSeparator();
		this.FDbxStreamWriter.WriteInt(RowHandle);
		this.FDbxStreamWriter.WriteValueSeparator();
		this.FDbxStreamWriter.WriteInt(BcdFormat);
		this.FDbxStreamWriter.WriteValueSeparator();
		// The flags flag is always written as true, so a reader on the other side takes each
		// column's flags as sent instead of remapping them.
		this.FDbxStreamWriter.WriteBoolean(true);
		this.FDbxStreamWriter.WriteArrayEnd();
		this.FDbxStreamWriter.WriteObjectEnd();
		this.FDbxStreamWriter.WriteValueSeparator();
		this.FDbxStreamWriter.WriteColumnsObjectStart();
		// The column count leads the columns array; with zero columns only the count is written
		// before the closing tokens.
		this.FDbxStreamWriter.WriteInt(columnCount);
		if (columnCount > 0)
		{
			this.FDbxStreamWriter.WriteValueSeparator();
			var Index = 0;
			
			do
			{
				// Each column array is name, data type, subtype, precision, scale, size, flags,
				// direction, the order ReadValueTypes reads; separators go only between arrays.
				var valueType = ((TDBXValueList)valueList)[Index];
				this.FDbxStreamWriter.WriteArrayStart();
				this.FDbxStreamWriter.WriteString(valueType.Name);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt(valueType.DataType);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt(valueType.SubType);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteLong(valueType.Precision);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt(valueType.Scale);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt((int)(valueType.Size));
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt(valueType.ValueTypeFlags);
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteInt(valueType.ParameterDirection);
				this.FDbxStreamWriter.WriteArrayEnd();
				Index++;
				
				if (Index < columnCount)
				{
					this.FDbxStreamWriter.WriteValueSeparator();
				}
				else
				{
					break;
				}
			}
			while(true);
		}
		this.FDbxStreamWriter.WriteArrayEnd();
		this.FDbxStreamWriter.WriteObjectEnd();
		this.FDbxStreamWriter.WriteArrayEnd();
		this.FDbxStreamWriter.WriteObjectEnd();
	}
	
	/// <summary>
	/// Sends one data batch and returns true once the reader is exhausted. On the first call the
	/// reader is advanced here; if it has no rows, a data object with count 0 is written and true
	/// is returned.
	/// </summary>
	public bool WriteNext([In] int CommandHandle, [In] ZaldeTix.TDBXJSonRow DbxStreamerRow, [In] ZaldeTix.TDBXReader Value, [In] bool FirstRows)
	{
		bool Result;
		int Index;
		int Size;
		
		bool smore = true;
		var valueList = Value;
		var rowBuffer = DbxStreamerRow.RowBuffer;
		
		var bufferSize = rowBuffer.MinBufferSize;
		if (FirstRows && !valueList.Next())
		{
			this.FDbxStreamWriter.WriteDataObjectStart();
			this.FDbxStreamWriter.WriteInt(0);
			this.FDbxStreamWriter.WriteArrayEnd();
			this.FDbxStreamWriter.WriteObjectEnd();
			Result = true;
		}
		else
		{
			// Flushes the writer first if fewer than 128 bytes of its buffer remain, before a
			// batch is built.
			this.FlushStreamWriterIfNeeded();
			rowBuffer.Post();
			// Set when the previous batch stopped with the buffer full after copying a row; that
			// row is already sent, so the reader must move past it before copying again.
			if (DbxStreamerRow.NeedsNext)
			{
				DbxStreamerRow.NeedsNext = false;
				smore = valueList.Next();
			}
			var columnCount = valueList.ColumnCount;
			try
			{
				// Copies whole rows while rows remain and the buffer is below MinBufferSize. A row
				// is never split: the check happens only between rows, so a batch can pass the
				// threshold by the size of its last row.
				while (smore && rowBuffer.offset < bufferSize)
				{
					Index = 0;
					Size = columnCount - 1;
					if (Size >= Index)
					{
						Size++;
						do
						{
							TDBXDriverHelp.CopyRowValue(valueList[Index], DbxStreamerRow);
							Index++;
						}
						while (Index != Size);
					}
					
					
					if (rowBuffer.offset < bufferSize)
					{
						smore = valueList.Next();
					}
					else
					{
						// The buffer is full, so the reader is not advanced; smore stays true and
						// the next call advances it first.
						DbxStreamerRow.NeedsNext = true;
					}
				}
			}
			catch (Exception e)
			{
				// The partly filled buffer is cancelled before the error is wrapped as TDBXError
				// 30 with the original message and inner exception.
				rowBuffer.Cancel();
				throw new TDBXError(30, e.Message, e);
			}
			
			if (this.FDbxStreamWriter != null)
			{
				var DataBufferSize = rowBuffer.offset;
				this.FDbxStreamWriter.WriteDataObjectStart();
				// The sign of the byte count tells the receiver whether more batches follow: 500
				// bytes with rows left are sent as 500, and a final 500 bytes as -500.
				if (smore)
				{
					this.FDbxStreamWriter.WriteInt(DataBufferSize);
				}
				else
				{
					this.FDbxStreamWriter.WriteInt(-DataBufferSize);
				}
				
				this.FDbxStreamWriter.WriteValueSeparator();
				this.FDbxStreamWriter.WriteDataBytes(rowBuffer.buf, 0, rowBuffer.offset);
				rowBuffer.Post();
				this.FDbxStreamWriter.WriteArrayEnd();
				this.FDbxStreamWriter.WriteObjectEnd();
			}
			
			Result = !smore;
		}
		return Result;
	}
	
	/// <summary>
	/// Sends the header and the first batch for a registered reader and records in ReaderEos
	/// whether that batch already reached the end.
	/// </summary>
	public void WriteDBXReader([In] int CommandHandle, [In] ZaldeTix.TDBXActiveTableReaderItem Item)
	{
		var DbxRow = (ZaldeTix.TDBXJSonRow)(Item.StreamerRow as ZaldeTix.TDBXJSonRow);
		this.WriteFirst(CommandHandle, DbxRow.RowHandle, DbxRow, Item.Reader, DbxRow.BcdFormat);
		Item.ReaderEos = this.WriteNext(CommandHandle, DbxRow, Item.Reader, true);
	}
	
	/// <summary>
	/// Reads one parameter array: data type, subtype, direction, precision, scale, name, child
	/// position, size, then optional flags and a literal value. WriteParameter writes the same
	/// order.
	/// </summary>
	public ZaldeTix.TDBXParameter ReadParameter()
	{
		var Param = new TDBXParameter(this.DBXContext);
		this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
		Param.DataType = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.NextValueSeparator();
		Param.SubType = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.NextValueSeparator();
		Param.ParameterDirection = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.NextValueSeparator();
		Param.Precision = this.FDbxStreamReader.ReadLong();
		this.FDbxStreamReader.NextValueSeparator();
		Param.Scale = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.NextValueSeparator();
		Param.Name = this.FDbxStreamReader.ReadString();
		this.FDbxStreamReader.NextValueSeparator();
		Param.ChildPosition = this.FDbxStreamReader.ReadInt();
		this.FDbxStreamReader.NextValueSeparator();
		Param.Size = this.FDbxStreamReader.ReadInt();
		// A zero size for data types 1 and 26 with direction from 2 up to 4 falls back to a
		// nonzero precision; for example precision 40 and size 0 give size 40.
		if (Param.Size == 0)
		{
			switch(Param.DataType)
			{
				case 1:
				case 26:
					if ((Param.ParameterDirection >= 2) && (Param.ParameterDirection < 5))
					{
						if (Param.Precision != 0)
						{
							Param.Size = Param.Precision;
						}
					}
					break;
			}
		}
		// Flags are present only if another item follows the size; a literal value is read only
		// when the flags just read mark the parameter as literal.
		if (this.FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken)
		{
			Param.ValueTypeFlags = this.FDbxStreamReader.ReadInt();
			if (Param.Literal)
			{
				this.FDbxStreamReader.NextValueSeparator();
				Param.Value.SetWideString(this.FDbxStreamReader.ReadString());
			}
			this.FDbxStreamReader.SkipToEndOfArray();
		}
		// Bit 128 is set on every parameter read here, whether or not flags were sent.
		Param.ValueTypeFlags = Param.ValueTypeFlags | 128;
		var Result = (ZaldeTix.TDBXParameter)Param;
		
		return Result;
	}
	
	/// <summary>
	/// Reads into Parameters, or ExplicitParameters when that is null. An empty list is sized to
	/// the incoming count and filled; a list that already has entries keeps them, and the
	/// parameters read are freed, only to advance the stream.
	/// </summary>
	public void ReadParameters([In] ZaldeTix.TDBXCommandMessage Message)
	{
		var Params = Message.Parameters;
		if (Params == null)
		{
			Params = Message.ExplicitParameters;
		}
		this.FDbxStreamReader.Next(TDBXTokens.NameSeparatorToken);
		this.FDbxStreamReader.Next(TDBXTokens.ArrayStartToken);
		try
		{
			int Index, Count;
			var len = this.FDbxStreamReader.ReadInt();
			if (len > 0)
			{
				int initialCount;
				initialCount = Params.Count;
				if (initialCount == 0)
				{
					Params.Count = len;
				}
				if (this.FDbxStreamReader.Next() == TDBXTokens.ValueSeparatorToken)
				{
					Index = 0;
					Count = len - 1;
					if (Count >= Index)
					{
						Count++;
						do
						{
							if (Index != 0)
							{
								this.FDbxStreamReader.NextValueSeparator();
							}
							// Parameters after the first are preceded by a value separator; the
							// separator after the count was already consumed above.
							var p = this.ReadParameter();
							if (initialCount == 0)
							{
								Params.SetParameter(Index, p);
								if (this.FUsesDbxParameters)
								{
									TDBXDriverHelp.UpdateParameterType(TDBXDriverHelp.MetaTDBXDriverHelp.Instance, p);
								}
							}
							else
							{
								p.Free();
							}
							Index++;
						}
						while (Index != Count);
					}
				}
				// ParameterTypeChanged is cleared only when the list was filled from the stream.
				if (initialCount == 0)
				{
					Message.ParameterTypeChanged = false;
				}
			}
		}
		finally
		{
			// Runs even when a read fails, so the stream is left at the end of the parameters
			// object.
			this.FDbxStreamReader.SkipToEndOfObject();
		}
	}
	
	/// <summary>
	/// Writes nothing when there are no parameters. SomethingWritten adds a separator from the
	/// member written before it. WriteParameter writes its own leading separator after the count.
	/// </summary>
	public void WriteParameters([In] ZaldeTix.TDBXCommandMessage Message, [In] bool SomethingWritten)
	{
		var list = Message.Parameters;
		var ParamCount = list.Count;
		if (ParamCount > 0)
		{
			if (SomethingWritten)
			{
				this.FDbxStreamWriter.WriteValueSeparator();
			}
			this.FDbxStreamWriter.WriteParametersObjectStart(ParamCount);
			// When the first entry is null, only the count header and closing tokens are written.
			if (list[0] != null)
			{
				var Index = 0;
				var Count = ParamCount - 1;
				if (Count >= Index)
				{
					Count++;
					do
					{
						this.WriteParameter(list[Index]);
						Index++;
					}
					while (Index != Count);
				}
			}
			this.FDbxStreamWriter.WriteArrayEnd();
			this.FDbxStreamWriter.WriteObjectEnd();
			// The message's types are marked as sent once the parameter list is written.
			Message.ParameterTypeChanged = false;
		}
	}
	
	/// <summary>
	/// Flush is optional so that a caller can write several items before sending them together.
	/// </summary>
	public void WriteCallbackData([In] TJSONValue Data, [In] bool Flush)
	{
		this.FDbxStreamWriter.WriteCallback(Data);
		if (Flush)
		{
			this.FDbxStreamWriter.Flush();
		}
	}
	
	public void WriteMetadataData([In] TJSONObject Data, [In] bool Flush)
	{
		this.FDbxStreamWriter.WriteMetadata(Data);
		if (Flush)
		{
			this.FDbxStreamWriter.Flush();
		}
	}
	
	/// <summary>
	/// True only for a list of exactly one parameter that is a return value of table type.
	/// </summary>
	protected internal bool IsNoDBXReaderParameterReturn([In] ZaldeTix.TDBXParameterList Parameters)
	{
		bool Result;
		if (Parameters.Count == 1)
		{
			var p = Parameters[0];
			if (p.ParameterDirection == (int)(TDBXParameterDirections.ReturnParameter))
			{
				if (p.DataType == (int)(TDBXDataTypes.TableType))
				{
					Result = true;
					return Result;
				}
			}
		}
		Result = false;
		return Result;
	}
	
	/// <summary>
	/// True for a table-type out, in-out or return parameter whose value is not null; every other
	/// direction or type gives false.
	/// </summary>
	protected internal bool IsOutputDBXReader([In] ZaldeTix.TDBXParameter Parameter)
	{
		bool Result;
		if (Parameter.DataType == (int)(TDBXDataTypes.TableType))
		{
			var type = Parameter.ParameterDirection;
			switch(type)
			{
				case (int)(TDBXParameterDirections.OutParameter):
				case (int)(TDBXParameterDirections.InOutParameter):
				case (int)(TDBXParameterDirections.ReturnParameter):
					Result = !Parameter.Value.IsNull();
					return Result;
			}
		}
		Result = false;
		return Result;
	}
	
	/// <summary>
	/// Reports a lost connection if either the reader or the writer has seen one.
	/// </summary>
	protected internal bool IsConnectionLost()
	{
		return (FDbxStreamReader.ConnectionLost || FDbxStreamWriter.ConnectionLost);
	}
	
	
	/// <summary>
	/// DoNotFree is set only just before the return, so the finally block frees the new buffer
	/// whenever any step above it throws.
	/// </summary>
	internal ZaldeTix.TDBXRowBuffer CreateRowBuffer([In] int CommandHandle)
	{
		ZaldeTix.TDBXRowBuffer Result;
		bool DoNotFree;
		var tmpCommandHandle = new int[1];
		DoNotFree = false;
		Result = new TDBXRowBuffer();
		try
		{
			Result.DbxStreamReader = this.FDbxStreamReader;
			Result.DbxStreamWriter = this.FDbxStreamWriter;
			var tmpCommandHandleBase = tmpCommandHandle;
			{
				var TempArray = new int[1];
				{
					int count;
					if ((count = tmpCommandHandleBase.Length) > 1)
					{
					count = 1;
					}
					if (count > 0)
					{
					Array.Copy(tmpCommandHandleBase, TempArray, count);
					}
				}
				tmpCommandHandle = TempArray;
			}
			tmpCommandHandle[0] = CommandHandle;
			Result.CommandHandle = tmpCommandHandle;
			// New buffers are marked as client unless this handler holds a row buffer whose Client
			// flag is false.
			if (this.FDbxRowBuffer == null || this.FDbxRowBuffer.Client)
			{
				Result.Client = true;
			}
			else
			{
				Result.Client = false;
			}
			// This size is the fill threshold WriteNext uses to end a batch.
			Result.MinBufferSize = this.FDbxStreamWriter.CalcRowBufferSize();
			DoNotFree = true;
			return Result;
		}
		finally
		{
			if (!DoNotFree)
			{
				Result.Free();
			}
		}
		
	}
	
	/// <summary>
	/// Reads ColumnCount column arrays and creates one value per column bound to Row; a count below
	/// 1 returns null without reading. Each array is preceded by a value separator, the one after
	/// the count or after the previous array.
	/// </summary>
	internal TDBXWritableValue[] ReadValueTypes([In] TDBXContext Context, [In] ZaldeTix.TDBXRow Row, [In] int ColumnCount, [In] bool UseDbxFlags)
	{
		TDBXWritableValue[] Result;
		var Reader = this.FDbxStreamReader;
		ZaldeTix.TDBXValueType valueType;
		int Ordinal;
		int size;
		int NewFlags;
		int ScaleOrFlags;
		int DataType;
		int SubType;
		TDBXWritableValue[] valueList = default(TDBXWritableValue[]);
		if (ColumnCount < 1)
		{
			Result = null;
			return Result;
		}
		valueList = new TDBXWritableValue[ColumnCount];
		{
			size = ColumnCount - 1;
			Ordinal = 0;
			if (size >= Ordinal)
			{
				size++;
				do
				{
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					Reader.Next(TDBXTokens.ArrayStartToken);
					valueType = new TDBXValueType(Context);
					valueType.Ordinal = Ordinal;
					valueType.Name = Reader.ReadString();
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					DataType = Reader.ReadInt();
					valueType.DataType = DataType;
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					SubType = Reader.ReadInt();
					valueType.SubType = SubType;
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					valueType.Precision = Reader.ReadInt();
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					valueType.Scale = Reader.ReadInt();
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					valueType.Size = Reader.ReadInt();
					Reader.Next(TDBXTokens.ValueSeparatorToken);
					ScaleOrFlags = Reader.ReadInt();
					// With the flags flag set the wire flags are kept as sent; otherwise each set
					// wire bit maps to another bit, always with 128. For example wire value 9
					// (bits 1 and 8) becomes 128|2|1 = 131.
					if (UseDbxFlags)
					{
						valueType.ValueTypeFlags = ScaleOrFlags;
					}
					else
					{
						NewFlags = 128;
						if ((ScaleOrFlags & 1) != 0)
						{
							NewFlags |= 2;
						}
						if ((ScaleOrFlags & 2) != 0)
						{
							NewFlags |= 4;
						}
						if ((ScaleOrFlags & 8) != 0)
						{
							NewFlags |= 1;
						}
						if ((ScaleOrFlags & 64) != 0)
						{
							NewFlags |= 8;
						}
						valueType.ValueTypeFlags = NewFlags;
					}
					// Direction is optional; when present, any further items up to the array end
					// are skipped.
					if (Reader.Next() != TDBXTokens.ArrayEndToken)
					{
						valueType.ParameterDirection = Reader.ReadInt();
						Reader.SkipToEndOfArray();
					}
					valueList[Ordinal] = ZaldeTix.TDBXValue.CreateValue(Context, valueType, Row, true);
					Ordinal++;
				}
				while (Ordinal != size);
			}
			
		}
		
		Result = valueList;
		return Result;
	}
	
	/// <summary>
	/// Flushes when fewer than 128 bytes of the writer's buffer remain; with a 1024-byte buffer at
	/// position 900, 124 remain and it flushes. A null buffer counts as length 0.
	/// </summary>
	internal void FlushStreamWriterIfNeeded()
	{
		int position;
		var Buffer = this.FDbxStreamWriter.Buffer;
		
		position = this.FDbxStreamWriter.BufferPosition;
		
		if (((Buffer != null ? Buffer.Length : 0) - position) < 128)
		{
			this.FDbxStreamWriter.Flush();
		}
	}
	
	/// <summary>
	/// Starts with its own value separator, so each parameter follows the count or the previous
	/// parameter. The literal value is added only for literal parameters.
	/// </summary>
	internal void WriteParameter([In] ZaldeTix.TDBXParameter Parameter)
	{
		var stream = this.FDbxStreamWriter;
		stream.WriteValueSeparator();
		stream.WriteArrayStart();
		stream.WriteInt(Parameter.DataType);
		stream.WriteValueSeparator();
		stream.WriteInt(Parameter.SubType);
		stream.WriteValueSeparator();
		stream.WriteInt(Parameter.ParameterDirection);
		stream.WriteValueSeparator();
		stream.WriteLong(Parameter.Precision);
		stream.WriteValueSeparator();
		stream.WriteInt(Parameter.Scale);
		stream.WriteValueSeparator();
		stream.WriteString(Parameter.Name);
		stream.WriteValueSeparator();
		stream.WriteInt(Parameter.ChildPosition);
		stream.WriteValueSeparator();
		stream.WriteInt((int)(Parameter.Size));
		stream.WriteValueSeparator();
		stream.WriteInt(Parameter.ValueTypeFlags);
		if (Parameter.Literal)
		{
			stream.WriteValueSeparator();
			stream.WriteString(Parameter.Value.GetWideString());
		}
		stream.WriteArrayEnd();
	}
	
	[Browsable(false)]
	public bool ConnectionLost
	{
		get
		{
			return this.IsConnectionLost();
		}
		
	}
	
	/// <summary>
	/// Runs the class constructor of the named unit type before this class is first used.
	/// </summary>
	static TDBXJSonConnectionHandler()
	{
		RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMessageHandlerJSonCommon).TypeHandle);
	}
	
}

/// <summary>
/// Declares the connection-level operations that a concrete handler implements; as a command
/// handler it has no command handle of its own.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMessageHandlerCommon")]
public abstract class TDBXConnectionHandler : ZaldeTix.TDBXCommandHandler
{
	public abstract void DbxConnect([In] ZaldeTix.TDBXConnectMessage Message);
	
	public abstract void DbxDisconnect([In] ZaldeTix.TDBXDisconnectMessage Message);
	
	public abstract void DbxTxBegin([In] ZaldeTix.TDBXTxBeginMessage Message);
	
	public abstract void DbxTxEnd([In] ZaldeTix.TDBXTxEndMessage Message);
	
	public abstract void DbxVendorProperty([In] ZaldeTix.TDBXVendorPropertyMessage Message);
	
	public abstract void DbxOpen([In] ZaldeTix.TDBXOpenMessage Message);
	
	public abstract ZaldeTix.TDBXCommandHandler AcquireCommandHandler([In] ZaldeTix.TDBXCommandMessage Message);
	
	/// <summary>
	/// A connection handler has no command handle, so reading or setting one always raises
	/// TDBXError 30.
	/// </summary>
	protected internal override int GetCommandHandle()
	{
		throw InvalidOperationError();
	}
	
	protected internal override void SetCommandHandle([In] int Handle)
	{
		throw InvalidOperationError();
		
	}
	
	public abstract bool DbxBeforeRequest();
	
	/// <summary>
	/// Builds TDBXError 30 with an empty message, shared by both handle accessors.
	/// </summary>
	internal TDBXError InvalidOperationError()
	{
		return new TDBXError(30, "");
	}
	
	[Browsable(false)]
	public string ProductName
	{
		get
		{
			return this.GetProductName();
		}
		
	}
	
	protected internal abstract string GetProductName();
	
	public TDBXConnectionHandler([In] ZaldeTix.TDBXContext ADbxContext) : base(ADbxContext)
	{
		
	}
	
	/// <summary>
	/// Runs the class constructor of the named unit type before this class is first used.
	/// </summary>
	static TDBXConnectionHandler()
	{
		RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXMessageHandlerCommon).TypeHandle);
	}
}

}
