using System;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What the list boxes ask of a windowed control: its key-down step and the input method's name.</summary>
    public partial class TWinControl
    {
        internal string FImeName = "";

        public string ImeName { get { return FImeName; } set { FImeName = value; } }

        internal string FWinClassName;

        /// <summary>
        /// The window procedure of the system class the control's window is of (CreateSubClass):
        /// what its messages go to by default. Zero for a window of no system class.
        /// </summary>
        protected internal IntPtr get_DefWndProc()
        {
            Elrevia.Vcl.Windows.TWndClassInfo Info;
            if (FWinClassName != null && (int)Elrevia.Vcl.Windows.Unit.GetClassInfo(0, FWinClassName, out Info) != 0)
                return Info.lpfnWndProc;
            return IntPtr.Zero;
        }

        /// <summary>The extended window styles of right-to-left reading and a left scroll bar, as the control reads.</summary>
        protected internal void AddBiDiModeExStyle(ref uint ExStyle)
        {
            if (UseRightToLeftReading())
                ExStyle |= 0x2000u; /*WS_EX_RTLREADING*/
            if (UseRightToLeftScrollBar())
                ExStyle |= 0x4000u; /*WS_EX_LEFTSCROLLBAR*/
        }

        /// <summary>WM_NCDESTROY: the window is gone, so the control holds no handle.</summary>
        public void WMNCDestroy(ref Elrevia.Vcl.Messages.TWMNoParams Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
            FHandle = 0;
        }
    }
}

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The text the control holds while it has no window (a memo's lines, a combo's text).</summary>
        protected internal string WindowText { get { return FText; } set { FText = value; } }

        /// <summary>The scroll bar on the left on a Middle East locale, unless the mode is left to right or keeps the alignment.</summary>
        public virtual bool UseRightToLeftScrollBar()
        {
            return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight
                && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeftNoAlign;
        }
    }
}
