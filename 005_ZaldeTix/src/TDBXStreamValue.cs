/*
 * Holds a stream or byte-array parameter value. It uses a streaming path when the value type has
 * flag 128 set or the row uses extended types. In that path a write is kept in one of two readers:
 * a look-ahead reader over a caller's stream or a byte reader over a buffer. SetRowValue hands
 * whichever reader exists to the row. GetStream either pulls a new stream from the row when the
 * generation is stale or converts a pending reader to a memory stream. FLastReadStream remembers
 * the last stream handed out so it can be freed, if owned, before another is read or set, on
 * SetNull, and on Dispose.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXStreamValue : TDBXByteArrayValue
	{
		internal TDBXLookAheadStreamReader FStreamStreamReader;

		internal TDBXByteStreamReader FByteStreamReader;

		internal bool FExtendedType;

		internal int FLastSize;

		internal bool FInstanceOwner;

		internal TStream FLastReadStream;

		internal override void SetRowValue()
		{
			if (FExtendedType)
			{
				if (FStreamStreamReader != null)
				{
					FDbxRow.SetStream(this, FStreamStreamReader);
				}
				else if (FByteStreamReader != null)
				{
					FDbxRow.SetStream(this, FByteStreamReader);
				}
				else
				{
					base.SetRowValue();
				}
			}
			else
			{
				base.SetRowValue();
			}
		}

		/// <summary>
		/// Copies into another row through a temporary reader that owns the stream. If Eos shows
		/// data left after the row's SetStream, the reader goes to SetOverflowBytes and the local
		/// is cleared so the finally block does not free it.
		/// </summary>
		internal override void CopyRowValue(TDBXRow Row)
		{
			if (base.IsNull())
			{
				Row.SetNull(this);
				return;
			}
			TDBXLookAheadStreamReader tDBXLookAheadStreamReader = new TDBXLookAheadStreamReader();
			try
			{
				tDBXLookAheadStreamReader.SetStream(GetStream(false), true);
				Row.SetStream(this, tDBXLookAheadStreamReader);
				if (!tDBXLookAheadStreamReader.Eos())
				{
					SetOverflowBytes(tDBXLookAheadStreamReader);
					if (FOverFlowBytes == null)
					{
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXCommon.pas", 15667);
					}
					tDBXLookAheadStreamReader = null;
				}
			}
			finally
			{
				object obj = tDBXLookAheadStreamReader;
				SysUtils.FreeAndNil(ref obj);
				tDBXLookAheadStreamReader = (obj as TDBXLookAheadStreamReader);
			}
		}

		internal override TDBXStreamReader GetStreamReader()
		{
			TDBXStreamReader Result;
			// Overflow bytes come first, then the stream reader, then the byte reader, which may
			// be null.
			if (FOverFlowBytes != null)
			{
				Result = FOverFlowBytes;
			}
			else if (FStreamStreamReader != null)
			{
				Result = FStreamStreamReader;
			}
			else
			{
				Result = FByteStreamReader;
			}
			return Result;
		}

		/// <summary>
		/// The reader's field is cleared when it points at the same stream, so the reader is not
		/// left holding the freed stream.
		/// </summary>
		internal void FreeLastReadStream()
		{
			if (FInstanceOwner)
			{
				if (FStreamStreamReader != null && object.Equals(FStreamStreamReader.FStream, FLastReadStream))
				{
					FStreamStreamReader.FStream = null;
				}
				object obj = FLastReadStream;
				SysUtils.FreeAndNil(ref obj);
				FLastReadStream = (obj as TStream);
			}
		}

		public TDBXStreamValue(TDBXValueType ValueType)
			: base(ValueType)
		{
			UpdateType();
		}

		internal override void UpdateType()
		{
			// Evaluated at construction and whenever the type is updated; either condition selects
			// the streaming path.
			if ((ValueType.GetFlags() & 128) != 0 || (FDbxRow != null && FDbxRow.UseExtendedTypes()))
			{
				FExtendedType = true;
			}
			else
			{
				FExtendedType = false;
			}
		}

		public override void SetNull()
		{
			base.SetNull();
			FreeLastReadStream();
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeLastReadStream();
				object obj = FStreamStreamReader;
				SysUtils.FreeAndNil(ref obj);
				FStreamStreamReader = (obj as TDBXLookAheadStreamReader);
				obj = FByteStreamReader;
				SysUtils.FreeAndNil(ref obj);
				FByteStreamReader = (obj as TDBXByteStreamReader);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override TStream GetStream(bool AInstanceOwner)
		{
			TStream stream = GetStream();
			// This ownership flag decides whether FreeLastReadStream later frees the returned
			// stream. It is also copied into the reader when the reader wraps that same stream.
			FInstanceOwner = AInstanceOwner;
			if (FStreamStreamReader != null && object.Equals(stream, FStreamStreamReader.FStream))
			{
				FStreamStreamReader.FInstanceOwner = AInstanceOwner;
			}
			return stream;
		}

		public override TStream GetStream()
		{
			TStream tStream;
			// A stale generation means the row supplies both a fresh stream and the null flag.
			if (FDbxRow != null && FGeneration != FDbxRow.Generation)
			{
				tStream = null;
				FDbxRow.GetStream(this, ref tStream, ref FIsNull);
			}
			else if (FSetPending && (int)FIsNull == 0 && FStreamStreamReader != null)
			{
				tStream = FStreamStreamReader.ConvertToMemoryStream();
			}
			else
			{
				tStream = null;
			}
			// The previous stream is freed only when a different one is returned, so repeated
			// reads of the same stream keep it alive.
			if (!object.Equals(FLastReadStream, tStream))
			{
				FreeLastReadStream();
			}
			FLastReadStream = tStream;
			return tStream;
		}

		public override long GetValueSize()
		{
			// In extended mode the size is FByteLength, or -1 when the value is null.
			if (FExtendedType)
			{
				if (IsNull())
				{
					return -1L;
				}
				return FByteLength;
			}
			return base.GetValueSize();
		}

		public override void SetDynamicBytes(long Offset, [In] byte[] Buffer, long BufferOffset, long Count)
		{
			if (FExtendedType)
			{
				FIsNull = (LongBool)0;
				// Both readers are freed before the new byte reader is built, so the buffer
				// becomes the only pending source.
				object obj = FStreamStreamReader;
				SysUtils.FreeAndNil(ref obj);
				FStreamStreamReader = (obj as TDBXLookAheadStreamReader);
				obj = FByteStreamReader;
				SysUtils.FreeAndNil(ref obj);
				FByteStreamReader = (obj as TDBXByteStreamReader);
				FByteStreamReader = new TDBXByteStreamReader(Buffer, (int)BufferOffset, (int)Count);
				FSetPending = true;
				if (FDbxRow != null)
				{
					// Matching the row's generation stops the next GetStream from replacing the
					// pending value with the row's stream.
					FGeneration = FDbxRow.Generation;
					FDbxRow.ValueSet(this);
				}
			}
			else
			{
				base.SetDynamicBytes(Offset, Buffer, BufferOffset, Count);
			}
		}

		public override void SetStream([In] TStream Stream, [In] bool AInstanceOwner)
		{
			// A stream handed out earlier is freed, if owned, before the new one is taken.
			FreeLastReadStream();
			if (Stream == null)
			{
				SetNull();
				return;
			}
			FIsNull = (LongBool)0;
			object obj = FByteStreamReader;
			SysUtils.FreeAndNil(ref obj);
			FByteStreamReader = (obj as TDBXByteStreamReader);
			// The look-ahead reader is reused, and its SetStream frees its old stream only if it
			// owned it.
			if (FStreamStreamReader == null)
			{
				FStreamStreamReader = new TDBXLookAheadStreamReader();
			}
			FStreamStreamReader.SetStream(Stream, AInstanceOwner);
			FSetPending = true;
			if (FDbxRow != null)
			{
				FGeneration = FDbxRow.Generation;
				FDbxRow.ValueSet(this);
			}
		}

		public override void SetValue([In] TDBXValue Value)
		{
			if (Value.IsNull())
			{
				SetNull();
			}
			else
			{
				// The source gives up ownership through GetStream(false), and this value's reader
				// takes ownership with true.
				SetStream(Value.GetStream(false), true);
			}
		}
	}
}
