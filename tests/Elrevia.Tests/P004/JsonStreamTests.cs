using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P004
{
    // What the JSON stream writer sends, read back by the JSON stream reader over a local channel.
    public class JsonStreamTests
    {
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
            int Count = Channel.ReadLocalData(Bytes, 0, Bytes.Length);
            Channel.WriteLocalData(Bytes, 0, Count);
        }

        [Fact]
        public void AResultComesBackAndAnErrorReplyIsRaised()
        {
            Writer.WriteResultObject(-4711);
            Send();
            Assert.Equal(-4711, Reader.ReadIntResultObject());
            Writer.WriteRpcError("TDBXError", 7, "no \"such\" method", null);
            Writer.WriteResultEnd();
            Writer.Flush();
            Send();
            TDBXJSonError Error = Assert.Throws<TDBXJSonError>(() => Reader.NextResultObjectStart());
            Assert.Equal(7, Error.JSonErrorCode);
            Assert.Equal("no \"such\" method", Error.Message);
        }

        [Fact]
        public void StringsWithEscapesAndADataBlockCrossBuffersIntact()
        {
            byte[] Data = Encoding.ASCII.GetBytes("{raw]\"bytes}");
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
            Assert.Equal(TDBXStringCodes.Data, Reader.ReadStringCode());
            Reader.Next(TDBXTokens.NameSeparatorToken);
            Reader.Next(TDBXTokens.ArrayStartToken);
            byte[] Read = new byte[Reader.ReadInt()];
            Reader.NextValueSeparator();
            Reader.ReadDataBytes(Read, 0, Read.Length);
            Assert.Equal(Data, Read);
            Reader.SkipToEndOfObject();
            Assert.Equal(TDBXTokens.ObjectEndToken, Reader.Next());
        }
    }
}
