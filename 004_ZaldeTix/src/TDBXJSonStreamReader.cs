// The JSON stream reader: the other half of TDBXJSonStreamWriter. No file of this version holds
// its body (ZaldeTix.DBXStream.cs has only another version's class reference for it); written from
// its callers (the client connection, the JSON connection handlers, the readers, the blob stream
// reader), which walk a reply token by token: Next returns a TDBXTokens code, ReadStringCode the
// TDBXStringCodes code of the member name the writer's byte tables spell, ReadInt/ReadLong/
// ReadString/ReadBoolean a value, ReadDataBytes the raw bytes after a data count.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitNameAttribute("ZaldeTix.DBXStream")]
    public sealed partial class TDBXJSonStreamReader : IDisposable
    {
        internal TDbxChannel FChannel;
        internal TDBXContext FDbxContext;
        internal byte[] FReadBuffer;
        internal int FReadBufferSize;
        /// <summary>Index of the next unread byte in FReadBuffer; FReadCount bytes are held.</summary>
        internal int FReadPosition;
        internal int FReadCount;
        internal int FStringCode;
        internal bool Disposed_;

        /// <summary>The member names of the protocol, in the order of their TDBXStringCodes.</summary>
        internal static readonly string[] CodeNames = { "result", "error", "connect", "disconnect", null, "prepare",
            "execute", "command_close", "reader_close", "rows", "table", "columns", "session", "data", "next", "handle",
            "fields", "parameters", "txbegin", "txend", "more_blob", "next_result", "vendor_property", "callback", "metadata" };

        public TDBXJSonStreamReader()
        {
        }

        public TDbxChannel DbxChannel
        {
            get { return FChannel; }
            set { FChannel = value; }
        }

        public TDBXContext DbxContext
        {
            get { return FDbxContext; }
            set { FDbxContext = value; }
        }

        public int ReadBufferSize
        {
            get { return FReadBufferSize; }
            set { FReadBufferSize = value; }
        }

        /// <summary>The code of the last member name read by ReadStringCode.</summary>
        public int StringCode
        {
            get { return FStringCode; }
        }

        public bool ConnectionLost
        {
            get { return FChannel != null && FChannel.ConnectionLost; }
        }

        /// <summary>A size of 0 selects 8192, as the writer's does.</summary>
        public void Open()
        {
            if (FReadBufferSize <= 0)
                FReadBufferSize = 8192;
            FReadBuffer = new byte[FReadBufferSize];
            FReadPosition = 0;
            FReadCount = 0;
        }

        public void Close()
        {
        }

        [TIdentifier("Destroy")]
        public void Dispose()
        {
            if (!Disposed_)
            {
                FReadBuffer = null;
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Reads the next token. Punctuation, a string's opening quote and the literals true, false
        /// and null are consumed; a number is not (NumberStartToken), ReadInt or ReadLong take it.
        /// </summary>
        public int Next()
        {
            byte b = PeekNonSpace();
            switch ((char)b)
            {
                case '{': FReadPosition++; return TDBXTokens.ObjectStartToken;
                case '}': FReadPosition++; return TDBXTokens.ObjectEndToken;
                case '[': FReadPosition++; return TDBXTokens.ArrayStartToken;
                case ']': FReadPosition++; return TDBXTokens.ArrayEndToken;
                case ':': FReadPosition++; return TDBXTokens.NameSeparatorToken;
                case ',': FReadPosition++; return TDBXTokens.ValueSeparatorToken;
                case '"': FReadPosition++; return TDBXTokens.StringStartToken;
                case 't': SkipLiteral("true"); return TDBXTokens.TrueToken;
                case 'f': SkipLiteral("false"); return TDBXTokens.FalseToken;
                case 'n': SkipLiteral("null"); return TDBXTokens.NullToken;
            }
            if (b == '-' || (b >= '0' && b <= '9'))
                return TDBXTokens.NumberStartToken;
            throw ParseError("unexpected byte " + b);
        }

        /// <summary>Reads the next token and raises a parse error unless it is the expected one.</summary>
        public void Next([In] int Expected)
        {
            int Token = Next();
            if (Token != Expected)
                throw ParseError("token " + Token + " where " + Expected + " was expected");
        }

        public void NextValueSeparator()
        {
            Next(TDBXTokens.ValueSeparatorToken);
        }

        /// <summary>
        /// Reads a reply's opening <c>{"result":</c>; an <c>{"error":</c> reply raises its error.
        /// </summary>
        public void NextResultObjectStart()
        {
            Next(TDBXTokens.ObjectStartToken);
            Next(TDBXTokens.StringStartToken);
            if (ReadStringCode() == TDBXStringCodes.Error)
                ReadErrorBody();
            if (FStringCode != TDBXStringCodes.Result)
                throw ParseError("a result was expected");
            Next(TDBXTokens.NameSeparatorToken);
        }

        /// <summary>A reply <c>{"result":[n]}</c>: its number.</summary>
        public int ReadIntResultObject()
        {
            NextResultObjectStart();
            Next(TDBXTokens.ArrayStartToken);
            int Result = ReadInt();
            SkipToEndOfObject();
            return Result;
        }

        /// <summary>Reads a member name whose opening quote Next took, and returns its string code.</summary>
        public int ReadStringCode()
        {
            string Name = ReadStringBody();
            FStringCode = TDBXStringCodes.Unknown;
            for (int i = 0; i < CodeNames.Length; i++)
                if (CodeNames[i] == Name)
                    FStringCode = i + TDBXStringCodes.Result;
            return FStringCode;
        }

        /// <summary>Reads a string value, its opening quote included; null stands for no string.</summary>
        public string ReadString()
        {
            int Token = Next();
            if (Token == TDBXTokens.NullToken)
                return null;
            if (Token != TDBXTokens.StringStartToken)
                throw ParseError("a string was expected");
            return ReadStringBody();
        }

        public bool ReadBoolean()
        {
            int Token = Next();
            if (Token != TDBXTokens.TrueToken && Token != TDBXTokens.FalseToken)
                throw ParseError("true or false was expected");
            return Token == TDBXTokens.TrueToken;
        }

        public int ReadInt()
        {
            return checked((int)ReadLong());
        }

        public long ReadLong()
        {
            byte b = PeekNonSpace();
            bool Negative = b == '-';
            if (Negative)
            {
                FReadPosition++;
                b = Peek();
            }
            if (b < '0' || b > '9')
                throw ParseError("a number was expected");
            long Value = 0;
            while (b >= '0' && b <= '9')
            {
                Value = Value * 10 + (b - '0');
                FReadPosition++;
                b = Peek();
            }
            return Negative ? -Value : Value;
        }

        /// <summary>Copies Count raw bytes, those the writer's WriteDataBytes put after a data count.</summary>
        public void ReadDataBytes([In] byte[] Buffer, [In] int Offset, [In] int Count)
        {
            int Done = 0;
            while (Done < Count)
            {
                if (FReadPosition >= FReadCount)
                    Fill();
                int Part = Math.Min(Count - Done, FReadCount - FReadPosition);
                System.Array.Copy(FReadBuffer, FReadPosition, Buffer, Offset + Done, Part);
                FReadPosition += Part;
                Done += Part;
            }
        }

        /// <summary>
        /// Reads the rest of an error reply whose "error" name was read (the writer's WriteRpcError:
        /// its name, code and message) up to the end of the reply, and raises it.
        /// </summary>
        public void ReadErrorBody()
        {
            string Message = null;
            int Code = TDBXJSonErrorCodes.ServerError;
            Next(TDBXTokens.NameSeparatorToken);
            Next(TDBXTokens.ObjectStartToken);
            int Token;
            do
            {
                Next(TDBXTokens.StringStartToken);
                string Name = ReadStringBody();
                Next(TDBXTokens.NameSeparatorToken);
                if (Name == "code")
                    Code = ReadInt();
                else if (Name == "message")
                    Message = ReadString();
                else
                    SkipValue();
                Token = Next();
            }
            while (Token == TDBXTokens.ValueSeparatorToken);
            SkipToEndOfObject();
            throw new TDBXJSonError(Code, Message, null);
        }

        /// <summary>Skips to the end of the object the reader is in, past what it still holds.</summary>
        public void SkipToEndOfObject()
        {
            SkipTo('}');
        }

        public void SkipToEndOfArray()
        {
            SkipTo(']');
        }

        internal void SkipTo(char Close)
        {
            int Depth = 0;
            while (true)
            {
                int Token = Next();
                if (Token == TDBXTokens.ObjectStartToken || Token == TDBXTokens.ArrayStartToken)
                    Depth++;
                else if (Token == TDBXTokens.ObjectEndToken || Token == TDBXTokens.ArrayEndToken)
                {
                    if (Depth == 0 && (Token == TDBXTokens.ObjectEndToken) == (Close == '}'))
                        return;
                    if (Depth > 0)
                        Depth--;
                }
                else if (Token == TDBXTokens.StringStartToken)
                    ReadStringBody();
                else if (Token == TDBXTokens.NumberStartToken)
                    ReadLong();
            }
        }

        internal void SkipValue()
        {
            int Token = Next();
            if (Token == TDBXTokens.StringStartToken)
                ReadStringBody();
            else if (Token == TDBXTokens.NumberStartToken)
                ReadLong();
            else if (Token == TDBXTokens.ObjectStartToken)
                SkipToEndOfObject();
            else if (Token == TDBXTokens.ArrayStartToken)
                SkipToEndOfArray();
        }

        /// <summary>The characters up to the closing quote, with the escapes the writer's WriteString makes.</summary>
        internal string ReadStringBody()
        {
            StringBuilder Text = new StringBuilder();
            while (true)
            {
                byte b = Take();
                if (b == '"')
                    return Text.ToString();
                if (b != '\\')
                {
                    Text.Append((char)b);
                    continue;
                }
                b = Take();
                switch ((char)b)
                {
                    case 'b': Text.Append('\b'); break;
                    case 'f': Text.Append('\f'); break;
                    case 'n': Text.Append('\n'); break;
                    case 'r': Text.Append('\r'); break;
                    case 't': Text.Append('\t'); break;
                    case 'u':
                        int Code = 0;
                        for (int i = 0; i < 4; i++)
                            Code = Code * 16 + Convert.ToInt32(((char)Take()).ToString(), 16);
                        Text.Append((char)Code);
                        break;
                    default: Text.Append((char)b); break;
                }
            }
        }

        internal void SkipLiteral(string Literal)
        {
            foreach (char c in Literal)
                if (Take() != c)
                    throw ParseError(Literal + " was expected");
        }

        internal byte PeekNonSpace()
        {
            byte b = Peek();
            while (b == ' ' || b == '\t' || b == '\r' || b == '\n')
            {
                FReadPosition++;
                b = Peek();
            }
            return b;
        }

        internal byte Peek()
        {
            if (FReadPosition >= FReadCount)
                Fill();
            return FReadBuffer[FReadPosition];
        }

        internal byte Take()
        {
            byte b = Peek();
            FReadPosition++;
            return b;
        }

        /// <summary>Reads what the channel has; a channel at its end has lost the connection.</summary>
        internal void Fill()
        {
            if (FReadBuffer == null)
                Open();
            int Count = FChannel.Read(FReadBuffer, 0, FReadBuffer.Length);
            if (Count <= 0)
                throw new TDBXError(TDBXErrorCodes.ConnectionFailed, Elrevia.Delphi.Units.System._getres(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SConnectionLost"));
            FReadPosition = 0;
            FReadCount = Count;
        }

        internal TDBXJSonError ParseError(string Detail)
        {
            return new TDBXJSonError(TDBXJSonErrorCodes.ParseError, Elrevia.Delphi.Units.System._getres(typeof(Units.DBXClientResStrs), "ZaldeTix.DBXClientResStrs:SProtocolErrorJSON") + ": " + Detail, null);
        }

        static TDBXJSonStreamReader()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
        }
    }
}
