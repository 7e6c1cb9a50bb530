/*
 * Models JSON values as a tree that a parser can build piece by piece, through AddChar for string
 * text and AddDescendant for children, or that code can build directly through constructors and
 * Add. Every node writes itself the same three ways: EstimatedByteSize gives the exact UTF-8
 * length, ToBytes writes that many bytes at an offset and returns the next free offset, and
 * ToString gives the same text. A caller therefore sizes one buffer from the root's estimate and
 * then calls ToBytes once. Strings and numbers share one text buffer and differ only in quoting.
 * Pairs and arrays write their children and add the ':', ',' and brackets between them, Clone
 * copies the whole subtree, and Dispose frees only the children that report themselves owned.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>A hexadecimal digit, 0 to 15, as the JSON unit's escapes take it.</summary>
    public enum TInt15 : byte
    {
        /// <summary>
        /// Only the two bounds are named; Hex still receives other digits by casting an int, such
        /// as (TInt15)(C &amp; 15), which an enum allows for any byte value.
        /// </summary>
        MinValue = 0,
        MaxValue = 15
    }

    /// <summary>A JSON string: its text is gathered a character at a time while parsing.</summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONString : TJSONValue
    {
        /// <summary>
        /// Stays null until the first character or a non-null constructor value arrives. Null means
        /// a JSON null rather than an empty string, and Value, IsNull and Quoted all rely on that.
        /// </summary>
        internal StringBuilder FStrBuffer;

        public TJSONString()
        {
        }

        /// <summary>
        /// A null argument leaves the buffer null, so the new string is a JSON null; an empty
        /// argument makes an empty string that is not null.
        /// </summary>
        public TJSONString(string Value)
        {
            if (Value != null) FStrBuffer = new StringBuilder(Value);
        }

        /// <summary>The character of a hexadecimal digit: '0' to '9', then 'A' to 'F'.</summary>
        public static byte Hex(TInt15 Digit)
        {
            // Example: 11 is not below 10, so the result is 'A' + 11 - 10, which is 'B'; 3 gives
            // '3'.
            int D = (int)Digit;
            return (byte)(D < 10 ? '0' + D : 'A' + D - 10);
        }

        public void AddChar(char Ch)
        {
            // The buffer is created lazily, so the first AddChar turns a null string into a
            // non-null one.
            if (FStrBuffer == null) FStrBuffer = new StringBuilder();
            FStrBuffer.Append(Ch);
        }

        public override string Value()
        {
            return FStrBuffer == null ? null : FStrBuffer.ToString();
        }

        protected internal override bool IsNull()
        {
            return FStrBuffer == null;
        }

        protected internal override void AddDescendant(TJSONAncestor Descendent)
        {
            // A string takes no children, so a parser that tries to nest a value inside one gets a
            // TJSONException.
            throw new TJSONException(ZaldeTix.Units.DBXCommonResStrs.SNoArray);
        }

        /// <summary>The text as JSON writes it: quoted, with quote, backslash and control characters escaped.</summary>
        protected virtual string Quoted()
        {
            // A null string is written without quotes, so it serializes as the JSON null literal.
            if (FStrBuffer == null) return "null";
            StringBuilder Buf = new StringBuilder("\"");
            foreach (char C in FStrBuffer.ToString())
            {
                switch (C)
                {
                    case '"': Buf.Append("\\\""); break;
                    case '\\': Buf.Append("\\\\"); break;
                    case '\b': Buf.Append("\\b"); break;
                    case '\f': Buf.Append("\\f"); break;
                    case '\n': Buf.Append("\\n"); break;
                    case '\r': Buf.Append("\\r"); break;
                    case '\t': Buf.Append("\\t"); break;
                    default:
                        if (C < ' ')
                            Buf.Append("\\u").Append((char)Hex((TInt15)0)).Append((char)Hex((TInt15)0)).Append((char)Hex((TInt15)(C >> 4))).Append((char)Hex((TInt15)(C & 15)));
                        else
                            Buf.Append(C);
                        break;
                }
            }
            return Buf.Append('"').ToString();
        }

        public override int EstimatedByteSize()
        {
            // Counts the UTF-8 bytes of exactly the text ToBytes writes, so a buffer sized from
            // this holds the output. Non-ASCII characters take more than one byte each.
            return Encoding.UTF8.GetByteCount(Quoted());
        }

        public override int ToBytes(byte[] Data, int Offset)
        {
            // Data must have room for Bytes.Length bytes from Offset, or Array.Copy throws. The
            // returned offset is where the next writer continues.
            byte[] Bytes = Encoding.UTF8.GetBytes(Quoted());
            Array.Copy(Bytes, 0, Data, Offset, Bytes.Length);
            return Offset + Bytes.Length;
        }

        public override TJSONAncestor Clone()
        {
            // Copies the text, so the clone shares no buffer with this string; a null string
            // clones to a null one.
            return new TJSONString(Value());
        }

        public override string ToString()
        {
            return Quoted();
        }
    }

    /// <summary>A JSON number, kept as the text it was written or parsed as.</summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONNumber : TJSONString
    {
        /// <summary>
        /// The empty text gives a non-null buffer that holds no digits.
        /// </summary>
        public TJSONNumber() : base("")
        {
        }

        /// <summary>
        /// The round-trip format with invariant culture keeps a '.' decimal point whatever the
        /// thread culture. It also gives text that parses back to the same double; 0.1 gives "0.1".
        /// </summary>
        public TJSONNumber(double Value) : base(Value.ToString("R", CultureInfo.InvariantCulture))
        {
        }

        public TJSONNumber(int Value) : base(Value.ToString(CultureInfo.InvariantCulture))
        {
        }

        public TJSONNumber(long Value) : base(Value.ToString(CultureInfo.InvariantCulture))
        {
        }

        public TJSONNumber(string Value) : base(Value)
        {
        }

        public double AsDouble
        {
            // Parses the stored text with invariant culture on every read; text that is not a
            // number makes double.Parse throw FormatException.
            get { return double.Parse(Value(), NumberStyles.Float, CultureInfo.InvariantCulture); }
        }

        public int AsInt
        {
            // The cast truncates toward zero, so "2.9" gives 2 and "-2.9" gives -2.
            get { return (int)AsDouble; }
        }

        public long AsInt64
        {
            // Plain integer text is parsed exactly, so "9007199254740993" keeps a last digit that
            // a double would lose. Text such as "1e3" fails that parse and falls back to AsDouble,
            // giving 1000.
            get { return long.TryParse(Value(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long Result) ? Result : (long)AsDouble; }
        }

        protected override string Quoted()
        {
            // Numbers are written as their raw text, without quotes or escaping;
            // EstimatedByteSize, ToBytes and ToString all go through this override.
            return Value();
        }

        public override TJSONAncestor Clone()
        {
            // Passing the text on keeps the exact written form instead of reformatting it through
            // a double.
            return new TJSONNumber(Value());
        }
    }

    /// <summary>A JSON literal (true, false or null): its text is fixed.</summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public abstract class TJSONLiteral : TJSONValue
    {
        /// <summary>
        /// Each subclass returns fixed ASCII text, and the byte methods below depend on that.
        /// </summary>
        protected abstract string Literal();

        protected internal override void AddDescendant(TJSONAncestor Descendent)
        {
            throw new TJSONException(ZaldeTix.Units.DBXCommonResStrs.SNoArray);
        }

        public override int EstimatedByteSize()
        {
            // Every literal character is ASCII, so the character count is also the exact byte
            // count.
            return Literal().Length;
        }

        public override int ToBytes(byte[] Data, int Offset)
        {
            // Each char is narrowed straight to a byte, which matches UTF-8 for ASCII text.
            foreach (char C in Literal()) Data[Offset++] = (byte)C;
            return Offset;
        }

        public override string ToString()
        {
            return Literal();
        }
    }

    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONTrue : TJSONLiteral
    {
        protected override string Literal() => "true";

        public override TJSONAncestor Clone() => new TJSONTrue();
    }

    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONFalse : TJSONLiteral
    {
        protected override string Literal() => "false";

        public override TJSONAncestor Clone() => new TJSONFalse();
    }

    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONNull : TJSONLiteral
    {
        protected override string Literal() => "null";

        /// <summary>
        /// This is the only literal that reports itself null; a TJSONString with a null buffer also
        /// does, through its own IsNull.
        /// </summary>
        protected internal override bool IsNull() => true;

        public override TJSONAncestor Clone() => new TJSONNull();
    }

    /// <summary>A member of a JSON object: its name, then its value. Parsing adds the name first.</summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONPair : TJSONAncestor, IDisposable
    {
        /// <summary>
        /// The member's name and value. Both must be set before EstimatedByteSize, ToBytes, Clone
        /// or ToString, because those methods dereference them.
        /// </summary>
        internal TJSONString FJsonString;
        internal TJSONValue FJsonValue;

        public TJSONPair()
        {
        }

        public TJSONPair(TJSONString Str, TJSONValue Value)
        {
            FJsonString = Str;
            FJsonValue = Value;
        }

        public TJSONPair(string Str, TJSONValue Value) : this(new TJSONString(Str), Value)
        {
        }

        public TJSONPair(string Str, string Value) : this(new TJSONString(Str), new TJSONString(Value))
        {
        }

        public TJSONString JsonString
        {
            get { return FJsonString; }
            set { FJsonString = value; }
        }

        public TJSONValue JsonValue
        {
            get { return FJsonValue; }
            set { FJsonValue = value; }
        }

        protected internal override void AddDescendant(TJSONAncestor Descendant)
        {
            // The first descendant fills the name and every later one replaces the value, so a
            // parser must add the name before the value.
            if (FJsonString == null) FJsonString = Descendant as TJSONString;
            else FJsonValue = Descendant as TJSONValue;
        }

        public override int EstimatedByteSize()
        {
            // One byte is added for the ':' between name and value. Name "a" (3 bytes quoted) and
            // value 1 (1 byte) give 5, the length of "a":1.
            return FJsonString.EstimatedByteSize() + 1 + FJsonValue.EstimatedByteSize();
        }

        public override int ToBytes(byte[] Data, int Offset)
        {
            Offset = FJsonString.ToBytes(Data, Offset);
            Data[Offset++] = (byte)':';
            return FJsonValue.ToBytes(Data, Offset);
        }

        public override TJSONAncestor Clone()
        {
            return new TJSONPair(FJsonString.Clone() as TJSONString, FJsonValue.Clone() as TJSONValue);
        }

        public override string ToString()
        {
            return FJsonString.ToString() + ":" + FJsonValue.ToString();
        }

        /// <summary>Frees the name and the value where they are owned, as an object frees its pairs.</summary>
        public void Dispose()
        {
            // Only parts whose GetOwned reports true are freed. The fields are cleared either way,
            // so a second Dispose does nothing.
            if (FJsonString != null && FJsonString.GetOwned()) FJsonString.Free();
            if (FJsonValue != null && FJsonValue.GetOwned()) FJsonValue.Free();
            FJsonString = null;
            FJsonValue = null;
        }
    }

    /// <summary>A JSON array: its elements in the order they were added.</summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public class TJSONArray : TJSONValue, IDisposable
    {
        /// <summary>
        /// Holds the children as TJSONAncestor in insertion order; ToBytes, ToString and Clone walk
        /// it from front to back.
        /// </summary>
        internal ArrayList FElements = new ArrayList();

        public TJSONArray()
        {
        }

        public TJSONArray(TJSONValue FirstElem)
        {
            AddElement(FirstElem);
        }

        public int Size()
        {
            return FElements.Count;
        }

        /// <summary>The element at Index, or null out of range.</summary>
        public TJSONValue Get(int Index)
        {
            // An out-of-range index gives null instead of throwing, and Remove and Pop rely on
            // that to report that nothing was found.
            return Index >= 0 && Index < FElements.Count ? FElements[Index] as TJSONValue : null;
        }

        /// <summary>Takes the first element out and returns it (null when empty).</summary>
        public TJSONValue Pop()
        {
            // Removing index 0 shifts every remaining element down one place.
            return Remove(0);
        }

        public TJSONValue Remove(int Index)
        {
            TJSONValue Result = Get(Index);
            // Removes only when Get found an element, so a bad index leaves the list unchanged.
            if (Result != null) FElements.RemoveAt(Index);
            return Result;
        }

        public void AddElement(TJSONValue Element)
        {
            // Null elements are dropped instead of being stored.
            if (Element != null) AddDescendant(Element);
        }

        public TJSONArray Add(TJSONValue Element)
        {
            AddElement(Element);
            // Returning this lets calls chain: new TJSONArray().Add(1).Add("x") writes [1,"x"].
            return this;
        }

        /// <summary>
        /// A null string becomes a JSON null literal instead of being dropped the way a null
        /// element would be.
        /// </summary>
        public TJSONArray Add(string Element) => Add(Element == null ? (TJSONValue)new TJSONNull() : new TJSONString(Element));

        public TJSONArray Add(int Element) => Add(new TJSONNumber(Element));

        public TJSONArray Add(double Element) => Add(new TJSONNumber(Element));

        public TJSONArray Add(bool Element) => Add(Element ? (TJSONValue)new TJSONTrue() : new TJSONFalse());

        protected internal override void AddDescendant(TJSONAncestor Descendant)
        {
            FElements.Add(Descendant);
        }

        public override int EstimatedByteSize()
        {
            // Starts at 1 for '['. Each element adds its size plus one byte for the ',' after it
            // or for the closing ']'. Two elements of 3 and 4 bytes give 1 + 4 + 5 = 10, the
            // length of [aaa,bbbb]; an empty array would total 1, so the return gives 2 for "[]".
            int Result = 1;
            foreach (TJSONAncestor Element in FElements) Result += Element.EstimatedByteSize() + 1;
            return Result == 1 ? 2 : Result;
        }

        public override int ToBytes(byte[] Data, int Offset)
        {
            Data[Offset++] = (byte)'[';
            for (int I = 0; I < FElements.Count; I++)
            {
                // A comma goes before every element except the first, which matches the count
                // EstimatedByteSize reserved.
                if (I > 0) Data[Offset++] = (byte)',';
                Offset = (FElements[I] as TJSONAncestor).ToBytes(Data, Offset);
            }
            Data[Offset++] = (byte)']';
            return Offset;
        }

        public override TJSONAncestor Clone()
        {
            TJSONArray Result = new TJSONArray();
            // Each element is cloned in turn, so the copy is deep and keeps the order.
            foreach (TJSONAncestor Element in FElements) Result.AddDescendant(Element.Clone());
            return Result;
        }

        public override string ToString()
        {
            StringBuilder Buf = new StringBuilder("[");
            for (int I = 0; I < FElements.Count; I++)
            {
                if (I > 0) Buf.Append(',');
                Buf.Append(FElements[I].ToString());
            }
            return Buf.Append(']').ToString();
        }

        public void Dispose()
        {
            // Only elements whose GetOwned reports true are freed. The list is emptied either way,
            // so Size returns 0 afterwards.
            foreach (TJSONAncestor Element in FElements)
                if (Element.GetOwned()) Element.Free();
            FElements.Clear();
        }
    }
}
