using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.FileCtrl
{
    /// <summary>
    /// The FileCtrl unit's own select-directory dialog, which SelectDirectory shows modally. No
    /// file held it; written from that caller: a form (made without a form file) with the
    /// directory's edit, its folders' list and the OK, Cancel and Help buttons. OK takes the
    /// typed directory; one that does not exist is made first when AllowCreate is on (asked
    /// first when Prompt is on), else refused.
    /// </summary>
    public class TSelectDirDlg : TForm
    {
        public TEdit DirEdit;
        public TListBox FileList;
        public TButton OKButton;
        public TButton CancelButton;
        public TButton HelpButton;
        public bool AllowCreate;
        public bool Prompt;

        public TSelectDirDlg(Component AOwner) : base(AOwner, 0, 0)
        {
            SetBounds(0, 0, 380, 300);
            DirEdit = new TEdit(this);
            DirEdit.SetBounds(8, 8, 356, 21);
            DirEdit.Parent = this;
            FileList = new TListBox(this);
            FileList.SetBounds(8, 36, 356, 196);
            FileList.Parent = this;
            OKButton = NewButton("OK", 132, mrOk);
            OKButton.OnClick += OKClick;
            CancelButton = NewButton("Cancel", 210, mrCancel);
            HelpButton = NewButton("Help", 288, 0);
        }

        const int mrOk = 1, mrCancel = 2;

        TButton NewButton(string Caption, int Left, int ModalResult)
        {
            TButton Result = new TButton(this);
            Result.Caption = Caption;
            Result.SetBounds(Left, 240, 75, 25);
            Result.ModalResult = (TModalResult)ModalResult;
            Result.Parent = this;
            return Result;
        }

        /// <summary>The directory typed in the edit.</summary>
        public string Directory
        {
            get { return DirEdit.Text; }
            set { DirEdit.Text = value; }
        }

        void OKClick(object Sender)
        {
            string Dir = Elrevia.Vcl.Units.SysUtils.ExpandFileName(Directory);
            if (Unit.DirectoryExists(Dir))
            {
                Directory = Dir;
                return;
            }
            if (AllowCreate && (!Prompt || Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SConfirmCreateDir), new object[] { Dir }),
                    Elrevia.Vcl.Dialogs.TMsgDlgType.mtConfirmation, Elrevia.Vcl.Dialogs.Unit.mbYesNo, 0) == Elrevia.Vcl.Controls.Unit.mrYes))
            {
                Directory = Dir;
                return;
            }
            // The form stays open on a directory it may not make.
            ModalResult = 0;
        }
    }

    /// <summary>
    /// The shell folder browser's callback for SelectDirectory: once the browser is up it selects
    /// the start directory. No file held it; written from that caller.
    /// </summary>
    public class TSelectDirCallback
    {
        const uint BFFM_INITIALIZED = 1;
        const uint BFFM_SETSELECTIONW = 0x400 + 103;

        internal string FDirectory;

        public TSelectDirCallback(string Directory)
        {
            FDirectory = Directory;
        }

        public int SelectDirCB(uint Wnd, uint uMsg, int lParam, int lpData)
        {
            if (uMsg == BFFM_INITIALIZED && !string.IsNullOrEmpty(FDirectory))
            {
                IntPtr Path = Marshal.StringToHGlobalUni(FDirectory);
                try { Elrevia.Vcl.Windows.Unit.SendMessage(Wnd, BFFM_SETSELECTIONW, 1, (int)Path); }
                finally { Marshal.FreeHGlobal(Path); }
            }
            return 0;
        }

        public void Free()
        {
        }
    }
}
