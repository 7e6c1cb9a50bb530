/*
 * Serves typed reads of a reader's current row as raw bytes written into a caller's buffer. Every
 * getter goes through ReadValue, which fetches the value at the ordinal, reports through the
 * LongBool parameter whether it is null, and returns the value only when it is not. The getter
 * then converts that value with a TDBXPlatform copy helper or BitConverter and writes it at the
 * given offset. A null value leaves the buffer untouched, so callers must check IsNull before
 * using it. Nothing is cached: each call reads whatever row the reader is on at that moment.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ZaldeTix
{
    /// <summary>
    /// A byte reader over a reader's current row: each value is read from the reader's value of
    /// the ordinal and copied into the buffer at the offset (the metadata, pool and remote readers
    /// hand it out as their ByteReader). Written from its callers: no file held it.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXReaderByteReader : TDBXByteReader
    {
        /// <summary>
        /// The reader is held, not copied, so moving it to another row changes what the next getter
        /// returns.
        /// </summary>
        internal TDBXReader FReader;

        public TDBXReaderByteReader(TDBXContext DBXContext, TDBXReader Reader) : base(DBXContext)
        {
            FReader = Reader;
        }

        /// <summary>The reader's value, or null (IsNull set) when it holds none.</summary>
        internal TDBXValue ReadValue(int Ordinal, ref LongBool IsNull)
        {
            TDBXValue Value = FReader[Ordinal];
            // IsNull becomes -1 for a null value and 0 otherwise, so anything testing it must
            // treat any nonzero value as true. Worked example: a null value gives -(1) = -1, the
            // cast back to int is -1 rather than 0, and null is returned.
            IsNull = (LongBool)(-(Value.IsNull() ? 1 : 0));
            return (int)IsNull == 0 ? Value : null;
        }

        internal static void CopyBytes(byte[] Source, byte[] Dest, int Offset)
        {
            // Copies the whole source array. Dest must hold at least Offset + Source.Length bytes;
            // otherwise Array.Copy throws an ArgumentException before writing anything.
            Array.Copy(Source, 0, Dest, Offset, Source.Length);
        }

        public override void GetAnsiString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            // The string is turned into bytes by TDBXPlatform and copied as is; nothing here
            // writes its length into the buffer.
            if (V != null) { CopyBytes(TDBXPlatform.AnsiStrToBytes(V.GetAnsiString()), Value, Offset); }
        }

        public override void GetWideString(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { CopyBytes(TDBXPlatform.WideStrToBytes(V.GetWideString()), Value, Offset); }
        }

        public override void GetUInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyUInt8(V.GetUInt8(), Value, Offset); }
        }

        public override void GetInt8(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyInt8(V.GetInt8(), Value, Offset); }
        }

        public override void GetUInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyUInt16(V.GetUInt16(), Value, Offset); }
        }

        public override void GetInt16(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyInt16(V.GetInt16(), Value, Offset); }
        }

        public override void GetInt32(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyInt32(V.GetInt32(), Value, Offset); }
        }

        public override void GetInt64(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyInt64(V.GetInt64(), Value, Offset); }
        }

        public override void GetSingle(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            // BitConverter gives the float's 4 bytes in the machine's byte order; GetDouble below
            // writes 8 bytes the same way.
            if (V != null) { CopyBytes(BitConverter.GetBytes(V.GetSingle()), Value, Offset); }
        }

        public override void GetDouble(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { CopyBytes(BitConverter.GetBytes(V.GetDouble()), Value, Offset); }
        }

        public override void GetBcd(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyBcd(V.GetBcd(), Value, Offset); }
        }

        public override void GetTimeStamp(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopySqlTimeStamp(V.GetTimeStamp(), Value, Offset); }
        }

        public override void GetTimeStampOffset(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopySqlTimeStampOffset(V.GetTimeStampOffset(), Value, Offset); }
        }

        public override void GetTime(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            // Time, like date below, is written as a 32-bit integer with CopyInt32, the same path
            // GetInt32 uses.
            if (V != null) { TDBXPlatform.CopyInt32(V.GetTime(), Value, Offset); }
        }

        public override void GetDate(int Ordinal, [In] byte[] Value, int Offset, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            if (V != null) { TDBXPlatform.CopyInt32(V.GetDate(), Value, Offset); }
        }

        public override void GetByteLength(int Ordinal, ref long Length, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            // A null value reports length 0 with IsNull set, so a zero length alone does not tell
            // null from empty.
            Length = V != null ? V.GetValueSize() : 0L;
        }

        public override long GetBytes(int Ordinal, long Offset, [In] byte[] Value, long ValueOffset, long Length, ref LongBool IsNull)
        {
            TDBXValue V = ReadValue(Ordinal, ref IsNull);
            // Offset is the position inside the value and ValueOffset the position in the buffer.
            // The count returned comes from the value's own GetBytes, and is 0 for null.
            return V != null ? V.GetBytes(Offset, Value, ValueOffset, Length) : 0L;
        }
    }
}
