/*
 * Gives the data layer low-level helpers: moving text between .NET strings, ANSI strings, byte
 * arrays and StringBuilders, writing integers, SQL timestamps and BCD values into byte buffers in
 * little-endian order, reinterpreting float bits, and formatting numbers for JSON with a fixed '.'
 * separator. TDBXPlatform holds no state, so each helper works only on its arguments. Paired
 * encoders and decoders such as WideStrToBytes and BytesToWideStr use the same low-byte-first
 * layout, so one reverses the other. TDBXSemaphore is a counting semaphore that keeps its permit
 * and waiter counts under a monitor lock on itself. Each successful Acquire must be followed by a
 * Release to give the permit back.
 */
using System;
using System.Text;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using ZaldeTix;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
namespace ZaldeTix
{
  using ZaldeTix.Units;

  [TUnitName("ZaldeTix.DBXPlatform")]
  public partial class TDBXPlatform
  {
    /// <summary>
    /// Copies each byte of Value.Data into a fresh array of the same length, one to one. A null
    /// Data gives an empty array rather than null.
    /// </summary>
    public static byte[] AnsiStrToBytes([In]AnsiString Value)
    {
      byte[] Result = null;
       int I, LengthVar, Count_;
      byte[] Data;
      LengthVar = Value.Data == null ? 0 : Value.Data.Length;
      byte[] TempVar__ = Result;
      byte[] TempVar_0 = new byte[System.Math.Max(LengthVar, 0)];
      byte[] TempVar_1 = TempVar_0;
      if (LengthVar > 0 && TempVar__ != null)
        System.Array.Copy(TempVar__, 0, TempVar_1, 0, System.Math.Min(TempVar__.Length, LengthVar));
      Result = TempVar_0;
      Count_ = 0;
      // The loop covers indexes 0 through LengthVar-1. The guard skips it when the length is zero,
      // because the do-while would otherwise write index 0 of an empty array.
      I = LengthVar -1;
      if (I >= Count_)
      {
        ++I;
        do
        {
          Result[Count_] = (byte)(Value.Data[Count_ + 1-1]);
          ++Count_;
        }
        while (Count_ != I);
      }
      return Result;
    }

    /// <summary>
    /// Encodes each UTF-16 code unit as two bytes, low byte first, so the result is twice the
    /// string length: "AB" gives 41 00 42 00. A null string gives an empty array.
    /// </summary>
    public static byte[] WideStrToBytes([In]string Value)
    {
      byte[] Result = null;
       int LengthByteVar, I, W;
      char CW;
      int Length = Value == null ? 0 : Value.Length;
      byte[] TempVar_2;
      byte[] TempVar_3 = (byte[])Result;
      TempVar_2 = new byte[Math.Max(((Length * sizeof(char))), 0)];
      byte[] TempVar_4 = TempVar_2;
      if (((Length * sizeof(char))) > 0 && TempVar_3 != null)
        Array.Copy(TempVar_3, 0, TempVar_4, 0, Math.Min(TempVar_3.Length, ((Length * sizeof(char)))));
      Result = (byte[])(TempVar_2);
      LengthByteVar = 0;
      W = 0;
      if (W < Length)
        do
        {
          // W is advanced before indexing, which is why the character is read at W-1.
          ++W;
          CW = Value[W-1];
          Result[LengthByteVar] = (byte)(CW);
          ++LengthByteVar;
          Result[LengthByteVar] = (byte)(CW >> 8);
          ++LengthByteVar;
        }
        while (W < Length);
      return Result;
    }

    /// <summary>
    /// Reverses WideStrToBytes: each pair of bytes becomes one char, with the second byte as the
    /// high half, so 41 00 42 00 yields "AB". A null or empty array yields an empty string.
    /// </summary>
    public static string BytesToWideStr([In]byte[] Value)
    {
      string Result;
       int CountVar, W;
      char CW;
      int PartLength;
      char[] TempVar_5;
      char[] TempVar_6 = null;
      int LengthByteVar = Value != null ? Value.Length : 0;
      // The output holds half as many chars as there are bytes.
      int Length = LengthByteVar / 2;
      char[] TempVar_7;
      char[] TempVar_8 = (char[])TempVar_6;
      TempVar_5 = new char[Math.Max(Length, 0)];
      char[] TempVar_9 = TempVar_5;
      if (Length > 0 && TempVar_8 != null)
        Array.Copy(TempVar_8, 0, TempVar_9, 0, Math.Min(TempVar_8.Length, Length));
      TempVar_6 = (char[])(TempVar_5);
      TempVar_7 = new char[TempVar_6.Length];
      CountVar = 0;
      W = 0;
      if (CountVar < LengthByteVar)
        do
        {
          CW = (char)(((Value[CountVar + 1] << 8)) + Value[CountVar]);
          TempVar_7[W] = CW;
          ++W;
          CountVar += sizeof(char);
        }
        while (CountVar < LengthByteVar);
      Result = new string(TempVar_7);
      return Result;
    }

    /// <summary>
    /// Hands the byte array to the library helper as the AnsiString's data. No per-byte work
    /// happens here.
    /// </summary>
    public static AnsiString BytesToAnsiStr([In]byte[] Value)
    {
      AnsiString Result;
      Result.Data = Elrevia.Delphi.Units.System.__n413eda134c4adac57401114c(Value);
      return Result;
    }

    public static int GetStringBuilderLength([In]StringBuilder Value)
    {
      int Result;
      Result = Value.Length;
      return Result;
    }

    /// <summary>
    /// Length is only the initial capacity; the builder starts empty.
    /// </summary>
    public static StringBuilder CreateStringBuilder(int Length)
    {
      StringBuilder Result;
      Result = new StringBuilder(Length);
      return Result;
    }

    /// <summary>
    /// Converts the builder's text to ANSI bytes through the library, so characters are narrowed by
    /// that helper's rules.
    /// </summary>
    public static AnsiString ToAnsiString([In]StringBuilder Value)
    {
      AnsiString Result;
      Result.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Value.ToString());
      return Result;
    }

    public static void CopyStringBuilder([In]StringBuilder Value, ref AnsiString Dest)
    {
      Dest.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Value.ToString());
    }

    /// <summary>
    /// Only clears the caller's reference; nothing else is released.
    /// </summary>
    public static void FreeAndNilStringBuilder(ref StringBuilder Value)
    {
      Value = null;
    }

    /// <summary>
    /// EnsureCapacity grows the buffer only when Size exceeds the current capacity. It never
    /// changes Length or content.
    /// </summary>
    public static void ResizeStringBuilder(ref StringBuilder Value, int Size)
    {
      Value.EnsureCapacity(Size);
    }

    /// <summary>
    /// Replaces the caller's reference with a new builder holding the decoded text, rather than
    /// writing into the existing builder.
    /// </summary>
    public static void CopyStringToBuilder([In]AnsiString Source, int AnsiStringBuilderSize, ref StringBuilder Value)
    {
      Value = new StringBuilder(Elrevia.Delphi.Units.System.AnsiBytesToString(Source.Data));
    }

    /// <summary>
    /// The wide builder helpers mirror the ANSI ones, but they keep text as .NET strings with no
    /// byte conversion.
    /// </summary>
    public static int GetWideStringBuilderLength([In]StringBuilder Value)
    {
      int Result;
      Result = Value.Length;
      return Result;
    }

    public static StringBuilder CreateWideStringBuilder(int Length)
    {
      StringBuilder Result;
      Result = new StringBuilder(Length);
      return Result;
    }

    public static string ToWideString([In]StringBuilder Value)
    {
      string Result;
      Result = Value.ToString();
      return Result;
    }

    public static void CopyWideStringBuilder([In]StringBuilder Value, ref string Dest)
    {
      Dest = Value.ToString();
    }

    public static void ResizeWideStringBuilder(ref StringBuilder Value, int Size)
    {
      Value.EnsureCapacity(Size);
    }

    public static void FreeAndNilWideStringBuilder(ref StringBuilder Value)
    {
      Value = null;
    }

    /// <summary>
    /// Replaces the caller's reference with a new builder holding Source.
    /// </summary>
    public static void CopyWideStringToBuilder([In]string Source, int WideStringBuilderSize, ref StringBuilder Value)
    {
      Value = new StringBuilder(Source);
    }

    /// <summary>
    /// These array copies pass straight to Array.Copy. Out-of-range offsets or counts throw there,
    /// and overlapping source and destination are handled as Array.Copy handles them.
    /// </summary>
    public static void CopyInt32Array([In]int[] Source, int SourceOffset, [In]int[] Dest, int DestOffset, int Count)
    {
      Array.Copy(Source, SourceOffset, Dest, DestOffset, Count);
    }

    public static void CopyCharArray([In]char[] Source, int SourceOffset, [In]char[] Dest, int DestOffset, int Count)
    {
      Array.Copy(Source, SourceOffset, Dest, DestOffset, Count);
    }

    public static void CopyByteArray([In]byte[] Source, int SourceOffset, [In]byte[] Dest, int DestOffset, int Count)
    {
      Array.Copy(Source, SourceOffset, Dest, DestOffset, Count);
    }

    public static string CreateWideString([In]char[] Source, int Count)
    {
      string Result;
      Result = new string(Source, 0, Count);
      return Result;
    }

    /// <summary>
    /// Takes the first Count characters of Source and converts them to ANSI bytes.
    /// </summary>
    public static AnsiString CreateAnsiString([In]char[] Source, int Count)
    {
      AnsiString Result;
      Result.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(new string(Source, 0, Count));
      return Result;
    }

    /// <summary>
    /// Writes a diagnostic line: the message with offset and count, then the bytes from index
    /// Offset through Count-1, so Count works as an end index here. Printable ASCII from 32 to 126
    /// is written as is. Any other byte is written as '#' followed by its decimal value, so bytes
    /// 65, 10 print as "A#10". Each write is flushed and then checked with IOCheck.
    /// </summary>
    public static void WriteAsciiBytes(TDBXPlatform.PlatformMetaclass Self, [In]string Message, byte[] ByteBuffer, int Offset, int Count)
    {
      TextOutput.Output.WriteWideString((Message + " offset: ") + SysUtils.IntToStr(Offset) + " count: " + SysUtils.IntToStr(Count), default(int)).Flush();
      Elrevia.Delphi.Units.System.IOCheck();
      char C;
      int TempVar_10 = Count - 1;
      int I = Offset;
      if (TempVar_10 >= I)
      {
        ++TempVar_10;
        do
        {
          C = (char)(ByteBuffer[I]);
          if (C < 32 || C > 126)
          {
            TextOutput.Output.WriteWideChar('#', default(int)).Flush();
            Elrevia.Delphi.Units.System.IOCheck();
            TextOutput.Output.WriteWideString(SysUtils.IntToStr((int)C), default(int)).Flush();
            Elrevia.Delphi.Units.System.IOCheck();
          }
          else
          {
            TextOutput.Output.WriteWideChar(C, default(int)).Flush();
            Elrevia.Delphi.Units.System.IOCheck();
          }
          ++I;
        }
        while (I != TempVar_10);
      }
      // Ends the dump with a line break even when no bytes were written.
      TextOutput.Output.WriteLn();
      Elrevia.Delphi.Units.System.IOCheck();
    }

    /// <summary>
    /// Reinterprets the 64 bits with no numeric conversion. DoubleToInt64Bits is the inverse, so a
    /// round trip restores the same bit pattern.
    /// </summary>
    public static double Int64BitsToDouble(TDBXPlatform.PlatformMetaclass Self, [In]long Value)
    {
      double Result;
      Result = BitConverter.Int64BitsToDouble(Value);
      return Result;
    }

    public static long DoubleToInt64Bits(TDBXPlatform.PlatformMetaclass Self, [In]double Value)
    {
      long Result;
      Result = BitConverter.DoubleToInt64Bits(Value);
      return Result;
    }

    /// <summary>
    /// Goes through a byte array in machine byte order. GetBytes and ToSingle use the same order,
    /// so the bits pass through unchanged and 0x3F800000 becomes 1.0f.
    /// </summary>
    public static float Int32BitsToSingle([In]int Value)
    {
      Single Result;
      byte[] Bytes = BitConverter.GetBytes(Value);
      Result = BitConverter.ToSingle(Bytes, 0);
      return Result;
    }

    /// <summary>
    /// Inverse of Int32BitsToSingle, using the same byte-array route.
    /// </summary>
    public static int SingleToInt32Bits([In]float Value)
    {
      int Result;
      byte[] Bytes = BitConverter.GetBytes(Value);
      Result = BitConverter.ToInt32(Bytes, 0);
      return Result;
    }

    /// <summary>
    /// Widens each byte to the char with the same code, so byte 0xE9 becomes U+00E9. No code-page
    /// decoding happens.
    /// </summary>
    public static void CopyBytesToAnsiChars([In]byte[] Source, int SourceOffset, [In]char[] Dest, int DestOffset, int Count)
    {
      int LengthVar = Count;
      for (int I = Count; I > 0; --I)
      {
        Dest[DestOffset] = (char)(Source[SourceOffset]);
        ++DestOffset;
        ++SourceOffset;
        --LengthVar;
      }
    }

    /// <summary>
    /// Pairs bytes, low byte first, into chars, reading from SourceOffset and writing from
    /// DestOffset. The loop stops when the source index reaches Count, so Count works as an end
    /// index in Source, not as a char count.
    /// </summary>
    public static void CopyBytesToWideChars([In]byte[] Source, int SourceOffset, [In]char[] Dest, int DestOffset, int Count)
    {
      char Temp;
      int R1;
      int W = DestOffset;
      R1 = SourceOffset;
      if (R1 < Count)
        do
        {
          Temp = (char)(((Source[R1 + 1] << 8)) + Source[R1]);
          Dest[W] = Temp;
          ++W;
          R1 += sizeof(char);
        }
        while (R1 < Count);
    }

    /// <summary>
    /// Writes Value little-endian in four bytes whatever the machine order, so 0x01020304 becomes
    /// 04 03 02 01. Dest must hold four bytes from DestOffset, or the array access throws.
    /// </summary>
    public static void CopyInt32([In]int Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
      Dest[DestOffset + 1] = (byte)(Value >> 8);
      Dest[DestOffset + 2] = (byte)(Value >> 16);
      Dest[DestOffset + 3] = (byte)(Value >> 24);
    }

    /// <summary>
    /// Writes two bytes, low first, so -2 (0xFFFE) is written FE FF.
    /// </summary>
    public static void CopyInt16([In]short Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
      Dest[DestOffset + 1] = (byte)(Value >> 8);
    }

    public static void CopyUInt16([In]ushort Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
      Dest[DestOffset + 1] = (byte)(Value >> 8);
    }

    /// <summary>
    /// Writes eight bytes, low first, by shifting the 64-bit value, so 1 becomes 01 followed by
    /// seven 00 bytes.
    /// </summary>
    public static void CopyInt64([In]long Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
      Dest[DestOffset + 1] = (byte)(Value >> 8);
      Dest[DestOffset + 2] = (byte)(Value >> 16);
      Dest[DestOffset + 3] = (byte)(Value >> 24);
      Dest[DestOffset + 4] = (byte)(Value >> 32);
      Dest[DestOffset + 5] = (byte)(Value >> 40);
      Dest[DestOffset + 6] = (byte)(Value >> 48);
      Dest[DestOffset + 7] = (byte)(Value >> 56);
    }

    /// <summary>
    /// Stores the two's-complement bit pattern, so -1 is written as 0xFF.
    /// </summary>
    public static void CopyInt8([In]sbyte Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
    }

    public static void CopyUInt8([In]byte Value, [In]byte[] Dest, [In]int DestOffset)
    {
      Dest[DestOffset] = (byte)(Value);
    }

    /// <summary>
    /// Lays out a 16-byte record. Year, month, day, hour, minute and second go as little-endian
    /// 16-bit values at offsets 0, 2, 4, 6, 8 and 10, then the 32-bit fractions at 12. Each field
    /// is cut to 16 bits first, so an hour of 13 lands as 0D 00 at DestOffset+6.
    /// </summary>
    public static void CopySqlTimeStamp([In]TSQLTimeStamp Value, [In]byte[] Dest, [In]int DestOffset)
    {
      short TempVar__;
      short TempVar_0;
      TempVar__ = (short)(int)(Value.Year);
      Dest[DestOffset] = (byte)(TempVar__);
      Dest[DestOffset + 1] = (byte)(TempVar__ >> 8);
      TempVar_0 = (short)(int)(Value.Month);
      Dest[DestOffset + 2] = (byte)(TempVar_0);
      Dest[DestOffset + 2 + 1] = (byte)(TempVar_0 >> 8);
      short TempVar_1 = (short)(int)(Value.Day);
      Dest[DestOffset + 4] = (byte)(TempVar_1);
      Dest[DestOffset + 4 + 1] = (byte)(TempVar_1 >> 8);
      short TempVar_2 = (short)(int)(Value.Hour);
      Dest[DestOffset + 6] = (byte)(TempVar_2);
      Dest[DestOffset + 6 + 1] = (byte)(TempVar_2 >> 8);
      short TempVar_3 = (short)(int)(Value.Minute);
      Dest[DestOffset + 8] = (byte)(TempVar_3);
      Dest[DestOffset + 8 + 1] = (byte)(TempVar_3 >> 8);
      short TempVar_4 = (short)(int)(Value.Second);
      Dest[DestOffset + 10] = (byte)(TempVar_4);
      Dest[DestOffset + 10 + 1] = (byte)(TempVar_4 >> 8);
      int TempVar_5 = (int)(Value.Fractions);
      Dest[DestOffset + 12] = (byte)(TempVar_5);
      Dest[DestOffset + 12 + 1] = (byte)(TempVar_5 >> 8);
      Dest[DestOffset + 12 + 2] = (byte)(TempVar_5 >> 16);
      Dest[DestOffset + 12 + 3] = (byte)(TempVar_5 >> 24);
    }

    /// <summary>
    /// Writes the same first 16 bytes as CopySqlTimeStamp, then the time zone hour at 16 and minute
    /// at 18, for 20 bytes in all. A negative hour such as -5 is stored as FB FF.
    /// </summary>
    public static void CopySqlTimeStampOffset([In]TSQLTimeStampOffset Value, [In]byte[] Dest, [In]int DestOffset)
    {
      short TempVar__;
      short TempVar_0;
      TempVar__ = (short)(int)(Value.Year);
      Dest[DestOffset] = (byte)(TempVar__);
      Dest[DestOffset + 1] = (byte)(TempVar__ >> 8);
      TempVar_0 = (short)(int)(Value.Month);
      Dest[DestOffset + 2] = (byte)(TempVar_0);
      Dest[DestOffset + 2 + 1] = (byte)(TempVar_0 >> 8);
      short TempVar_1 = (short)(int)(Value.Day);
      Dest[DestOffset + 4] = (byte)(TempVar_1);
      Dest[DestOffset + 4 + 1] = (byte)(TempVar_1 >> 8);
      short TempVar_2 = (short)(int)(Value.Hour);
      Dest[DestOffset + 6] = (byte)(TempVar_2);
      Dest[DestOffset + 6 + 1] = (byte)(TempVar_2 >> 8);
      short TempVar_3 = (short)(int)(Value.Minute);
      Dest[DestOffset + 8] = (byte)(TempVar_3);
      Dest[DestOffset + 8 + 1] = (byte)(TempVar_3 >> 8);
      short TempVar_4 = (short)(int)(Value.Second);
      Dest[DestOffset + 10] = (byte)(TempVar_4);
      Dest[DestOffset + 10 + 1] = (byte)(TempVar_4 >> 8);
      int TempVar_5 = (int)(Value.Fractions);
      Dest[DestOffset + 12] = (byte)(TempVar_5);
      Dest[DestOffset + 12 + 1] = (byte)(TempVar_5 >> 8);
      Dest[DestOffset + 12 + 2] = (byte)(TempVar_5 >> 16);
      Dest[DestOffset + 12 + 3] = (byte)(TempVar_5 >> 24);
      short TempVar_6 = (short)(int)(Value.TimeZoneHour);
      Dest[DestOffset + 16] = (byte)(TempVar_6);
      Dest[DestOffset + 16 + 1] = (byte)(TempVar_6 >> 8);
      short TempVar_7 = (short)(int)(Value.TimeZoneMinute);
      Dest[DestOffset + 18] = (byte)(TempVar_7);
      Dest[DestOffset + 18 + 1] = (byte)(TempVar_7 >> 8);
    }

    /// <summary>
    /// Always copies exactly 34 bytes from the BCD's byte form. Dest needs 34 bytes from
    /// DestOffset, and TBcd.ToBytes must return at least that many.
    /// </summary>
    public static void CopyBcd([In]TBcd Value, [In]byte[] Dest, [In]int DestOffset)
    {
      byte[] TempBytes;
      TempBytes = TBcd.ToBytes(Value);
      CopyByteArray(TempBytes, 0, Dest, DestOffset, 34);
    }

    /// <summary>
    /// The duration is narrowed to int milliseconds by a cast, which keeps only the low 32 bits of
    /// the long.
    /// </summary>
    public static void Sleep(TDBXPlatform.PlatformMetaclass Self, [In]long Duration)
    {
      Thread.Sleep((int)Duration);
    }

    public static string GetClassName(object ObjectValue)
    {
      string Result;
      Result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(ObjectValue));
      return Result;
    }

    /// <summary>
    /// Returns InnerException, which is null when the exception wraps none.
    /// </summary>
    public static Exception GetNestedException(Exception Ex)
    {
      Exception Result;
      Result = Ex.InnerException;
      return Result;
    }

    /// <summary>
    /// Returns a fixed string constant; nothing is read from the loaded assemblies.
    /// </summary>
    public static string GetPublicKeyToken(TDBXPlatform.PlatformMetaclass Self)
    {
      string Result;
      Result = "91d62ebb5b0d1b1b";
      return Result;
    }

    /// <summary>
    /// Uses explicit format settings with '.' as the decimal separator, so 1.5 is written "1.5"
    /// whatever the current locale.
    /// </summary>
    public static string JsonFloat(double Value)
    {
      string Result;
      TFormatSettings SettingsVar;
      SettingsVar = default(TFormatSettings);
      SettingsVar.DecimalSeparator = ".";
      SettingsVar.ThousandSeparator = ",";
      SettingsVar.CurrencyString = string.Empty;
      Result = SysUtils.FloatToStr(Value, SettingsVar);
      return Result;
    }

    /// <summary>
    /// Parses with the same settings as JsonFloat, so text written by JsonFloat reads back to the
    /// same number.
    /// </summary>
    public static double JsonToFloat(string DotValue)
    {
      double Result;
      TFormatSettings SettingsVar;
      SettingsVar = default(TFormatSettings);
      SettingsVar.DecimalSeparator = ".";
      SettingsVar.ThousandSeparator = ",";
      SettingsVar.CurrencyString = string.Empty;
      Result = SysUtils.StrToFloat(DotValue, SettingsVar);
      return Result;
    }

    /// <summary>
    /// Reports success as a bool and leaves the parsed number in Value.
    /// </summary>
    public static bool TryJsonToFloat(TDBXPlatform.PlatformMetaclass Self, string DotValue, ref double Value)
    {
      bool Result;
      TFormatSettings SettingsVar;
      SettingsVar = default(TFormatSettings);
      SettingsVar.DecimalSeparator = ".";
      SettingsVar.ThousandSeparator = ",";
      SettingsVar.CurrencyString = string.Empty;
      Result = SysUtils.TryStrToFloat(DotValue, out Value, SettingsVar);
      return Result;
    }

    /// <summary>
    /// Compares without regard to case, so "TRUE" and "False" pass, while " true" with a leading
    /// space or "1" does not.
    /// </summary>
    public static bool IsBoolean([In]string value)
    {
      bool Result;
      Result = SysUtils.AnsiCompareText(value, "true") == 0 || SysUtils.AnsiCompareText(value, "false") == 0;
      return Result;
    }

    public static string StringOf(TDBXPlatform.PlatformMetaclass Self, byte[] Data, [In]int Size)
    {
      string Result;
      byte[] TempVar_11;
      byte[] TempVar_12 = (byte[])Data;
      TempVar_11 = new byte[Math.Max(Size, 0)];
      byte[] TempVar_13 = TempVar_11;
      if (Size > 0 && TempVar_12 != null)
        Array.Copy(TempVar_12, 0, TempVar_13, 0, Math.Min(TempVar_12.Length, Size));
      Data = TempVar_11;
      Result = "";
      return Result;
    }

    /// <summary>
    /// Both overloads throw a plain Exception carrying the resource message, formatted with the
    /// source text and the builder size.
    /// </summary>
    internal static void UnexpectedStringOverflow([In]string Source, int WideStringBuilderSize)
    {
      throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedStringOverflow"), new object[] {Source, SysUtils.IntToStr(WideStringBuilderSize)}));
    }

    internal static void UnexpectedStringOverflow([In]AnsiString Source, int AnsiStringBuilderSize)
    {
      throw new Exception(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUnexpectedStringOverflow"), new object[] {Source, SysUtils.IntToStr(AnsiStringBuilderSize)}));
    }

    /// <summary>
    /// These instance and class helpers each delegate to TObjectHelper. The class-level ones first
    /// cast the metaclass to DelphiClassReference.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public DelphiClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TDBXPlatform.PlatformMetaclass Self)
    {
      return TObjectHelper.ClassName((DelphiClassReference)Self);
    }

    public static bool ClassNameIs(TDBXPlatform.PlatformMetaclass Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs((DelphiClassReference)Self, Name);
    }

    public static DelphiClassReference ClassParent(TDBXPlatform.PlatformMetaclass Self)
    {
      return TObjectHelper.ClassParent((DelphiClassReference)Self);
    }

    public static Type ClassInfo(TDBXPlatform.PlatformMetaclass Self)
    {
      return TObjectHelper.ClassInfo((DelphiClassReference)Self);
    }

    public static bool InheritsFrom(TDBXPlatform.PlatformMetaclass Self, DelphiClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((DelphiClassReference)Self, AClass);
    }

    public static MemberInfo MethodAddress(TDBXPlatform.PlatformMetaclass Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress((DelphiClassReference)Self, AName);
    }

    public static string MethodName(TDBXPlatform.PlatformMetaclass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((DelphiClassReference)Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces DBXPlatform's class constructor to run before this type is first used, so its static
    /// setup is in place.
    /// </summary>
    static TDBXPlatform()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
    }
  }

  [TUnitName("ZaldeTix.DBXPlatform")]
  public partial class TDBXSemaphore : object, IDisposable
  {
    /// <summary>
    /// Number of threads currently blocked in Acquire. Release pulses only while this is above
    /// zero.
    /// </summary>
    internal int FWaiterCount;
    /// <summary>
    /// Permits available. It starts at the constructor's Count and is changed only while the
    /// monitor lock is held.
    /// </summary>
    internal int FCount;
    /// <summary>
    /// Dispose only sets this flag; it wakes no waiters and does not touch the lock.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Count sets how many Acquire calls can succeed before one must wait; zero makes the first
    /// Acquire block.
    /// </summary>
    public TDBXSemaphore(int Count) : 
        base()
    {
      FCount = Count;
    }

    [TIdentifier("Destroy")]
    public virtual void Dispose()
    {
      if (!Disposed_)
        Disposed_ = true;
    }

    /// <summary>
    /// Takes one permit, waiting up to Timeout milliseconds when none is free, and returns true
    /// once a permit is taken. The timeout is narrowed to int, and -1 waits without limit, as
    /// Monitor.Wait defines it. With FCount at 1, two calls in a row give true and then a wait.
    /// </summary>
    public bool Acquire(long Timeout)
    {
      bool Result;
      Monitor.Enter(this);
      try
      {
        if (FCount < 1)
        {
          // The thread registers as a waiter before blocking, so a Release during the wait knows
          // it has to pulse.
          ++FWaiterCount;
          try
          {
            // Wait gives up the lock while blocked and takes it back before returning, either
            // after a pulse, when FCount is checked again below, or after the timeout, which fails.
            if (!Monitor.Wait(this, (int)Timeout))
            {
              --FWaiterCount;
              return false;
            }
          }
          catch (Exception)
          {
            --FWaiterCount;
            Result = false;
          }
          // After waking, a permit is expected because Release raises FCount before pulsing, all
          // under the same lock. The else branch reports false and asserts.
          if (FCount > 0)
          {
            --FWaiterCount;
            --FCount;
            Result = true;
          }
          else
          {
            Result = false;
            Elrevia.Delphi.Units.System.Assert("Unexpected condition TDBXSemaphoreRequest.FCount < 1:  " + SysUtils.IntToStr(FCount), "C:\\Builds\\TP\\database\\external\\projects\\dbx\\driver\\dbxcommon\\managed\\DBXPlatform.pas", 1533);
          }
        }
        else
        {
          --FCount;
          Result = true;
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
      return Result;
    }

    /// <summary>
    /// Returns one permit and wakes a single counted waiter, if there is one. The woken thread
    /// resumes only after this method's Exit gives up the lock. Nothing caps FCount, so extra
    /// Release calls can raise it above the starting count.
    /// </summary>
    public void Release()
    {
      Monitor.Enter(this);
      try
      {
        ++FCount;
        if (FWaiterCount > 0)
          Monitor.Pulse(this);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public DelphiClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TDBXSemaphore.SemaphoreMetaclass Self)
    {
      return TObjectHelper.ClassName((DelphiClassReference)Self);
    }

    public static bool ClassNameIs(TDBXSemaphore.SemaphoreMetaclass Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs((DelphiClassReference)Self, Name);
    }

    public static DelphiClassReference ClassParent(TDBXSemaphore.SemaphoreMetaclass Self)
    {
      return TObjectHelper.ClassParent((DelphiClassReference)Self);
    }

    public static Type ClassInfo(TDBXSemaphore.SemaphoreMetaclass Self)
    {
      return TObjectHelper.ClassInfo((DelphiClassReference)Self);
    }

    public static bool InheritsFrom(TDBXSemaphore.SemaphoreMetaclass Self, DelphiClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((DelphiClassReference)Self, AClass);
    }

    public static MemberInfo MethodAddress(TDBXSemaphore.SemaphoreMetaclass Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress((DelphiClassReference)Self, AName);
    }

    public static string MethodName(TDBXSemaphore.SemaphoreMetaclass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((DelphiClassReference)Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs DBXPlatform's class constructor before this type is first used, the same as the
    /// TDBXPlatform one.
    /// </summary>
    static TDBXSemaphore()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
    }
  }
}
