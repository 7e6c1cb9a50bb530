/*
 * Tests the runtime string and date helpers: Format specifiers, number and boolean parsing, string
 * replacement and line-break adjustment, date encoding and formatting, an exception built through
 * its class reference, file-name splitting, mask text and Soundex codes. Every failing case shown
 * here is reported as EConvertError. One test changes the global date separator and puts it back
 * in a finally block.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class SysUtilsTests
    {
        [Fact]
        public void FormatsNumbersAndTextBySpecifier()
        {
            Assert.Equal("7 - seven", SysUtils.Format("%d - %s", new object[] { 7, "seven" }));
            // Worked: %4d pads 42 with two leading spaces, %-4s pads ab on the right, %.3d gives 7
            // at least three digits, and %x prints 255 as upper-case hex.
            Assert.Equal("[  42][ab  ][007][FF]", SysUtils.Format("[%4d][%-4s][%.3d][%x]", new object[] { 42, "ab", 7, 255 }));
            // After an indexed argument the next one follows it.
            Assert.Equal("b a b", SysUtils.Format("%1:s %0:s %s", new object[] { "a", "b" }));
            // The star takes the width from the argument list, so 4 is used as the width and 5 is
            // printed in it; %% emits one percent sign and takes no argument.
            Assert.Equal("   5|100%", SysUtils.Format("%*d|%d%%", new object[] { 4, 5, 100 }));
            Assert.Equal("abc", SysUtils.Format("%.3s", new object[] { "abcdef" }));
            // Too few arguments and a string given for %d both raise EConvertError.
            Assert.Throws<EConvertError>(() => SysUtils.Format("%d %d", new object[] { 1 }));
            Assert.Throws<EConvertError>(() => SysUtils.Format("%d", new object[] { "x" }));
        }

        [Fact]
        public void ParsesNumbersAndBooleans()
        {
            // A leading blank is skipped and the dollar prefix marks hex, so $1F gives 31;
            // trailing junk such as in 12a is refused.
            Assert.Equal(31, SysUtils.StrToInt(" $1F"));
            Assert.Equal(-12, SysUtils.StrToInt("-12"));
            Assert.Throws<EConvertError>(() => SysUtils.StrToInt("12a"));
            // An empty string is no number, so the default 5 comes back.
            Assert.Equal(5, SysUtils.StrToIntDef("", 5));
            Assert.True(SysUtils.StrToBool("true"));
            Assert.False(SysUtils.StrToBool("0"));
            // With the second argument false, true is written as -1 rather than as a word.
            Assert.Equal("-1", SysUtils.BoolToStr(true, false));
            // Every dot is replaced; the Replace call afterwards only lowers the final letter for
            // the comparison.
            Assert.Equal("x-y-z", SysUtils.StringReplace("x.y.Z", ".", "-", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll).Replace('Z', 'z'));
            // Without rfReplaceAll only the first dot is replaced.
            Assert.Equal("aXb.c", SysUtils.StringReplace("a.b.c", ".", "X", 0));
            // A lone LF and a lone CR both become CRLF.
            Assert.Equal("a\r\nb\r\nc", SysUtils.AdjustLineBreaks("a\nb\rc", Elrevia.Delphi.TTextLineBreakStyle.tlbsCRLF));
            // Supports hands back the object itself when it implements the interface; a plain
            // object does not implement IComparable.
            Assert.True(SysUtils.Supports("text", typeof(System.IComparable).TypeHandle, out object LIntf));
            Assert.Equal("text", LIntf);
            Assert.False(SysUtils.Supports(new object(), typeof(System.IComparable).TypeHandle, out LIntf));
        }

        [Fact]
        public void FormatsAndReadsDates()
        {
            // The time is added to the date value; 13:05:09 shows as 1:05 pm in the 12-hour
            // pattern below.
            TDateTime LDate = SysUtils.EncodeDate(2024, 2, 29) + SysUtils.EncodeTime(13, 5, 9, 0);
            Assert.Equal("2024-02-29 13:05:09", SysUtils.FormatDateTime("yyyy-mm-dd hh:nn:ss", LDate));
            // Text in double quotes is copied as it stands, single quotes included, and am/pm
            // switches h to the 12-hour clock.
            Assert.Equal("29.2.24 1:05 pm 'x'", SysUtils.FormatDateTime("d.m.yy h:mm am/pm \"'x'\"", LDate));
            // Converting to text and back keeps only the date, so the time part added above is
            // dropped.
            Assert.Equal(SysUtils.EncodeDate(2024, 2, 29), SysUtils.StrToDate(SysUtils.DateToStr(LDate)));
            // Encoding a 29th of February is refused in a year that is not a leap year.
            Assert.Throws<EConvertError>(() => SysUtils.EncodeDate(2023, 2, 29));
            Assert.Throws<EConvertError>(() => SysUtils.StrToDateTime("not a date"));
        }

        [Fact]
        public void ExternalExceptionIsBuiltThroughItsClassReference()
        {
            // The meta object is a single shared instance. CreateFmt builds an object of the class
            // it describes rather than of EExternal, and formats the message as Format does, so
            // 255 gives FF.
            var Meta = Elrevia.Vcl.SysUtils.EExternalException.MetaEExternalException.Instance;
            System.Exception E = Elrevia.Vcl.SysUtils.EExternal.CreateFmt(Meta, "fault at %x", 255);
            Assert.IsType<Elrevia.Vcl.SysUtils.EExternalException>(E);
            Assert.Equal("fault at FF", E.Message);
            Assert.True(Elrevia.Vcl.SysUtils.EExternal.InheritsFrom(Meta, Elrevia.Vcl.SysUtils.EExternal.MetaEExternal.Instance));
        }

        [Fact]
        public void SplitsFileNames()
        {
            Assert.Equal(".pas", SysUtils.ExtractFileExt(@"C:\src\Unit1.pas"));
            // The dot belongs to the directory name, and the part after the last backslash has
            // none, so there is no extension.
            Assert.Equal("", SysUtils.ExtractFileExt(@"C:\src.d\Unit1"));
            Assert.Equal("Unit1.pas", SysUtils.ExtractFileName(@"C:\src\Unit1.pas"));
            Assert.Equal(@"C:\src\", SysUtils.ExtractFilePath(@"C:\src\Unit1.pas"));
            Assert.Equal(@"C:\src\Unit1.dfm", SysUtils.ChangeFileExt(@"C:\src\Unit1.pas", ".dfm"));
        }

        // Here rather than in MaskUtilsTests: it sets the date separator that this class's date
        // test reads, and a class runs one test at a time.
        [Fact]
        public void MaskTextSavingLiteralsAddsTheLocaleDateSeparator()
        {
            char LSeparator = SysUtils.DateSeparator;
            SysUtils.DateSeparator = '.';
            // With literals saved, the slash in the mask is written as the locale date separator,
            // and the two missing digits are stored as spaces rather than as the blank character.
            try { Assert.Equal("12.  ", Elrevia.Vcl.MaskUtils.Unit.FormatMaskText("00/00;1;_", "12")); }
            finally { SysUtils.DateSeparator = LSeparator; }
        }

        [Fact]
        public void SoundexCodesTheLettersAfterTheFirstAndItsIntegerFormDecodesBack()
        {
            Assert.Equal("A261", Elrevia.Vcl.StrUtils.Unit.Soundex("Ashcraft", Elrevia.Vcl.StrUtils.TSoundexLength.slFour));
            // The integer form of length 2 keeps one digit after the letter, so decoding gives R1;
            // with length 1 only the letter comes back.
            Assert.Equal("R1", Elrevia.Vcl.StrUtils.Unit.DecodeSoundexInt(Elrevia.Vcl.StrUtils.Unit.SoundexInt("Robert", (Elrevia.Vcl.StrUtils.TSoundexIntLength)2)));
            Assert.Equal("R", Elrevia.Vcl.StrUtils.Unit.DecodeSoundexInt(Elrevia.Vcl.StrUtils.Unit.SoundexInt("Robert", (Elrevia.Vcl.StrUtils.TSoundexIntLength)1)));
        }
    }
}
