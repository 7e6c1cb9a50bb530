/*
 * Reads streamed result sets. TDBXClientReader's constructor parses the column descriptions into
 * typed values. DerivedNext then walks rows in a row buffer shared with the stream, and when that
 * buffer is used up and more data remains, it writes a next-buffer request and refills the buffer
 * through ReadData. TDBXClientByteReader is created on first use and decodes fields of the current
 * row from that same buffer into caller byte arrays. TDBXClientWideCharsValue keeps string values
 * as chars, serves them as bytes, and routes ANSI string calls through the wide string.
 */
using System;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using System.Data;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
namespace ZaldeTix
{
	#region Types
	public class TDBXClientReader : TDBXReader
	{
		/// <summary>
		/// ReadData sets this when the byte count it reads is zero or negative, which marks the
		/// current buffer as the final one so DerivedNext stops instead of requesting more.
		/// </summary>
		private bool FReadLastBuffer;
		internal global::ZaldeTix.TDBXReaderByteReader FByteReader;
		/// <summary>
		/// Row counter: -1 before the first DerivedNext, 0 for the first row, then incremented for
		/// each row advanced to. It is sent with each next-buffer request.
		/// </summary>
		internal long FPosition;
		protected internal int FReaderHandle;
		protected internal global::ZaldeTix.Common.TDBXJSonStreamReader FDbxReader;
		protected internal global::ZaldeTix.Common.TDBXJSonStreamWriter FDbxWriter;
		protected internal global::ZaldeTix.Common.TDBXRowBuffer FDbxRowBuffer;
		internal  TDBXClientReader(global::ZaldeTix.TDBXContext DBXContext, int ReaderHandle, global::ZaldeTix.TDBXRow DbxRow, global::ZaldeTix.Common.TDBXJSonStreamReader DbxReader, global::ZaldeTix.Common.TDBXJSonStreamWriter DbxWriter, global::ZaldeTix.Common.TDBXRowBuffer DbxRowBuffer) : base(DBXContext, DbxRow, default(global::ZaldeTix.TDBXByteReader))
		{
			FReaderHandle = ReaderHandle;
			FDbxReader = DbxReader;
			FDbxWriter = DbxWriter;
			FDbxRowBuffer = DbxRowBuffer;
			FPosition = -1;
			int Cnt;
			global::ZaldeTix.TDBXValueType ValueType = default(global::ZaldeTix.TDBXValueType);
			int DataType;
			int SubType;
			int Flags;
			int VTFlags;
			int I, Ln1;
			global::ZaldeTix.TDBXValue[] Values = null;
			int Ln2, Ln3;
			// The column count is read first; a negative count produces an empty column array
			// rather than a failure.
			Cnt = DbxReader.ReadInt();
			Ln2 = Cnt;
			if (Ln2 < 0)
			{
				Ln2 = 0;
			}
			global::ZaldeTix.TDBXValue[] LV;
			LV = new global::ZaldeTix.TDBXValue[Ln2];
			if (Cnt > 0)
			{
				Ln3 = Math.Min((Values != null) ? Values.Length : 0, Cnt);
				if ((Values != null) && (Ln3 > 0))
				{
					global::System.Array.Copy(Values, LV, Ln3);
				}
			}
			Values = LV;
			Ln1 = ((Values != null) ? Values.Length : 0) - 1;
			// Each column entry is read in a fixed order: name, data type, subtype, precision,
			// scale, size and flags. Next calls advance the reader past the expected token before
			// each read, and SkipToEndOfArray discards any remaining items so the next column
			// starts at its own entry.
			for (I = 0; I <= Ln1; I++)
			{
				DbxReader.Next(13);
				DbxReader.Next(4);
				ValueType = global::ZaldeTix.TDBXDriverHelp.CreateTDBXValueType(DBXContext);
				ValueType.Ordinal = I;
				ValueType.Name = DbxReader.ReadString();
				DbxReader.Next(13);
				DataType = DbxReader.ReadInt();
				ValueType.DataType = DataType;
				DbxReader.Next(13);
				SubType = DbxReader.ReadInt();
				ValueType.SubType = SubType;
				DbxReader.Next(13);
				ValueType.Precision = (long)(DbxReader.ReadInt());
				DbxReader.Next(13);
				ValueType.Scale = DbxReader.ReadInt();
				DbxReader.Next(13);
				ValueType.Size = (long)(DbxReader.ReadInt());
				DbxReader.Next(13);
				Flags = DbxReader.ReadInt();
				// Wire flags are remapped bit by bit onto value-type flags, starting from 64: 1
				// becomes 2, 2 becomes 4, 8 becomes 1 and 64 becomes 8, while other bits are
				// dropped. For Flags = 9 the result is VTFlags = 64|2|1 = 67.
				VTFlags = 64;
				if ((1 & Flags) != 0)
				{
					VTFlags |= 2;
				}
				if ((2 & Flags) != 0)
				{
					VTFlags |= 4;
				}
				if ((8 & Flags) != 0)
				{
					VTFlags |= 1;
				}
				if ((64 & Flags) != 0)
				{
					VTFlags |= 8;
				}
				ValueType.ValueTypeFlags = VTFlags;
				Values[I] = global::ZaldeTix.TDBXValue.CreateValue(typeof(global::ZaldeTix.TDBXValue), FDBXContext, ValueType, FDbxRow, true);
				DbxReader.SkipToEndOfArray();
			}
			SetValues(Values);
		}

		/// <summary>
		/// Consumes one buffer message. When the code read is 15, the sign of the count marks
		/// whether more buffers follow and its magnitude is the number of bytes copied into the row
		/// buffer; code 3 is read as an error body. For example, count -120 sets FReadLastBuffer,
		/// reads 120 bytes and sets ReadSize to 120, while count 0 marks the last buffer with
		/// ReadSize 0. The rest of the object is skipped on both paths.
		/// </summary>
		internal bool ReadData()
		{
			bool result;
			int Count;
			int Indx;
			FDbxReader.Next(2);
			FDbxReader.Next(10);
			Indx = FDbxReader.ReadStringCode();
			if (Indx == 15)
			{
				FDbxReader.Next(12);
				FDbxReader.Next(4);
				Count = FDbxReader.ReadInt();
				if (Count > 0)
				{
					FReadLastBuffer = false;
				}
				else
				{
					FReadLastBuffer = true;
					Count = -Count;
				}
				if (Count != 0)
				{
					FDbxReader.Next(13);
					FDbxReader.ReadDataBytes(FDbxRowBuffer.Buffer, 0, Count);
				}
				FDbxRowBuffer.ReadSize = Count;
			}
			else if (Indx == 3)
			{
				FDbxReader.ReadErrorBody();
			}
			result = false;
			FDbxReader.SkipToEndOfObject();
			return result;
		}

		/// <summary>
		/// Built once and cached. It shares this reader's stream reader, writer and row buffer, so
		/// its field reads follow whatever row DerivedNext has moved to.
		/// </summary>
		protected internal override global::ZaldeTix.TDBXByteReader GetByteReader()
		{
			if (FByteReader == null)
			{
				FByteReader = new global::ZaldeTix.TDBXClientByteReader(FDBXContext, FReaderHandle, this, FDbxReader, FDbxWriter, FDbxRowBuffer);
			}
			return FByteReader;
		}

		/// <summary>
		/// A close message goes out only when a writer exists and the handle is non-negative. The
		/// byte reader is freed and the field cleared, so a later GetByteReader builds a new one.
		/// </summary>
		protected internal override void DerivedClose()
		{
			if ((FDbxWriter != null) && (FReaderHandle >= 0))
			{
				FDbxWriter.WriteReaderCloseObject(FReaderHandle);
			}
			object ByteReaderObj = (object)FByteReader;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ByteReaderObj);
			FByteReader = ByteReaderObj as global::ZaldeTix.TDBXReaderByteReader;
		}

		/// <summary>
		/// The first call only sets position 0 and reports whether the already loaded buffer holds
		/// data. Later calls advance within the buffer, and once it is exhausted, a final buffer
		/// ends iteration. Otherwise a request carrying the handle and current position is written
		/// and flushed, the reply is read into the same buffer, and its first row is tried.
		/// </summary>
		protected internal override bool DerivedNext()
		{
			bool result;
			if (FPosition < 0)
			{
				FPosition = 0;
				result = FDbxRowBuffer.ReadSize > 0;
				return result;
			}
			else if (FDbxRowBuffer.NextRow())
			{
				++FPosition;
				result = true;
				return result;
			}
			else if (FReadLastBuffer)
			{
				result = false;
				return result;
			}
			else
			{
				FDbxWriter.WriteNextObject(FReaderHandle, FPosition);
				FDbxWriter.Flush();
				ReadData();
				result = FDbxRowBuffer.NextRow();
				if (result)
				{
					++FPosition;
				}
				return result;
			}
		}
		#region Methods
		/// <summary>
		/// Disposed_ makes a second call do nothing.
		/// </summary>
		public override void  Destroy()
		{
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}
		#endregion
	}
	#endregion
	#region Types
	public class TDBXClientByteReader : TDBXReaderByteReader
	{
		internal int FReaderHandle;
		internal global::ZaldeTix.Common.TDBXJSonStreamReader FDbxStreamReader;
		internal global::ZaldeTix.Common.TDBXJSonStreamWriter FDbxStreamWriter;
		internal global::ZaldeTix.Common.TDBXRowBuffer FDbxRowBuffer;
		internal global::ZaldeTix.TDBXClientReader FDbxClientReader;
		internal  TDBXClientByteReader(global::ZaldeTix.TDBXContext DBXContext, int ReaderHandle, global::ZaldeTix.TDBXClientReader ClientReader, global::ZaldeTix.Common.TDBXJSonStreamReader DbxReader, global::ZaldeTix.Common.TDBXJSonStreamWriter DbxWriter, global::ZaldeTix.Common.TDBXRowBuffer DbxRowBuffer) : base(DBXContext, ClientReader)
		{
			FReaderHandle = ReaderHandle;
			FDbxStreamReader = DbxReader;
			FDbxStreamWriter = DbxWriter;
			FDbxRowBuffer = DbxRowBuffer;
			FDbxClientReader = ClientReader;
		}

		public override void  GetAnsiString(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			base.GetAnsiString(Ordinal, Value, Offset, ref IsNull);
		}

		/// <summary>
		/// Each getter first positions the row buffer on the ordinal, then either reports null
		/// through IsNull without touching Value or writes the field's bytes starting at Offset.
		/// </summary>
		public override void  GetWideString(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			FDbxRowBuffer.GoToField(Ordinal);
			if (FDbxRowBuffer.Null)
			{
				IsNull = true;
			}
			else
			{
				IsNull = false;
				FDbxRowBuffer.ReadStringBytes(Value, Offset);
			}
		}

		public override void  GetInt16(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			FDbxRowBuffer.GoToField(Ordinal);
			if (FDbxRowBuffer.Null)
			{
				IsNull = true;
			}
			else
			{
				IsNull = false;
				global::ZaldeTix.TDBXValue Val;
				Val = FDbxClientReader.get_Value(Ordinal);
				// A column whose DataType is 4 is read as a boolean and written as two bytes,
				// 255,255 for true and 0,0 for false; every other column is read as a 16-bit
				// integer.
				if (Val.ValueType.DataType == 4)
				{
					if (FDbxRowBuffer.ReadBoolean())
					{
						Value[Offset] = 255;
						Value[Offset + 1] = 255;
					}
					else
					{
						Value[Offset] = 0;
						Value[Offset + 1] = 0;
					}
				}
				else
				{
					global::ZaldeTix.TDBXPlatform.CopyInt16(FDbxRowBuffer.ReadInt16(), Value, Offset);
				}
			}
		}

		public override void  GetInt32(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			FDbxRowBuffer.GoToField(Ordinal);
			if (FDbxRowBuffer.Null)
			{
				IsNull = true;
			}
			else
			{
				IsNull = false;
				global::ZaldeTix.TDBXPlatform.CopyInt32(FDbxRowBuffer.ReadInt32(), Value, Offset);
			}
		}

		public override void  GetInt64(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			FDbxRowBuffer.GoToField(Ordinal);
			if (FDbxRowBuffer.Null)
			{
				IsNull = true;
			}
			else
			{
				IsNull = false;
				global::ZaldeTix.TDBXPlatform.CopyInt64(FDbxRowBuffer.ReadInt64(), Value, Offset);
			}
		}

		public override void  GetDouble(int Ordinal, [System.Runtime.InteropServices.InAttribute] byte[] Value, int Offset, ref Elrevia.Delphi.LongBool IsNull)
		{
			// Columns with subtype 27 use the base decoding; all others read the double's bits as
			// a 64-bit integer and copy its 8 bytes.
			if (FDbxClientReader.get_Value(Ordinal).ValueType.SubType == 27)
			{
				base.GetDouble(Ordinal, Value, Offset, ref IsNull);
			}
			else
			{
				FDbxRowBuffer.GoToField(Ordinal);
				if (FDbxRowBuffer.Null)
				{
					IsNull = true;
				}
				else
				{
					IsNull = false;
					global::ZaldeTix.TDBXPlatform.CopyInt64(FDbxRowBuffer.ReadDoubleAsInt64(), Value, Offset);
				}
			}
		}
	}
	#endregion
	#region Types
	public class TDBXClientWideCharsValue : TDBXWideCharsValueEx
	{
		internal global::ZaldeTix.Common.TDBXByteStreamReader FDbxByteStreamReader;
		/// <summary>
		/// Frees any previous stream reader before wrapping the whole array; a null array gives a
		/// length of zero.
		/// </summary>
		internal  void  SetByteStreamReader([System.Runtime.InteropServices.InAttribute] byte[] Bytes)
		{
			object StreamReaderObj = (object)FDbxByteStreamReader;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref StreamReaderObj);
			FDbxByteStreamReader = StreamReaderObj as global::ZaldeTix.Common.TDBXByteStreamReader;
			FDbxByteStreamReader = new global::ZaldeTix.Common.TDBXByteStreamReader(Bytes, 0, (Bytes != null) ? Bytes.Length : 0);
		}
		public  TDBXClientWideCharsValue(global::ZaldeTix.TDBXValueType ValueType) : base(ValueType)
		{
		}
		#region Methods
		/// <summary>
		/// The stream reader is freed before the base cleanup runs, and Disposed_ prevents a
		/// repeat.
		/// </summary>
		public override void  Destroy()
		{
			if (!Disposed_)
			{
				object StreamReaderObj = (object)FDbxByteStreamReader;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref StreamReaderObj);
				FDbxByteStreamReader = StreamReaderObj as global::ZaldeTix.Common.TDBXByteStreamReader;
				base.Destroy();
				Disposed_ = true;
			}
		}
		#endregion
		#region Virtual Methods
		/// <summary>
		/// Returns -1 for null; otherwise two bytes per char, so 5 chars give 10.
		/// </summary>
		public override long GetValueSize()
		{
			long result;
			if (IsNull())
			{
				result = -1;
			}
			else
			{
				result = WideCharsCount * 2;
			}
			return result;
		}

		public override long GetBytes(long Offset, [System.Runtime.InteropServices.InAttribute] byte[] Value, long BufferOffset, long Length)
		{
			long result = default;
			int I;
			short W;
			char[] Chars;
			int L;
			Chars = WideChars;
			L = WideCharsCount;
			I = (int)(Offset);
			L = (int)Math.Min(Length, L * 2L - Offset);
			if (L > 0)
			{
				result = L;
				do
				{
					W = (short)Chars[I / 2];
					Value[BufferOffset + I - Offset] = (byte)(W >> (8 * (I % 2)));
					++I;
					--L;
				} while (!(L <= 0));
			}
			return result;
		}

		public override string GetAnsiString()
		{
			string result;
			result = GetWideString();
			return result;
		}

		public override void SetAnsiString([System.Runtime.InteropServices.InAttribute] string Value)
		{
			SetWideString(Value);
		}
		#endregion
	}
	#endregion
}
