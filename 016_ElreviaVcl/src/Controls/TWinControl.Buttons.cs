using System;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the buttons (StdCtrls) ask of a windowed control: its place in the tab order, focus,
    /// the dialog keys its children may claim, the default handling of a message by its window,
    /// and the system window class it stands on. Only the members that callers use are written.
    /// </summary>
    public partial class TWinControl
    {
        internal TTabOrder FTabOrder = (TTabOrder)(-1);
        internal bool FTabStop;
        internal TImeMode FImeMode = TImeMode.imDontCare;

        public TTabOrder TabOrder { get { return FTabOrder; } set { FTabOrder = value; } }

        public bool TabStop { get { return FTabStop; } set { FTabStop = value; } }

        public TImeMode ImeMode { get { return FImeMode; } set { FImeMode = value; } }

        /// <summary>Whether the control can take the focus: it and each parent are visible and enabled.</summary>
        public virtual bool CanFocus()
        {
            for (TControl Control = this; Control != null; Control = Control.Parent)
                if (!Control.Visible || !Control.Enabled)
                    return false;
            return true;
        }

        /// <summary>Whether the control's window has the focus.</summary>
        public virtual bool Focused()
        {
            return HandleAllocated() && Elrevia.Vcl.Windows.Unit.GetFocus() == FHandle;
        }

        /// <summary>
        /// A dialog key (Enter, Escape ...) or accelerator goes to the children in turn until one
        /// claims it (a nonzero Result).
        /// </summary>
        public virtual void CMDialogKey(ref TWMKey Message)
        {
            for (int I = 0; I < ControlCount && Message.Result == 0; I++)
                if (get_Controls(I) is TWinControl)
                    ((TWinControl)get_Controls(I)).CMDialogKey(ref Message);
        }

        public virtual void CMDialogChar(ref TWMKey Message)
        {
            for (int I = 0; I < ControlCount && Message.Result == 0; I++)
                if (get_Controls(I) is TWinControl)
                    ((TWinControl)get_Controls(I)).CMDialogChar(ref Message);
        }

        /// <summary>A message no method of the control handles goes to its window's default procedure.</summary>
        public override void DefaultHandler(ref object Message)
        {
            TMessage Msg = Message is TMessageCracker ? ((TMessageCracker)Message).OriginalMessage : Message as TMessage;
            if (Msg != null && HandleAllocated())
                Msg.Result = DefWndProc != null ? DefWndProc(FHandle, (uint)Msg.Msg, Msg.WParam, Msg.LParam)
                    : Elrevia.Vcl.Windows.Unit.DefWindowProc(FHandle, Msg.Msg, Msg.WParam, Msg.LParam);
        }

        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        /// <summary>The control's window is one of the system's class ControlClassName (BUTTON, EDIT ...).</summary>
        protected internal void CreateSubClass(ref TCreateParams Params, string ControlClassName)
        {
            Params.WinClassName = ControlClassName;
            FWinClassName = ControlClassName;
        }

        /// <summary>A style that only CreateParams sets is taken by making the window again.</summary>
        protected internal void RecreateWnd()
        {
            if (HandleAllocated())
            {
                DestroyWnd();
                HandleNeeded();
            }
        }
    }
}
