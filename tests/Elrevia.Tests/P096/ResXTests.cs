/*
 * Writes resources to temporary .resx files with ResXWriter and reads them back through
 * ResXReader's enumerator into a dictionary. The second test makes a form file and a German copy
 * that differs in one value and carries a comment, then reads the copy.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ResourceReaderWriter;
using Xunit;

namespace Elrevia.Tests.P096
{
    public class ResXTests
    {
        /// <summary>
        /// Add throws on a repeated key, so a reader that yields the same name twice fails the test
        /// here.
        /// </summary>
        static Dictionary<string, object> Read(BaseResourceReader reader)
        {
            Dictionary<string, object> read = new Dictionary<string, object>();
            IDictionaryEnumerator e = reader.GetResourceEnumerator();
            while (e.MoveNext()) read.Add((string)e.Key, e.Value);
            return read;
        }

        [Fact]
        public void WritesAndReadsBackAResXFile()
        {
            // A GUID in "N" format is 32 hex digits, so every run gets its own file name.
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".resx");
            ResXWriter writer = new ResXWriter(file);
            writer.AddResource("Title", "Hello");
            // The object cast picks the overload that keeps the int type, so 640 must read back as
            // a boxed int, not as the string "640".
            writer.AddResource("Width", (object)640);
            writer.Close();

            ResXReader reader = new ResXReader(file, null, false);

            Assert.True(reader.IsResX);
            Assert.Equal(new Dictionary<string, object> { { "Title", "Hello" }, { "Width", 640 } }, Read(reader));
        }

        [Fact]
        public void ASatelliteFileIsReadOverItsFormsBaseFileAndCommentsAreReported()
        {
            string dir = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ResXWriter writer = new ResXWriter(Path.Combine(dir, "Form1.resx"));
            writer.AddResource(">>$this.Type", "System.Windows.Forms.Form");
            writer.AddResource("$this.Text", "Form");
            writer.AddResource("button1.Text", "OK");
            writer.Close();
            // The copy is the base file's text with one value swapped; "<value>Form</value>"
            // matches only $this.Text, since the type entry's value is
            // "System.Windows.Forms.Form".
            File.WriteAllText(Path.Combine(dir, "Form1.de.resx"), File.ReadAllText(Path.Combine(dir, "Form1.resx"))
                .Replace("<value>Form</value>", "<value>Formular</value><comment>title bar</comment>"));

            ResXReader reader = new ResXReader(Path.Combine(dir, "Form1.de.resx"), null, false);

            Dictionary<string, object> read = Read(reader);
            Assert.Equal("Formular", read["$this.Text"]);
            Assert.Equal("OK", read["button1.Text"]);
            // The comment element comes back as a reading issue of type Comment, keyed by the
            // resource name, with the comment text as its Context.
            Assert.Equal(ReadingIssueType.Comment, reader.ReadingIssues["$this.Text"].Type);
            Assert.Equal("title bar", reader.ReadingIssues["$this.Text"].Context);
        }
    }
}
