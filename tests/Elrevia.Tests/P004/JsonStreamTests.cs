/*
 * Tests the JSON stream writer and reader against each other. Both are bound to one local channel,
 * and Send moves what the writer produced over to the side the reader reads, so each test writes,
 * sends and then reads. The reader's buffer is only 16 bytes, so longer strings and data blocks
 * need several refills. Two further tests call the string decoder and the decimal field packer
 * directly.
 */
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    // What the JSON stream writer sends, read back by the JSON stream reader over a local channel.
    public class JsonStreamTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own channel, writer
        /// and reader, and nothing written in one test is left for another to read.
        /// </summary>
        readonly TDBXLocalChannel Channel = new TDBXLocalChannel("local");
        readonly TDBXJSonStreamWriter Writer = new TDBXJSonStreamWriter();
        readonly TDBXJSonStreamReader Reader = new TDBXJSonStreamReader();

        public JsonStreamTests()
        {
            Writer.DbxChannel = Channel;
            Writer.Open();
            Reader.DbxChannel = Channel;
            Reader.ReadBufferSize = 16;
            Reader.Open();
        }

        // The bytes written are handed to the side the reader reads.
        void Send()
        {
            byte[] Bytes = new byte[4096];
            // Up to 4096 bytes are taken in one call, and only the Count actually read are written
            // on.
            int Count = Channel.ReadLocalData(Bytes, 0, Bytes.Length);
            Channel.WriteLocalData(Bytes, 0, Count);
        }

        [Fact]
        public void AResultComesBackAndAnErrorReplyIsRaised()
        {
            Writer.WriteResultObject(-4711);
            // No Flush comes before this Send, yet the value is expected to arrive.
            Send();
            Assert.Equal(-4711, Reader.ReadIntResultObject());
            Writer.WriteRpcError("TDBXError", 7, "no \"such\" method", null);
            Writer.WriteResultEnd();
            Writer.Flush();
            Send();
            // The error reply is raised when the reader looks for the next result object. It
            // carries the code and the message with its quotes unescaped.
            TDBXJSonError Error = Assert.Throws<TDBXJSonError>(() => Reader.NextResultObjectStart());
            Assert.Equal(7, Error.JSonErrorCode);
            Assert.Equal("no \"such\" method", Error.Message);
        }

        [Fact]
        public void StringsWithEscapesAndADataBlockCrossBuffersIntact()
        {
            byte[] Data = Encoding.ASCII.GetBytes("{raw]\"bytes}");
            // The object holds a named string, a value separator, a plain string x, a name
            // separator and a data object, and the reader walks the same tokens in the same order.
            Writer.WriteObjectStart();
            Writer.WriteNamedString("Hostname", "a\\b\t\"c\"\u20ac");
            Writer.WriteValueSeparator();
            Writer.WriteString("x");
            Writer.WriteNameSeparator();
            Writer.WriteDataObject(Data, Data.Length);
            Writer.WriteObjectEnd();
            Writer.Flush();
            Send();
            Reader.Next(TDBXTokens.ObjectStartToken);
            Assert.Equal("Hostname", Reader.ReadString());
            Reader.Next(TDBXTokens.NameSeparatorToken);
            Assert.Equal("a\\b\t\"c\"\u20ac", Reader.ReadString());
            Reader.NextValueSeparator();
            Reader.ReadString();
            Reader.Next(TDBXTokens.NameSeparatorToken);
            Reader.Next(TDBXTokens.ObjectStartToken);
            Reader.Next(TDBXTokens.StringStartToken);
            // A string whose code is Data opens the data block: an array of the byte count and
            // then the bytes. Those bytes contain braces, a bracket and a quote, which must not be
            // taken as tokens.
            Assert.Equal(TDBXStringCodes.Data, Reader.ReadStringCode());
            Reader.Next(TDBXTokens.NameSeparatorToken);
            Reader.Next(TDBXTokens.ArrayStartToken);
            byte[] Read = new byte[Reader.ReadInt()];
            Reader.NextValueSeparator();
            Reader.ReadDataBytes(Read, 0, Read.Length);
            Assert.Equal(Data, Read);
            // SkipToEndOfObject passes whatever is left of the data object, so the next token is
            // the outer object's end.
            Reader.SkipToEndOfObject();
            Assert.Equal(TDBXTokens.ObjectEndToken, Reader.Next());
        }

        [Fact]
        public void AWideStringSplitInsideACharacterIsDecodedWhole()
        {
            // 'A', the marker 255, then 0x0416 0x0438 high byte first, the second chunk starting
            // inside the first wide character; the output buffer grows on the way.
            TDBXStringDecoder Decoder = new TDBXStringDecoder();
            // The output buffer given is only 4 bytes, less than the result needs, and the bytes
            // gathered over both calls are read back from ExtractDecodeByteBuffer.
            Decoder.DecodeToWideBytes(new byte[] { 65, 255, 0x04 }, 0, new byte[4], 3);
            Decoder.DecodeBytes(new byte[] { 0x16, 0x04, 0x38 }, 0, 3);
            Assert.Equal("A\u0416\u0438", Encoding.Unicode.GetString(Decoder.ExtractDecodeByteBuffer(), 0, Decoder.DecodeByteOff + 1));
        }

        [Fact]
        public void ANegativeDecimalReadAfterALongerOneKeepsItsDigits()
        {
            // One column's padded decimals, 12345 then -5, unpacked into one buffer as the row
            // buffer reads them.
            byte[] Row = new byte[16];
            byte[] Digits = new byte[32];
            int[] Length = new int[1];
            // Both values are packed into the same 16 bytes with the same trailing arguments and
            // unpacked into the same digit buffer and length array. The second unpack must report
            // one byte rather than keep the first value's length.
            TDBXFieldPacker.PackBigDecimal(Row, 0, new byte[] { 0x30, 0x39 }, 0, 1, 10, 5, false);
            TDBXFieldPacker.UnpackBigDecimal(Row, 0, Digits, Length);
            TDBXFieldPacker.PackBigDecimal(Row, 0, new byte[] { 0xFB }, 0, -1, 10, 5, false);
            TDBXFieldPacker.UnpackBigDecimal(Row, 0, Digits, Length);
            Assert.Equal(1, Length[0]);
            Assert.Equal(0xFB, Digits[0]);
        }
    }
}
