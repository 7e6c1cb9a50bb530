/*
 * Exercises the in-memory and direct INI file classes against real files in the temp folder. The
 * tests cover parsing, case-insensitive lookup, defaults, section listing, writing and erasing,
 * and when changes reach disk. Each test writes its own file, reads it through TMemIniFile and
 * deletes it at the end. TIniFile is checked by rereading what it wrote through a fresh
 * TMemIniFile.
 */
using System.IO;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.IniFiles;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class IniFilesTests
    {
        [Fact]
        public void IniFilesReadAndWriteSectionsAndValues()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "p019.ini");
            File.WriteAllText(FileName, "; drivers\r\n[MySQL]\r\nHostName = db1\r\nPort=3306\r\n\r\n[Other]\r\nA=1\r\n");
            TMemIniFile Ini = new TMemIniFile(FileName);
            // Section and key names match regardless of case, and spaces around '=' are trimmed.
            Assert.Equal("db1", Ini.ReadString("mysql", "HOSTNAME", ""));
            Assert.Equal(3306, Ini.ReadInteger("MySQL", "Port", 0));
            Assert.Equal(7, Ini.ReadInteger("MySQL", "Missing", 7));
            TStringList Names = new TStringList();
            Ini.ReadSections(Names);
            // Sections come back in file order, and the comment line above the first section is
            // not counted as one.
            Assert.Equal("MySQL,Other", Names.CommaText);
            Ini.WriteBool("Other", "Enabled", true);
            Ini.EraseSection("MySQL");
            Assert.False(Ini.SectionExists("MySQL"));
            // A memory file changes the file only on UpdateFile.
            Assert.Contains("HostName", File.ReadAllText(FileName));
            Ini.UpdateFile();
            // The written text holds only the remaining section, with the boolean stored as 1 and
            // a blank line after the section.
            Assert.Equal("[Other]\r\nA=1\r\nEnabled=1\r\n\r\n", File.ReadAllText(FileName));

            // TIniFile writes each change straight to the file. The fresh TMemIniFile below proves
            // this by seeing those changes.
            TIniFile Direct = new TIniFile(FileName);
            Direct.DeleteKey("Other", "A");
            Direct.WriteString("New", "Key", "v");
            TMemIniFile Reread = new TMemIniFile(FileName);
            Assert.Equal("v", Reread.ReadString("New", "Key", ""));
            Assert.True(Reread.ReadBool("Other", "Enabled", false));
            Assert.False(Reread.ValueExists("Other", "A"));
            File.Delete(FileName);
        }

        [Fact]
        public void NumbersRoundTripAndBadTextGivesTheDefault()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "p019-values.ini");
            File.WriteAllText(FileName, "[S]\r\nHex=0x1F\r\nBad=twelve\r\nUrl=a=b\r\n");
            TMemIniFile Ini = new TMemIniFile(FileName);
            // 0x1F reads as hexadecimal 31.
            Assert.Equal(31, Ini.ReadInteger("S", "Hex", 0));
            // Text that is no number yields the given default rather than an error, for integers
            // and booleans alike.
            Assert.Equal(5, Ini.ReadInteger("S", "Bad", 5));
            Assert.True(Ini.ReadBool("S", "Bad", true));
            // A line is split at its first '=', so the value keeps any later ones.
            Assert.Equal("a=b", Ini.ReadString("S", "Url", ""));
            Ini.WriteInteger("S", "Count", -42);
            Ini.UpdateFile();
            Assert.Equal(-42, new TMemIniFile(FileName).ReadInteger("S", "Count", 0));
            File.Delete(FileName);
        }

        [Fact]
        public void SubSectionsLeaveOutSiblingsThatOnlyShareTheName()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "p019-sub.ini");
            File.WriteAllText(FileName, "[Main]\r\nA=1\r\n[Main\\Sub]\r\nB=2\r\n[MainX]\r\nC=3\r\n");
            TMemIniFile Ini = new TMemIniFile(FileName);
            TStringList Subs = new TStringList();
            // Only sections named 'Main\' plus more count. MainX merely starts with the same
            // letters and is left out.
            Ini.ReadSubSections("Main", Subs, false);
            Assert.Equal("Sub", Subs.CommaText);
            File.Delete(FileName);
        }

        [Fact]
        public void BinaryStreamIsStoredFromItsPosition()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "p019-bin.ini");
            File.WriteAllText(FileName, "");
            TMemIniFile Ini = new TMemIniFile(FileName);
            TMemoryStream Data = new TMemoryStream();
            Data.WriteBuffer(new byte[] { 1, 2, 3 }, 3);
            Data.Position = 1;
            Ini.WriteBinaryStream("S", "Bin", Data);
            // Writing starts at position 1, so only bytes 2 and 3 are stored, as the hex text
            // 0203.
            Assert.Equal("0203", Ini.ReadString("S", "Bin", ""));
            File.Delete(FileName);
        }
    }
}
