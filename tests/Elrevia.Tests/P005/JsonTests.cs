/*
 * Exercises the JSON value classes both ways. It builds an object, prints it as text and as UTF-8
 * bytes, and parses those bytes back into typed values. ParseJSONValue returns null on malformed
 * input. TJSONObject.Parse instead returns a negative number whose magnitude is the byte offset
 * where parsing stopped.
 */
using System.Text;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    public class JsonTests
    {
        [Fact]
        public void AnObjectIsBuiltPrintedAsTextAndBytesAndParsedBack()
        {
            TJSONObject Obj = new TJSONObject();
            Obj.AddPair("name", "a \"b\"\n").AddPair("n", new TJSONNumber(16)).AddPair("list", new TJSONArray().Add(true).Add(2.5).Add((string)null));
            string Text = "{\"name\":\"a \\\"b\\\"\\n\",\"n\":16,\"list\":[true,2.5,null]}";
            Assert.Equal(Text, Obj.ToString());
            // EstimatedByteSize sizes the buffer. ToBytes returns the count of bytes written,
            // which equals the text length here because every character is ASCII.
            byte[] Bytes = new byte[Obj.EstimatedByteSize()];
            Assert.Equal(Text.Length, Obj.ToBytes(Bytes, 0));
            Assert.Equal(Text, Encoding.UTF8.GetString(Bytes, 0, Text.Length));

            // The escaped quotes and newline in the printed text come back as the original
            // characters.
            TJSONObject Parsed = (TJSONObject)TJSONObject.ParseJSONValue(Bytes, 0, Text.Length, true);
            Assert.Equal("a \"b\"\n", Parsed.Get("name").JsonValue.Value());
            Assert.Equal(16, ((TJSONNumber)Parsed.Get("n").JsonValue).AsInt);
            TJSONArray List = (TJSONArray)Parsed.Get("list").JsonValue;
            Assert.Equal(3, List.Size());
            Assert.IsType<TJSONTrue>(List.Get(0));
            Assert.Equal(2.5, ((TJSONNumber)List.Get(1)).AsDouble);
            Assert.True(List.Get(2).Null);
            Assert.Null(Parsed.Get("missing"));
        }

        [Fact]
        public void BadTextParsesToNullAndTheObjectParserGivesTheOffsetWhereItStops()
        {
            Assert.Null(TJSONObject.ParseJSONValue("{\"a\":1,}"));
            Assert.Null(TJSONObject.ParseJSONValue("[1 2]"));
            Assert.Equal("A\u00e9", TJSONObject.ParseJSONValue("[\"\\u0041\u00e9\"]") is TJSONArray A ? A.Get(0).Value() : null);
            // Trace: in {"a":1,} the comma is at offset 6 and the closing brace, where a key is
            // expected, is at offset 7, giving -7. In {"a":1} x the object closes at offset 6, a
            // space follows, and the stray x at offset 8 gives -8.
            Assert.Equal(-7, new TJSONObject().Parse(Encoding.UTF8.GetBytes("{\"a\":1,}"), 0));
            Assert.Equal(-8, new TJSONObject().Parse(Encoding.UTF8.GetBytes("{\"a\":1} x"), 0));
        }

        [Fact]
        public void PairsWithoutACommaBetweenThemAreRefused()
        {
            Assert.Null(TJSONObject.ParseJSONValue("{\"a\":1 \"b\":2}"));
            // After the value 1 and a space, the second key's opening quote sits at offset 7,
            // where a comma or closing brace was expected.
            Assert.Equal(-7, new TJSONObject().Parse(Encoding.UTF8.GetBytes("{\"a\":1 \"b\":2}"), 0));
        }
    }
}
