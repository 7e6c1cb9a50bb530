/*
 * Converts a text form file into a binary form resource with TConvert.GetBytes and checks the
 * resource header and several encoded properties. It then checks that a property with no value
 * raises a parse error. Finally it checks that the same text under a .txt name yields an empty
 * array.
 */
using System.IO;
using System.Text;
using Elrevia.Vcl.DfmConvert;
using Xunit;

namespace Elrevia.Tests.P065
{
    public class ConvertTests
    {
        [Fact]
        public void TextFormFileBecomesAFormResource()
        {
            // A fixed name in the temp folder. The test rewrites the file, copies it, and deletes
            // both copies itself.
            string FileName = Path.Combine(Path.GetTempPath(), "p065-form.dfm");
            File.WriteAllText(FileName,
                "object Form1: TForm1\r\n" +
                "  Left = 200\r\n" +
                "  Caption = 'It''s' + #33\r\n" +
                "  Font.Style = [fsBold]\r\n" +
                "  Lines.Strings = (\r\n    'a'\r\n    'b')\r\n" +
                "  object Button1: TButton\r\n    Enabled = False\r\n  end\r\n" +
                "end\r\n");
            byte[] Bytes = TConvert.GetBytes(FileName);
            // Resource header: 0xFF, type 10 (RCDATA), the upper-cased class name, flags, size.
            Assert.Equal(new byte[] { 0xFF, 10, 0 }, new[] { Bytes[0], Bytes[1], Bytes[2] });
            Assert.Equal("TFORM1\0", Encoding.ASCII.GetString(Bytes, 3, 7));
            // The 32-bit integer at offset 12 is the body size. Bytes 0 to 2 and the seven-byte
            // name at 3 to 9 precede it, and the body starts after a 16-byte header.
            Assert.Equal(Bytes.Length - 16, System.BitConverter.ToInt32(Bytes, 12));
            // Code page 28591 maps each byte to exactly one char, so the binary body can be
            // matched as a string.
            string Body = Encoding.GetEncoding(28591).GetString(Bytes, 16, Bytes.Length - 16);
            Assert.StartsWith("TPF0\x0006TForm1\x0005Form1\x0004Left\x0003\x00c8\0", Body);
            // The doubled quote and the #33 character are joined with the quoted text into one
            // string value.
            Assert.Contains("\x0007Caption\x0006\x0005It's!", Body);
            Assert.Contains("\x000aFont.Style\x000b\x0006fsBold\0", Body);
            Assert.Contains("\x0007TButton\x0007Button1\x0007Enabled\x0008\0\0", Body);

            File.WriteAllText(FileName, "object Form1: TForm1\r\n  Left = \r\nend\r\n");
            Assert.Throws<Elrevia.Vcl.Classes.EParserError>(() => TConvert.GetBytes(FileName));
            // The same content copied to a .txt name is not parsed: GetBytes returns an empty
            // array instead of throwing.
            File.Copy(FileName, Path.ChangeExtension(FileName, ".txt"), true);
            File.Delete(FileName);
            Assert.Empty(TConvert.GetBytes(Path.ChangeExtension(FileName, ".txt")));
            File.Delete(Path.ChangeExtension(FileName, ".txt"));
        }
    }
}
