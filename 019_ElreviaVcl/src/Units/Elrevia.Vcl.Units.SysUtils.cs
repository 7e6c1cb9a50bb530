/*
 * Keeps the SysUtils unit's shared state and routines. The static constructor reads the
 * separators, date and time patterns, locale and Windows version into static fields once, and the
 * formatting, parsing and date routines read those fields or the current culture on each call.
 * Format walks its pattern one character at a time and takes arguments in order through
 * ReadNumber. FormatDateTime hands its pattern to AppendDateTime, which calls itself for the
 * composite letters c, t and ddddd. Most parsers come in pairs: a Try form that returns false, and
 * a plain form that throws an EConvertError built by ConvertError. ExtractFileExt, ExtractFileName
 * and ExtractFilePath work on the string alone through LastDelimiter, while the file routines call
 * System.IO.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Elrevia.Delphi;
    using SystemUnit = Elrevia.Delphi.Units.System;

    /// <summary>
    /// The SysUtils unit: formatting and parsing of strings, numbers and dates, file names and
    /// files. Numbers and dates follow the current culture, read into the unit's format settings
    /// when the unit initializes; conversion failures raise EConvertError.
    /// </summary>
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public sealed partial class SysUtils
    {
        public const string EmptyStr = "";
        public const string PathDelim = "\\";
        public static string HexDisplayPrefix = "$";
        /// <summary>
        /// CurrencyString and the separator and format fields below are filled from the current
        /// culture by the static constructor. Later culture changes do not update them, although
        /// AppendDateTime's day names, month names and designators are read from the culture on
        /// each call.
        /// </summary>
        public static string CurrencyString;
        /// <summary>
        /// AppendDateTime writes this character for every '/' in a date pattern.
        /// </summary>
        public static char DateSeparator;
        public static char DecimalSeparator;
        public static char TimeSeparator;
        /// <summary>
        /// Read by the ddddd and c letters of FormatDateTime, and by DateToStr.
        /// </summary>
        public static string ShortDateFormat;
        /// <summary>
        /// Read by the tt and c letters of FormatDateTime, and by TimeToStr.
        /// </summary>
        public static string LongTimeFormat;
        /// <summary>
        /// Filled by the static constructor from the current culture's LCID.
        /// </summary>
        public static TSysLocale SysLocale;
        /// <summary>The lead bytes of the locale's double-byte characters (the set TLeadBytes holds).</summary>
        public static TLeadBytes LeadBytes;

        /// <summary>
        /// The Windows version the program runs on; Win32Platform is 2 on Windows NT and its
        /// successors, 1 on Windows 9x and 0 elsewhere.
        /// </summary>
        public static int Win32Platform;
        /// <summary>
        /// Taken from Environment.OSVersion together with the minor number; CheckWin32Version
        /// compares the two as a pair.
        /// </summary>
        public static int Win32MajorVersion;
        public static int Win32MinorVersion;

        /// <summary>
        /// A static constructor runs before the first use of any static member, so every field here
        /// is set before a method reads it.
        /// </summary>
        static SysUtils()
        {
            DateTimeFormatInfo LInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            CurrencyString = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            // Only the first character of the culture's separator is kept.
            DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            // An empty culture separator falls back to '/' ('/' and ':' for time), because
            // indexing [0] on an empty string would throw.
            DateSeparator = LInfo.DateSeparator.Length > 0 ? LInfo.DateSeparator[0] : '/';
            TimeSeparator = LInfo.TimeSeparator.Length > 0 ? LInfo.TimeSeparator[0] : ':';
            // The culture's patterns in the unit's own letters: m is the month, n the minute.
            ShortDateFormat = LInfo.ShortDatePattern.Replace('M', 'm');
            // "H:mm:ss tt" becomes "h:nn:ss ampm": m becomes the minute letter n, the 24-hour H
            // becomes h, and tt becomes ampm. AppendDateTime then uses a 12-hour clock only when
            // ampm is present, so a pattern without tt still prints 0 to 23.
            LongTimeFormat = LInfo.LongTimePattern.Replace('m', 'n').Replace('H', 'h').Replace("tt", "ampm");
            int LLCID = CultureInfo.CurrentCulture.LCID;
            SysLocale.DefaultLCID = LLCID;
            // The mask keeps the low ten bits of the locale ID, which hold the primary language:
            // 0x0804 & 0x3FF = 0x004.
            SysLocale.PriLangID = LLCID & 0x3FF;
            // Chinese, Japanese and Korean use double-byte characters; Arabic and Hebrew run right
            // to left.
            SysLocale.FarEast = SysLocale.PriLangID == 0x04 || SysLocale.PriLangID == 0x11 || SysLocale.PriLangID == 0x12;
            SysLocale.MiddleEast = SysLocale.PriLangID == 0x01 || SysLocale.PriLangID == 0x0D;
            OperatingSystem LSystem = Environment.OSVersion;
            Win32Platform = LSystem.Platform == PlatformID.Win32NT ? 2 : LSystem.Platform == PlatformID.Win32Windows ? 1 : 0;
            Win32MajorVersion = LSystem.Version.Major;
            Win32MinorVersion = LSystem.Version.Minor;
        }

        /// <summary>
        /// Whether the Windows version is at least AMajor.AMinor.
        /// </summary>
        public static bool CheckWin32Version(int AMajor, int AMinor)
        {
            // On version 6.1, (6, 0) is true because the majors match and 1 >= 0; (5, 2) is true
            // because 6 > 5; (6, 2) is false.
            return Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
        }

        /// <summary>
        /// Win32Exception looks up the system's message text for the code.
        /// </summary>
        public static string SysErrorMessage(int ErrorCode) => new System.ComponentModel.Win32Exception(ErrorCode).Message;

        /// <summary>
        /// Raises the last Windows error as an exception with its message.
        /// </summary>
        public static void RaiseLastOSError()
        {
            // GetLastWin32Error returns the error kept from the last platform-invoke call that was
            // declared with SetLastError. The throw means this method never returns normally.
            int LError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
            throw new System.ComponentModel.Win32Exception(LError);
        }

        /// <summary>
        /// Raises the last Windows error when a Windows call returned false; else hands its result on.
        /// </summary>
        public static Elrevia.Delphi.LongBool Win32Check(Elrevia.Delphi.LongBool RetVal)
        {
            // Only zero counts as failure; any nonzero LongBool, not only 1, is passed back
            // unchanged.
            if (RetVal == 0) RaiseLastOSError();
            return RetVal;
        }

        /// <summary>
        /// Raises the division-by-zero error (TComplex's division and inverse).
        /// </summary>
        public static void ZeroDivideError()
        {
            // Throws DivideByZeroException rather than EConvertError; its text comes from the
            // SDivByZero resource of SysConst.
            throw new DivideByZeroException(SystemUnit.LoadResString(typeof(SysConst), "Elrevia.Vcl.SysConst:SDivByZero"));
        }

        /// <summary>
        /// Blocks the calling thread through Thread.Sleep.
        /// </summary>
        public static void Sleep(uint Milliseconds) => System.Threading.Thread.Sleep((int)Milliseconds);

        /// <summary>
        /// Builds the exception but does not throw it, so callers write "throw ConvertError(...)".
        /// The resource text goes through Format, so its % specifiers take Args in order.
        /// </summary>
        private static Exception ConvertError(string AKey, params object[] Args)
        {
            return new EConvertError(Format(SystemUnit.LoadResString(typeof(SysConst), AKey), Args));
        }

        // ----- Objects -----

        /// <summary>
        /// Clears the reference first, then frees the object it held.
        /// </summary>
        public static void FreeAndNil<T>(ref T Obj) where T : class
        {
            // Obj is cleared before Free runs, so the caller's variable is already null if Free
            // throws.
            object LTemp = Obj;
            Obj = null;
            TObjectHelper.Free(LTemp);
        }

        /// <summary>
        /// Whether Instance implements the interface IID; Intf is the instance when it does, else
        /// null.
        /// </summary>
        public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
        {
            // Any class or interface type matches, because IsInstanceOfType tests assignability. A
            // null Instance returns false without a type lookup.
            bool Result = Instance != null && Type.GetTypeFromHandle(IID).IsInstanceOfType(Instance);
            // Intf is the same object as Instance, not a separate interface reference.
            Intf = Result ? Instance : null;
            return Result;
        }

        /// <summary>
        /// Same test as the three-argument form, with Intf discarded.
        /// </summary>
        public static bool Supports(object Instance, RuntimeTypeHandle IID) => Supports(Instance, IID, out object Intf);

        // ----- Format -----

        /// <summary>
        /// Formats Args into AFormat: each "%[index:][-][width][.precision]type" takes the next
        /// argument (or the one at index); "*" takes width or precision from the arguments. Types:
        /// d u (integers, precision = minimum digits), x (hexadecimal), e f g n m (floating point,
        /// n with thousands separators, m as currency), s (text, precision = maximum length), p
        /// (pointer). "%%" is a percent sign. A bad specifier or argument raises EConvertError.
        /// </summary>
        public static string Format(string AFormat, params object[] Args)
        {
            StringBuilder LResult = new StringBuilder();
            NumberFormatInfo LNumbers = CultureInfo.CurrentCulture.NumberFormat;
            // LArg is the index of the next argument. An explicit "index:" resets it, and the
            // specifiers that follow continue from that index.
            int LArg = 0;
            int I = 0;
            AFormat = AFormat ?? "";
            // A null pattern formats as empty text, and null Args as no arguments.
            Args = Args ?? new object[0];
            while (I < AFormat.Length)
            {
                char C = AFormat[I++];
                if (C != '%')
                {
                    LResult.Append(C);
                    continue;
                }
                // "%%" writes one percent sign and consumes no argument.
                if (I < AFormat.Length && AFormat[I] == '%')
                {
                    LResult.Append('%');
                    I++;
                    continue;
                }
                // LStart keeps the position of '%' so that error messages can quote the specifier.
                int LStart = I - 1;
                bool LLeft = false;
                int LWidth = -1, LPrecision = -1;
                // The first number can be an index or a width; only a following ':' tells which.
                // In "%1:5d", 1 becomes LArg and 5 is read afterwards as the width.
                int LNumber = ReadNumber(AFormat, ref I, Args, ref LArg);
                if (I < AFormat.Length && AFormat[I] == ':')
                {
                    LArg = LNumber;
                    I++;
                    LNumber = -1;
                }
                // A '-' is looked for only when no number came first, or after an index. In "%-5d"
                // the first read finds no digits and returns -1, so this branch reads '-' and then
                // 5.
                if (LNumber < 0)
                {
                    if (I < AFormat.Length && AFormat[I] == '-')
                    {
                        LLeft = true;
                        I++;
                    }
                    LNumber = ReadNumber(AFormat, ref I, Args, ref LArg);
                }
                // A width of -1 means no padding.
                LWidth = LNumber;
                if (I < AFormat.Length && AFormat[I] == '.')
                {
                    I++;
                    // A '.' with no digits gives precision 0 through Math.Max, so "%.s" writes
                    // empty text. "%.3s" of "abcdef" writes "abc".
                    LPrecision = Math.Max(0, ReadNumber(AFormat, ref I, Args, ref LArg));
                }
                // If the pattern ends after '%', or no argument is left, EConvertError quotes
                // everything from '%' to the end of the pattern.
                if (I >= AFormat.Length || LArg >= Args.Length)
                    throw ConvertError(SysConst.SInvalidFormat, AFormat.Substring(LStart));
                // The type letter is case-insensitive, so "%D" works like "%d".
                char LType = char.ToLowerInvariant(AFormat[I++]);
                object LValue = Args[LArg++];
                string S;
                try
                {
                    switch (LType)
                    {
                        case 'd':
                            // Precision pads the digits after the sign: -42 with "%.5d" gives
                            // "-00042".
                            S = global::System.Convert.ToInt64(LValue).ToString(CultureInfo.InvariantCulture);
                            if (LPrecision > 0)
                                S = S.StartsWith("-") ? "-" + S.Substring(1).PadLeft(LPrecision, '0') : S.PadLeft(LPrecision, '0');
                            break;
                        case 'u':
                            // int and uint are masked to 32 bits, so -1 prints as 4294967295;
                            // other types keep all 64 bits. A value that Convert.ToInt64 cannot
                            // hold throws OverflowException, which the catch below turns into
                            // EConvertError.
                            S = unchecked((ulong)global::System.Convert.ToInt64(LValue) & (LValue is int || LValue is uint ? 0xFFFFFFFFUL : ulong.MaxValue)).ToString(CultureInfo.InvariantCulture);
                            if (LPrecision > 0)
                                S = S.PadLeft(LPrecision, '0');
                            break;
                        case 'x':
                            // An int is formatted at its own width, so -1 gives "FFFFFFFF"; other
                            // types go through Int64, so a long -1 gives sixteen F's.
                            S = (LValue is int ? ((int)LValue).ToString("X") : global::System.Convert.ToInt64(LValue).ToString("X"));
                            if (LPrecision > 0)
                                S = S.PadLeft(LPrecision, '0');
                            break;
                        case 'e':
                            // Precision counts significant digits, so the E format gets one fewer
                            // digit after the point. With no precision the default is 15
                            // significant digits (E14): 1234.5 with "%.3e" gives "1.23E+003".
                            S = global::System.Convert.ToDouble(LValue).ToString("E" + (LPrecision < 0 ? 14 : Math.Max(LPrecision - 1, 0)), LNumbers).Replace("E+", "E+").Replace("E-", "E-");
                            S = TrimExponent(S);
                            break;
                        case 'f':
                            // With no precision, two decimals are written, using the current
                            // culture's decimal separator: "%.3f" of 3.14159 gives "3.142".
                            S = global::System.Convert.ToDouble(LValue).ToString("F" + (LPrecision < 0 ? 2 : LPrecision), LNumbers);
                            break;
                        case 'g':
                            // With no precision, up to 15 significant digits are written.
                            S = global::System.Convert.ToDouble(LValue).ToString("G" + (LPrecision < 0 ? 15 : LPrecision), LNumbers);
                            break;
                        case 'n':
                            // Groups thousands with the culture's separator: 1234567.891 gives
                            // "1,234,567.89" where the group separator is a comma.
                            S = global::System.Convert.ToDouble(LValue).ToString("N" + (LPrecision < 0 ? 2 : LPrecision), LNumbers);
                            break;
                        case 'm':
                            // Uses the culture's currency symbol and layout, and its currency
                            // decimals when no precision is given.
                            S = global::System.Convert.ToDouble(LValue).ToString("C" + (LPrecision < 0 ? LNumbers.CurrencyDecimalDigits : LPrecision), LNumbers);
                            break;
                        case 's':
                            // A char array is joined into a string; any other value converts in
                            // the current culture, and a null argument gives empty text.
                            S = LValue is char[] ? new string((char[])LValue) : global::System.Convert.ToString(LValue, CultureInfo.CurrentCulture);
                            if (LPrecision >= 0 && S.Length > LPrecision)
                                S = S.Substring(0, LPrecision);
                            break;
                        case 'p':
                            // At least eight hexadecimal digits are written; a larger 64-bit value
                            // prints longer.
                            S = (LValue is IntPtr ? ((IntPtr)LValue).ToInt64() : global::System.Convert.ToInt64(LValue)).ToString("X8");
                            break;
                        default:
                            // An unknown type letter raises EConvertError quoting the specifier
                            // from '%' through that letter.
                            throw ConvertError(SysConst.SInvalidFormat, AFormat.Substring(LStart, I - LStart));
                    }
                }
                catch (Exception E) when (E is InvalidCastException || E is FormatException || E is OverflowException)
                {
                    // Only cast, format and overflow failures are turned into EConvertError; any
                    // other exception passes through.
                    throw ConvertError(SysConst.SInvalidFormat, AFormat.Substring(LStart, I - LStart));
                }
                // Width pads with spaces and never truncates: 42 gives "   42" with "%5d" and "42
                // " with "%-5d".
                if (LWidth > S.Length)
                    S = LLeft ? S.PadRight(LWidth) : S.PadLeft(LWidth);
                LResult.Append(S);
            }
            return LResult.ToString();
        }

        /// <summary>
        /// A '*' consumes the next argument as the number and advances LArg, so "%*d" with (5, 42)
        /// has width 5 and prints 42. With no digits the result is -1, which callers treat as
        /// absent.
        /// </summary>
        private static int ReadNumber(string AFormat, ref int I, object[] Args, ref int LArg)
        {
            if (I < AFormat.Length && AFormat[I] == '*')
            {
                I++;
                return global::System.Convert.ToInt32(Args[LArg++]);
            }
            int LStart = I;
            while (I < AFormat.Length && char.IsDigit(AFormat[I]))
                I++;
            return I > LStart ? int.Parse(AFormat.Substring(LStart, I - LStart), CultureInfo.InvariantCulture) : -1;
        }

        /// <summary>
        /// Strips the leading zeros after the 'E' and its sign, then pads back to three digits.
        /// "1.5E+0003" would become "1.5E+003", and "1.5E+003" is unchanged.
        /// </summary>
        private static string TrimExponent(string S)
        {
            // The exponent is written with its sign and at least three digits: 1.5E+003.
            int P = S.IndexOf('E');
            // P + 2 skips the 'E' and the sign character that follows it.
            string LDigits = S.Substring(P + 2).TrimStart('0');
            return S.Substring(0, P + 2) + LDigits.PadLeft(3, '0');
        }

        /// <summary>
        /// Same result as Format, stored in Result.
        /// </summary>
        public static void FmtStr(ref string Result, string AFormat, params object[] Args)
        {
            Result = Format(AFormat, Args);
        }

        /// <summary>
        /// Same as Format; .NET strings are already wide.
        /// </summary>
        public static string WideFormat(string AFormat, params object[] Args) => Format(AFormat, Args);

        // ----- Numbers and strings -----

        public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Digits is a minimum. A negative value shows the 64-bit two's complement, so (-1, 4)
        /// gives sixteen F's.
        /// </summary>
        public static string IntToHex(long Value, int Digits) => Value.ToString("X" + Digits);

        /// <summary>
        /// Decimal or $/0x hexadecimal, with an optional sign and leading blanks; anything else
        /// raises EConvertError.
        /// </summary>
        public static int StrToInt(string S)
        {
            int Result;
            // Parsing is left to the System unit's StrToInt, reached through TryStrToInt.
            if (!TryStrToInt(S, out Result))
                throw ConvertError(SysConst.SInvalidInteger, S);
            return Result;
        }

        public static long StrToInt64(string S)
        {
            long Result;
            if (!TryStrToInt64(S, out Result))
                throw ConvertError(SysConst.SInvalidInteger, S);
            return Result;
        }

        /// <summary>
        /// Returns Default on any parse failure instead of raising.
        /// </summary>
        public static int StrToIntDef(string S, int Default) => TryStrToInt(S, out int Result) ? Result : Default;

        public static long StrToInt64Def(string S, long Default) => TryStrToInt64(S, out long Result) ? Result : Default;

        public static bool TryStrToInt(string S, out int Value)
        {
            // A nonzero code from the System unit's parser means the text was not a valid integer;
            // only a zero code counts as success.
            int LCode = 0;
            Value = SystemUnit.StrToInt(S, ref LCode);
            return LCode == 0;
        }

        public static bool TryStrToInt64(string S, out long Value)
        {
            int LCode = 0;
            Value = SystemUnit.StrToInt64(S, ref LCode);
            return LCode == 0;
        }

        public static bool TryStrToUInt64(string S, out ulong Value)
        {
            // Unlike TryStrToInt, this goes through .NET parsing. Blanks are trimmed and a sign is
            // allowed, but a $ or 0x prefix fails, and null reads as empty text, which fails.
            return ulong.TryParse((S ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out Value);
        }

        public static bool TryStrToLongWord(string S, out uint Value)
        {
            return uint.TryParse((S ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out Value);
        }

        public static bool TryStrToCurr(string S, out Elrevia.Delphi.System.Currency Value)
        {
            decimal LValue;
            bool Result = decimal.TryParse((S ?? "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out LValue);
            // Value is assigned even when parsing fails; TryParse leaves LValue at zero, so a
            // failure gives Currency 0 together with false.
            Value = (Elrevia.Delphi.System.Currency)LValue;
            return Result;
        }

        public static bool TryStrToFloat(string S, out double Value)
        {
            // Accepts an exponent and group separators in the current culture: "1,234.5e2" reads
            // as 123450 where the group separator is a comma.
            return double.TryParse((S ?? "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out Value);
        }

        public static double StrToFloat(string S)
        {
            double Result;
            if (!TryStrToFloat(S, out Result))
                throw ConvertError(SysConst.SInvalidFloat, S);
            return Result;
        }

        public static double StrToFloatDef(string S, double Default) => TryStrToFloat(S, out double Result) ? Result : Default;

        /// <summary>
        /// Shortest text that reads back as the same value (up to 15 significant digits).
        /// </summary>
        public static string FloatToStr(double Value) => Value.ToString("G15", CultureInfo.CurrentCulture);

        /// <summary>
        /// Value as Format says: ffGeneral with Precision significant digits, ffExponent,
        /// ffFixed and ffNumber (thousands grouped) with Digits decimals.
        /// </summary>
        public static string FloatToStrF(double Value, Elrevia.Vcl.SysUtils.TFloatFormat Format, int Precision, int Digits)
        {
            // Precision 3 and Digits 2 on 1234.5678: ffFixed gives "1234.57" and ffNumber gives
            // "1,234.57". Any other format value falls to the general form.
            switch (Format)
            {
                case Elrevia.Vcl.SysUtils.TFloatFormat.ffExponent: return Value.ToString("E" + (Precision - 1), CultureInfo.CurrentCulture);
                case Elrevia.Vcl.SysUtils.TFloatFormat.ffFixed: return Value.ToString("F" + Digits, CultureInfo.CurrentCulture);
                case Elrevia.Vcl.SysUtils.TFloatFormat.ffNumber: return Value.ToString("N" + Digits, CultureInfo.CurrentCulture);
                default: return Value.ToString("G" + Precision, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// "True"/"False", or "-1"/"0" when UseBoolStrs is false.
        /// </summary>
        public static string BoolToStr(bool B, bool UseBoolStrs)
        {
            // With numbers, true is "-1", not "1".
            return UseBoolStrs ? (B ? "True" : "False") : (B ? "-1" : "0");
        }

        /// <summary>
        /// "True"/"False" in any case, or, with UseNumbers, a number (zero is false).
        /// </summary>
        public static bool TryStrToBool(string S, out bool Value, bool UseNumbers = true)
        {
            // Value stays false whenever the method returns false.
            Value = false;
            // The comparison is case-insensitive, so "TRUE" is accepted; other words such as "yes"
            // fail.
            if (string.Equals(S, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(S, "False", StringComparison.OrdinalIgnoreCase))
            {
                Value = string.Equals(S, "True", StringComparison.OrdinalIgnoreCase);
                return true;
            }
            double LNumber;
            // Any number TryStrToFloat reads is accepted: "0.0" gives false, while "-1" and "2.5"
            // give true.
            if (!UseNumbers || !TryStrToFloat(S, out LNumber))
                return false;
            Value = LNumber != 0;
            return true;
        }

        public static bool StrToBool(string S, bool UseNumbers = true)
        {
            bool Result;
            if (!TryStrToBool(S, out Result, UseNumbers))
                throw ConvertError(SysConst.SInvalidBoolean, S);
            return Result;
        }

        /// <summary>
        /// Uses UseNumbers = true, so numeric text is accepted here too.
        /// </summary>
        public static bool StrToBoolDef(string S, bool Default) => TryStrToBool(S, out bool Result) ? Result : Default;

        // ----- Text -----

        /// <summary>
        /// Trim removes spaces and control characters (code 32 and below) from both ends.
        /// </summary>
        public static string Trim(string S) => (S ?? "").Trim(ControlChars);
        public static string TrimLeft(string S) => (S ?? "").TrimStart(ControlChars);
        public static string TrimRight(string S) => (S ?? "").TrimEnd(ControlChars);
        /// <summary>
        /// Characters 0 through 32, the set stripped by Trim, TrimLeft and TrimRight; null input
        /// gives empty text.
        /// </summary>
        private static readonly char[] ControlChars = CreateControlChars();

        private static char[] CreateControlChars()
        {
            // 33 entries, one for each code from 0 to 32.
            char[] Result = new char[33];
            for (int I = 0; I <= 32; I++)
                Result[I] = (char)I;
            return Result;
        }

        /// <summary>
        /// UpperCase, LowerCase, CompareText and SameText change or ignore the case of a-z only;
        /// the Ansi and Wide forms follow the current culture.
        /// </summary>
        public static string UpperCase(string S) => new string((S ?? "").ToCharArray().Select(C => C >= 'a' && C <= 'z' ? (char)(C - 32) : C).ToArray());
        /// <summary>
        /// Only A to Z change, so "ÄB" becomes "Äb".
        /// </summary>
        public static string LowerCase(string S) => new string((S ?? "").ToCharArray().Select(C => C >= 'A' && C <= 'Z' ? (char)(C + 32) : C).ToArray());
        public static int CompareStr(string S1, string S2) => SystemUnit.CompareStr(S1, S2);
        public static bool SameStr(string S1, string S2) => CompareStr(S1, S2) == 0;
        /// <summary>
        /// Both sides are ASCII-uppercased and then compared ordinally: "abc" against "ABD" is
        /// negative. Non-ASCII letters compare by their code.
        /// </summary>
        public static int CompareText(string S1, string S2) => string.CompareOrdinal(UpperCase(S1), UpperCase(S2));
        public static bool SameText(string S1, string S2) => CompareText(S1, S2) == 0;
        /// <summary>
        /// The Ansi forms below use the current culture's casing and ordering rules; a null
        /// argument counts as empty.
        /// </summary>
        public static string AnsiUpperCase(string S) => (S ?? "").ToUpper(CultureInfo.CurrentCulture);
        public static string AnsiLowerCase(string S) => (S ?? "").ToLower(CultureInfo.CurrentCulture);
        public static string AnsiLowerCaseFileName(string S) => AnsiLowerCase(S);
        public static int AnsiCompareStr(string S1, string S2) => string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture);
        public static int AnsiCompareText(string S1, string S2) => string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase);
        public static bool AnsiSameText(string S1, string S2) => AnsiCompareText(S1, S2) == 0;
        public static int AnsiPos(string Substr, string S) => SystemUnit.Pos(Substr, S);
        /// <summary>
        /// The Wide forms below call the Ansi forms unchanged.
        /// </summary>
        public static string WideUpperCase(string S) => AnsiUpperCase(S);
        public static string WideLowerCase(string S) => AnsiLowerCase(S);
        public static int WideCompareStr(string S1, string S2) => AnsiCompareStr(S1, S2);
        public static int WideCompareText(string S1, string S2) => AnsiCompareText(S1, S2);
        public static bool WideSameText(string S1, string S2) => AnsiSameText(S1, S2);

        /// <summary>
        /// Replaces the first occurrence, or all with rfReplaceAll; rfIgnoreCase ignores case.
        /// </summary>
        public static string StringReplace(string S, string OldPattern, string NewPattern, global::Elrevia.Vcl.SysUtils.TReplaceFlags Flags)
        {
            // A null S is treated as empty. An empty pattern returns S unchanged; without this
            // check, a zero-length match would never move LFrom and rfReplaceAll would loop
            // forever.
            S = S ?? "";
            if (string.IsNullOrEmpty(OldPattern))
                return S;
            // The comparison is culture-sensitive even without rfIgnoreCase.
            StringComparison LComparison = (Flags & global::Elrevia.Vcl.SysUtils.TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            StringBuilder LResult = new StringBuilder();
            int LFrom = 0;
            int P;
            while ((P = S.IndexOf(OldPattern, LFrom, LComparison)) >= 0)
            {
                LResult.Append(S, LFrom, P - LFrom).Append(NewPattern);
                // Searching resumes after the matched text, so inserted text is never searched
                // again: replacing every "a" in "aa" with "aa" gives "aaaa".
                LFrom = P + OldPattern.Length;
                if ((Flags & global::Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll) == 0)
                    break;
            }
            // The text after the last replaced match is appended unchanged.
            return LResult.Append(S, LFrom, S.Length - LFrom).ToString();
        }

        /// <summary>
        /// Letters, digits and '_', not starting with a digit; with AllowDots, dot-separated
        /// identifiers.
        /// </summary>
        public static bool IsValidIdent(string Ident, bool AllowDots)
        {
            if (string.IsNullOrEmpty(Ident))
                return false;
            // LStart is true at the start and after each dot; only then is a digit refused.
            bool LStart = true;
            foreach (char C in Ident)
            {
                // A dot is accepted only right after a part, so ".a" and "a..b" fail.
                if (C == '.' && AllowDots && !LStart)
                    LStart = true;
                else if (char.IsLetter(C) || C == '_' || (!LStart && char.IsDigit(C)))
                    LStart = false;
                else
                    return false;
            }
            // A trailing dot leaves LStart true and fails. "Form1.Button1" passes with AllowDots,
            // and "1a" fails either way. char.IsLetter also accepts non-ASCII letters.
            return !LStart;
        }

        /// <summary>
        /// Makes every line break CR LF (tlbsCRLF) or LF (tlbsLF); a lone CR counts as a break.
        /// </summary>
        public static string AdjustLineBreaks(string S, TTextLineBreakStyle Style)
        {
            // CR LF pairs are folded first and lone CRs second, so "a\r\nb\rc" becomes "a\nb\nc".
            // In the other order, each CR LF would become two breaks.
            string LUnified = (S ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
            return Style == TTextLineBreakStyle.tlbsCRLF ? LUnified.Replace("\n", "\r\n") : LUnified;
        }

        /// <summary>
        /// Index is 1-based; an Index outside 1 to the length of S returns false without reading S.
        /// </summary>
        public static bool IsDelimiter(string Delimiters, string S, int Index) => Index >= 1 && Index <= (S ?? "").Length && (Delimiters ?? "").IndexOf(S[Index - 1]) >= 0;
        /// <summary>
        /// Only the backslash counts here.
        /// </summary>
        public static bool IsPathDelimiter(string S, int Index) => IsDelimiter("\\", S, Index);

        /// <summary>
        /// Gives the 1-based position of the last character that is in Delimiters, or 0 when there
        /// is none. With "\\:" on "c:\dir\a.txt" the result is 7.
        /// </summary>
        public static int LastDelimiter(string Delimiters, string S) => (S ?? "").LastIndexOfAny((Delimiters ?? "").ToCharArray()) + 1;

        // ----- Dates and times -----

        public static TDateTime Now() => TDateTime.Now();

        /// <summary>
        /// Today's date, at midnight.
        /// </summary>
        public static TDateTime Date() => (TDateTime)DateTime.Today;

        /// <summary>
        /// The days of each month, in a common year and in a leap year.
        /// </summary>
        public static readonly ushort[][] MonthDays = {
            new ushort[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
            new ushort[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 } };

        /// <summary>
        /// 1900 is not a leap year, 2000 is, and 2024 is.
        /// </summary>
        public static bool IsLeapYear(ushort Year) => Year % 4 == 0 && (Year % 100 != 0 || Year % 400 == 0);

        public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date)
        {
            // The time part is zero, so the result is midnight of that date.
            return TDateTime.TryEncodeDateTime(Year, Month, Day, 0, 0, 0, 0, out Date);
        }

        /// <summary>
        /// The date moved by NumberOfMonths, its day cut to the new month's last day; the time stays.
        /// </summary>
        public static TDateTime IncMonth(TDateTime ADate, int NumberOfMonths)
        {
            DateTime D = (DateTime)ADate;
            // AddMonths cuts the day to fit: 31 January plus one month gives the last day of
            // February. Negative counts move backwards.
            return (TDateTime)D.AddMonths(NumberOfMonths);
        }

        /// <summary>
        /// Day of week 1 (Sunday) to 7 (Saturday); true in a leap year.
        /// </summary>
        public static bool DecodeDateFully(TDateTime ADate, ref ushort Year, ref ushort Month, ref ushort Day, ref ushort DOW)
        {
            DecodeDate(ADate, ref Year, ref Month, ref Day);
            // DayOfWeek counts Sunday as 0, so adding 1 gives Sunday as 1 and Saturday as 7.
            DOW = (ushort)((int)((DateTime)ADate).DayOfWeek + 1);
            return IsLeapYear(Year);
        }

        /// <summary>
        /// Date counts days from 1 January of year 1, which is day 1; Time the milliseconds since
        /// midnight.
        /// </summary>
        public static Elrevia.Vcl.SysUtils.TTimeStamp DateTimeToTimeStamp(TDateTime ADateTime)
        {
            long LTicks = ((DateTime)ADateTime).Ticks;
            Elrevia.Vcl.SysUtils.TTimeStamp Result;
            // Ticks count from the start of 1 January 0001; adding 1 makes that day 1. For 2
            // January 0001 at 00:00:01.500, Date is 2 and Time is 1500.
            Result.Date = (int)(LTicks / TimeSpan.TicksPerDay) + 1;
            Result.Time = (int)(LTicks % TimeSpan.TicksPerDay / TimeSpan.TicksPerMillisecond);
            return Result;
        }

        /// <summary>The reverse of DateTimeToTimeStamp.</summary>
        public static TDateTime TimeStampToDateTime(Elrevia.Vcl.SysUtils.TTimeStamp ATimeStamp)
        {
            // Subtracting 1 undoes the day offset added by DateTimeToTimeStamp.
            return (TDateTime)new DateTime((ATimeStamp.Date - 1L) * TimeSpan.TicksPerDay + ATimeStamp.Time * TimeSpan.TicksPerMillisecond);
        }

        public static TDateTime EncodeDate(ushort Year, ushort Month, ushort Day)
        {
            TDateTime Result;
            // An impossible date such as 29 February 2023 raises EConvertError.
            if (!TDateTime.TryEncodeDateTime(Year, Month, Day, 0, 0, 0, 0, out Result))
                throw ConvertError(SysConst.SDateEncodeError);
            return Result;
        }

        public static TDateTime EncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec)
        {
            // Each part must be in its clock range; 24:00 is refused.
            if (Hour > 23 || Min > 59 || Sec > 59 || MSec > 999)
                throw ConvertError(SysConst.STimeEncodeError);
            // The time as a fraction of a day: 12:00:00.000 gives 43200000 / 86400000 = 0.5. The
            // double then converts to TDateTime.
            return (Hour * 3600000.0 + Min * 60000.0 + Sec * 1000.0 + MSec) / 86400000.0;
        }

        public static void DecodeDate(TDateTime ADate, ref ushort Year, ref ushort Month, ref ushort Day)
        {
            DateTime D = (DateTime)ADate;
            Year = (ushort)D.Year;
            Month = (ushort)D.Month;
            Day = (ushort)D.Day;
        }

        public static void DecodeTime(TDateTime ATime, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec)
        {
            DateTime D = (DateTime)ATime;
            Hour = (ushort)D.Hour;
            Min = (ushort)D.Minute;
            Sec = (ushort)D.Second;
            MSec = (ushort)D.Millisecond;
        }

        /// <summary>
        /// The packed file date of a time, as file ages are kept: the date in the high word (years
        /// from 1980, month, day) and the time in the low (hours, minutes, seconds halved).
        /// </summary>
        public static int DateTimeToFileDate(TDateTime DateTime)
        {
            DateTime D = (DateTime)DateTime;
            // The seven year bits hold 0 to 127, so 1980 to 2107 fits; any other year gives 0.
            if (D.Year < 1980 || D.Year > 2107)
                return 0;
            // Bits 25 to 31 hold the year minus 1980, 21 to 24 the month, 16 to 20 the day, 11 to
            // 15 the hour, 5 to 10 the minute, and 0 to 4 the seconds halved. 20 seconds is stored
            // as 10, and an odd second loses its last unit.
            return ((D.Year - 1980) << 25) | (D.Month << 21) | (D.Day << 16) | (D.Hour << 11) | (D.Minute << 5) | (D.Second >> 1);
        }

        public static string DateToStr(TDateTime ADate) => FormatDateTime(ShortDateFormat, ADate);
        public static string TimeToStr(TDateTime ATime) => FormatDateTime(LongTimeFormat, ATime);

        /// <summary>
        /// The date, and the time when it is not midnight.
        /// </summary>
        public static string DateTimeToStr(TDateTime ADateTime) => FormatDateTime("c", ADateTime);

        public static void DateTimeToString(ref string Result, string AFormat, TDateTime ADateTime)
        {
            Result = FormatDateTime(AFormat, ADateTime);
        }

        /// <summary>
        /// Writes ADateTime by the unit's format letters: d dd ddd dddd (day, names), ddddd
        /// (ShortDateFormat), m mm mmm mmmm (month; after h or hh, minutes), yy yyyy, h hh, n nn,
        /// s ss, z zzz, t tt (LongTimeFormat), c (date, then time unless midnight), am/pm and a/p
        /// (12-hour clock), / and : (the separators); text in quotes is copied.
        /// </summary>
        public static string FormatDateTime(string AFormat, TDateTime ADateTime)
        {
            StringBuilder LResult = new StringBuilder();
            // A null or empty format means "c".
            AppendDateTime(LResult, string.IsNullOrEmpty(AFormat) ? "c" : AFormat, (DateTime)ADateTime);
            return LResult.ToString();
        }

        private static void AppendDateTime(StringBuilder R, string F, DateTime D)
        {
            DateTimeFormatInfo LInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            // The whole pattern is searched once, so an am/pm marker anywhere puts every h of that
            // pattern on the 12-hour clock.
            bool LTwelve = F.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || F.IndexOf("a/p", StringComparison.OrdinalIgnoreCase) >= 0
                || F.IndexOf("ampm", StringComparison.OrdinalIgnoreCase) >= 0;
            // LAfterHour makes m mean minutes in patterns such as "hh:mm".
            bool LAfterHour = false;
            int I = 0;
            while (I < F.Length)
            {
                char C = F[I];
                char L = char.ToLowerInvariant(C);
                int N = 1;
                // N is the length of the run of one letter, in either case: "dddd" gives N = 4,
                // and "Mm" counts as a run of 2.
                while (I + N < F.Length && char.ToLowerInvariant(F[I + N]) == L)
                    N++;
                if (C == '"' || C == '\'')
                {
                    // Text up to the matching quote is copied as is; an unclosed quote copies the
                    // rest of the pattern.
                    int LEnd = F.IndexOf(C, I + 1);
                    if (LEnd < 0)
                        LEnd = F.Length;
                    R.Append(F, I + 1, LEnd - I - 1);
                    I = LEnd + 1;
                    continue;
                }
                if (L == 'a' && string.Compare(F, I, "am/pm", 0, 5, true) == 0)
                {
                    // "am/pm" and "a/p" write these fixed lowercase letters, while "ampm" uses the
                    // culture's designators. An 'a' outside these forms is copied by the default
                    // branch.
                    R.Append(D.Hour < 12 ? "am" : "pm");
                    I += 5;
                    continue;
                }
                if (L == 'a' && string.Compare(F, I, "a/p", 0, 3, true) == 0)
                {
                    R.Append(D.Hour < 12 ? "a" : "p");
                    I += 3;
                    continue;
                }
                if (L == 'a' && string.Compare(F, I, "ampm", 0, 4, true) == 0)
                {
                    R.Append(D.Hour < 12 ? LInfo.AMDesignator : LInfo.PMDesignator);
                    I += 4;
                    continue;
                }
                // The whole run is consumed at once, and N selects the form below.
                I += N;
                switch (L)
                {
                    case 'd':
                        // d and dd give the day number, ddd and dddd the day name, ddddd calls
                        // this method again with ShortDateFormat, and longer runs give the
                        // culture's long date.
                        if (N == 1) R.Append(D.Day);
                        else if (N == 2) R.Append(D.Day.ToString("00"));
                        else if (N == 3) R.Append(LInfo.GetAbbreviatedDayName(D.DayOfWeek));
                        else if (N == 4) R.Append(LInfo.GetDayName(D.DayOfWeek));
                        else if (N == 5) AppendDateTime(R, ShortDateFormat, D);
                        else R.Append(D.ToString(LInfo.LongDatePattern, LInfo));
                        break;
                    case 'm':
                        // Only m and mm become minutes after an hour; "mmm" still gives the month
                        // name.
                        if (LAfterHour && N <= 2) R.Append(N == 1 ? D.Minute.ToString() : D.Minute.ToString("00"));
                        else if (N == 1) R.Append(D.Month);
                        else if (N == 2) R.Append(D.Month.ToString("00"));
                        else if (N == 3) R.Append(LInfo.GetAbbreviatedMonthName(D.Month));
                        else R.Append(LInfo.GetMonthName(D.Month));
                        break;
                    case 'y':
                        // y and yy give two digits (2007 gives "07"); three or more y's give four.
                        R.Append(N <= 2 ? (D.Year % 100).ToString("00") : D.Year.ToString("0000"));
                        break;
                    case 'h':
                        // On the 12-hour clock, hour 0 prints as 12 and hour 13 as 1.
                        int LHour = LTwelve ? (D.Hour % 12 == 0 ? 12 : D.Hour % 12) : D.Hour;
                        R.Append(N == 1 ? LHour.ToString() : LHour.ToString("00"));
                        break;
                    case 'n':
                        R.Append(N == 1 ? D.Minute.ToString() : D.Minute.ToString("00"));
                        break;
                    case 's':
                        R.Append(N == 1 ? D.Second.ToString() : D.Second.ToString("00"));
                        break;
                    case 'z':
                        // z and zz are unpadded; zzz or more gives three digits.
                        R.Append(N < 3 ? D.Millisecond.ToString() : D.Millisecond.ToString("000"));
                        break;
                    case 't':
                        // t converts the culture's short time pattern with the same letter changes
                        // as LongTimeFormat; tt uses LongTimeFormat itself.
                        AppendDateTime(R, N == 1 ? LInfo.ShortTimePattern.Replace('m', 'n').Replace('H', 'h').Replace("tt", "ampm") : LongTimeFormat, D);
                        break;
                    case 'c':
                        AppendDateTime(R, ShortDateFormat, D);
                        // The time is added only when the value is not exactly midnight.
                        if (D.TimeOfDay.Ticks != 0)
                        {
                            R.Append(' ');
                            AppendDateTime(R, LongTimeFormat, D);
                        }
                        break;
                    case '/':
                        // A run of separators writes that many, so "//" writes two.
                        R.Append(DateSeparator, N);
                        break;
                    case ':':
                        R.Append(TimeSeparator, N);
                        break;
                    default:
                        // Any other character, such as a space or digit, is copied as many times
                        // as the run is long.
                        R.Append(C, N);
                        break;
                }
                // The flag survives non-letters such as ':' and is cleared by any other letter: in
                // "h:m" the m is minutes, in "h d m" it is the month. The quote and am/pm branches
                // skip this update.
                LAfterHour = L == 'h' || (LAfterHour && !char.IsLetter(C));
            }
        }

        /// <summary>
        /// Reads a date (StrToDate), a time (StrToTime) or both in the current culture;
        /// anything else raises EConvertError.
        /// </summary>
        public static TDateTime StrToDateTime(string S)
        {
            DateTime LValue;
            // NoCurrentDateDefault gives text that holds only a time the date 1 January 0001
            // instead of today's date.
            if (!DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out LValue))
                throw ConvertError(SysConst.SInvalidDateTime, S);
            // A year-1 result is read as a time only and returns a fraction of a day: "18:00"
            // gives 0.75. Any other result is converted as a full date and time.
            return LValue.Year == 1 ? (double)LValue.TimeOfDay.Ticks / TimeSpan.TicksPerDay : ((TDateTime)LValue).ToOADate();
        }

        /// <summary>
        /// Truncation drops the time, so a time-only string gives 0.
        /// </summary>
        public static TDateTime StrToDate(string S) => Math.Truncate((double)StrToDateTime(S));

        public static TDateTime StrToTime(string S)
        {
            double LValue = StrToDateTime(S);
            // Only the fraction of the day is kept.
            return LValue - Math.Truncate(LValue);
        }

        // ----- File names and files -----

        public static string ExtractFileExt(string FileName)
        {
            // The dot must be the last of these delimiters, so a dot in a folder name does not
            // count: "c:\a.b\file" gives "", and "c:\dir\file.txt" gives ".txt".
            int P = LastDelimiter(".\\:/", FileName);
            return (P > 0 && FileName[P - 1] == '.') ? FileName.Substring(P - 1) : "";
        }

        /// <summary>
        /// The 1-based position of the last separator is also the 0-based start of the name:
        /// "c:\dir\a.txt" gives 7, and the result is "a.txt".
        /// </summary>
        public static string ExtractFileName(string FileName) => (FileName ?? "").Substring(LastDelimiter("\\:/", FileName));

        /// <summary>
        /// The path with its final delimiter; ExtractFileDir leaves the delimiter off.
        /// </summary>
        public static string ExtractFilePath(string FileName) => (FileName ?? "").Substring(0, LastDelimiter("\\:/", FileName));

        public static string ExtractFileDir(string FileName)
        {
            string Result = ExtractFilePath(FileName);
            // A root keeps its delimiter: "c:\" and "\" stay as they are, while "c:\dir\" becomes
            // "c:\dir".
            if (Result.Length > 1 && (Result.EndsWith("\\") || Result.EndsWith("/")) && !Result.EndsWith(":\\"))
                Result = Result.Substring(0, Result.Length - 1);
            return Result;
        }

        public static string ExtractFileDrive(string FileName)
        {
            FileName = FileName ?? "";
            // Only the drive letter form is recognised; a UNC path gives "".
            return (FileName.Length >= 2 && FileName[1] == ':') ? FileName.Substring(0, 2) : "";
        }

        public static string ChangeFileExt(string FileName, string Extension)
        {
            string LExt = ExtractFileExt(FileName);
            // "a.txt" with ".bak" gives "a.bak". A name without an extension gets Extension
            // appended, and an empty Extension removes the old one.
            return FileName.Substring(0, FileName.Length - LExt.Length) + Extension;
        }

        public static string ExpandFileName(string FileName) => Path.GetFullPath(FileName);
        public static bool FileExists(string FileName) => File.Exists(FileName);
        public static bool DirectoryExists(string Directory) => System.IO.Directory.Exists(Directory);

        public static bool ForceDirectories(string Dir)
        {
            // CreateDirectory makes every missing parent and does nothing for a folder that
            // exists; the result then checks that the folder is there.
            System.IO.Directory.CreateDirectory(Dir);
            return DirectoryExists(Dir);
        }

        public static bool DeleteFile(string FileName)
        {
            // A missing file returns false rather than raising; errors from File.Delete itself
            // still throw.
            if (!File.Exists(FileName))
                return false;
            File.Delete(FileName);
            return true;
        }

        public static bool RenameFile(string OldName, string NewName)
        {
            // Refuses to overwrite: if NewName exists, nothing moves and the result is false.
            if (!File.Exists(OldName) || File.Exists(NewName))
                return false;
            File.Move(OldName, NewName);
            return true;
        }

        /// <summary>
        /// File names compare without regard to case, as on Windows.
        /// </summary>
        public static int AnsiCompareFileName(string S1, string S2) => AnsiCompareText(S1, S2);
        /// <summary>
        /// Delegates to AnsiCompareFileName, so two names are the same when they match in the
        /// current culture regardless of case.
        /// </summary>
        public static bool SameFileName(string S1, string S2) => AnsiCompareFileName(S1, S2) == 0;

        /// <summary>
        /// The ANSI code page of a locale, or the system's when the ID names none.
        /// </summary>
        public static int LCIDToCodePage(uint ALcid)
        {
            // An ID the runtime does not know throws an ArgumentException, and the current
            // culture's ANSI code page is returned instead.
            try { return CultureInfo.GetCultureInfo((int)ALcid).TextInfo.ANSICodePage; }
            catch (ArgumentException) { return CultureInfo.CurrentCulture.TextInfo.ANSICodePage; }
        }
    }

    /// <summary>
    /// The user's locale as the SysUtils unit reads it at start.
    /// </summary>
    public struct TSysLocale
    {
        /// <summary>
        /// The full locale ID of the current culture.
        /// </summary>
        public int DefaultLCID;
        /// <summary>
        /// The low ten bits of DefaultLCID, compared by the static constructor for FarEast and
        /// MiddleEast.
        /// </summary>
        public int PriLangID;
        public bool FarEast;
        public bool MiddleEast;
    }
}
