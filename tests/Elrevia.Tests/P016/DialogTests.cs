/*
 * Checks how TOpenDialog splits the system dialog's file buffer into FileName and Files. Picked
 * builds the tagOFN such a dialog returns and hands it to GetFileNames through the Answered
 * subclass.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Dialogs;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class DialogTests
    {
        class Answered : TOpenDialog
        {
            public Answered() : base(null) { }
            /// <summary>
            /// Exposes the protected GetFileNames for the test.
            /// </summary>
            public void Take(ref tagOFN OpenFileName) { GetFileNames(ref OpenFileName); }
        }

        static TOpenDialog Picked(TOpenOptions Options, string Buffer)
        {
            Answered Dialog = new Answered();
            Dialog.Options = Options;
            tagOFN OpenFileName = default;
            // the dialog's answer: characters of the platform's size, nulls inside
            byte[] Bytes = (Marshal.SystemDefaultCharSize == 1 ? System.Text.Encoding.Default : System.Text.Encoding.Unicode).GetBytes(Buffer + "\0");
            OpenFileName.lpstrFile = Marshal.AllocHGlobal(Bytes.Length);
            Marshal.Copy(Bytes, 0, OpenFileName.lpstrFile, Bytes.Length);
            OpenFileName.nMaxFile = (uint)Bytes.Length;
            try { Dialog.Take(ref OpenFileName); }
            finally { Marshal.FreeHGlobal(OpenFileName.lpstrFile); }
            return Dialog;
        }

        [Fact]
        public void AMultiSelectAnswerJoinsEachNameToTheDirectoryUnlessItIsAbsolute()
        {
            // The first entry is the directory; "a b.txt" joins it, while "D:\b.txt" and "\c.txt"
            // stay as given.
            TOpenDialog Dialog = Picked(TOpenOptions.ofAllowMultiSelect, "C:\\My Docs\0a b.txt\0D:\\b.txt\0\\c.txt\0");
            Assert.Equal(new[] { "C:\\My Docs\\a b.txt", "D:\\b.txt", "\\c.txt" }, new[] { Dialog.Files[0], Dialog.Files[1], Dialog.Files[2] });
            Assert.Equal(3, Dialog.Files.Count);
            Assert.Equal("C:\\My Docs\\a b.txt", Dialog.FileName);

            // one file picked: the first entry is its whole path
            Dialog = Picked(TOpenOptions.ofAllowMultiSelect, "C:\\Docs\\one.txt\0");
            Assert.Equal("C:\\Docs\\one.txt", Dialog.FileName);
            Assert.Equal(1, Dialog.Files.Count);

            // the old-style dialog separates the names with spaces
            Dialog = Picked(TOpenOptions.ofAllowMultiSelect | TOpenOptions.ofOldStyleDialog, "C:\\ a.txt b.txt\0");
            Assert.Equal(new[] { "C:\\a.txt", "C:\\b.txt" }, new[] { Dialog.Files[0], Dialog.Files[1] });
        }
    }
}
