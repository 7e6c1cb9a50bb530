/*
 * Reads and writes rows of tagged binary fields held in one byte buffer, tracking a cursor (FOff),
 * the current column ordinal and the current row. Each field starts with a header byte whose bits
 * select a short length in the low five bits, a two-byte big-endian length, a blob, a null marker
 * or a callback marker. Readers such as ReadEncodedStringLength remember the header position in
 * FHeaderConsumed, FLastHeaderOffset and FLastOrdinal, so MakePositionValid can rewind when a
 * length was read but its body was not. NextRow and GoToRow record where each row starts, so
 * earlier rows can be revisited without rescanning. Values too large to stay inline are streamed
 * through TDBXRowBlobStreamReader objects that share the command handle, JSON stream reader and
 * JSON stream writer held here.
 */
using System;
using System.ComponentModel;
using ZaldeTix.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ZaldeTix
{
    public class TDBXRowBuffer : TDBXBinaryStream
    {
        /// <summary>
        /// Frees the decoder, the encoder and the cached blob reader, then marks the command handle
        /// as closed. The Disposed_ guard makes a second call do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // FreeAndNil takes an object by ref, so each field is copied to a local, freed
                // there, and cast back, which leaves the field null.
                object tempFDecoder = FDecoder;
                SysUtils.FreeAndNil(ref tempFDecoder);
                FDecoder = tempFDecoder as TDBXStringDecoder;
                object tempFEncoder = FEncoder;
                SysUtils.FreeAndNil(ref tempFEncoder);
                FEncoder = tempFEncoder as TDBXStringEncoder;
                object tempFBlobStreamReader = FBlobStreamReader;
                SysUtils.FreeAndNil(ref tempFBlobStreamReader);
                FBlobStreamReader = tempFBlobStreamReader as TDBXRowBlobStreamReader;
                // The same one-element array is handed to blob readers as their CommandHandle, and
                // GetRowBlobStreamReader treats a negative first element as the cue to rebuild its
                // cached reader, so the element is set to -1 before this buffer drops its
                // reference.
                FCommandHandle[0] = -1;
                FCommandHandle = null;
                FRowOffsets = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Skips whatever fields remain in the current row and moves to the next one. It returns
        /// false when the read data is used up, either before or after the skip. Row start offsets
        /// are recorded the first time each row is reached, which is what GoToRow relies on.
        /// </summary>
        public bool NextRow()
        {
            // A length read without its body would leave FOff inside a field, so the cursor is
            // first returned to the last header.
            MakePositionValid();
            if (FOff >= FReadSize)
            {
                return false;
            }
            // Fields from FCurrentOrdinal to FColumnCount - 1 are skipped. For example, with 3
            // columns and two already read, only ordinal 2 is skipped.
            int limit = FColumnCount - 1;
            for (int k = FCurrentOrdinal; k <= limit; k += 1)
            {
                SkipField();
            }
            FCurrentOrdinal = 0;
            if (FOff >= FReadSize)
            {
                return false;
            }
            // FCurrentTotalRow counts every row stepped over, and SetReadSize does not reset it.
            // FCurrentRow is relative to the current read batch.
            FCurrentTotalRow += 1;
            // Only the first visit to a row goes past FRowCount. After SetReadSize, the first call
            // takes FCurrentRow from 0 to 1, sets FRowCount to 1 and stores FRowOffsets[1]. Row 0
            // keeps offset 0 from the array's initial zeros.
            if (DBXPlatform.Incr(ref FCurrentRow) > FRowCount)
            {
                FRowCount = FCurrentRow;
                // Growing before the store keeps the index valid. With 16 slots and FRowCount
                // reaching 16, the array grows to 32 before index 16 is written.
                if (FRowCount >= FRowOffsets.Length)
                {
                    GrowRowOffsets();
                }
                FRowOffsets[FCurrentRow] = FOff;
            }
            return true;
        }

        /// <summary>
        /// Rows already seen are reached directly through FRowOffsets. Rows beyond FRowCount are
        /// reached by stepping forward with NextRow, which returns false if the data ends first.
        /// </summary>
        public bool GoToRow(int Row)
        {
            if (Row > FRowCount)
            {
                // Each NextRow records the offset of the row it reaches, so a forward scan also
                // makes those rows reachable by the direct path later.
                while (NextRow())
                {
                    if (FCurrentRow == Row)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Jumping to a row start leaves no header pending, so FHeaderConsumed is cleared
                // to keep MakePositionValid from moving the cursor back.
                FCurrentRow = Row;
                FOff = FRowOffsets[Row];
                FCurrentOrdinal = 0;
                FHeaderConsumed = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the cursor to the start of the given column in the current row. Fields cannot be
        /// walked backward, so a target behind the cursor means starting again from the row's
        /// recorded offset.
        /// </summary>
        public void GoToField(int Ordinal)
        {
            MakePositionValid();
            if (FCurrentOrdinal > Ordinal)
            {
                FCurrentOrdinal = 0;
                FOff = FRowOffsets[FCurrentRow];
            }
            // The loop ends only because SkipField advances FCurrentOrdinal. If SkipField did not
            // do so, this loop would not stop.
            while (Ordinal > FCurrentOrdinal)
            {
                SkipField();
            }
        }

        /// <summary>
        /// Reads a parameter blob length header at FOff and leaves the cursor on the first data
        /// byte. The header position is recorded, so MakePositionValid can undo the read if the
        /// body is never consumed.
        /// </summary>
        public int ReadParameterBlobSize()
        {
            int len;
            int header = FBuf[FOff];
            FLastHeaderOffset = FOff;
            FHeaderConsumed = true;
            FLastOrdinal = FCurrentOrdinal;
            // Short form: header 37 (32 + 5) gives a length of 5 and takes one byte.
            if ((header & 32) != 0)
            {
                len = header & 31;
            }
            else
            {
                // Long form: the two bytes after the header hold a big-endian length. For example,
                // 0x01 0x2C gives 300, and the header takes three bytes in total.
                len = (FBuf[DBXPlatform.Incr(ref FOff)] & 255) << 8 | FBuf[DBXPlatform.Incr(ref FOff)] & 255;
            }
            FOff += 1;
            FCurrentOrdinal += 1;
            return len;
        }

        /// <summary>
        /// Like ReadParameterBlobSize, but it also accepts blob headers (bit 8), whose length
        /// layout belongs to TDBXFieldPacker. A header that matches none of the three forms yields
        /// a length of 0 and advances FOff by only the header byte.
        /// </summary>
        public int ReadReaderBlobSize()
        {
            int stringLength;
            stringLength = 0;
            FLastHeaderOffset = FOff;
            FHeaderConsumed = true;
            FLastOrdinal = FCurrentOrdinal;
            int header = FBuf[DBXPlatform.IncrAfter(ref FOff)];
            if ((header & 32) != 0)
            {
                stringLength = header & 31;
            }
            else if ((header & 16) == 16)
            {
                stringLength = (FBuf[DBXPlatform.IncrAfter(ref FOff)] & 255) << 8 | FBuf[DBXPlatform.IncrAfter(ref FOff)] & 255;
            }
            else if ((header & 8) != 0)
            {
                // The header byte was already consumed, so FOff steps back to let the packer parse
                // the whole blob header from its start. FOff is then advanced by the header length
                // the packer reports.
                FOff -= 1;
                stringLength = TDBXFieldPacker.GetBlobLength(FBuf, FOff);
                FOff += TDBXFieldPacker.GetBlobHeaderLength(FBuf, FOff);
            }
            FCurrentOrdinal += 1;
            return stringLength;
        }

        /// <summary>
        /// Copies Count raw bytes from the cursor with no header handling, so it belongs after a
        /// size read such as ReadParameterBlobSize.
        /// </summary>
        public void ReadBytes(byte[] DestBuf, int DestOff, int Count)
        {
            TDBXPlatform.CopyByteArray(FBuf, FOff, DestBuf, DestOff, Count);
            FOff += Count;
        }

        /// <summary>
        /// Consumes one field byte and reports whether it carried either of the top two bits (mask
        /// 192). WriteNull writes 192, which passes this test. Because the whole field is consumed,
        /// the pending-header state is cleared and the checkpoint moves past it.
        /// </summary>
        public bool ReadNull()
        {
            FOff += 1;
            FCurrentOrdinal += 1;
            FHeaderConsumed = false;
            FLastHeaderOffset = FOff;
            FLastOrdinal = FCurrentOrdinal;
            return (FBuf[FOff - 1] & 192) != 0;
        }

        /// <summary>
        /// A callback field is a single marker byte (see WriteCallback), so reading it only
        /// advances the cursor and the ordinal and moves the checkpoint.
        /// </summary>
        public void ReadCallback()
        {
            FOff += 1;
            FCurrentOrdinal += 1;
            FHeaderConsumed = false;
            FLastHeaderOffset = FOff;
            FLastOrdinal = FCurrentOrdinal;
        }

        /// <summary>
        /// Reads a string length header and leaves FOff on the first data byte. It does not advance
        /// FCurrentOrdinal; callers do that once the body is consumed.
        /// </summary>
        public int ReadEncodedStringLength()
        {
            FLastHeaderOffset = FOff;
            int header = FBuf[DBXPlatform.IncrAfter(ref FOff)];
            int len;
            if ((header & 32) != 0)
            {
                len = header & 31;
            }
            else if ((header & 16) == 16)
            {
                len = (FBuf[DBXPlatform.IncrAfter(ref FOff)] & 255) << 8 | FBuf[DBXPlatform.IncrAfter(ref FOff)] & 255;
            }
            else if (header == 0)
            {
                FOff -= 1;
                if (FTwoByteStringTerminator == true)
                {
                    len = SkipNullTermString() - 1 - 2;
                }
                else
                {
                    len = SkipNullTermString() - 1 - 4;
                }
                FOff += 1;
            }
            else if ((header & 8) != 0)
            {
                FOff -= 1;
                len = TDBXFieldPacker.GetBlobLength(FBuf, FOff);
                FOff += TDBXFieldPacker.GetBlobHeaderLength(FBuf, FOff);
            }
            else
            {
                // An unrecognised header is reported through FDbxContext.Error, and the string is
                // then treated as empty.
                FDbxContext.Error(0, DBXClientResStrs.SUnexpectedHeader, null);
                len = 0;
            }
            // Set for every form, so a following NextRow or GoToField rewinds to FLastHeaderOffset
            // if the body is not read.
            FHeaderConsumed = true;
            return len;
        }

        /// <summary>
        /// Decodes the current string field into CharBuf and returns the decoded character count
        /// taken before AddNullChar appends the terminator. An inline string is decoded straight
        /// from FBuf. Otherwise a blob stream reader supplies the bytes in chunks.
        /// </summary>
        public int ReadChars(int RowHandle, char[] CharBuf, int MaxChars)
        {
            FDecoder.InitWideCharsDecoder(CharBuf);
            if (LastParameterBlobSegment == true)
            {
                int span = ReadEncodedStringLength();
                FDecoder.Decode(FBuf, FOff, span);
                FOff += span;
                FCurrentOrdinal += 1;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            else
            {
                TDBXStreamReader blobStreamReader;
                bool mustFreeStreamReader;
                // Client mode and blob headers reuse the cached reader from
                // GetRowBlobStreamReader, which this buffer keeps. Other cases build a fresh
                // reader that this method owns and frees in the finally block.
                if (FClient == true || BlobHeader == true)
                {
                    blobStreamReader = GetRowBlobStreamReader(RowHandle);
                    mustFreeStreamReader = false;
                }
                else
                {
                    blobStreamReader = ReadBlobStreamReader(RowHandle);
                    mustFreeStreamReader = true;
                }
                try
                {
                    // FBlobStringBuffer is allocated once and shared by all read methods.
                    // Whichever method runs first sets its size: 32768 bytes here, 256 in the
                    // others.
                    if (FBlobStringBuffer == null)
                    {
                        FBlobStringBuffer = new byte[32768];
                    }
                    while (blobStreamReader.Eos() == false)
                    {
                        int len = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                        FDecoder.Decode(FBlobStringBuffer, 0, len);
                    }
                }
                finally
                {
                    if (mustFreeStreamReader == true)
                    {
                        object tempblobStreamReader = blobStreamReader;
                        SysUtils.FreeAndNil(ref tempblobStreamReader);
                        blobStreamReader = tempblobStreamReader as TDBXStreamReader;
                    }
                }
            }
            int charLength = FDecoder.DecodeOff + 1;
            FDecoder.AddNullChar();
            return charLength;
        }

        /// <summary>
        /// Copies only fully inline strings, starting at ByteBuf[0], and returns their byte count.
        /// For a blob segment it returns 0 and does not move the cursor.
        /// </summary>
        public int ReadInlineAnsiChars(int RowHandle, byte[] ByteBuf, int MaxChars)
        {
            int charLength = 0;
            if (LastParameterBlobSegment == true)
            {
                int span = ReadEncodedStringLength();
                TDBXPlatform.CopyByteArray(FBuf, FOff, ByteBuf, 0, span);
                charLength = span;
                FOff += span;
                FCurrentOrdinal += 1;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            return charLength;
        }

        /// <summary>
        /// Builds a string from the current field. Inline bytes are decoded from FBuf, and blob
        /// contents are decoded chunk by chunk from a stream reader. The decoder accumulates across
        /// chunks and is reset by InitDecoder first.
        /// </summary>
        public string ReadString(int RowHandle)
        {
            FDecoder.InitDecoder();
            if (LastParameterBlobSegment == true)
            {
                int span = ReadEncodedStringLength();
                FDecoder.Decode(FBuf, FOff, span);
                FCurrentOrdinal += 1;
                FOff += span;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            else
            {
                TDBXStreamReader blobStreamReader;
                bool mustFreeStreamReader;
                if (BlobHeader == true)
                {
                    blobStreamReader = GetRowBlobStreamReader(RowHandle);
                    mustFreeStreamReader = false;
                }
                else
                {
                    blobStreamReader = ReadBlobStreamReader(RowHandle);
                    mustFreeStreamReader = true;
                }
                try
                {
                    if (FBlobStringBuffer == null)
                    {
                        FBlobStringBuffer = new byte[256];
                    }
                    while (blobStreamReader.Eos() == false)
                    {
                        int len = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                        FDecoder.Decode(FBlobStringBuffer, 0, len);
                    }
                }
                finally
                {
                    if (mustFreeStreamReader == true)
                    {
                        object tempblobStreamReader = blobStreamReader;
                        SysUtils.FreeAndNil(ref tempblobStreamReader);
                        blobStreamReader = tempblobStreamReader as TDBXStreamReader;
                    }
                }
            }
            // The decoder's buffer is turned into a string of DecodeOff + 1 characters.
            string result_ = TDBXPlatform.CreateWideString(FDecoder.DecodeBuf, FDecoder.DecodeOff + 1);
            return result_;
        }

        /// <summary>
        /// Decodes the field into wide bytes in ByteBuf. The inline path advances the ordinal
        /// before reading the length header, so the checkpoint saved afterward already points past
        /// this field.
        /// </summary>
        public int ReadStringBytes(int RowHandle, byte[] ByteBuf, int Offset)
        {
            int rc;
            int len;
            if (LastParameterBlobSegment == true)
            {
                FCurrentOrdinal += 1;
                len = ReadEncodedStringLength();
                FDecoder.DecodeToWideBytes(FBuf, FOff, ByteBuf, len);
                FOff += len;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            else
            {
                TDBXStreamReader blobStreamReader;
                bool mustFreeStreamReader;
                if (BlobHeader == true)
                {
                    blobStreamReader = GetRowBlobStreamReader(RowHandle);
                    mustFreeStreamReader = false;
                }
                else
                {
                    blobStreamReader = ReadBlobStreamReader(RowHandle);
                    mustFreeStreamReader = true;
                }
                if (FBlobStringBuffer == null)
                {
                    FBlobStringBuffer = new byte[256];
                }
                try
                {
                    // The first chunk goes through DecodeToWideBytes, which targets ByteBuf. Later
                    // chunks use DecodeBytes on the decoder's own state. An empty stream decodes
                    // nothing.
                    if (blobStreamReader.Eos() == false)
                    {
                        len = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                        FDecoder.DecodeToWideBytes(FBlobStringBuffer, 0, ByteBuf, len);
                        while (blobStreamReader.Eos() == false)
                        {
                            len = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                            FDecoder.DecodeBytes(FBlobStringBuffer, 0, len);
                        }
                    }
                }
                finally
                {
                    if (mustFreeStreamReader == true)
                    {
                        object tempblobStreamReader = blobStreamReader;
                        SysUtils.FreeAndNil(ref tempblobStreamReader);
                        blobStreamReader = tempblobStreamReader as TDBXStreamReader;
                    }
                }
            }
            // The result is derived from the decoder's byte offset relative to Offset. Two zero
            // bytes are written after it, and the returned length counts them.
            rc = FDecoder.DecodeByteOff - Offset;
            ByteBuf[rc + 1] = 0;
            ByteBuf[rc + 2] = 0;
            return rc + 2;
        }

        /// <summary>
        /// Copies the field's bytes unconverted into ByteBuf from Offset onward, appends one zero
        /// byte, and returns the byte count plus that terminator. For example, 5 bytes return 6.
        /// </summary>
        public int ReadAnsiStringBytes(int RowHandle, byte[] ByteBuf, int Offset)
        {
            int rc = 0;
            int readLen;
            if (LastParameterBlobSegment == true)
            {
                FCurrentOrdinal += 1;
                rc = ReadEncodedStringLength();
                TDBXPlatform.CopyByteArray(FBuf, FOff, ByteBuf, Offset, rc);
                FOff += rc;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            else
            {
                TDBXStreamReader blobStreamReader;
                bool mustFreeStreamReader;
                if (BlobHeader == true)
                {
                    blobStreamReader = GetRowBlobStreamReader(RowHandle);
                    mustFreeStreamReader = false;
                }
                else
                {
                    blobStreamReader = ReadBlobStreamReader(RowHandle);
                    mustFreeStreamReader = true;
                }
                if (FBlobStringBuffer == null)
                {
                    FBlobStringBuffer = new byte[256];
                }
                try
                {
                    if (blobStreamReader.Eos() == false)
                    {
                        readLen = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                        // Each chunk lands right after the previous one at Offset + rc, so rc is
                        // both the running total and the next write position.
                        TDBXPlatform.CopyByteArray(FBlobStringBuffer, 0, ByteBuf, Offset + rc, readLen);
                        rc += readLen;
                        while (blobStreamReader.Eos() == false)
                        {
                            readLen = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                            TDBXPlatform.CopyByteArray(FBlobStringBuffer, 0, ByteBuf, Offset + rc, readLen);
                            rc += readLen;
                        }
                    }
                }
                finally
                {
                    if (mustFreeStreamReader == true)
                    {
                        object tempblobStreamReader = blobStreamReader;
                        SysUtils.FreeAndNil(ref tempblobStreamReader);
                        blobStreamReader = tempblobStreamReader as TDBXStreamReader;
                    }
                }
            }
            ByteBuf[rc] = 0;
            return rc + 1;
        }

        /// <summary>
        /// Returns the current field's bytes as a new array produced by the decoder. The decoder is
        /// sized by shifting, which binds looser than +, so a length of 10 reserves (10 + 1)
        /// &lt;&lt; 1 = 22 bytes.
        /// </summary>
        public byte[] ReadStringBytes(int RowHandle)
        {
            if (LastParameterBlobSegment == true)
            {
                int length = ReadEncodedStringLength();
                FDecoder.InitByteDecoder(length + 1 << 1);
                FDecoder.DecodeBytes(FBuf, FOff, length);
                FCurrentOrdinal += 1;
                FOff += length;
                FHeaderConsumed = false;
                FLastHeaderOffset = FOff;
                FLastOrdinal = FCurrentOrdinal;
            }
            else
            {
                TDBXStreamReader blobStreamReader;
                bool mustFreeStreamReader;
                // The blob size is only peeked here: FOff and the ordinal are restored because
                // InitRowBlobStreamReader reads the same header again when the stream reader is
                // set up.
                int savedOff = FOff;
                int savedOrdinal = FCurrentOrdinal;
                int byteSize = ReadReaderBlobSize();
                FOff = savedOff;
                FCurrentOrdinal = savedOrdinal;
                if (BlobHeader == true)
                {
                    blobStreamReader = GetRowBlobStreamReader(RowHandle);
                    mustFreeStreamReader = false;
                }
                else
                {
                    blobStreamReader = ReadBlobStreamReader(RowHandle);
                    mustFreeStreamReader = true;
                }
                try
                {
                    if (FBlobStringBuffer == null)
                    {
                        FBlobStringBuffer = new byte[256];
                    }
                    FDecoder.InitByteDecoder(byteSize + 1 << 1);
                    while (blobStreamReader.Eos() == false)
                    {
                        int len = blobStreamReader.Read(FBlobStringBuffer, 0, FBlobStringBuffer.Length);
                        FDecoder.DecodeBytes(FBlobStringBuffer, 0, len);
                    }
                }
                finally
                {
                    if (mustFreeStreamReader == true)
                    {
                        object tempblobStreamReader = blobStreamReader;
                        SysUtils.FreeAndNil(ref tempblobStreamReader);
                        blobStreamReader = tempblobStreamReader as TDBXStreamReader;
                    }
                }
            }
            byte[] bytes = FDecoder.ExtractDecodeByteBuffer();
            return bytes;
        }

        /// <summary>
        /// Writes a one-byte field: 96 (32 | 64) for true and 32 for false. Both have bit 32 set,
        /// the short form, with zero in the low five bits.
        /// </summary>
        public void WriteBoolean(bool Data)
        {
            if (FOff >= FBufLength)
            {
                Growbuf(1);
            }
            if (Data == true)
            {
                FBuf[DBXPlatform.IncrAfter(ref FOff)] = 96;
            }
            else
            {
                FBuf[DBXPlatform.IncrAfter(ref FOff)] = 32;
            }
        }

        /// <summary>
        /// Bytes are widened to short and packed the same way, so the reader sees no separate byte
        /// form.
        /// </summary>
        public void WriteByte(byte Data)
        {
            WriteShort(Data);
        }

        public void WriteShort(short Data)
        {
            // Three bytes are reserved before packing, and FOff then advances by the count
            // PackAsciiShort returns. WriteInt32 and WriteSingle reserve 5 bytes, and WriteInt64
            // and WriteDouble reserve 9, in the same way.
            if (FOff + 3 > FBufLength)
            {
                Growbuf(3);
            }
            FOff += TDBXFieldPacker.PackAsciiShort(FBuf, FOff, Data, true);
        }

        public void WriteInt32(int Data)
        {
            if (FOff + 5 > FBufLength)
            {
                Growbuf(5);
            }
            FOff += TDBXFieldPacker.PackAsciiInt(FBuf, FOff, Data, true);
        }

        /// <summary>
        /// Writes the one-byte null marker 192. IsNull tests bit 128 of it, and ReadNull tests 192.
        /// </summary>
        public void WriteNull()
        {
            if (FOff + 1 > FBufLength)
            {
                Growbuf(1);
            }
            FBuf[DBXPlatform.IncrAfter(ref FOff)] = 192;
        }

        /// <summary>
        /// Writes the one-byte callback marker 2, which IsCallback compares against exactly.
        /// </summary>
        public void WriteCallback()
        {
            if (FOff + 1 > FBufLength)
            {
                Growbuf(1);
            }
            FBuf[DBXPlatform.IncrAfter(ref FOff)] = 2;
        }

        /// <summary>
        /// Writes one segment of a byte stream and returns how many bytes it took from Reader.
        /// Bytes are read straight into FBuf after a three-byte gap, and the header is filled in
        /// afterward. Callers repeat the call for further segments.
        /// </summary>
        public int WriteBytes(TDBXStreamReader Reader)
        {
            int count;
            if (FOff + 3 + FMaxInline > FBufLength)
            {
                Growbuf(3 + FMaxInline);
            }
            count = Reader.Read(FBuf, FOff + 3, AvailableInline());
            // An empty read becomes a single byte, 32, which the readers decode as a short-form
            // length of 0.
            if (count < 1)
            {
                FBuf[DBXPlatform.IncrAfter(ref FOff)] = 32;
            }
            else
            {
                // Header 16 marks the final segment. Header 80 (16 | 64) marks more to follow,
                // which makes IsLastParameterBlobSegment false on the reading side.
                if (Reader.Eos() == true)
                {
                    FBuf[FOff] = 16;
                }
                else
                {
                    FBuf[FOff] = 80;
                }
                // The count is stored big-endian. For example, 300 becomes 0x01 0x2C.
                // AvailableInline caps reads at 65535, so it always fits in two bytes.
                FBuf[FOff + 1] = (byte)(count >> 8 & 255);
                FBuf[FOff + 2] = (byte)(count & 255);
                FOff = FOff + count + 3;
            }
            return count;
        }

        /// <summary>
        /// Reserves a five-byte header (64, then a four-byte big-endian size) plus room for
        /// EstimatedSize bytes and returns where the payload starts. FOff is not moved. The caller
        /// writes the payload there and then calls EncodeJSONByteBlockSize.
        /// </summary>
        public int PrepareJSONByteBlock(int EstimatedSize)
        {
            if (FOff + EstimatedSize + 5 > FBufLength)
            {
                Growbuf(EstimatedSize + 5);
            }
            FBuf[FOff] = 64;
            FBuf[FOff + 1] = (byte)(EstimatedSize >> 24 & 255);
            FBuf[FOff + 2] = (byte)(EstimatedSize >> 16 & 255);
            FBuf[FOff + 3] = (byte)(EstimatedSize >> 8 & 255);
            FBuf[FOff + 4] = (byte)(EstimatedSize & 255);
            return FOff + 5;
        }

        /// <summary>
        /// Rewrites the header at FOff with the real size and moves FOff past the header and
        /// payload. For example, starting at 10 with a size of 200, FOff becomes 215.
        /// </summary>
        public void EncodeJSONByteBlockSize(int Size)
        {
            FBuf[FOff] = 64;
            FBuf[FOff + 1] = (byte)(Size >> 24 & 255);
            FBuf[FOff + 2] = (byte)(Size >> 16 & 255);
            FBuf[FOff + 3] = (byte)(Size >> 8 & 255);
            FBuf[FOff + 4] = (byte)(Size & 255);
            FOff = FOff + Size + 5;
        }

        /// <summary>
        /// Returns the four-byte big-endian size after a 64 header. A null field reports 0, and any
        /// other header is an error.
        /// </summary>
        public int DecodeJSONByteBlockSize()
        {
            if (FBuf[FOff] == 64)
            {
                return FBuf[FOff + 1] << 24 | FBuf[FOff + 2] << 16 | FBuf[FOff + 3] << 8 | FBuf[FOff + 4];
            }
            if (Null == true)
            {
                return 0;
            }
            throw new TDBXError(0, DBXClientResStrs.SInvalidJSONHeaderByte);
        }

        /// <summary>
        /// Gives the payload start of a JSON byte block, FOff + 5. A null field returns -1, and any
        /// other header throws.
        /// </summary>
        public int JsonByteBlockOffset()
        {
            if (FBuf[FOff] == 64)
            {
                return FOff + 5;
            }
            if (Null == true)
            {
                return -1;
            }
            throw new TDBXError(0, DBXClientResStrs.SInvalidJSONHeaderByte);
        }

        public void WriteInt64(long Data)
        {
            if (FOff + 9 > FBufLength)
            {
                Growbuf(9);
            }
            FOff += TDBXFieldPacker.PackAsciiLong(FBuf, FOff, Data, true);
        }

        public void WriteDouble(double Data)
        {
            if (FOff + 9 > FBufLength)
            {
                Growbuf(9);
            }
            FOff += TDBXFieldPacker.PackDouble(FBuf, FOff, Data, false);
        }

        public void WriteSingle(float Data)
        {
            if (FOff + 5 > FBufLength)
            {
                Growbuf(5);
            }
            FOff += TDBXFieldPacker.PackFloat(FBuf, FOff, Data, false);
        }

        /// <summary>
        /// Reserves one header byte, writes the time value and, when Nanos is nonzero, four more
        /// bytes for it. The header is then back-filled as 32 plus the bytes written after it. For
        /// a long packed into n bytes with nanos present, the header is 32 + n + 4.
        /// </summary>
        public void WriteTimestamp(long TimeValue, int Nanos)
        {
            if (FOff + 14 > FBufLength)
            {
                Growbuf(14);
            }
            int offPos = DBXPlatform.IncrAfter(ref FOff);
            WriteInt64(TimeValue);
            if (Nanos != 0)
            {
                TDBXFieldPacker.PackInt(FBuf, FOff, Nanos);
                FOff += 4;
            }
            FBuf[offPos] = (byte)(32 + (FOff - offPos) - 1);
        }

        public bool WriteString(string Data)
        {
            // A null string is treated as length 0. The length counts characters, so it is only a
            // first guess at the header size.
            int length = Data?.Length ?? 0;
            if (FOff + FMaxInline + 14 > FBufLength)
            {
                Growbuf(14 + FMaxInline);
            }
            int availableInline = AvailableInline();
            int stringOffset;
            // Strings of up to 31 characters get a one-byte header, and longer ones a three-byte
            // header. The encoder writes its bytes right after the space chosen here.
            if (length <= 31)
            {
                stringOffset = FOff + 1;
            }
            else
            {
                stringOffset = FOff + 3;
            }
            // Encode returns true when the text did not fit in availableInline bytes, hence the
            // negation.
            bool fitsInline = !FEncoder.Encode(Data, FBuf, stringOffset, availableInline, false);
            int encodedEnd = FEncoder.EncodeOff;
            int encodedLength = encodedEnd - stringOffset;
            if (fitsInline == true)
            {
                // A short string can encode to more than 31 bytes, for example 20 characters
                // taking 40 bytes. The bytes are then moved two places right so the three-byte
                // header fits in front of them.
                if (encodedLength > 31 && stringOffset == FOff + 1)
                {
                    TDBXPlatform.CopyByteArray(FBuf, stringOffset, FBuf, stringOffset + 2, encodedLength);
                    encodedEnd += 2;
                }
                TDBXFieldPacker.PackStringHeader(FBuf, FOff, encodedLength);
                FOff = encodedEnd;
            }
            else
            {
                // On overflow, only the first availableInline encoded bytes are stored inline. Bit
                // 64 in the header marks more segments to follow. The rest is available from
                // OverflowStringBytes.
                TDBXPlatform.CopyByteArray(FEncoder.EncodeBuf, 0, FBuf, stringOffset, availableInline);
                int tempOffset = FOff;
                FOff = TDBXFieldPacker.PackStringHeader(FBuf, FOff, availableInline);
                FBuf[tempOffset] = (byte)(FBuf[tempOffset] | 64);
                FOff += availableInline;
            }
            return fitsInline;
        }

        /// <summary>
        /// Post and Cancel both reset the write cursor and pending-header state to the start of the
        /// buffer, ready for the next row to be written.
        /// </summary>
        public void Post()
        {
            FOff = 0;
            FHeaderConsumed = false;
            FLastHeaderOffset = FOff;
            FLastOrdinal = 0;
        }

        public void Cancel()
        {
            FOff = 0;
            FHeaderConsumed = false;
            FLastHeaderOffset = FOff;
            FLastOrdinal = 0;
        }

        /// <summary>
        /// Loads a batch of row bytes from the JSON stream. The buffer is first made large enough
        /// through MinBufferSize. Setting ReadSize then resets every read cursor before the bytes
        /// are copied into Buffer.
        /// </summary>
        public void ReadDataBytes()
        {
            int length = FDbxStreamReader.ReadInt();
            MinBufferSize = length;
            FDbxStreamReader.NextValueSeparator();
            ReadSize = length;
            FDbxStreamReader.ReadDataBytes(Buffer, 0, length);
        }

        /// <summary>
        /// Builds a fresh blob reader wired to this buffer's connection state and positioned on the
        /// current field. The caller owns it and must free it, as the read methods do in their
        /// finally blocks.
        /// </summary>
        public TDBXStreamReader ReadBlobStreamReader(int RowHandle)
        {
            TDBXRowBlobStreamReader result_ = new TDBXRowBlobStreamReader();
            result_.Client = FClient;
            result_.CommandHandle = FCommandHandle;
            result_.StreamReader = FDbxStreamReader;
            result_.StreamWriter = FDbxStreamWriter;
            InitRowBlobStreamReader(result_, RowHandle);
            return result_;
        }

        protected internal void SetPreventDecoderGrowth(bool PreventGrowth)
        {
            FDecoder.PreventGrowth = PreventGrowth;
        }

        /// <summary>
        /// Undoes a header read whose body was not consumed. It restores the header offset and the
        /// ordinal recorded at that time.
        /// </summary>
        protected internal virtual void MakePositionValid()
        {
            if (FHeaderConsumed == true)
            {
                FOff = FLastHeaderOffset;
                FHeaderConsumed = false;
                FCurrentOrdinal = FLastOrdinal;
            }
        }

        /// <summary>
        /// Inspects the byte at FOff without moving the cursor, as do the other Is* checks below.
        /// </summary>
        protected internal bool IsNull()
        {
            bool result_ = (FBuf[FOff] & 128) != 0;
            return result_;
        }

        protected internal bool IsCallback()
        {
            bool result_ = FBuf[FOff] == 2;
            return result_;
        }

        /// <summary>
        /// A field is the last (or only) segment unless its header has bit 64 set or equals 8 or 12
        /// exactly. WriteBytes and WriteString set bit 64 when more data follows.
        /// </summary>
        protected internal bool IsLastParameterBlobSegment()
        {
            int header = FBuf[FOff];
            bool result_;
            if ((header & 64) != 0 || header == 8 || header == 12)
            {
                result_ = false;
            }
            else
            {
                result_ = true;
            }
            return result_;
        }

        protected internal bool IsBlobHeader()
        {
            // & binds tighter than |, so this tests whether the header masked with 120 equals 8 or
            // 72. Bit 8 must be set and bits 16 and 32 clear. For example, 8 and 72 pass, while 24
            // gives 88 and fails.
            bool result_ = (FBuf[FOff] & 120 | 64) == 72;
            return result_;
        }

        protected internal int GetEncodedStringLength()
        {
            // Only FOff is restored. ReadEncodedStringLength also records FLastHeaderOffset as
            // this same position, so a later rewind returns here too.
            int savedOffset = FOff;
            int len = ReadEncodedStringLength();
            FOff = savedOffset;
            return len;
        }

        protected internal int GetStringBytesLength()
        {
            int len = FDecoder.DecodeByteOff + 1;
            return len;
        }

        protected internal byte[] GetOverflowStringBytes()
        {
            // The bytes that WriteString could not store inline are those past FLastInlinByteCount
            // in the encoder buffer. For example, 1500 encoded bytes with 1024 inline leave 476. A
            // negative difference gives an empty array.
            int byteLen = FEncoder.EncodeOff - FLastInlinByteCount;
            byte[] bytes = new byte[byteLen > 0 ? byteLen : 0];
            TDBXPlatform.CopyByteArray(FEncoder.EncodeBuf, FLastInlinByteCount, bytes, 0, FEncoder.EncodeOff - FLastInlinByteCount);
            return bytes;
        }

        protected internal void SetReadSize(int Size)
        {
            // Resets every read cursor for a new batch of FReadSize bytes. FRowOffsets is kept,
            // but with FRowCount at 0 its entries are overwritten as NextRow reaches each row
            // again.
            FReadSize = Size;
            FCurrentOrdinal = 0;
            FCurrentRow = 0;
            FOff = 0;
            FRowCount = 0;
            FHeaderConsumed = false;
            FLastHeaderOffset = FOff;
            FLastOrdinal = FCurrentOrdinal;
        }

        protected internal virtual void SetDbxStreamReader(TDBXJSonStreamReader DbxStreamReader)
        {
            FDbxStreamReader = DbxStreamReader;
        }

        protected internal virtual void SetDbxStreamWriter(TDBXJSonStreamWriter DbxStreamWriter)
        {
            FDbxStreamWriter = DbxStreamWriter;
        }

        internal void GrowRowOffsets()
        {
            // The new array holds FRowCount + 16 entries, and the old entries are copied over
            // unchanged.
            int[] saved = new int[FRowCount + 16 > 0 ? FRowCount + 16 : 0];
            TDBXPlatform.CopyInt32Array(FRowOffsets, 0, saved, 0, FRowOffsets != null ? FRowOffsets.Length : 0);
            FRowOffsets = saved;
        }

        /// <summary>
        /// Gives the most bytes the next field may store inline and records the figure in
        /// FLastInlinByteCount for GetOverflowStringBytes. When FMaxInline plus a three-byte header
        /// would pass MinBufferSize, FMaxInline is used. Otherwise all remaining space after a
        /// header is used. For example, with FOff 100, FMaxInline 1024 and MinBufferSize 500, the
        /// limit is 1024.
        /// </summary>
        internal int AvailableInline()
        {
            if (FOff + FMaxInline + 3 > MinBufferSize)
            {
                FLastInlinByteCount = FMaxInline;
            }
            else
            {
                FLastInlinByteCount = FBufLength - FOff - 3;
            }
            // Capped at 65535 because inline segment lengths are written in two bytes.
            FLastInlinByteCount = Math.Min(FLastInlinByteCount, 65535);
            return FLastInlinByteCount;
        }

        /// <summary>
        /// Sets up a blob reader for the field at FOff. FCurrentTotalRow is used as the row, so the
        /// position stays unique across batches. Each call takes a new blob handle from FBlobId.
        /// </summary>
        internal void InitRowBlobStreamReader(TDBXRowBlobStreamReader Reader, int RowHandle)
        {
            Reader.Row = FCurrentTotalRow;
            Reader.Ordinal = FCurrentOrdinal;
            Reader.BlobHandle = DBXPlatform.Incr(ref FBlobId);
            Reader.ParameterBuffer = FParameterBuffer;
            Reader.RowHandle = RowHandle;
            int offset;
            int size;
            // BlobHeader inspects FBuf[FOff], so it must be evaluated before ReadReaderBlobSize
            // consumes that header.
            bool externalStorage = BlobHeader;
            size = ReadReaderBlobSize();
            // The capacity given to the reader is at least 1024 bytes: a size of 300 gives 1024,
            // and a size of 5000 gives 5000.
            offset = 1024;
            if (offset < size)
            {
                offset = size;
            }
            Reader.Init(externalStorage, size, offset);
            // Inline data is copied into the reader and skipped here. For external storage, only
            // the header is consumed.
            if (externalStorage == false)
            {
                Reader.Store(FBuf, FOff, size);
                FOff += size;
            }
        }

        /// <summary>
        /// Returns the reader cached in FBlobStreamReader, replacing it when there is none or when
        /// its command handle was marked closed with a negative value. The reader is reinitialised
        /// for the current field each time, and this buffer keeps ownership of it.
        /// </summary>
        internal TDBXRowBlobStreamReader GetRowBlobStreamReader(int RowHandle)
        {
            if (FBlobStreamReader == null || FBlobStreamReader.CommandHandle[0] < 0)
            {
                object tempFBlobStreamReader = FBlobStreamReader;
                SysUtils.FreeAndNil(ref tempFBlobStreamReader);
                FBlobStreamReader = tempFBlobStreamReader as TDBXRowBlobStreamReader;
                FBlobStreamReader = new TDBXRowBlobStreamReader();
                FBlobStreamReader.Client = FClient;
                FBlobStreamReader.CommandHandle = FCommandHandle;
                FBlobStreamReader.StreamReader = FDbxStreamReader;
                FBlobStreamReader.StreamWriter = FDbxStreamWriter;
            }
            InitRowBlobStreamReader(FBlobStreamReader, RowHandle);
            return FBlobStreamReader;
        }

        [Browsable(false)]
        public bool PreventDecoderGrowth
        {
            set
            {
                SetPreventDecoderGrowth(value);
            }
        }

        [Browsable(false)]
        public bool Null
        {
            get
            {
                bool result_ = IsNull();
                return result_;
            }
        }

        [Browsable(false)]
        public bool Callback
        {
            get
            {
                bool result_ = IsCallback();
                return result_;
            }
        }

        [Browsable(false)]
        public bool LastParameterBlobSegment
        {
            get
            {
                bool result_ = IsLastParameterBlobSegment();
                return result_;
            }
        }

        [Browsable(false)]
        public bool BlobHeader
        {
            get
            {
                bool result_ = IsBlobHeader();
                return result_;
            }
        }

        [Browsable(false)]
        public int EncodedStringLength
        {
            get
            {
                int result_ = GetEncodedStringLength();
                return result_;
            }
        }

        [Browsable(false)]
        public int StringBytesLength
        {
            get
            {
                int result_ = GetStringBytesLength();
                return result_;
            }
        }

        [Browsable(false)]
        public byte[] BcdBuffer
        {
            get
            {
                byte[] result_ = FBigDecimalBuffer;
                return result_;
            }
        }

        [Browsable(false)]
        public byte[] OverflowStringBytes
        {
            get
            {
                byte[] result_ = GetOverflowStringBytes();
                return result_;
            }
        }

        [Browsable(false)]
        public byte[] buf
        {
            get
            {
                byte[] result_ = FBuf;
                return result_;
            }
        }

        [Browsable(false)]
        public int offset
        {
            get
            {
                int result_ = FOff;
                return result_;
            }
        }

        [Browsable(false)]
        public int ReadSize
        {
            get
            {
                int result_ = FReadSize;
                return result_;
            }
            set
            {
                SetReadSize(value);
            }
        }

        [Browsable(false)]
        public int ColumnCount
        {
            set
            {
                FColumnCount = value;
            }
        }

        [Browsable(false)]
        public bool Client
        {
            get
            {
                bool result_ = FClient;
                return result_;
            }
            set
            {
                FClient = value;
            }
        }

        [Browsable(false)]
        public TDBXJSonStreamReader DbxStreamReader
        {
            set
            {
                SetDbxStreamReader(value);
            }
        }

        [Browsable(false)]
        public TDBXJSonStreamWriter DbxStreamWriter
        {
            set
            {
                SetDbxStreamWriter(value);
            }
        }

        [Browsable(false)]
        public TDBXStringEncoder Encoder
        {
            get
            {
                TDBXStringEncoder result_ = FEncoder;
                return result_;
            }
        }

        [Browsable(false)]
        public int MaxInline
        {
            get
            {
                int result_ = FMaxInline;
                return result_;
            }
        }

        [Browsable(false)]
        public TDBXStringDecoder Decoder
        {
            get
            {
                TDBXStringDecoder result_ = FDecoder;
                return result_;
            }
        }

        [Browsable(false)]
        public bool ParameterBuffer
        {
            get
            {
                bool result_ = FParameterBuffer;
                return result_;
            }
            set
            {
                FParameterBuffer = value;
            }
        }

        [Browsable(false)]
        public int[] CommandHandle
        {
            get
            {
                int[] result_ = FCommandHandle;
                return result_;
            }
            set
            {
                FCommandHandle = value;
            }
        }

        /// <summary>
        /// Reused reader for client mode and blob headers. It is freed by Dispose or replaced by
        /// GetRowBlobStreamReader.
        /// </summary>
        internal TDBXRowBlobStreamReader FBlobStreamReader;

        internal bool FClient;

        /// <summary>
        /// A one-element array holding the command handle. -1 means closed, and blob readers are
        /// given this same array.
        /// </summary>
        internal int[] FCommandHandle;

        /// <summary>
        /// Counter for blob handles. InitRowBlobStreamReader increments it before each use.
        /// </summary>
        internal int FBlobId;

        internal TDBXJSonStreamReader FDbxStreamReader;

        internal TDBXJSonStreamWriter FDbxStreamWriter;

        /// <summary>
        /// Shared chunk buffer for streaming blob strings. It is allocated lazily by the first read
        /// method that needs it.
        /// </summary>
        internal byte[] FBlobStringBuffer;

        internal TDBXStringEncoder FEncoder;

        internal TDBXStringDecoder FDecoder;

        internal TDBXContext FDbxContext;

        internal long FCurrentTotalRow;

        /// <summary>
        /// Row index within the current batch. FRowOffsets[FCurrentRow] is where that row starts.
        /// </summary>
        internal int FCurrentRow;

        internal int FColumnCount;

        internal int FRowCount;

        /// <summary>
        /// Start offset of each row seen so far, indexed by row. Entries above FRowCount are not
        /// valid.
        /// </summary>
        internal int[] FRowOffsets;

        internal int FReadSize;

        internal int FMaxInline;

        internal bool FParameterBuffer;

        /// <summary>
        /// The inline byte count last computed by AvailableInline. GetOverflowStringBytes splits
        /// the encoder output at this point.
        /// </summary>
        internal int FLastInlinByteCount;

        /// <summary>
        /// FHeaderConsumed, FLastHeaderOffset and FLastOrdinal together let MakePositionValid
        /// return to the last header when a length was read but the field body was not.
        /// </summary>
        internal bool FHeaderConsumed;

        internal int FLastHeaderOffset;

        internal int FLastOrdinal;

        /// <summary>
        /// Starts with a closed command handle, room for 16 row offsets and an inline limit of 1024
        /// bytes per field segment.
        /// </summary>
        public TDBXRowBuffer()
        {
            FCommandHandle = new int[1];
            FRowOffsets = new int[16];
            FDecoder = new ZaldeTix.TDBXStringDecoder();
            FEncoder = new ZaldeTix.TDBXStringEncoder();
            FMaxInline = 1024;
            FCommandHandle[0] = -1;
            FLastHeaderOffset = 0;
            FHeaderConsumed = false;
            FLastOrdinal = 0;
        }
    }
}
