/*
 * Holds a JSON object as an ordered list of members and also parses JSON text from bytes. It can
 * write an object back out as bytes or as text. The public ParseJSONValue overloads and Parse wrap
 * the input in a TJSONByteReader. ParseValue then dispatches on the first byte to ParseObject,
 * ParseArray, ParseString, ParseNumber or a literal check, and the object and array parsers
 * recurse back into ParseValue for nested values. Every parse routine attaches its new node to the
 * parent through AddDescendant before filling it. Each one returns the reader offset on success or
 * the negated offset on failure, so callers test the sign and compare the result with the expected
 * end. For output, EstimatedByteSize gives the size of the buffer that ToBytes fills, while
 * ToString builds the same braces-and-commas layout as text.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>
    /// JSON object whose members are kept in insertion order, with duplicate names allowed. Most
    /// operations return this so calls can be chained.
    /// </summary>
    [TUnitName("ZaldeTix.DBXJSON")]
    public sealed class TJSONObject : TJSONValue, IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Members in insertion order. AddPair and parsing append to this list. Dispose frees the
        /// members whose GetOwned() is true, then frees the list and leaves this field null.
        /// </summary>
        internal ArrayList FMembers;

        /// <summary>
        /// Maps an ASCII hex digit by byte range. Bytes above 'F' are taken as lowercase letters,
        /// bytes above '9' up to 'F' as uppercase letters, and the rest as decimal digits. Example:
        /// 'c' (99) gives 99 - 97 + 10 = 12, and 'B' (66) gives 66 - 65 + 10 = 11.
        /// </summary>
        public static int HexToDecimal(byte Value)
        {
            int Result;

            if (Value > System.Convert.ToByte('9'))
            {
                if (Value > System.Convert.ToByte('F'))
                {
                    Result = Value - System.Convert.ToInt32('a') + 0xA;
                }
                else
                {
                    Result = Value - System.Convert.ToInt32('A') + 0xA;
                }
            }
            else
            {
                Result = Value - System.Convert.ToInt32('0');
            }
            return Result;
        }
        public static TJSONValue ParseJSONValue(byte[] Data, int Offset, [DefaultParameterValue(true)] bool IsUTF8)
        {
            // Count defaults to the whole array length, and a null array gives a count of 0.
            TJSONValue Result = ParseJSONValue(Data, Offset, (Data == null) ? (0) : (Data.Length), IsUTF8);
            return Result;
        }

        public static TJSONValue ParseJSONValue(byte[] Data, int Offset, int Count, [DefaultParameterValue(true)] bool IsUTF8)
        {
            // Temporary container that acts as the parent for the top-level value, because every
            // parse routine needs a parent to attach its node to.
            TJSONArray t_JSONArray = new TJSONArray();
            TJSONByteReader t_JSONByteReader;
            TJSONValue Result;

            Result = null;
            t_JSONByteReader = new TJSONByteReader(Data, Offset, Count, IsUTF8);
            try
            {
                // Leading whitespace is skipped here. ParseValue itself expects to start on the
                // first byte of a value.
                ConsumeWhitespaces(t_JSONByteReader);
                // The offset after the value must equal Count, so the input has to be consumed
                // exactly to its end. Example: for "{} x" the object parser stops at 'x', the
                // offsets differ, and the result is null. A failed parse returns a negative or
                // zero offset, which also fails this test.
                if (ParseValue(t_JSONByteReader, t_JSONArray) == Count)
                {
                    // On success the container holds exactly the one top-level value. Pop takes it
                    // out so it can be returned.
                    if (t_JSONArray.Size() == 1)
                    {
                        Result = t_JSONArray.Pop();
                    }
                }
            }
            finally
            {
                // Runs on every path, so any partly built nodes left in the container after a
                // failure are released with it.
                t_JSONArray.Free();
                t_JSONByteReader.Free();
            }
            return Result;
        }

        public static TJSONValue ParseJSONValue(string Data)
        {
            // The string is encoded to UTF-8 and the whole byte array is parsed from offset 0.
            TJSONValue Result = ParseJSONValue(Encoding.UTF8.GetBytes(Data), 0, true);
            return Result;
        }

        public static TJSONValue ParseJSONValue(AnsiString Data)
        {
            // The raw bytes held by the AnsiString are parsed as they are, with the UTF-8 flag
            // set.
            TJSONValue Result = ParseJSONValue(Data.Data, 0, true);
            return Result;
        }

        public static TJSONValue ParseJSONValueUTF8(byte[] Data, int Offset, int Count)
        {
            TJSONValue Result = ParseJSONValue(Data, Offset, Count, true);
            return Result;
        }

        public static TJSONValue ParseJSONValueUTF8(byte[] Data, int Offset)
        {
            // Same defaulting as the non-UTF8 overload: the whole array, or 0 for null.
            TJSONValue Result = ParseJSONValueUTF8(Data, Offset, (Data == null) ? (0) : (Data.Length));
            return Result;
        }
        public TJSONObject()
            : base()
        {
            FMembers = new ArrayList();
        }

        public TJSONObject(TJSONPair Pair)
            : base()
        {

            FMembers = new ArrayList();
            // A null pair leaves the object empty instead of adding a null member.
            if (Pair != null)
            {
                FMembers.Add(Pair);
            }
        }

        public int Size()
        {
            int Result = FMembers.Count;
            return Result;
        }

        /// <summary>
        /// An index outside 0..Size()-1 returns null rather than throwing. A member that is not a
        /// TJSONPair also comes back as null.
        /// </summary>
        public TJSONPair Get(int I)
        {
            TJSONPair Result;

            if ((I >= 0) && (I < Size()))
            {
                Result = FMembers[I] as TJSONPair;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>
        /// Gives foreach access to the members. The enumerator is built over FMembers itself.
        /// </summary>
        public TJSONPairEnumerator GetEnumerator()
        {
            TJSONPairEnumerator Result = new TJSONPairEnumerator(FMembers);
            return Result;
        }

        public TJSONPair Get(string PairName)
        {
            int I;
            TJSONPair V;
            TJSONPair Result;

            for (I = 0; I <= Size() - 1; I++)
            {
                // This is a linear scan in insertion order, so with duplicate names the first
                // match wins. A zero result from CompareStr counts as a match.
                V = (FMembers[I] as TJSONPair);
                if (Elrevia.Delphi.Units.System.CompareStr(V.JsonString.Value(), PairName) == 0)
                {
                    Result = V;
                    return Result;
                }
            }
            Result = null;
            return Result;
        }
        [TIdentifier("Destroy")]
        public void Dispose()
        {
            if (!Disposed_)
            {
                if (FMembers != null)
                {
                    int I;
                    TJSONAncestor A;

                    for (I = 0; I <= FMembers.Count - 1; I++)
                    {
                        A = (FMembers[I] as TJSONAncestor);
                        // Members not marked as owned are left alive, because something else is
                        // responsible for them.
                        if (A.GetOwned())
                        {
                            A.Free();
                        }
                    }
                    {
                        // FreeAndNil takes a ref object, so the list goes through an object-typed
                        // local. The nulled value is then copied back into FMembers.
                        object tmp0 = FMembers;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tmp0);
                        FMembers = tmp0 as ArrayList;
                    }
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Appends without checking for an existing name. A second pair with the same key is kept,
        /// and Get(string) finds the first one.
        /// </summary>
        public TJSONObject AddPair(TJSONPair Pair)
        {
            TJSONObject Result;

            if (Pair != null)
            {
                AddDescendant(Pair);
            }
            Result = this;
            return Result;
        }

        public TJSONObject AddPair(TJSONString Str, TJSONValue Val)
        {
            TJSONObject Result;

            // Nothing is added unless both the key and the value are non-null, and the object is
            // returned either way.
            if ((Str != null) && (Val != null))
            {
                AddPair(new TJSONPair(Str, Val));
            }
            Result = this;
            return Result;
        }

        public TJSONObject AddPair(string Str, TJSONValue Val)
        {
            TJSONObject Result;

            // A nil string key or a null value skips the add silently.
            if ((ZaldeTix.Units.DBXPlatform.StringIsNil(Str) == false) && (Val != null))
            {
                AddPair(new TJSONPair(Str, Val));
            }
            Result = this;
            return Result;
        }

        public TJSONObject AddPair(string Str, string Val)
        {
            TJSONObject Result;

            // Both strings must be non-nil. The pair is built from the two strings by the
            // TJSONPair(string, string) constructor.
            if ((ZaldeTix.Units.DBXPlatform.StringIsNil(Str) == false) && (ZaldeTix.Units.DBXPlatform.StringIsNil(Val) == false))
            {
                AddPair(new TJSONPair(Str, Val));
            }
            Result = this;
            return Result;
        }

        /// <summary>
        /// Removes only the first pair with a matching name and hands it back without freeing it.
        /// From then on the caller is responsible for the pair. Returns null when no name matches.
        /// </summary>
        public TJSONPair RemovePair(string PairName)
        {
            int I;
            TJSONPair V;
            TJSONPair Result;

            for (I = 0; I <= Size() - 1; I++)
            {
                V = (FMembers[I] as TJSONPair);
                if (Elrevia.Delphi.Units.System.CompareStr(V.JsonString.Value(), PairName) == 0)
                {
                    FMembers.RemoveAt(I);
                    Result = V;
                    return Result;
                }
            }
            Result = null;
            return Result;
        }

        /// <summary>
        /// Counts one byte for '{' and, for each member, its own estimate plus one byte for the
        /// following ',' or '}'. Example: members estimated at 5 and 7 give 1 + 5 + 1 + 7 + 1 = 15.
        /// An empty object gives 2 bytes, for "{}".
        /// </summary>
        public override int EstimatedByteSize()
        {
            int I;
            int Result;

            Result = 1;
            for (I = 0; I <= FMembers.Count - 1; I++)
            {
                Result = Result + (FMembers[I] as TJSONAncestor).EstimatedByteSize() + 1;
            }
            if (Result == 1)
            {
                Result = 2;
            }
            return Result;
        }

        /// <summary>
        /// Writes into Data starting at Idx and returns the index just past the closing brace, so
        /// calls can be chained. The array must already have room for everything written, because
        /// writes beyond its end throw. Example: an empty object at Idx 10 writes '{' at 10 and '}'
        /// at 11, and returns 12.
        /// </summary>
        public override int ToBytes(byte[] Data, int Idx)
        {
            int I;
            int J;

            int I_ = 0;
            int Result;
            int J_ = FMembers.Count;

            J = Idx;
            Idx++;
            // 123, 44 and 125 are the ASCII codes for '{', ',' and '}'.
            Data[J] = (byte)123;
            if (J_ > 0)
            {
                Idx = (FMembers[0] as TJSONAncestor).ToBytes(Data, Idx);
            }
            // A comma goes before every member after the first, so no comma is left trailing.
            for (I = 1; I <= FMembers.Count - 1; I++)
            {
                J = Idx;
                Idx++;
                Data[J] = (byte)44;
                Idx = (FMembers[I] as TJSONAncestor).ToBytes(Data, Idx);
            }
            J = Idx;
            Idx++;
            Data[J] = (byte)125;
            I_ = Idx;
            Result = I_;
            return Result;
        }

        public override TJSONAncestor Clone()
        {
            int I;
            TJSONObject Result1;
            TJSONAncestor Result;

            // The copy gets a new pair from each member's Clone, added in the same order.
            Result1 = new TJSONObject();
            for (I = 0; I <= FMembers.Count - 1; I++)
            {
                Result1.AddPair(Get(I).Clone() as TJSONPair);
            }
            Result = Result1;
            return Result;
        }

        public int Parse(byte[] Data, int Pos)
        {
            int Count;
            int R;
            int Result;

            // A null array is treated as length 0.
            Count = (Data != null) ? (Data.Length) : (0);
            R = Parse(Data, Pos, Count);
            // Only a result equal to the array length is success. Example: for "{}x" at Pos 0 the
            // object parser stops at offset 2, 2 is not 3, and the result becomes -2. An error
            // found at offset 0 comes back as 0, not as a negative number.
            if (R == Count)
            {
                Result = Count;
            }
            else if (R < 0)
            {
                Result = R;
            }
            else
            {
                Result = -R;
            }
            return Result;
        }

        public int Parse(byte[] Data, int Pos, int Count)
        {
            TJSONByteReader Br;
            int Result;

            // Returns -1 before any reading when there is no data or the start position lies
            // outside 0..Count-1.
            if ((Data == null) || (Pos < 0) || (Pos >= Count))
            {
                Result = -1;
            }
            else
            {
                Br = new TJSONByteReader(Data, Pos, Count);
                try
                {
                    Result = Parse(Br);
                }
                finally
                {
                    Br.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Frees the current list and then uses AList directly. Dispose later frees the owned
        /// members of AList and then AList itself.
        /// </summary>
        public void SetMemberList(ArrayList AList)
        {
            TObjectHelper.Free(FMembers);
            FMembers = AList;
        }

        public override string ToString()
        {
            int I_;
            int J_;

            // For three members the loop runs with I_ = 1 and 2, giving "{m0,m1,m2}". With zero or
            // one member the loop is skipped.
            int i1up = FMembers.Count;
            StringBuilder Buf = new StringBuilder();
            try
            {
                Buf.Append('{');
                if (i1up > 0)
                {
                    Buf.Append(FMembers[0].ToString());
                }
                I_ = 1;
                J_ = i1up - 1;
                if (J_ >= I_)
                {
                    for (; true; I_++)
                    {
                        Buf.Append(',');
                        Buf.Append(FMembers[I_].ToString());
                        if (I_ == J_) { break; }
                    }
                }
                Buf.Append('}');
                return Buf.ToString();
            }
            finally
            {
                // Runs after Buf.ToString() has produced the return value, so the text is already
                // taken.
                TObjectHelper.Free(Buf);
            }
        }

        /// <summary>
        /// Appends without any type check. The parser uses this to attach each pair to its object.
        /// </summary>
        protected internal override void AddDescendant(TJSONAncestor Descendant)
        {
            FMembers.Add(Descendant);
        }

        /// <summary>
        /// On success returns the offset after the closing '}' and any whitespace that follows it.
        /// On failure returns the negated offset of the failing point. Pairs parsed before a
        /// failure stay in FMembers.
        /// </summary>
        internal int Parse(TJSONByteReader Br)
        {
            int Result;

            bool Next;
            int Pos;

            ConsumeWhitespaces(Br);
            if (Br.Empty())
            {
                Result = -Br.Offset;
                return Result;
            }
            if (Br.PeekByte() != (byte)'{')
            {
                Result = -Br.Offset;
                return Result;
            }
            Br.ConsumeByte();
            ConsumeWhitespaces(Br);
            if (Br.Empty())
            {
                Result = -Br.Offset;
                return Result;
            }
            Next = false;
            // Next is true right after a comma, so another pair is always required there. The loop
            // ends only on a '}' that does not follow a comma.
            while (Next || (Br.PeekByte() != (byte)'}'))
            {
                Pos = ParsePair(Br, this);
                // Checks for <= 0 rather than < 0, because an error at offset 0 is reported as 0.
                if (Pos <= 0)
                {
                    Result = Pos;
                    return Result;
                }
                ConsumeWhitespaces(Br);
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
                Next = false;
                if (Br.PeekByte() == (byte)',')
                {
                    Br.ConsumeByte();
                    ConsumeWhitespaces(Br);
                    Next = true;
                    // A '}' right after a comma is rejected, so "{"a":1,}" fails at that brace.
                    if (Br.PeekByte() == (byte)'}')
                    {
                        Result = -Br.Offset;
                        return Result;
                    }
                }
                else if (Br.PeekByte() != (byte)'}')
                {
                    Result = -Br.Offset;
                    return Result;
                }
            }
            Br.ConsumeByte();
            ConsumeWhitespaces(Br);
            Result = Br.Offset;
            return Result;
        }

        internal static void ConsumeWhitespaces(TJSONByteReader Br)
        {
            // Skips only tab, line feed, carriage return and space. Any other byte, or the end of
            // input, stops the loop.
            while (!Br.Empty())
            {
                switch (Br.PeekByte())
                {
                    case (byte)'\t':
                    case (byte)'\n':
                    case (byte)'\r':
                    case (byte)' ':
                        Br.ConsumeByte();
                        break;
                    default:
                        return;
                }
            }
        }

        internal static int ParseObject(TJSONByteReader Br, TJSONAncestor Parent)
        {
            int Result;

            TJSONObject T;

            // The new object is attached to the parent before parsing, so the parent holds it even
            // when parsing fails.
            T = new TJSONObject();
            Parent.AddDescendant(T);
            Result = T.Parse(Br);
            return Result;
        }

        internal static int ParsePair(TJSONByteReader Br, TJSONObject Parent)
        {
            int Result;

            TJSONPair Pair;
            int Tmp;

            // The pair is attached first. ParseString then puts the key in as the pair's first
            // descendant, and ParseValue puts the value in as the second.
            Pair = new TJSONPair();
            Parent.AddDescendant(Pair);
            Result = ParseString(Br, Pair);
            // A failed key parse returns its result unchanged and skips the ':' and value steps.
            if (Result > 0)
            {
                ConsumeWhitespaces(Br);
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
                if (Br.PeekByte() != (byte)':')
                {
                    Result = -Br.Offset;
                    return Result;
                }
                Br.ConsumeByte();
                ConsumeWhitespaces(Br);
                Tmp = ParseValue(Br, Pair);
                Result = Tmp;
            }
            return Result;
        }

        internal static int ParseArray(TJSONByteReader Br, TJSONAncestor Parent)
        {
            int Result;

            TJSONArray A;

            bool Next;
            int Pos;

            ConsumeWhitespaces(Br);
            if (Br.Empty())
            {
                Result = -Br.Offset;
                return Result;
            }
            if (Br.PeekByte() != (byte)'[')
            {
                Result = -Br.Offset;
                return Result;
            }
            Br.ConsumeByte();
            A = new TJSONArray();
            Parent.AddDescendant(A);
            Next = false;
            // A comma sets Next so that another value is always required. "[1,]" therefore sends
            // ']' to ParseValue, which rejects it.
            while (Next || (Br.PeekByte() != (byte)']'))
            {
                // Whitespace after '[' or after a comma is skipped here, at the top of the loop,
                // rather than when the comma is consumed.
                ConsumeWhitespaces(Br);
                Pos = ParseValue(Br, A);
                if (Pos <= 0)
                {
                    Result = Pos;
                    return Result;
                }
                ConsumeWhitespaces(Br);
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
                Next = false;
                if (Br.PeekByte() == (byte)',')
                {
                    Br.ConsumeByte();
                    Next = true;
                }
                else if (Br.PeekByte() != (byte)']')
                {
                    Result = -Br.Offset;
                    return Result;
                }
            }
            Br.ConsumeByte();
            ConsumeWhitespaces(Br);
            Result = Br.Offset;
            return Result;
        }

        internal static int ParseValue(TJSONByteReader Br, TJSONAncestor Parent)
        {
            int Pos;
            int Result;

            // Every error here reports the offset where the value began, not the offset of the
            // byte that failed.
            Pos = Br.Offset;
            if (Br.Empty())
            {
                Result = -Pos;
                return Result;
            }
            switch (Br.PeekByte())
            {
                case (byte)'{':
                    Result = ParseObject(Br, Parent);
                    return Result;
                case (byte)'[':
                    Result = ParseArray(Br, Parent);
                    return Result;
                case (byte)'"':
                    Result = ParseString(Br, Parent);
                    return Result;
                case (byte)'-':
                case (byte)'0':
                case (byte)'1':
                case (byte)'2':
                case (byte)'3':
                case (byte)'4':
                case (byte)'5':
                case (byte)'6':
                case (byte)'7':
                case (byte)'8':
                case (byte)'9':
                    Result = ParseNumber(Br, Parent);
                    return Result;
                case (byte)'t':
                    // The count passed to HasMore is one less than the literal's length in each of
                    // the three literal cases. If it fails, nothing has been consumed yet.
                    if (!Br.HasMore(3))
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Br.ConsumeByte();
                    // The bytes are compared with the chars by their numeric codes. The bytes
                    // after the literal are not examined here; the caller's next check decides
                    // whether they are allowed, so ParseJSONValue rejects "trueX" through its
                    // Count test.
                    if (Br.ConsumeByte() != 'r' || Br.ConsumeByte() != 'u' || Br.ConsumeByte() != 'e')
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Parent.AddDescendant(new TJSONTrue());
                    Result = Br.Offset;
                    return Result;
                case (byte)'f':
                    if (!Br.HasMore(4))
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Br.ConsumeByte();
                    if (Br.ConsumeByte() != 'a' || Br.ConsumeByte() != 'l' || Br.ConsumeByte() != 's'
                      || Br.ConsumeByte() != 'e')
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Parent.AddDescendant(new TJSONFalse());
                    Result = Br.Offset;
                    return Result;
                case (byte)'n':
                    if (!Br.HasMore(3))
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Br.ConsumeByte();
                    if (Br.ConsumeByte() != 'u' || Br.ConsumeByte() != 'l' || Br.ConsumeByte() != 'l')
                    {
                        Result = -Pos;
                        return Result;
                    }
                    Parent.AddDescendant(new TJSONNull());
                    Result = Br.Offset;
                    return Result;
                default:
                    Result = -Pos;
                    return Result;
            }
        }

        /// <summary>
        /// Accepts an optional '-', an integer part, an optional fraction and an optional exponent,
        /// appending each accepted char to Num. Reaching the end of input after a digit counts as
        /// success. Example: "1.5e-3" reads the integer part '1', then '.5', then the exponent
        /// 'e-3', and returns the offset at the end.
        /// </summary>
        internal static int ParseNumber(TJSONByteReader Br, TJSONAncestor Parent)
        {
            int Result;

            bool Next;
            TJSONNumber Num;
            bool T;
            bool FracDigits;
            bool ExpDigits;

            Num = new TJSONNumber();
            Parent.AddDescendant(Num);
            if (Br.PeekByte() == '-')
            {
                Num.AddChar('-');
                Br.ConsumeByte();
                if (Br.Empty())
                {
                    // A lone '-' at the end of input returns -1 itself, not a negated offset.
                    Result = -1;
                    return Result;
                }
            }
            if (Br.PeekByte() == '0')
            {
                Num.AddChar('0');
                Br.ConsumeByte();
                if (Br.Empty())
                {
                    Result = Br.Offset;
                    return Result;
                }
                // The byte cast makes one comparison test for a digit. Example: a space (32) gives
                // 32 - 48 = -16, which wraps to 240 and so is greater than 9.
                if ((byte)(Br.PeekByte() - '0') <= ('9' - '0'))
                {
                    // A digit after a leading zero is rejected, so "01" fails while "0" and "0.5"
                    // succeed.
                    Result = -Br.Offset;
                    return Result;
                }
            }
            Next = true;
            while (Next)
            {
                if ((byte)(Br.PeekByte() - '0') <= ('9' - '0'))
                {
                    Num.AddChar((char)Br.ConsumeByte());
                    if (Br.Empty())
                    {
                        Result = Br.Offset;
                        return Result;
                    }
                }
                else
                {
                    Next = false;
                }
            }
            T = false;
            if (Br.PeekByte() == '.')
            {
                Num.AddChar('.');
                Br.ConsumeByte();
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
            }
            else if (Br.PeekByte() == 'e' || Br.PeekByte() == 'E')
            {
                Num.AddChar((char)Br.ConsumeByte());
                // T records that the exponent marker has already been read. The digit loop below
                // then collects exponent digits, as for "2e10", and the second exponent block is
                // skipped.
                T = true;
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
                if (Br.PeekByte() == '-' || Br.PeekByte() == '+')
                {
                    Num.AddChar((char)Br.ConsumeByte());
                    if (Br.Empty())
                    {
                        Result = -Br.Offset;
                        return Result;
                    }
                }
            }
            else
            {
                // Neither '.' nor an exponent follows, so the integer ends here and the next byte
                // is left for the caller.
                Result = Br.Offset;
                return Result;
            }
            FracDigits = false;
            Next = true;
            while (Next)
            {
                if ((byte)(Br.PeekByte() - '0') <= ('9' - '0'))
                {
                    Num.AddChar((char)Br.ConsumeByte());
                    FracDigits = true;
                    if (Br.Empty())
                    {
                        Result = Br.Offset;
                        return Result;
                    }
                }
                else
                {
                    Next = false;
                }
            }
            // Both "1." and "1e" fail here because no digits followed the marker.
            if (!FracDigits)
            {
                Result = -Br.Offset;
                return Result;
            }
            if (!T && (Br.PeekByte() == 'e' || Br.PeekByte() == 'E'))
            {
                Num.AddChar((char)Br.ConsumeByte());
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
                if (Br.PeekByte() == '-' || Br.PeekByte() == '+')
                {
                    Num.AddChar((char)Br.ConsumeByte());
                    if (Br.Empty())
                    {
                        Result = -Br.Offset;
                        return Result;
                    }
                }
                ExpDigits = false;
                Next = true;
                while (Next)
                {
                    if ((byte)(Br.PeekByte() - '0') <= ('9' - '0'))
                    {
                        Num.AddChar((char)Br.ConsumeByte());
                        ExpDigits = true;
                        if (Br.Empty())
                        {
                            Result = Br.Offset;
                            return Result;
                        }
                    }
                    else
                    {
                        Next = false;
                    }
                }
                if (!ExpDigits)
                {
                    Result = -Br.Offset;
                    return Result;
                }
            }
            Result = Br.Offset;
            return Result;
        }

        /// <summary>
        /// Requires an opening quote and decodes characters into a new TJSONString until the
        /// closing quote. Escape sequences are turned into the characters they stand for.
        /// Whitespace after the closing quote is not consumed, unlike with objects and arrays.
        /// </summary>
        internal static int ParseString(TJSONByteReader Br, TJSONAncestor Parent)
        {
            int Result;

            char C;
            TJSONString Str;
            byte B;
            int I;

            C = ' ';
            if (Br.PeekByte() != (byte)'"')
            {
                Result = -Br.Offset;
                return Result;
            }
            Br.ConsumeByte();
            if (Br.Empty())
            {
                Result = -Br.Offset;
                return Result;
            }
            // The string is attached before decoding, so a failed string still leaves an entry in
            // the parent.
            Str = new TJSONString("");
            Parent.AddDescendant(Str);
            while (Br.PeekByte() != (byte)'"')
            {
                B = Br.PeekByte();
                if (B == '\\')
                {
                    Br.ConsumeByte();
                    if (Br.Empty())
                    {
                        Result = -Br.Offset;
                        return Result;
                    }
                    {
                        byte EscapeChar = Br.PeekByte();
                        // The escape byte is tested by its ASCII code. Codes below 92 allow only
                        // '"' (34) and '/' (47). From 92 up the allowed codes are '\\' (92), 'b'
                        // (98), 'f' (102), 'n' (110), 'r' (114), 't' (116) and 'u' (117). Any
                        // other byte is an error at its offset.
                        if (EscapeChar < 92)
                        {
                            if (EscapeChar == 34)
                            {
                                C = '\"';
                            }
                            else
                            {
                                if (EscapeChar == 47)
                                {
                                    C = '/';
                                }
                                else
                                {
                                    Result = -Br.Offset;
                                    return Result;
                                }
                            }
                        }
                        else
                        {
                            if (EscapeChar == 92)
                            {
                                C = '\\';
                            }
                            else
                            {
                                if (EscapeChar == 98)
                                {
                                    C = '\b';
                                }
                                else
                                {
                                    if (EscapeChar == 102)
                                    {
                                        C = '\f';
                                    }
                                    else
                                    {
                                        if (EscapeChar == 110)
                                        {
                                            C = '\n';
                                        }
                                        else
                                        {
                                            if (EscapeChar == 114)
                                            {
                                                C = '\r';
                                            }
                                            else
                                            {
                                                if (EscapeChar == 116)
                                                {
                                                    C = '\t';
                                                }
                                                else
                                                {
                                                    if (EscapeChar == 117)
                                                    {
                                                        // Consumes the 'u' so that the reader stands on the
                                                        // first of the four hex digits.
                                                        Br.ConsumeByte();
                                                        if (!Br.HasMore(3))
                                                        {
                                                            Result = -Br.Offset;
                                                            return Result;
                                                        }
                                                        I = HexToDecimal(Br.ConsumeByte()) << 12;
                                                        I = I | HexToDecimal(Br.ConsumeByte()) << 8;
                                                        I = I | HexToDecimal(Br.ConsumeByte()) << 4;
                                                        I = I | HexToDecimal(Br.PeekByte());
                                                        C = (char)I;
                                                    }
                                                    else
                                                    {
                                                        Result = -Br.Offset;
                                                        return Result;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Each byte that is not part of an escape is widened to one char as it stands.
                    C = (char)Br.PeekByte();
                }
                Str.AddChar(C);
                // Consumes the current byte, which is the plain byte, the escape letter or the
                // last hex digit. Running out of input before the closing quote is an error.
                Br.ConsumeByte();
                if (Br.Empty())
                {
                    Result = -Br.Offset;
                    return Result;
                }
            }
            // Consumes the closing quote. The returned offset points just past it.
            Br.ConsumeByte();
            Result = Br.Offset;
            return Result;
        }
    }
}
