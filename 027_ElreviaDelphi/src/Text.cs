/*
 * Implements Pascal-style text-file I/O over a .NET TextReader and TextWriter. Mode gates each
 * read and write. Read methods need fmInput and otherwise record code 104 through
 * Units.System.SetInOutRes and return a neutral value. Write methods need the fmOutput bits and
 * otherwise record 105. Numeric reads skip leading blanks with SeekEof, collect one
 * blank-delimited token and parse it. Every write goes through WriteWideString, which right-aligns
 * to Width with spaces and returns this for chaining. The nested MetaText and the static
 * class-style methods give Text a Delphi-like class reference.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;
using Elrevia.Delphi.Units;

using MetaClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Delphi;

[TUnitName("Elrevia.Delphi.System")]
public class Text
{
    /// <summary>
    /// Mode values. Write checks test Mode against the mask fmInput + 1, which equals fmOutput.
    /// fmOutput passes, but fmInput fails because its lowest two bits are 01 instead of 10.
    /// </summary>
    internal const ushort fmInput = 55217;
    internal const ushort fmOutput = 55218;

    /// <summary>
    /// Chooses which direction is allowed. Once Mode passes, Reader and Writer are used without
    /// null checks, except in Flush, Eof and Eoln.
    /// </summary>
    public ushort Mode;
    public ushort Flags;
    public ITextDeviceFactory Factory;
    public TextReader Reader;
    public TextWriter Writer;
    public string Filename;
    public static TTextLineBreakStyle DefaultTextLineBreakStyle;

    /// <summary>
    /// Forces Units.System's initializer first, then sets the shared default line-break style to
    /// CRLF.
    /// </summary>
    static Text()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
        DefaultTextLineBreakStyle = TTextLineBreakStyle.tlbsCRLF;
    }

    // - Public low level-delphi functions -
    public void Flush()
    {
        // Does nothing when there is no writer.
        if (Writer != null)
            Writer.Flush();
    }

    /// <summary>
    /// True only when a reader exists and has nothing left. A null Reader gives false.
    /// </summary>
    public bool Eof()
    {
        bool Result = (Reader != null) && (Reader.Peek() == -1);
        return Result;
    }

    /// <summary>
    /// Peeks without consuming. CR, LF, the value 26 or end of input count as end of line. With no
    /// Reader the result is false.
    /// </summary>
    public bool Eoln()
    {
        bool Result = false;
        if (Reader != null)
        {
            int i = Reader.Peek();
            if (i != -1) 
            {
                switch ((char)i)
                {
                    case '\r':
                    case '\n':
                    case (char)26:
                        Result = true;
                        break;
                    default:
                        Result = false;
                        break;
                }
            }
            else
            {
                Result = true;
            }
            
        }

        return Result;
    }

    /// <summary>
    /// Consumes characters with codes up to 32, except 26, and reports whether end of input or a 26
    /// follows. Example: for two spaces, a tab and '5', it reads three characters and returns false
    /// with '5' still pending. Reader must not be null.
    /// </summary>
    public bool SeekEof()
    {
        int i = Reader.Peek();
        char c = (char)i;
        // At end of input Peek gives -1, which as a char is U+FFFF, so the loop stops there too.
        while (((c != 26) && (c <= 32)) && (i != -1))
        {
            Reader.Read();
            i = Reader.Peek();
            c = (char)i;
        }
        bool Result = (c == 26) || (i == -1);
        return Result;
    }
  
    /// <summary>
    /// In input mode, skips blanks up to the next line break. It returns true on CR, LF or 26,
    /// leaving that character unread. It returns false once a character above 32 follows, including
    /// end of input, where Peek's -1 becomes U+FFFF. Other modes record code 104 and return false.
    /// </summary>
    public bool SeekEoln()
    {
        bool Result = false;
        if (Mode == fmInput)
        {
            char c = (char)Reader.Peek();
            if (c <= 32)
            {
                do
                {
                    switch (c)
                    {
                        case '\r':
                        case '\n':
                        case (char)26:
                            Result = true;
                            return Result;
                        default:
                            Reader.Read();
                            c = (char)Reader.Peek();
                            break;
                    }
                } while (c <= 32);
            }
        }
        else
        {
            Units.System.SetInOutRes(104);
        }
        return Result;
    }
  
    public AnsiChar ReadAnsiChar()
    {
        // Keeps only the low byte: U+0141 (321) becomes 65.
        AnsiChar Result = (AnsiChar)(byte)ReadWideChar();
        return Result;
    }

    /// <summary>
    /// Returns the next character. It returns 26 at end of input, and also when the file is not
    /// open for input, after recording code 104.
    /// </summary>
    public char ReadWideChar()
    {
        char Result = Char.MinValue; ;
        if (Mode == fmInput)
        {
            int i = Reader.Read();
            if (i == -1)
            {
                Result = (char)26;
            }
            else
            {
                Result = (char)i;
            }
        }
        else
        {
            Units.System.SetInOutRes(104);
            Result = (char)26;
        }
        return Result;
    }
  
    /// <summary>
    /// Reads one blank-delimited integer. Example: for two spaces, "42" and a line feed, SeekEof
    /// skips the spaces, '4' is taken and '2' appended, and the pending LF stops collection, so
    /// StrToInt sees "42". A nonzero c records code 106, but StrToInt's value is still returned.
    /// </summary>
    public int ReadInteger()
    {
        int Result;
        int i; int a;
        if (Mode != fmInput)
        {
            Units.System.SetInOutRes(104);
            return 0;
        }
        if (!SeekEof())
        {
            i = Reader.Peek();
            Reader.Read();
        }
        else
        {
            // Here the next character is 26 or end of input, so Read yields 26 or -1 and the test
            // below turns either into 0.
            i = Reader.Read();
        }
        // (ushort)-1 is 65535, so the separate -1 test is what catches end of input.
        if (((ushort)i != 26) && (i != -1))
        {
            StringBuilder sb = new StringBuilder(32);
            sb.Append((char)i);
            a = 1;
            // After the first character, at most 32 more are appended (a runs 1 to 32), capping
            // the token at 33 characters. A Peek of -1 also ends collection, since -1 <= 32.
            do
            {
                if (Reader.Peek() <= 32) break;
                sb.Append((char)Reader.Read());
                a++;
            } while (a <= 32);
            int iValue; int c = 0;
            iValue = Units.System.StrToInt(sb.ToString(), ref c);
            if (c != 0)
            {
                Units.System.SetInOutRes(106);
            }
            Result = iValue;
        }
        else
        {
            Result = 0;
        }
        return Result;
    }
  
    /// <summary>
    /// Same token scan as ReadInteger, parsed with StrToInt64.
    /// </summary>
    public Int64 ReadInt64()
    {
        Int64 Result;
        int i; int a;
        if (Mode != fmInput)
        {
            Units.System.SetInOutRes(104);
            return 0;
        }
        if (!SeekEof())
        {
            i = Reader.Peek();
            Reader.Read();
        }
        else
        {
            i = Reader.Read();
        }
        if (((ushort)i != 26) && (i != -1))
        {
            StringBuilder sb = new StringBuilder(32);
            sb.Append((char)i);
            a = 1;
            do
            {
                if (Reader.Peek() <= 32) break;
                sb.Append((char)Reader.Read());
                a++;
            } while (a <= 32);
            Int64 iValue; int c = 0;
            iValue = Units.System.StrToInt64(sb.ToString(), ref c);
            if (c != 0)
            {
                Units.System.SetInOutRes(106);
            }
            Result = iValue;
        }
        else
        {
            Result = 0;
        }
        return Result;
    }

    /// <summary>
    /// Same token scan as ReadInteger, parsed with StrToUInt64.
    /// </summary>
    public UInt64 ReadUInt64()
    {
        UInt64 Result;
        int i; int a;
        if (Mode != fmInput)
        {
            Units.System.SetInOutRes(104);
            return 0;
        }
        if (!SeekEof())
        {
            i = Reader.Peek();
            Reader.Read();
        }
        else
        {
            i = Reader.Read();
        }
        if (((ushort)i != 26) && (i != -1))
        {
            StringBuilder sb = new StringBuilder(32);
            sb.Append((char)i);
            a = 1;
            do
            {
                if (Reader.Peek() <= 32) break;
                sb.Append((char)Reader.Read());
                a++;
            } while (a <= 32);
            UInt64 iValue; int c = 0;
            iValue = Units.System.StrToUInt64(sb.ToString(), ref c);
            if (c != 0)
            {
                Units.System.SetInOutRes(106);
            }
            Result = iValue;
        }
        else
        {
            Result = 0;
        }
        return Result;
    }

    public AnsiString ReadAnsiString()
    {
        AnsiString Result;
        // Reads the rest of the line as a string and converts it with StringToAnsiBytes.
        Result.Data = Units.System.StringToAnsiBytes(ReadWideString());
        return Result;
    } 
    
    /// <summary>
    /// Collects characters up to, but not including, the next CR or LF, or up to end of input. The
    /// line break stays pending, so ReadLn is needed to move past it. An empty line or end of input
    /// gives "".
    /// </summary>
    public string ReadWideString()
    {
        string Result;
        if (Mode == fmInput)
        {
            StringBuilder sb = new StringBuilder(256);
            int i;
            i = Reader.Peek();
            while ((i != 10) && (i != 13))
            {
                i = Reader.Read();
                if (i == -1) break;
                sb.Append((char)i);
                i = Reader.Peek();
            }
            Result = sb.ToString();
        }
        else
        {
            Units.System.SetInOutRes(104);
            Result = "";
        }
        return Result;
    }

    /// <summary>
    /// Reads a line as AnsiString and passes its bytes through CopyBytes with 1 and maxLen. It
    /// stores the outcome in a 256-byte short-string buffer with limit 255, then copies that buffer
    /// into the result.
    /// </summary>
    public ShortString ReadShortString(int maxLen)
    {
        ShortString Result;
        Result.Data = new byte[256];
        ref byte[] r = ref Result.Data;
        byte[] tempArr1 = new byte[256];
        Units.System.AssignShortString(ref tempArr1, 255, Units.System.CopyBytes(ReadAnsiString().Data, 1, maxLen));
        Units.System.CopyShortString(ref r, tempArr1);
        return Result;
    }

    /// <summary>
    /// Like ReadInteger, but allows up to 65 characters and parses with the invariant culture and
    /// NumberStyles.Float, so "3.5e2" gives 350. On failure, TryParse leaves Result at 0 and code
    /// 106 is recorded.
    /// </summary>
    public double ReadFloat()
    {
        double Result; 
        int i; int a;
        if (Mode != fmInput)
        {
            Units.System.SetInOutRes(104);
            return 0;
        }
        if (!SeekEof())
        {
            i = Reader.Peek();
            Reader.Read();
        }
        else
        {
            i = Reader.Read();
        }
        if (((ushort)i != 26) && (i != -1))
        {
            var sb = new StringBuilder(64);
            sb.Append((char)i);
            a = 1;
            do 
            {
                if (Reader.Peek() <= 32) break;
                sb.Append((char)Reader.Read());
                a++;
            } while (a <= 64);
            if (!double.TryParse(sb.ToString(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out Result))
            {
                Units.System.SetInOutRes(106);
            }
        }
        else
        {
            Result = 0;
        }
        return Result;
    }

    public void ReadLn()
    {
        if (Mode == fmInput)
        {
            string line = null;
            // Discards the rest of the current line, including its break. At end of input ReadLine
            // returns null and nothing is consumed.
            line = Reader.ReadLine();
        }
        else
        {
            Units.System.SetInOutRes(104);
        }
    }

    public Text WriteAnsiChar(AnsiChar Ch, int Width)
    {
        Text Result = WriteWideChar((char)(byte)Ch, Width);
        return Result;
    }

    /// <summary>
    /// Right-aligns the character in a field of Width. Width 3 writes two spaces, then the
    /// character. Width 0 or 1 writes it alone.
    /// </summary>
    public Text WriteWideChar(char Ch, int Width)
    {
        // fmOutput passes this mask test. Input-mode files fail it and record code 105 instead of
        // writing.
        if ((Mode & (ushort)(fmInput + 1)) == (ushort)(fmInput + 1))
        {
            if (Width > 1) WriteSpaces(Width - 1);
            Writer.Write((char)Ch);
        }
        else
        {
            Units.System.SetInOutRes(105);
        }
        Text Result = this;
        return Result;
    }

    public Text WriteBoolean(bool Val, int Width) => 
        Val ? WriteWideString("True", Width) : WriteWideString("False", Width);

    public Text WriteInteger(int Val, int Width)
    {
        Text Result = WriteWideString(Val.ToString(), Width);
        return Result;
    }

    /// <summary>
    /// Pads on the left with Width minus the length in spaces. A null S counts as length 0.
    /// Example: "42" with Width 5 writes three spaces, then 42. A string longer than Width gets no
    /// padding.
    /// </summary>
    public Text WriteWideString([In] string S, int Width)
    {
        if ((Mode & (ushort)(fmInput + 1)) == (ushort)(fmInput + 1))
        {
            if (Width > 0) WriteSpaces(Width - (S?.Length ?? 0));
            Writer.Write(S);
        }
        else
        {
            Units.System.SetInOutRes(105);
        }
        Text Result = this;
        return Result;
    }

    public Text WriteAnsiString([In] AnsiString S, int Width)
    {
        Text Result = WriteWideString(Units.System.AnsiBytesToString(S.Data), Width);
        return Result;
    }

    public Text WriteShortString([In] ShortString s, int Width)
    {
        // The buffer is set to length 256 before conversion.
        Units.System.SetLength(ref s.Data, 256);
        Text Result = WriteWideString(Units.System.ShortStringToString(s.Data), Width);
        return Result;
    }

    /// <summary>
    /// With Prec &gt; 0, the composite format already pads to Width: 3.14159 with Width 8 and Prec
    /// 2 gives "    3.14", so no further spaces are added. Otherwise scientific form with 14
    /// decimals and a four-digit exponent is used, so 1234.5 becomes "1.23450000000000E+0003". Both
    /// use the current culture.
    /// </summary>
    public Text WriteFloat(double Val, int Width, int Prec)
    {
        Text Result = (Prec > 0)
            ? WriteWideString(string.Format("{0,"+ Width.ToString() + ":F" + Prec.ToString() + "}", Val), Width)
            : WriteWideString(Val.ToString("0." + Units.System.StringOfChar('0', 14) + "E+" + Units.System.StringOfChar('0', 4)), Width);
        return Result;
    }

    public Text WriteInt64(Int64 Val, int Width)
    {
        Text Result = WriteWideString(Val.ToString(), Width);
        return Result;
    }

    public Text WriteUInt64(UInt64 Val, int Width)
    {
        Text Result = WriteWideString(Val.ToString(), Width);
        return Result;
    }

    /// <summary>
    /// Writes the writer's own line terminator and flushes at once. Modes other than output record
    /// 105.
    /// </summary>
    public void WriteLn()
    {
        if ((Mode & (ushort)(fmInput + 1)) == (ushort)(fmInput + 1))
        {
            Writer.WriteLine();
            Writer.Flush();
        }
        else
        {
            Units.System.SetInOutRes(105);
        }

    }

    /// <summary>
    /// Counts of 0 or less write nothing, which is how over-wide values skip padding.
    /// </summary>
    protected internal void WriteSpaces(int Count)
    {
        if (Count > 0)
        {
            Writer.Write(new string(' ', Count));
        }
    }

    /// <summary>
    /// These instance members delegate to TObjectHelper to give Text the usual Delphi object
    /// members.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(MetaClass))]
    public MetaClass ClassType()
    {
        MetaClass Result = TObjectHelper.ClassType(this);
        return Result;
    }

    /// <summary>
    /// Class methods take the class reference as Self and forward it to TObjectHelper.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(Text.MetaText Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(Text.MetaText Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(MetaClass))]
    public static MetaClass ClassParent(Text.MetaText Self)
    {
        MetaClass Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static Type ClassInfo(Text.MetaText Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(Text.MetaText Self, MetaClass AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(Text.MetaText Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethodAttribute(4u)]
    public static string MethodName(Text.MetaText Self, MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
    }

    public object FieldAddress([In] string AName)
    {
        object Result = TObjectHelper.FieldAddress(this, AName);
        return Result;
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Class reference for Text. Create builds a fresh Text with Mode 0, which fails both the read
    /// and the write checks until Mode is set.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaText : MetaClass
    {
        public static MetaText Instance;

        public MetaText()
        {
            FInstanceTypeHandle = typeof(Text).TypeHandle;
        }

        static MetaText()
        {
            Instance = new Text.MetaText();
            RuntimeHelpers.RunClassConstructor(typeof(Text).TypeHandle);
        }

        public virtual object Create()
        {
            object Result = new Text();
            return Result;
        }
    }
}
