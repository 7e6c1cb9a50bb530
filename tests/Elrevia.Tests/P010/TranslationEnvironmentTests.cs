/*
 * Writes a form's resources to a temp .resx or .resources file and loads them through the matching
 * ITE stream. It checks the entries listed for translation, their localizable flags and types, and
 * that saved files read back with standard readers. It also checks a designer window built from
 * the stream, and nested transactions on ITEDesignerHost. Every temp file name carries a GUID, so
 * runs never share a file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Elrevia.ITE;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P010
{
    public class TranslationEnvironmentTests
    {
        /// <summary>
        /// Picks the ResX writer or the binary ResourceWriter by extension. "Orders" is the form
        /// caption, later read back as $this.Text and as the built form's Text.
        /// </summary>
        static string Write(string extension)
        {
            string file = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N") + extension);
            Jobs010.WriteFormResources(extension == ".resx" ? (IResourceWriter)new ResXResourceWriter(file) : new ResourceWriter(file), "Orders");
            return file;
        }

        /// <summary>
        /// Reset comes first so enumeration starts at the first entry. Entries are keyed by ID, so
        /// a repeated ID would keep only the last one seen.
        /// </summary>
        static Hashtable Entries(ITEBaseResourceStream stream)
        {
            Hashtable entries = new Hashtable();
            IITEResourceData data = stream.Data;
            data.Reset();
            while (data.MoveNext())
                entries[data.Current.ID] = data.Current;
            return entries;
        }

        [Theory]
        [InlineData(".resx")]
        [InlineData(".resources")]
        public void AFormsResourcesAreListedWithWhatIsToBeTranslated(string extension)
        {
            string file = Write(extension);
            // The stream class must match the file format written by Write: ITEResXStream for
            // .resx, ITEResourcesStream for .resources.
            ITEBaseResourceStream stream = extension == ".resx" ? (ITEBaseResourceStream)new ITEResXStream() : new ITEResourcesStream();
            stream.LoadFromFile(file);

            Assert.Equal("Form1", stream.GetRootClassName(file));
            Hashtable entries = Entries(stream);
            // The 16 counts every entry, including the designer's ">>" entries and non-localizable
            // ones, not only the translatable text.
            Assert.Equal(16, entries.Count);
            IITEResourceDataString text = (IITEResourceDataString)entries["button1.Text"];
            Assert.Equal("OK", text.OrigText);
            Assert.Equal(TypeCode.String, text.ObjType);
            Assert.True(text.Localize);
            // The designer's own entries (">>") and properties that are not localizable stay out.
            Assert.False(((IITEResourceDataString)entries[">>button1.Type"]).Localize);
            // A non-string value such as a Point is listed as its text, "16, 16", with ObjClass
            // naming its type.
            IITEResourceDataString location = (IITEResourceDataString)entries["label1.Location"];
            Assert.Equal("16, 16", location.OrigText);
            Assert.Contains("System.Drawing.Point", location.ObjClass);
        }

        [Fact]
        public void SavedResourcesReadBackWithTheirTypes()
        {
            ITEBaseResourceStream stream = new ITEResXStream();
            stream.LoadFromFile(Write(".resx"));
            string saved = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N") + ".resx");
            // The saved copy is read with the framework's ResXResourceReader. Getting a Point
            // back, not a string, shows the type survived the save.
            stream.SaveToFile(saved);

            Hashtable read = new Hashtable();
            foreach (DictionaryEntry e in new ResXResourceReader(saved))
                read[e.Key] = e.Value;
            Assert.Equal(new System.Drawing.Point(16, 56), read["button1.Location"]);
            Assert.Equal("Orders", read["$this.Text"]);
        }

        [Fact]
        public void ResourcesSavedAgainKeepTheirEntries()
        {
            ITEBaseResourceStream stream = new ITEResourcesStream();
            stream.LoadFromFile(Write(".resources"));
            string saved = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N") + ".resources");
            stream.SaveToFile(saved);
            // Saving twice over the same path must still leave all 16 entries readable, so a
            // second save has to replace the file's contents.
            stream.SaveToFile(saved);

            Hashtable read = new Hashtable();
            using (ResourceReader reader = new ResourceReader(saved))
                foreach (DictionaryEntry e in reader)
                    read[e.Key] = e.Value;
            Assert.Equal(16, read.Count);
        }

        /// <summary>
        /// Records only property changes, as "component.property=value" strings; selection and
        /// visibility callbacks are ignored.
        /// </summary>
        class Notifier : IITEWinFormDesignerNotifier
        {
            public ArrayList Changes = new ArrayList();
            public void ComponentSelected(string compName) { }
            public void VisibleChanged() { }
            public void PropertyChanged(string compName, string propName, string newValue) { Changes.Add(compName + "." + propName + "=" + newValue); }
        }

        [Fact]
        public void TheDesignerWindowBuildsTheFormAndReportsTranslatedValues()
        {
            ITEBaseResourceStream stream = new ITEResXStream();
            stream.LoadFromFile(Write(".resx"));
            ITEInteropWinFormDesignerWindow window = new ITEInteropWinFormDesignerWindow();
            Notifier notifier = new Notifier();
            window.SetNotifier(notifier);
            try
            {
                Assert.True(window.GenerateForm(stream));
                // The window exposes its root only as a handle, so Control.FromHandle turns it
                // back into the Form.
                Control root = Control.FromHandle(window.RootControlHandle);
                Assert.IsType<Form>(root);
                Assert.Equal("Orders", root.Text);
                Assert.Equal(new[] { "Name:", "OK" }, new[] { root.Controls[0].Text, root.Controls[1].Text });

                // The property is named in lower case here, yet the change applies and is reported
                // under the name "Text".
                Assert.True(window.ChangeProperty("button1", "text", "Bien"));
                Assert.Equal("Bien", root.Controls[1].Text);
                Assert.Equal(new object[] { "button1.Text=Bien" }, notifier.Changes.ToArray());
                // An unknown component or an unknown property makes ChangeProperty return false
                // rather than throw.
                Assert.False(window.ChangeProperty("button9", "Text", "x"));
                Assert.False(window.ChangeProperty("button1", "NoSuchProperty", "x"));
            }
            finally
            {
                window.Dispose();
            }
        }

        [Fact]
        public void NestedTransactionsDescribeTheOutermost()
        {
            IDesignerHost host = new ITEDesignerHost();
            // With no transaction open, the description is "" rather than null.
            Assert.Equal("", host.TransactionDescription);
            DesignerTransaction outer = host.CreateTransaction("Translate form");
            DesignerTransaction inner = host.CreateTransaction("Change text");
            Assert.True(host.InTransaction);
            // With two transactions open, the description stays the outer one's. InTransaction
            // turns false only once both have committed, inner first.
            Assert.Equal("Translate form", host.TransactionDescription);
            inner.Commit();
            outer.Commit();
            Assert.False(host.InTransaction);
        }
    }
}
