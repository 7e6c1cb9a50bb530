using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.StdCtrls
{
    using TAlignment = Elrevia.Vcl.Classes.TAlignment;

    public partial class Unit
    {
        /// <summary>NumbersOnly: ES_NUMBER (0x2000) lets the edit take digits only.</summary>
        internal static readonly uint[] NumbersOnlyStyle = { 0, 0x2000 };

        /// <summary>EM_GETSEL: the window writes the selection's start and end into the two ints.</summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint Msg, ref int wParam, ref int lParam);
    }

    /// <summary>The edit's state under the names its members use (src/TCustomEdit.cs).</summary>
    public partial class TCustomEdit
    {
        internal TAlignment FAlignment;
        internal bool FAutoSelect;
        internal TBorderStyle FBorderStyle;
        internal TEditCharCase FCharCase;
        internal bool FHideSelection;
        internal int FMaxLength;
        internal bool FModified;
        internal bool FNumbersOnly;
        internal bool FOEMConvert;
        internal char FPasswordChar;
        internal bool FReadOnly;
        internal string FTextHint;
        internal int FOldSelStart;
        internal int FOldSelLength;
        /// <summary>True while CreateWnd runs: its EN_CHANGE notifications raise no Change.</summary>
        internal bool FCreating;
        internal bool FInBufferedPrintClient;
        internal TNotifyEvent FOnChange;

        /// <summary>NumbersOnly is a window style, read in CreateParams, so the window is rebuilt.</summary>
        internal void SetNumbersOnly(bool Value)
        {
            if (FNumbersOnly != Value)
            {
                FNumbersOnly = Value;
                if (HandleAllocated())
                    RecreateWnd();
            }
        }

        /// <summary>Modified lives in the window while there is one (EM_GETMODIFY), else in the field.</summary>
        protected internal bool GetModified()
        {
            if (HandleAllocated())
                return Unit.SendMessage(Handle, 184, 0, 0) != 0;
            return FModified;
        }

        /// <summary>EM_CANUNDO; an edit without a window has nothing to undo.</summary>
        protected internal bool GetCanUndo()
        {
            if (HandleAllocated())
                return Unit.SendMessage(Handle, 198, 0, 0) != 0;
            return false;
        }

        public partial class ks
        {
            public static ks cpp;
        }
    }
}
