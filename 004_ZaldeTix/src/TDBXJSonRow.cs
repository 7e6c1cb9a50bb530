/*
 * Maps typed database value reads and writes onto a shared row buffer, one field at a time. Most
 * Get methods seek to the value's ordinal with GoToField, test Null, and then decode the field.
 * The Set methods write at the buffer's current position without seeking. Dates, times and
 * timestamps are converted between Delphi day and time numbers and packed 64-bit integers or
 * millisecond counts. Strings that do not fit in the buffer are handed to the value through the
 * buffer's overflow bytes. Dispose frees the look-ahead reader, and frees the row buffer only when
 * this row owns it.
 */
namespace ZaldeTix;

using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Text;

[TUnitNameAttribute("ZaldeTix.DBXStreamPlatform")]
public class TDBXJSonRow : TDBXStreamerRow, IDisposable
{
    /// <summary>
    /// Supplies ReadBufferSize, which sets the chunk size of streamed blob reads in GetStream.
    /// </summary>
    internal TDBXJSonStreamReader FDbxStreamReader;

    internal TDBXJSonStreamWriter FDbxStreamWriter;

    /// <summary>
    /// Shared cursor for every Get and Set method; each read or write acts on whichever field it is
    /// positioned at.
    /// </summary>
    internal TDBXRowBuffer FDbxRowBuffer;

    /// <summary>
    /// Freed in Dispose together with this row, whether or not the row buffer is owned.
    /// </summary>
    internal TDBXLookAheadStreamReader FDBXLookAheadStreamReader;

    /// <summary>
    /// Exposed only through the BcdFormat property; SetBCD formats with a fixed US format instead.
    /// </summary>
    internal int FBcdFormat;

    /// <summary>
    /// Decides whether Dispose frees FDbxRowBuffer; when false, whoever passed the buffer in keeps
    /// it alive.
    /// </summary>
    internal bool FOwnsRow;

    /// <summary>
    /// Guards Dispose so that a second call frees nothing twice.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Called when WriteString returns false. The buffer's OverflowStringBytes are wrapped in a
    /// byte reader and attached to the underlying non-delegate value. A null overflow array gives a
    /// reader of length 0. The other two overloads do the same for ANSI strings and byte arrays.
    /// </summary>
    internal void ProcessStringOverFlow(TDBXWideStringValue DbxValue)
    {
        TDBXByteStreamReader OverflowStringBytesReader;
        byte[] OverflowBytes;
        OverflowBytes = FDbxRowBuffer.OverflowStringBytes;
        OverflowStringBytesReader = new TDBXByteStreamReader(OverflowBytes, 0, OverflowBytes != null ? OverflowBytes.Length : 0);
        TDBXDriverHelp.SetOverflowBytes((TDBXWideStringValue) TDBXDriverHelp.GetNonDelegate(DbxValue), OverflowStringBytesReader);
    }

    internal void ProcessStringOverFlow(TDBXAnsiStringValue DbxValue)
    {
        TDBXByteStreamReader OverflowStringBytesReader;
        byte[] OverflowBytes;
        OverflowBytes = FDbxRowBuffer.OverflowStringBytes;
        OverflowStringBytesReader = new TDBXByteStreamReader(OverflowBytes, 0, OverflowBytes != null ? OverflowBytes.Length : 0);
        TDBXDriverHelp.SetOverflowBytes((TDBXAnsiStringValue) TDBXDriverHelp.GetNonDelegate(DbxValue), OverflowStringBytesReader);
    }

    internal void ProcessStringOverFlow(TDBXByteArrayValue DbxValue)
    {
        TDBXByteStreamReader OverflowStringBytesReader;
        byte[] OverflowBytes;
        OverflowBytes = FDbxRowBuffer.OverflowStringBytes;
        OverflowStringBytesReader = new TDBXByteStreamReader(OverflowBytes, 0, OverflowBytes != null ? OverflowBytes.Length : 0);
        TDBXDriverHelp.SetOverflowBytes((TDBXByteArrayValue) TDBXDriverHelp.GetNonDelegate(DbxValue), OverflowStringBytesReader);
    }

    /// <summary>
    /// Readable depends on who holds the buffer. Read-only value types are always readable. In
    /// parameters can be read only on the non-client side, InOut parameters on both sides, and any
    /// other direction only on the client. For example, a client reading back its own In parameter
    /// gets false.
    /// </summary>
    internal bool CanRead(TDBXValue Value)
    {
        bool Result_;
        TDBXValueType ValueType;
        ValueType = Value.ValueType;
        if (TDBXDriverHelp.IsReadOnlyValueType(ValueType))
            Result_ = true;
        else
        {
            // The default branch covers every direction other than In and InOut, including any
            // unexpected value.
            switch (ValueType.ParameterDirection)
            {
                case int i when i == TDBXParameterDirections.InParameter:
                    Result_ = !FDbxRowBuffer.Client;
                    break;
                case int i when i == TDBXParameterDirections.InOutParameter:
                    Result_ = true;
                    break;
                default:
                    Result_ = FDbxRowBuffer.Client;
                    break;
            }
        }

        return Result_;
    }

    protected override bool UseExtendedTypes()
    {
        bool Result_;
        Result_ = true;
        return Result_;
    }

    /// <summary>
    /// Passes straight to the base class; unlike GetAnsiChars, it adds no buffer-specific handling.
    /// </summary>
    protected override void GetAnsiString(TDBXAnsiStringValue DbxValue, ref StringBuilder AnsiStringVar, 
                                                           ref LongBool IsNull)
    {
        base.GetAnsiString(DbxValue, ref AnsiStringVar, ref IsNull);
    }

    protected override void GetWideChars(TDBXWideStringValue DbxValue, ref char[] WideChars, ref int Count, 
                                                          ref LongBool IsNull)
    {
        // Shared pattern for the field readers: seek to the value's ordinal, then report null as
        // LongBool -1 and non-null as 0 before reading.
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            int EncodedLength;
            EncodedLength = FDbxRowBuffer.EncodedStringLength;
            // Makes room for one more char than the encoded length. An array that is already large
            // enough is kept as it is.
            if ((WideChars != null ? WideChars.Length : 0) < EncodedLength + 1)
                System.Array.Resize(ref WideChars, EncodedLength + 1);
            Count = FDbxRowBuffer.ReadChars(RowHandle, WideChars, EncodedLength);
            // If ReadChars reports more chars than the encoded length, the result lives in the
            // decoder's own DecodeBuf. WideChars is then replaced by that array rather than by the
            // one passed in.
            if (Count > EncodedLength)
                WideChars = FDbxRowBuffer.Decoder.DecodeBuf;
        }
    }

    protected override void GetAnsiChars(TDBXAnsiStringValue DbxValue, ref char[] AnsiChars, ref int Count, 
                                                          ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        var Bytes = new byte[] { };
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            int LongEncodedLength;
            LongEncodedLength = FDbxRowBuffer.EncodedStringLength;
            // Unsized values (Size below 1) get one spare slot beyond the encoded length. Sized
            // values are only grown to the encoded length.
            if (DbxValue.ValueType.Size < 1)
                if ((AnsiChars != null ? AnsiChars.Length : 0) < LongEncodedLength + 1)
                    System.Array.Resize(ref AnsiChars, LongEncodedLength + 1);
            if ((AnsiChars != null ? AnsiChars.Length : 0) < LongEncodedLength)
                System.Array.Resize(ref AnsiChars, LongEncodedLength);
            // An inline final segment is read in one call. Any other blob is streamed in chunks of
            // MinBufferSize.
            if (FDbxRowBuffer.LastParameterBlobSegment)
            {
                System.Array.Resize(ref Bytes, LongEncodedLength);
                Count = FDbxRowBuffer.ReadInlineAnsiChars(RowHandle, Bytes, LongEncodedLength);
                TDBXPlatform.CopyBytesToAnsiChars(Bytes, 0, AnsiChars, 0, Count);
            }
            else
            {
                int ReadLogicalSize;
                ReadLogicalSize = FDbxRowBuffer.MinBufferSize;
                System.Array.Resize(ref Bytes, ReadLogicalSize);
                int BytesRead;
                BytesRead = ReadLogicalSize;
                Count = 0;
                TDBXStreamReader BlobStreamReader;
                BlobStreamReader = FDbxRowBuffer.ReadBlobStreamReader(RowHandle);
                try
                {
                    if (BytesRead > 0)
                    {
                        // AnsiChars is resized to exactly Count + BytesRead on each chunk, so it
                        // ends at the total length. Example: MinBufferSize 4 and a 10-byte blob
                        // read 4, 4, 2, then 0, which gives lengths 4, 8, 10 and Count 10.
                        while (BytesRead > 0)
                        {
                            BytesRead = BlobStreamReader.Read(Bytes, 0, ReadLogicalSize);
                            if (BytesRead > 0)
                            {
                                System.Array.Resize(ref AnsiChars, Count + BytesRead);
                                TDBXPlatform.CopyBytesToAnsiChars(Bytes, 0, AnsiChars, Count, BytesRead);
                                Count = Count + BytesRead;
                            }
                        }
                    }
                }
                finally
                {
                    // The blob reader is freed even when a read throws, so it never outlives this
                    // call.
                    BlobStreamReader.Free();
                }
            }
        }
    }

    protected override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // ReadBoolean is mapped to LongBool -1 for true and 0 for false, the same convention
            // as IsNull.
            Value = FDbxRowBuffer.ReadBoolean() ? (LongBool)(-1) : (LongBool)0;
        }
    }

    protected override void GetUInt8(TDBXUInt8Value DbxValue, ref byte Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = FDbxRowBuffer.ReadByte();
        }
    }

    protected override void GetInt8(TDBXInt8Value DbxValue, ref sbyte Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = (sbyte) FDbxRowBuffer.ReadInt8();
        }
    }

    protected override void GetUInt16(TDBXUInt16Value DbxValue, ref ushort Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // The signed 16-bit read is reinterpreted as unsigned, so -1 comes back as 65535.
            Value = (ushort) FDbxRowBuffer.ReadInt16();
        }
    }

    protected override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = FDbxRowBuffer.ReadInt16();
        }
    }

    protected override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = FDbxRowBuffer.ReadInt32();
        }
    }

    protected override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = FDbxRowBuffer.ReadInt64();
        }
    }

    protected override void GetSingle(TDBXSingleValue DbxValue, ref float Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            Value = FDbxRowBuffer.ReadSingle();
        }
    }

    protected override void GetDouble(TDBXDoubleValue DbxValue, ref double Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // A Single subtype is stored as a float by SetDouble, so it must be read back as a
            // float and widened.
            if (DbxValue.ValueType.SubType == TDBXDataTypes.SingleType)
                Value = FDbxRowBuffer.ReadSingle();
            else
                Value = FDbxRowBuffer.ReadDouble();
        }
    }

    protected override void GetDate(TDBXDateValue DbxValue, [TDBXDate] ref int Value, 
                                                     ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            long Encoded;
            TDateTime Value_;
            // Packed as year << 9 | month << 5 | day, the layout SetDate writes. Day takes the low
            // 5 bits, month the next 4 and year the rest. The result is returned as the day number
            // of a TTimeStamp.
            Encoded = FDbxRowBuffer.ReadInt64();
            Value_ = SysUtils.EncodeDate((ushort) (Encoded >> 9), (ushort) (Encoded >> 5 & 0xf), (ushort) (Encoded & 0x1f));
            Value = SysUtils.DateTimeToTimeStamp(Value_).Date;
        }
    }

    protected override void GetTime(TDBXTimeValue DbxValue, [TDBXTime] ref int Value, 
                                                     ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            long Encoded;
            ushort MSecs;
            ushort Secs;
            ushort Mins;
            ushort Hours;
            TDateTime Value_;
            // Milliseconds since midnight are split into fields. For example, 3723004 gives MSecs
            // 4, Secs 3, Mins 2 and Hours 1.
            Encoded = FDbxRowBuffer.ReadInt64();
            MSecs = (ushort) (Encoded % 1000);
            Encoded /= 1000;
            Secs = (ushort) (Encoded % 60);
            Encoded /= 60;
            Mins = (ushort) (Encoded % 60);
            Encoded /= 60;
            Hours = (ushort) Encoded;
            Value_ = SysUtils.EncodeTime(Hours, Mins, Secs, MSecs);
            Value = SysUtils.DateTimeToTimeStamp(Value_).Time;
        }
    }

    protected override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, 
                                                          ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            long MSecs;
            long Encoded;
            TDateTime DateTime;
            Encoded = FDbxRowBuffer.ReadTimestamp();
            // The added constant equals 25569 days × 86400000 ms. It undoes the 25569-day shift
            // applied in SetTimestamp, so whole days can be counted from the TDateTime zero.
            Encoded = Encoded + 2209161600000;
            DateTime = (TDateTime) (Encoded / 86400000);
            MSecs = Encoded % 86400000;
            // Integer division truncates toward zero, so values before day zero need a borrow. For
            // example, -1 gives day 0 and remainder -1, which becomes day -1 and 86399999 ms.
            if (MSecs < 0)
            {
                MSecs = 86400000 + MSecs;
                DateTime = DateTime - 1;
            }
            // DateTimeToSQLTimeStamp supplies the date part. The time fields are then overwritten
            // from MSecs, and Fractions holds milliseconds taken from the separate nanosecond
            // value.
            Value = SqlTimSt.DateTimeToSQLTimeStamp(DateTime);
            Value.Fractions = (uint) (FDbxRowBuffer.ReadTimestampNanos() / 1000000);
            // The leftover millisecond part of MSecs is dropped here; sub-second precision comes
            // only from Fractions.
            MSecs /= 1000;
            Value.Second = (ushort) (MSecs % 60);
            MSecs /= 60;
            Value.Minute = (ushort) (MSecs % 60);
            Value.Hour = (ushort) (MSecs / 60);
        }
    }

    protected override void GetTimeStampOffset(TDBXTimeStampOffsetValue DbxValue, 
                                                                ref TSQLTimeStampOffset Value, 
                                                                ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // Offsets are stored as text, in the format written by SetTimestampOffset.
            Value = SqlTimSt.StrToSQLTimeStampOffset(FDbxRowBuffer.ReadString(RowHandle));
        }
    }

    protected override void GetBytes(TDBXByteArrayValue DbxValue, long Offset, byte[] Buffer, long BufferOffset, 
                                                      long Length, ref long ReturnLength, ref LongBool IsNull)
    {
        TStream Stream = null;
        // Reads go through GetStream, so the same null handling and blob-versus-inline choice
        // apply. The stream is freed after a single ReadBytes call.
        GetStream((TDBXStreamValue) TDBXDriverHelp.GetNonDelegate(DbxValue), ref Stream, ref IsNull);
        if (IsNull != (LongBool)0)
            ReturnLength = 0;
        else
        {
            try
            {
                ReturnLength = (Stream as TDBXStream).ReadBytes(Buffer, (int) BufferOffset, (int) Length);
            }
            finally
            {
                {
                    // FreeAndNil is passed through an object local, then cast back, so the Stream
                    // variable ends up null.
                    object FreedStream = Stream;
                    SysUtils.FreeAndNil(ref FreedStream);
                    Stream = FreedStream as TStream;
                }
            }
        }
    }

    protected override void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, 
                                                           ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        if (CanRead(DbxValue))
        {
            IsNull = FDbxRowBuffer.Null ? (LongBool)(-1) : (LongBool)0;
            if (IsNull == (LongBool)0)
            {
                FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
                // A streamed blob without a header gives -1 rather than a size. Callers must treat
                // -1 as "length not known".
                if (!FDbxRowBuffer.BlobHeader && !FDbxRowBuffer.LastParameterBlobSegment)
                    ByteLength = -1;
                else
                    ByteLength = FDbxRowBuffer.ReadReaderBlobSize();
            }
        }
    }

    protected override void GetStream(TDBXStreamValue DbxValue, ref TStream Stream, ref LongBool IsNull)
    {
        long BufferSize;
        TDBXBytesStream BytesStream;
        TDBXStreamReaderStream Dr;
        TDBXStreamReader BlobStreamReader;
        var Values = new byte[] { };
        if (CanRead(DbxValue))
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
                IsNull = (LongBool)(-1);
            else
            {
                IsNull = (LongBool)0;
                // Blobs with a header, and blobs that are not a final inline segment, are wrapped
                // as a lazy reader stream. Only a final inline segment is copied whole into a byte
                // array.
                if (FDbxRowBuffer.BlobHeader || !FDbxRowBuffer.LastParameterBlobSegment)
                {
                    BlobStreamReader = FDbxRowBuffer.ReadBlobStreamReader(RowHandle);
                    BufferSize = FDbxStreamReader.ReadBufferSize;
                    // The returned stream wraps BlobStreamReader, and the caller that receives it
                    // must free it.
                    Dr = new TDBXStreamReaderStream(BlobStreamReader, BufferSize);
                    Stream = Dr;
                }
                else
                {
                    BufferSize = FDbxRowBuffer.ReadReaderBlobSize();
                    System.Array.Resize(ref Values, (int) BufferSize);
                    FDbxRowBuffer.ReadBytes(Values, 0, (int) BufferSize);
                    BytesStream = new TDBXBytesStream(Values, BufferSize);
                    Stream = BytesStream;
                }
            }
        }
    }

    protected override void GetStream(TDBXWideStringValue DbxValue, ref TStream Stream, ref LongBool IsNull)
    { 
        if (CanRead(DbxValue))
        {
            // No GoToField call is made here, so Null and ReadStringBytes act on the field the
            // buffer is already positioned at.
            if (FDbxRowBuffer.Null)
            {
                IsNull = (LongBool)(-1);
                Stream = null;
            }
            else
            {
                IsNull = (LongBool)0;
                TDBXBytesStream StringBytesStream;
                long StringLength;
                byte[] Bytes;
                Bytes = FDbxRowBuffer.ReadStringBytes(RowHandle);
                StringLength = FDbxRowBuffer.StringBytesLength;
                // Only the first StringLength bytes of the returned array are exposed through the
                // stream.
                StringBytesStream = new TDBXBytesStream(Bytes, StringLength);
                Stream = StringBytesStream;
            }
        }
    }

    protected override void GetStreamBytes(TDBXStreamValue DbxValue, byte[] Buffer, long BufferOffset, 
                                                            long Length, long ReturnLength, ref LongBool IsNull)
    {
        base.GetStreamBytes(DbxValue, Buffer, BufferOffset, Length, ReturnLength, ref IsNull);
    }

    protected override void GetStreamLength(TDBXStreamValue DbxValue, long StreamLength, 
                                                             ref LongBool IsNull)
    {
        base.GetStreamLength(DbxValue, StreamLength, ref IsNull);
    }

    protected override void GetDBXReader(TDBXReaderValue DbxValue, ref TDBXReader Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // Only the reader handle travels in the buffer; it is stored on DbxValue.Handle, and
            // Value is left unchanged. SetDBXReader writes the matching handle.
            DbxValue.Handle = FDbxRowBuffer.ReadInt32();
        }
    }

    protected override void GetJSONValue(TDBXJSONValue DbxValue, ref TJSONValue Value, ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // The JSON value is parsed directly from the buffer's byte array, using the block's
            // offset and decoded size.
            Value = DbxValue.CreateJSONValue(FDbxRowBuffer.buf, FDbxRowBuffer.JsonByteBlockOffset(), 
                                             FDbxRowBuffer.DecodeJSONByteBlockSize());
        }
    }

    protected override void SetJSONValue(TDBXJSONValue DbxValue, TJSONValue Value)
    {
        if (Value == null)
            FDbxRowBuffer.WriteNull();
        else
        {
            int Start;
            // Space is reserved from an estimate. ToBytes returns the end position, so the real
            // size is Actual - Start; for example, Start 100 and Actual 140 record a 40-byte
            // block.
            Start = FDbxRowBuffer.PrepareJSONByteBlock(Value.EstimatedByteSize());
            int Actual;
            Actual = Value.ToBytes(FDbxRowBuffer.buf, Start);
            FDbxRowBuffer.EncodeJSONByteBlockSize(Actual - Start);
        }
    }

    protected override void GetCallbackValue(TDBXCallbackValue DbxValue, ref TDBXCallback Value, 
                                                              ref LongBool IsNull)
    {
        FDbxRowBuffer.GoToField(((TDBXValue) DbxValue).ValueType.Ordinal);
        if (FDbxRowBuffer.Null)
            IsNull = (LongBool)(-1);
        else
        {
            IsNull = (LongBool)0;
            // No callback data is stored. A non-null field is only a marker, and a delegate is
            // built from the ordinal, matching the marker that SetCallbackValue writes.
            Value = DbxValue.CreateCallbackDelegate(((TDBXValue) DbxValue).ValueType.Ordinal);
        }
    }

    protected override void SetCallbackValue(TDBXCallbackValue DbxValue, TDBXCallback Value)
    {
        if (Value == null)
            FDbxRowBuffer.WriteNull();
        else
            FDbxRowBuffer.WriteCallback();
    }

    protected override bool IsStoredNull(TDBXValue DbxValue)
    {
        bool Result_;
        FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
        Result_ = FDbxRowBuffer.Null;
        return Result_;
    }

    protected override void SetNull(TDBXValue DbxValue)
    {
        FDbxRowBuffer.WriteNull();
    }

    protected override void SetString(TDBXAnsiStringValue DbxValue, AnsiString Value)
    {
        // ANSI strings use the same path as ANSI chars.
        SetAnsiChars(DbxValue, Value);
    }

    protected override void SetWideChars(TDBXWideStringValue DbxValue, string Value)
    {
        if (!FDbxRowBuffer.WriteString(Value))
            ProcessStringOverFlow(DbxValue);
    }

    protected override void SetAnsiChars(TDBXAnsiStringValue DbxValue, AnsiString Value)
    {
        // ANSI bytes are turned into a string so that one WriteString handles both string kinds.
        if (!FDbxRowBuffer.WriteString(Elrevia.Delphi.Units.System.AnsiBytesToString(Value.Data)))
            ProcessStringOverFlow(DbxValue);
    }

    protected override void SetBoolean(TDBXBooleanValue DbxValue, bool Value)
    {
        FDbxRowBuffer.WriteBoolean(Value);
    }

    protected override void SetUInt8(TDBXUInt8Value DbxValue, byte Value)
    {
        // Every integer type up to 32 bits is widened to Int32 on write, while the readers use the
        // narrower Read methods.
        FDbxRowBuffer.WriteInt32(Value);
    }

    protected override void SetInt8(TDBXInt8Value DbxValue, sbyte Value)
    {
        FDbxRowBuffer.WriteInt32(Value);
    }

    protected override void SetUInt16(TDBXUInt16Value DbxValue, ushort Value)
    {
        FDbxRowBuffer.WriteInt32(Value);
    }

    protected override void SetInt16(TDBXInt16Value DbxValue, short Value)
    {
        FDbxRowBuffer.WriteInt32(Value);
    }

    protected override void SetInt32(TDBXInt32Value DbxValue, int Value)
    {
        FDbxRowBuffer.WriteInt32(Value);
    }

    protected override void SetInt64(TDBXInt64Value DbxValue, long Value)
    {
        FDbxRowBuffer.WriteInt64(Value);
    }

    protected override void SetDouble(TDBXDoubleValue DbxValue, double Value)
    {
        float Single;
        if (DbxValue.ValueType.SubType == TDBXDataTypes.SingleType)
        {
            Single = (float) Value;
            // Narrowing a double that is out of float range yields infinity. For example, 1e39
            // becomes infinity and throws OverflowException, as does a NaN input.
            if (float.IsInfinity(Single) || float.IsNaN(Single))
                throw new OverflowException();
            FDbxRowBuffer.WriteSingle(Single);
        }
        else
            FDbxRowBuffer.WriteDouble(Value);
    }

    protected override void SetSingle(TDBXSingleValue DbxValue, float Value)
    {
        FDbxRowBuffer.WriteSingle(Value);
    }

    protected override void SetBCD(TDBXBcdValue DbxValue, ref TBcd Value)
    {
        // BCD values are stored as text in US number format, so the decimal separator does not
        // depend on locale.
        FDbxRowBuffer.WriteString(FMTBcd.BcdToStr(Value, Units.DBXJSON.GetUSFormat()));
    }

    protected override void SetDate(TDBXDateValue DbxValue, [TDBXDate] int Value)
    {
        TTimeStamp TS = default;
        TS.Time = 0;
        // The day number alone is turned into a date and split into parts. The parts are packed as
        // year << 9 | month << 5 | day for GetDate to unpack.
        TS.Date = Value;
        TDateTime Value_;
        ushort Y = 0;
        ushort M = 0;
        ushort D = 0;
        Value_ = SysUtils.TimeStampToDateTime(TS);
        SysUtils.DecodeDate(Value_, ref Y, ref M, ref D);
        FDbxRowBuffer.WriteInt64(Y << 9 | M << 5 | D);
    }

    protected override void SetTime(TDBXTimeValue DbxValue, [TDBXTime] int Value)
    {
        TTimeStamp TS = default;
        TS.Time = Value;
        // A fixed day number is combined with the time so that only the clock part decodes into H,
        // M, S and Ms.
        TS.Date = 693594;
        TDateTime Value_;
        ushort H = 0;
        ushort M = 0;
        ushort S = 0;
        ushort Ms = 0;
        Value_ = SysUtils.TimeStampToDateTime(TS);
        SysUtils.DecodeTime(Value_, ref H, ref M, ref S, ref Ms);
        // Stored as milliseconds since midnight. For example, 01:02:03.004 gives 3723004, the
        // inverse of GetTime.
        FDbxRowBuffer.WriteInt64(H * 3600000 + M * 60000 + S * 1000 + Ms);
    }

    protected override void SetTimestamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
    {
        int VarDate;
        long VarTime;
        TDateTime DateTime;
        DateTime = SqlTimSt.SQLTimeStampToDateTime(Value);
        VarDate = (int) TDateTime.op_Trunc(DateTime);
        // The day is shifted by 25569 before scaling. The L suffix keeps the multiplication in 64
        // bits, so large day counts do not overflow int.
        VarDate = VarDate - 25569;
        VarTime = VarDate * 86400000L;
        VarTime = VarTime + (int) (Value.Hour * 60 * 60 * 1000);
        VarTime = VarTime + (int) (Value.Minute * 60 * 1000);
        VarTime = VarTime + Value.Second * 1000;
        // Fractions are scaled up by 1000000 into the nanosecond field. GetTimeStamp divides by
        // 1000000 to get them back, so a value of 4 round-trips.
        FDbxRowBuffer.WriteTimestamp(VarTime, (int) (Value.Fractions * 1000 * 1000));
    }

    protected override void SetTimestampOffset(TDBXTimeStampOffsetValue DbxValue, 
                                                                ref TSQLTimeStampOffset Value)
    {
        // Written in the text format that GetTimeStampOffset parses back.
        FDbxRowBuffer.WriteString(SqlTimSt.SQLTimeStampOffsetToStr("m/d/yyyy h:nn:ss:zz", Value));
    }

    protected override void SetDynamicBytes(TDBXValue DbxValue, long Offset, byte[] Buffer, long BufferOffset, 
                                                             long Count)
    {
        base.SetDynamicBytes(DbxValue, Offset, Buffer, BufferOffset, Count);
    }

    protected override void SetAnsiMemo(TDBXAnsiMemoValue DbxValue, AnsiString Value)
    {
        // Memo strings that do not fit are handled by the byte-array overload of
        // ProcessStringOverFlow.
        if (!FDbxRowBuffer.WriteString(Elrevia.Delphi.Units.System.AnsiBytesToString(Value.Data)))
            ProcessStringOverFlow((TDBXByteArrayValue) DbxValue);
    }

    protected override void SetWideMemo(TDBXWideMemoValue DbxValue, string Value)
    {
        if (!FDbxRowBuffer.WriteString(Value))
            ProcessStringOverFlow((TDBXByteArrayValue) DbxValue);
    }

    protected override void SetDBXReader(TDBXReaderValue DbxValue, TDBXReader Value)
    {
        FDbxRowBuffer.WriteInt32(DbxValue.Handle);
        // The handle is written first, and then the value type is recorded as having a reader set.
        RecordDBXReaderSet(((TDBXValue) DbxValue).ValueType);
    }

    protected override string GetObjectTypeName(int Ordinal)
    {
        // Always returns null; this row does not supply object type names.
        string Result_ = default;
        return Result_;
    }

    protected override void SetStream(TDBXStreamValue DbxValue, TDBXStreamReader StreamReader)
    {
        FDbxRowBuffer.WriteBytes(StreamReader);
    }

    protected override TDBXValue CreateCustomValue(TDBXValueType ValueType)
    {
        TDBXValue Result_ = null;
        // String and memo types are given char-array value classes. Any other data type, and any
        // other blob subtype, returns null.
        switch (ValueType.DataType)
        {
            case int i when i == TDBXDataTypes.AnsiStringType:
                Result_ = new TDBXAnsiCharsValue(ValueType);
                break;
            case int i when i == TDBXDataTypes.BlobType:
                switch (ValueType.SubType)
                {
                    case int ii when ii == TDBXDataTypes.MemoSubType:
                    case int jj when jj == TDBXDataTypes.HMemoSubType:
                        Result_ = new TDBXAnsiCharsValue(ValueType);
                        break;
                    case int ii when ii == TDBXDataTypes.WideMemoSubType:
                        Result_ = new TDBXWideCharsValue(ValueType);
                        break;
                }

                break;
            case int i when i == TDBXDataTypes.WideStringType:
                Result_ = new TDBXWideCharsValue(ValueType);
                break;
        }

        return Result_;
    }

    protected override void SetValueType(TDBXValueType ValueType)
    {
    }

    [System.ComponentModel.Browsable(false)]
    public TDBXRowBuffer RowBuffer
    {
        get
        {
            // Gives access to the shared buffer without transferring ownership; Dispose still
            // frees it when FOwnsRow is true.
            TDBXRowBuffer Result_ = FDbxRowBuffer;
            return Result_;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public int BcdFormat
    {
        get
        {
            int Result_ = FBcdFormat;
            return Result_;
        }
        set => FBcdFormat = value;
    }

    /// <summary>
    /// The reader, writer and buffer are kept as passed. AOwnsRow decides whether Dispose later
    /// frees the buffer.
    /// </summary>
    public TDBXJSonRow(TDBXContext DBXContext, TDBXJSonStreamReader DbxStreamReader, 
                       TDBXJSonStreamWriter DbxStreamWriter, TDBXRowBuffer DbxRowBuffer, bool AOwnsRow)
        : base(DBXContext)
    {
        FDbxStreamReader = DbxStreamReader;
        FDbxStreamWriter = DbxStreamWriter;
        FDbxRowBuffer = DbxRowBuffer;
        FOwnsRow = AOwnsRow;
    }

    [TIdentifierAttribute("Destroy")]
    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            // FreeAndNil runs through an object local and is cast back, so the field is left null
            // after freeing.
            object LookAheadReader = FDBXLookAheadStreamReader;
            SysUtils.FreeAndNil(ref LookAheadReader);
            FDBXLookAheadStreamReader = LookAheadReader as TDBXLookAheadStreamReader;
            // A buffer that is not owned is left alive, because other rows or callers may still be
            // using it.
            if (FOwnsRow)
            {
                object RowBufferObject = FDbxRowBuffer;
                SysUtils.FreeAndNil(ref RowBufferObject);
                FDbxRowBuffer = RowBufferObject as TDBXRowBuffer;
            }
            Disposed_ = true;
        }
    }

    public override void ClearParameters()
    {
        // Clearing parameters is left to the row buffer's Cancel; nothing else is reset here.
        FDbxRowBuffer.Cancel();
    }
}
