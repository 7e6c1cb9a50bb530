/*
 * Moves field values between DBX value objects and a row buffer, in both directions, for a
 * client-side row. Each getter first positions the buffer on the value's ordinal. It then reports
 * null or decodes the typed payload. Each setter first passes through CheckParameter, which
 * enforces that parameters are written in ordinal order, and then encodes the value into the
 * buffer. Dates, times and timestamps are converted between the library's calendar types and
 * packed integer or millisecond forms, and timestamps are shifted between local time and UTC using
 * a time zone that is loaded lazily. Binary and memo data are exposed as read-only streams, and
 * the unit classes at the end force a fixed static-initialization order.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using ZaldeTix;
using ZaldeTix.Units;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXClient")]
    public class TDBXClientRow : TDBXRowEx, IDisposable
    {
        /// <summary>
        /// Handle of the reader this row belongs to; it is stored at construction and not read
        /// elsewhere in this class.
        /// </summary>
        internal int FReaderHandle;
        internal TDBXJSonStreamReader FDbxStreamReader;
        internal TDBXJSonStreamWriter FDbxStreamWriter;
        internal TDBXRowBuffer FDbxRowBuffer;
        internal TDBXClientCommand FDbxClientCommand;
        internal TDBXClientReader FDbxClientReader;
        internal TDBXLookAheadStreamReader FDBXLookAheadStreamReader;
        /// <summary>
        /// Time zone used by GetTimeStamp and SetTimestamp; it is only valid after InitTZInfo has
        /// run.
        /// </summary>
        internal TTimeZone FTZInfo;
        internal bool FTZInfoInitialized = false;
        /// <summary>
        /// Ordinal of the next parameter the row expects to be written. CheckParameter compares
        /// against it and advances it by one after every accepted write.
        /// </summary>
        internal int FLastParameterOrdinal = 0;
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Loads the time zone on first use and caches it, so repeated timestamp conversions reuse
        /// the same object instead of looking it up each time.
        /// </summary>
        internal void InitTZInfo()
        {
            if (!FTZInfoInitialized)
            {
                FTZInfo = TTimeZone.GetTimeZone();
                FTZInfoInitialized = true;
            }
        }

        /// <summary>
        /// Called when WriteString reports that the string did not fit. It points the wide-char
        /// value at the buffer's overflow bytes so the text can be read back from there.
        /// </summary>
        internal void ProcessStringOverFlow(TDBXWideStringValue DbxValue)
        {
            (DbxValue as TDBXClientWideCharsValue).SetByteStreamReader(FDbxRowBuffer.OverflowStringBytes);
        }

        /// <summary>
        /// Guards every Set method. Parameters must arrive in ascending ordinal order, and ordinal
        /// 0 restarts the sequence and cancels whatever is in the command's parameter buffer.
        /// </summary>
        internal void CheckParameter(TDBXValue DbxValue)
        {
            int LI;
            int LVTOrdinal = DbxValue.ValueType.Ordinal;
            // A write to ordinal 0 is treated as the start of a new parameter set, whatever the
            // counter held before.
            if (LVTOrdinal == 0)
            {
                FLastParameterOrdinal = 0;
                FDbxClientCommand.FDbxParameterBuffer.Cancel();
            }
            else
                if (LVTOrdinal != FLastParameterOrdinal)
            {
                // Skipped ordinals are filled with null only while they are out or return
                // parameters. SetNull re-enters CheckParameter, which advances
                // FLastParameterOrdinal by one per null. Example: with last=1 and target=3, where
                // params 1 and 2 are out, the two nulls move the counter to 3 and the check
                // passes.
                for (LI = FLastParameterOrdinal; LI < LVTOrdinal; LI++)
                {
                    int LParamDirection = FDbxClientCommand.Parameters.get_Parameter(LI).ParameterDirection;
                    if ((LParamDirection == TDBXParameterDirections.OutParameter)
                        || (LParamDirection == TDBXParameterDirections.ReturnParameter))
                        this.SetNull(FDbxClientCommand.Parameters.get_Parameter(LI).Value);
                    else break;
                }
                // Raised when the gap contains an input parameter, which ends the loop early. It
                // is also raised when the target ordinal lies below the counter, since the loop
                // then never runs. Example: with last=1 and target=3, where param 1 is an input,
                // ParameterNotSet is reported with 1.
                if ((LVTOrdinal != FLastParameterOrdinal))
                    throw new TDBXError(TDBXErrorCodes.ParameterNotSet, Elrevia.Vcl.Units.SysUtils.WideFormat(
                        ZaldeTix.Units.DBXClient.ParameterNotSet,
                        new object[] { FLastParameterOrdinal }));
            }

            // Runs after a reset as well, so a write to ordinal 0 leaves the counter at 1.
            ++FLastParameterOrdinal;
        }
        /// <summary>
        /// Keeps references to the command, the JSON reader and writer and the row buffer. Only the
        /// look-ahead reader is released in Dispose.
        /// </summary>
        protected internal TDBXClientRow(TDBXContext DBXContext, System.Int32 ReaderHandle, TDBXClientCommand DbxClientCommand, TDBXJSonStreamReader DbxStreamReader, TDBXJSonStreamWriter DbxStreamWriter, TDBXRowBuffer DbxRowBuffer)
            : base(DBXContext)
        {
            FReaderHandle = ReaderHandle;
            FDbxClientCommand = DbxClientCommand;
            FDbxStreamReader = DbxStreamReader;
            FDbxStreamWriter = DbxStreamWriter;
            FDbxRowBuffer = DbxRowBuffer;
        }

        /// <summary>
        /// Always true, so the base class routes values through the typed overrides below.
        /// </summary>
        protected internal override bool UseExtendedTypes()
        {
            bool Result = true;
            return Result;
        }

        protected internal override void GetAnsiString(TDBXAnsiStringValue DbxValue, ref StringBuilder AnsiStringVar, ref LongBool IsNull)
        {
            base.GetAnsiString(DbxValue, ref AnsiStringVar, ref IsNull);
        }

        /// <summary>
        /// Decodes the field's string into WideChars and returns the character count. An array is
        /// grown only when the value type has no fixed size (Size &lt; 1), and then to the encoded
        /// length plus one.
        /// </summary>
        protected internal override void GetWideChars(TDBXWideStringValue DbxValue, ref Char[] WideChars, ref Int32 Count, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                int LCount = FDbxRowBuffer.EncodedStringLength;
                if (DbxValue.ValueType.Size < 1)
                {
                    int LTotalSize = LCount + 1;
                    if (((WideChars != null) ? WideChars.Length : 0) < LTotalSize)
                        System.Array.Resize<Char>(ref WideChars, LTotalSize);
                }
                Count = FDbxRowBuffer.ReadChars(WideChars, LCount);
                // When ReadChars yields more characters than the encoded length, the caller's
                // array is replaced by the decoder's own buffer rather than copied into.
                if (Count > LCount)
                {
                    WideChars = FDbxRowBuffer.Decoder.DecodeBuf;
                }
            }
        }

        /// <summary>
        /// Each typed getter follows the same pattern: position on the field by ordinal, set IsNull
        /// from the buffer, and read the payload only when the field is not null, leaving Value
        /// untouched otherwise.
        /// </summary>
        protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                Value = LongBool.Value(FDbxRowBuffer.ReadBoolean());
            }
        }

        protected internal override void GetInt16(TDBXInt16Value DbxValue, ref Int16 Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                Value = FDbxRowBuffer.ReadInt16();
            }
        }

        protected internal override void GetInt32(TDBXInt32Value DbxValue, ref Int32 Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                Value = FDbxRowBuffer.ReadInt32();
            }
        }

        protected internal override void GetInt64(TDBXInt64Value DbxValue, ref Int64 Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                Value = FDbxRowBuffer.ReadInt64();
            }
        }

        protected internal override void GetDouble(TDBXDoubleValue DbxValue, ref Double Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                // Single-precision fields are stored as 4-byte floats and widened to double on
                // read.
                if (DbxValue.ValueType.SubType == TDBXDataTypes.SingleType)
                {
                    Value = FDbxRowBuffer.ReadSingle();
                }
                else
                {
                    Value = FDbxRowBuffer.ReadDouble();
                }
            }
        }

        protected internal override void GetDate(TDBXDateValue DbxValue, ref Int32 Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                Int64 Stamp = FDbxRowBuffer.ReadInt64();
                // The stamp is a packed date with the day in the low 5 bits, the month in the next
                // 4 bits, and the year in the bits from bit 9 upward. SetDate writes the same
                // layout.
                TDateTime LDateTime = Elrevia.Vcl.Units.SysUtils.EncodeDate((UInt16)((UInt64)Stamp >> 9), (UInt16)((UInt64)Stamp >> 5 & 0xF), (UInt16)(Stamp & 0x1F));
                // Only the day-number part of the resulting TTimeStamp is returned.
                Value = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(LDateTime).Date;
            }
        }

        protected internal override void GetTime(TDBXTimeValue DbxValue, ref Int32 Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                // The stamp counts milliseconds since midnight and is split by successive
                // division. Example: 3661001 gives 1 ms, 1 s, 1 min and 1 h.
                Int64 Stamp = FDbxRowBuffer.ReadInt64();
                UInt16 LMSec = (UInt16)(Stamp % 1000);
                Stamp /= 1000;
                UInt16 LSec = (UInt16)(Stamp % 60);
                Stamp /= 60;
                UInt16 LMin = (UInt16)(Stamp % 60);
                UInt16 LHour = (UInt16)(Stamp / 60);
                TDateTime LDateTime = Elrevia.Vcl.Units.SysUtils.EncodeTime(LHour, LMin, LSec, LMSec);
                Value = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(LDateTime).Time;
            }
        }

        protected internal override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
        {
            FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
            if (FDbxRowBuffer.Null)
            {
                IsNull = LongBool.Value(true);
            }
            else
            {
                IsNull = LongBool.Value(false);
                const int MilliSecondsPerDay = 1000 * 60 * 60 * 24;

                // Reads a millisecond count and applies a fixed offset before splitting it into
                // days and time of day.
                Int64 StampMilliseconds = FDbxRowBuffer.ReadTimestamp();
                StampMilliseconds = StampMilliseconds + (Int64)2209161600000;
                // Both operands are integers, so the division yields whole days only. The hour,
                // minute, second and fraction fields are then overwritten from the remainder and
                // the separate nanosecond value.
                double StampDateTime = StampMilliseconds / MilliSecondsPerDay;
                Value = Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(StampDateTime);

                Int64 StampTime = StampMilliseconds % MilliSecondsPerDay;
                // Nanoseconds divided by 1000000 give milliseconds in Fractions; SetTimestamp
                // multiplies them back by 1000000.
                Value.Fractions = (ushort)(FDbxRowBuffer.ReadTimestampNanos() / 1000000);
                StampTime /= 1000;
                Value.Second = (ushort)(StampTime % 60);
                StampTime /= 60;
                Value.Minute = (ushort)(StampTime % 60);
                Value.Hour = (ushort)(StampTime / 60);

                InitTZInfo();
                // The stored value is treated as UTC and converted to local time here;
                // SetTimestamp performs the inverse conversion before writing.
                Value = Elrevia.Vcl.Units.SqlTimSt.UTCToLocal(ref FTZInfo, ref Value);
            }
        }

        /// <summary>
        /// Reads through a temporary stream from GetStream and frees it in the finally block, even
        /// if ReadBytes throws. The 64-bit offset and length are narrowed to int for the read.
        /// </summary>
        protected internal override void GetBytes(TDBXByteArrayValue DbxValue, Int64 Offset, byte[] Buffer, Int64 BufferOffset, Int64 Length, ref Int64 ReturnLength, ref LongBool IsNull)
        {
            TStream Stream = null;
            GetStream(DbxValue as TDBXStreamValue, ref Stream, ref IsNull);
            // A null field yields a zero length and no stream to free.
            if (IsNull == true)
            {
                ReturnLength = 0L;
            }
            else
            {
                try
                {
                    ReturnLength = (Stream as TDBXClientExtendedStream).ReadBytes(Buffer, (int)BufferOffset, (int)Length);
                }
                finally
                {
                    object LStreamObject = Stream;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LStreamObject);
                    Stream = LStreamObject as TStream;
                }
            }
        }

        /// <summary>
        /// Acts only for read-only value types; for any other type, ByteLength and IsNull are left
        /// as the caller passed them.
        /// </summary>
        protected internal override void GetByteLength(TDBXByteArrayValue DbxValue, ref Int64 ByteLength, ref LongBool IsNull)
        {
            bool IsReadOnly = TDBXDriverHelpEx.IsReadOnlyValueType(DbxValue.ValueType);
            if (IsReadOnly != false)
            {
                FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
                IsNull = LongBool.Value(FDbxRowBuffer.Null);
                if (IsNull == false)
                {
                    ByteLength = FDbxRowBuffer.ReadReaderBlobSize();
                }
            }
        }

        /// <summary>
        /// Read-only value types only. Fields with a blob header get a TDBXClientBlobStream that
        /// pulls chunks lazily from a reader, with its staging buffer sized to the JSON reader's
        /// buffer. Other fields are copied entirely into a TDBXClientBytesStream.
        /// </summary>
        protected internal override void GetStream(TDBXStreamValue DbxValue, ref TStream Stream, ref LongBool IsNull)
        {
            bool IsReadOnly = TDBXDriverHelpEx.IsReadOnlyValueType(DbxValue.ValueType);
            if (IsReadOnly != false)
            {
                FDbxRowBuffer.GoToField(DbxValue.ValueType.Ordinal);
                IsNull = LongBool.Value(FDbxRowBuffer.Null);
                if (IsNull == true)
                    return;
                if (FDbxRowBuffer.BlobHeader)
                {
                    System.Diagnostics.Debug.Assert(FDbxRowBuffer.BlobHeader);
                    TDBXClientBlobStream LStream = new TDBXClientBlobStream();
                    {
                        LStream.FReader = FDbxRowBuffer.ReadBlobStreamReader();
                        // Math.Max keeps the resize length from going negative.
                        System.Array.Resize<byte>(ref LStream.FBuffer, System.Math.Max(0, FDbxStreamReader.ReadBufferSize));
                    }
                    Stream = LStream;
                }
                else
                {
                    TDBXClientBytesStream LStream = new TDBXClientBytesStream();
                    {
                        LStream.FSize = FDbxRowBuffer.ReadReaderBlobSize();
                        System.Array.Resize<byte>(ref LStream.FBuffer, System.Math.Max(0, LStream.FSize));
                        FDbxRowBuffer.ReadBytes(LStream.FBuffer, 0, LStream.FSize);
                    }
                    Stream = LStream;
                }
            }
        }

        /// <summary>
        /// Wraps the buffer's current string bytes in a byte stream, using StringBytesLength as the
        /// stream size. It does not move to the field or set IsNull.
        /// </summary>
        protected internal override void GetStream(TDBXWideStringValue DbxValue, ref TStream Stream, ref LongBool IsNull)
        {
            bool IsReadOnly = TDBXDriverHelpEx.IsReadOnlyValueType(DbxValue.ValueType);
            if (IsReadOnly != false)
            {
                TDBXClientBytesStream LStream = new TDBXClientBytesStream();
                {
                    LStream.FBuffer = FDbxRowBuffer.ReadStringBytes();
                    LStream.FSize = FDbxRowBuffer.StringBytesLength;
                }
                Stream = LStream;
            }
        }

        protected internal override void GetStreamBytes(TDBXStreamValue DbxValue, byte[] Buffer, Int64 BufferOffset, Int64 Length, Int64 ReturnLength, ref LongBool IsNull)
        {
            base.GetStreamBytes(DbxValue, Buffer, BufferOffset, Length, ReturnLength, ref IsNull);
        }

        protected internal override void GetStreamLength(TDBXStreamValue DbxValue, Int64 StreamLength, ref LongBool IsNull)
        {
            base.GetStreamLength(DbxValue, StreamLength, ref IsNull);
        }

        /// <summary>
        /// Every setter runs CheckParameter before writing, so buffer writes stay in ordinal order.
        /// The same SetNull is reused by CheckParameter to fill skipped out and return parameters.
        /// </summary>
        protected internal override void SetNull(TDBXValue DbxValue)
        {
            CheckParameter(DbxValue);
            FDbxRowBuffer.WriteNull();
        }

        protected internal override void SetString(TDBXAnsiStringValue DbxValue, string Value)
        {
            CheckParameter(DbxValue);
            base.SetString(DbxValue, Value);
        }

        protected internal override void SetWideChars(TDBXWideStringValue DbxValue, string Value)
        {
            CheckParameter(DbxValue);
            // WriteString returns false when the string overflows, in which case the value
            // switches to the overflow bytes.
            if (!FDbxRowBuffer.WriteString(Value))
            {
                ProcessStringOverFlow(DbxValue);
            }
        }

        protected internal override void SetBoolean(TDBXBooleanValue DbxValue, bool Value)
        {
            CheckParameter(DbxValue);
            FDbxRowBuffer.WriteBoolean(Value);
        }

        protected internal override void SetInt16(TDBXInt16Value DbxValue, Int16 Value)
        {
            CheckParameter(DbxValue);
            // For an out parameter a null is written in place of the supplied value; other
            // directions are written as a 32-bit integer.
            if (DbxValue.ValueType.ParameterDirection == TDBXParameterDirections.OutParameter)
            {
                FDbxRowBuffer.WriteNull();
            }
            else
            {
                FDbxRowBuffer.WriteInt32(Value);
            }
        }

        protected internal override void SetInt32(TDBXInt32Value DbxValue, Int32 Value)
        {
            CheckParameter(DbxValue);
            FDbxRowBuffer.WriteInt32(Value);
        }

        protected internal override void SetInt64(TDBXInt64Value DbxValue, Int64 Value)
        {
            CheckParameter(DbxValue);
            FDbxRowBuffer.WriteInt64(Value);
        }

        protected internal override void SetDouble(TDBXDoubleValue DbxValue, double Value)
        {
            CheckParameter(DbxValue);
            float LFloatValue;
            if (DbxValue.ValueType.SubType == TDBXDataTypes.SingleType)
            {
                // The cast to float happens inside the test. A double that overflows float becomes
                // infinity, and NaN stays NaN, so either case raises OverflowException before
                // anything is written.
                if (float.IsNaN(LFloatValue = (float)Value) || float.IsInfinity(LFloatValue)) throw new OverflowException();
                FDbxRowBuffer.WriteSingle(LFloatValue);
            }
            else
            {
                FDbxRowBuffer.WriteDouble(Value);
            }
        }

        protected internal override void SetBCD(TDBXBcdValue DbxValue, ref TBcd Value)
        {
            CheckParameter(DbxValue);
            // BCD values are sent as their text form through the same string writer, and the
            // overflow result is not checked here.
            FDbxRowBuffer.WriteString(Elrevia.Vcl.Units.FMTBcd.BcdToStr(Value));
        }

        protected internal override void SetDate(TDBXDateValue DbxValue, Int32 Value)
        {
            CheckParameter(DbxValue);
            TTimeStamp LTimeStamp;
            LTimeStamp.Time = 0;
            LTimeStamp.Date = Value;
            TDateTime LDateTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp);
            UInt16 LYear = 0, LMonth = 0, LDay = 0;
            Elrevia.Vcl.Units.SysUtils.DecodeDate(LDateTime, ref LYear, ref LMonth, ref LDay);
            // Packs year, month and day into the layout that GetDate unpacks: year shifted left 9,
            // month left 5, day in the low bits.
            FDbxRowBuffer.WriteInt64((UInt32)(LYear << 9 | LMonth << 5 | LDay));
        }

        protected internal override void SetTime(TDBXTimeValue DbxValue, Int32 Value)
        {
            CheckParameter(DbxValue);
            // A fixed date is paired with the time-of-day so the TTimeStamp can be turned into a
            // TDateTime and decoded into its parts.
            const int LTZOffset = 693594;
            TTimeStamp LTimeStamp;
            LTimeStamp.Time = Value;
            LTimeStamp.Date = LTZOffset;
            TDateTime LDateTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(LTimeStamp);
            UInt16 LHour = 0, MSec = 0, LMin = 0, LSec = 0;
            Elrevia.Vcl.Units.SysUtils.DecodeTime(LDateTime, ref LHour, ref LMin, ref LSec, ref MSec);
            // Writes milliseconds since midnight. Example: 1 h 1 min 1 s 1 ms gives 3600000 +
            // 60000 + 1000 + 1 = 3661001, which GetTime splits back.
            FDbxRowBuffer.WriteInt64((UInt32)(LHour * 3600000 + LMin * 60000 + LSec * 1000 + (int)MSec));
        }

        protected internal override void SetTimestamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
        {
            CheckParameter(DbxValue);
            InitTZInfo();
            // Value is a ref parameter, so the caller's timestamp is replaced with its UTC form.
            Value = Elrevia.Vcl.Units.SqlTimSt.LocalToUTC(ref FTZInfo, ref Value);

            Int64 Stamp;
            int LDoubleDate;

            const int LTZOffset = 25569;

            TDateTime LDateTime = Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(Value);
            LDoubleDate = (int)LDateTime; // truncation, not rounding
            // The whole day count, shifted by a fixed constant, is multiplied by milliseconds per
            // day; hours, minutes and seconds are then added from the record's own fields.
            LDoubleDate = LDoubleDate - LTZOffset;

            Stamp = LDoubleDate * (Int64)(1000 * 60 * 60 * 24);
            Stamp += (Int64)(uint)(Value.Hour * 60 * 60 * 1000);
            Stamp += (Int64)(uint)(Value.Minute * 60 * 1000);
            Stamp += (Int64)(uint)(Value.Second * 1000);
            // Fractions are written separately as nanoseconds, matching the division in
            // GetTimeStamp.
            FDbxRowBuffer.WriteTimestamp(Stamp, ((Int32)Value.Fractions) * 1000 * 1000);
        }

        protected internal override void SetDynamicBytes(TDBXValue DbxValue, Int64 Offset, byte[] Buffer, Int64 BufferOffset, Int64 Count)
        {
            CheckParameter(DbxValue);
            base.SetDynamicBytes(DbxValue, Offset, Buffer, BufferOffset, Count);
        }

        protected internal override string GetObjectTypeName(int Ordinal)
        {
            string Result = default;
            return Result;
        }

        /// <summary>
        /// Does not store the new type; it only flags the command so that its parameter types are
        /// known to have changed.
        /// </summary>
        protected internal override void SetValueType(TDBXValueType ValueType)
        {
            FDbxClientCommand.FParameterTypeChange = true;
        }

        protected internal override void SetStream(TDBXStreamValue DbxValue, TDBXStreamReader StreamReader)
        {
            CheckParameter(DbxValue);
            FDbxRowBuffer.WriteBytes(StreamReader);
        }

        /// <summary>
        /// String types and memo or wide-memo blobs get TDBXClientWideCharsValue, the type that
        /// ProcessStringOverFlow casts to. Every other type returns null.
        /// </summary>
        protected internal override TDBXValue CreateCustomValue(TDBXValueType ValueType)
        {
            TDBXValue Result = null;
            switch (ValueType.DataType)
            {
                case TDBXDataTypes.WideStringType:
                case TDBXDataTypes.AnsiStringType:
                    {
                        Result = new TDBXClientWideCharsValue(ValueType);
                        break;
                    }
                case TDBXDataTypes.BlobType:
                    {
                        switch (ValueType.SubType)
                        {
                            case TDBXDataTypes.MemoSubType: // fall through
                            case TDBXDataTypes.WideMemoSubType:
                                {
                                    Result = new TDBXClientWideCharsValue(ValueType);
                                    break;
                                }
                        }
                        break;
                    }
            }
            return Result;
        }

        /// <summary>
        /// Frees only the look-ahead reader and guards with Disposed_, so a second call does
        /// nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object LReader = FDBXLookAheadStreamReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LReader);
                FDBXLookAheadStreamReader = LReader as TDBXLookAheadStreamReader;
                Disposed_ = true;
            }
        }
    }
    [TUnitName("ZaldeTix.DBXClient")]
    public abstract class TDBXClientExtendedStream : TStream
    {
        public abstract int ReadBytes([In()] byte[] Buffer, int Offset, int Count);
        /// <summary>
        /// Rejects a nonzero offset unless seeking from the beginning. It never moves the position
        /// and always returns 0.
        /// </summary>
        public override long Seek([In()] long Offset, TSeekOrigin Origin)
        {
            if ((Offset != 0) && (Origin != TSeekOrigin.soBeginning))
                throw new TDBXError(TDBXErrorCodes.NotSupported, "");
            return 0;
        }
    }
    [TUnitName("ZaldeTix.DBXClient")]
    public class TDBXClientBytesStream : TDBXClientExtendedStream
    {
        internal byte[] FBuffer;
        internal int FOffset;
        internal int FSize;
        protected internal override long GetSize()
        {
            long Result = FSize;
            return Result;
        }

        protected internal override void SetSize(long NewSize)
        {
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            int Result = ReadBytes(Buffer, Offset, Count);
            return Result;
        }

        /// <summary>
        /// Copies the smaller of the remaining bytes and Count, then advances FOffset. Example:
        /// with FSize 10, FOffset 8 and Count 5, it copies 2 bytes and returns 2, and later calls
        /// return 0.
        /// </summary>
        public override int ReadBytes([In()] byte[] Buffer, int Offset, int Count)
        {
            int LSize = FSize - FOffset;
            if (LSize > Count)
            {
                LSize = Count;
            }
            TDBXPlatform.CopyByteArray(FBuffer, FOffset, Buffer, Offset, LSize);
            FOffset += LSize;
            int LRead = LSize;
            return LRead;
        }

        /// <summary>
        /// Writing is ignored and reports zero bytes; SetSize is likewise a no-op.
        /// </summary>
        public override int Write([In()] byte[] Buffer, int Offset, int Count)
        {
            int Result = 0;
            return Result;
        }

        /// <summary>
        /// Overrides the base check, so any seek is accepted, returns 0 and leaves FOffset
        /// unchanged.
        /// </summary>
        public override long Seek([In()] long Offset, TSeekOrigin Origin)
        {
            long Result = 0L;
            return Result;
        }
    }
    [TUnitName("ZaldeTix.DBXClient")]
    public class TDBXClientBlobStream : TDBXClientExtendedStream, IDisposable
    {
        internal byte[] FBuffer;
        internal int FOffset;
        internal TDBXStreamReader FReader;
        protected internal bool Disposed_ = false;

        protected internal override long GetSize()
        {
            long Result = FReader.Size();
            return Result;
        }

        protected internal override void SetSize(long NewSize)
        {
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            int Result = ReadBytes(Buffer, Offset, Count);
            return Result;
        }

        /// <summary>
        /// Loops until Count bytes are gathered or the reader reports end of stream. Each pass
        /// reads into FBuffer from index 0 and appends the chunk to the caller's array. Example:
        /// with a 4-byte FBuffer and Count 10, chunks of 4, 4 and 2 are read.
        /// </summary>
        public override int ReadBytes([In()] byte[] Buffer, int Offset, int Count)
        {
            int LRead = 0;
            int RBufferPos = Offset;
            while ((LRead < Count) && (!FReader.Eos()))
            {
                int LReadSize = ((FBuffer != null) ? FBuffer.Length : 0);
                // The last chunk is trimmed so the total never exceeds Count.
                if (Count - LRead < LReadSize)
                {
                    LReadSize = Count - LRead;
                }
                int LChunk = FReader.Read(FBuffer, 0, LReadSize);
                System.Diagnostics.Debug.Assert(((FBuffer != null) ? FBuffer.Length : 0) >= LChunk + FOffset);
                // Copies from FOffset within FBuffer, while the reader always fills FBuffer from
                // index 0.
                TDBXPlatform.CopyByteArray(FBuffer, FOffset, Buffer, RBufferPos, LChunk);
                RBufferPos += LChunk;
                LRead += LChunk;
            }
            return LRead;
        }

        public override int Write([In()] byte[] Buffer, int Offset, int Count)
        {
            int Result = 0;
            return Result;
        }

        public override long Seek([In()] long Offset, TSeekOrigin Origin)
        {
            long Result = 0L;
            return Result;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object LReader = FReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LReader);
                FReader = LReader as TDBXStreamReader;
                Disposed_ = true;
            }
        }
    }
}
namespace ZaldeTix.Units
{
    /// <summary>
    /// Each unit class follows the same pattern: its static constructor runs the listed types'
    /// class constructors in order, so those types are initialized first, then calls its own
    /// InitializeUnit, which is empty here.
    /// </summary>
    public sealed class DBXChannel
    {
        static DBXChannel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXChannel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook, called once at the end of the static constructor.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
    public sealed class DBXFieldHeader
    {
        static DBXFieldHeader()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXFieldHeader).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
    /// <summary>
    /// Runs the constructors of DBXPlatform, DBXFieldHeader and DBXPlatformUtil before its own
    /// empty InitializeUnit.
    /// </summary>
    public sealed class DBXFieldPacker
    {
        static DBXFieldPacker()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXFieldPacker).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXFieldHeader).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
    /// <summary>
    /// Initializes DBXFieldPacker as well as the types that DBXFieldPacker itself lists.
    /// </summary>
    public sealed class DBXBinaryStream
    {
        static DBXBinaryStream()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXBinaryStream).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXFieldHeader).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXFieldPacker).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
    /// <summary>
    /// Depends only on the System and SysUtils units.
    /// </summary>
    public sealed class DBXErrorHandler
    {
        static DBXErrorHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXErrorHandler).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
    /// <summary>
    /// Depends only on the System unit.
    /// </summary>
    public sealed class DBXTraceHandler
    {
        static DBXTraceHandler()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXTraceHandler).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
    /// <summary>
    /// Depends only on the System unit.
    /// </summary>
    public sealed class DBXRpcErrorCodes
    {
        static DBXRpcErrorCodes()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXRpcErrorCodes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}
