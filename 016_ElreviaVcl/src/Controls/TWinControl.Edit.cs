using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What the StdCtrls unit's edits and memos ask of TControl, written from their calls.</summary>
    public partial class TControl
    {
        /// <summary>A character typed on the control goes to OnKeyPress, which may change or clear it.</summary>
        protected internal virtual void KeyPress(ref char Key)
        {
            if (FOnKeyPress != null)
                FOnKeyPress(this, ref Key);
        }

        /// <summary>The control's text; a window's is the window's own (what was typed into an edit).</summary>
        protected internal virtual string GetText()
        {
            return FText;
        }

        public int GetTextLen()
        {
            return Text.Length;
        }

        /// <summary>Registers AComponent to be told (Notification, opRemove) when this one goes, and back.</summary>
        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        /// <summary>CM_MOUSEENTER: the mouse came over the control; OnMouseEnter runs and its parent is told too.</summary>
        [Elrevia.Delphi.MessageMethod(45075 /*CM_MOUSEENTER*/)]
        public virtual void CMMouseEnter(ref TMessage Message)
        {
            if (FOnMouseEnter != null) FOnMouseEnter(this);
            if (FParent != null)
                FParent.Perform(Message.Msg, 0, 0);
        }

        /// <summary>CM_MOUSELEAVE: the mouse left the control; OnMouseLeave runs and its parent is told too.</summary>
        [Elrevia.Delphi.MessageMethod(45076 /*CM_MOUSELEAVE*/)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
            if (FOnMouseLeave != null) FOnMouseLeave(this);
            if (FParent != null)
                FParent.Perform(Message.Msg, 0, 0);
        }

        /// <summary>CM_FONTCHANGED: the control is painted again in its new font.</summary>
        public virtual void CMFontChanged(ref TMessage Message)
        {
            Invalidate();
        }

        /// <summary>
        /// A context menu asked for at MousePos goes to OnContextPopup, which may handle it.
        /// </summary>
        protected internal virtual void DoContextPopup(TPoint MousePos, ref bool Handled)
        {
            if (FOnContextPopup != null)
                FOnContextPopup(this, MousePos, ref Handled);
        }

        /// <summary>
        /// WM_CONTEXTMENU: OnContextPopup first; what it leaves goes to the window's default
        /// procedure. Result is 1 only when handled.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(123 /*WM_CONTEXTMENU*/)]
        public void WMContextMenu(ref TWMContextMenu Message)
        {
            bool Handled = false;
            TPoint Pos;
            Pos.X = Message.XPos;
            Pos.Y = Message.YPos;
            DoContextPopup(Pos, ref Handled);
            Message.Result = Handled ? 1 : 0;
            if (!Handled && this is TWinControl)
            {
                object Msg = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
                ((TWinControl)this).DefaultHandler(ref Msg);
            }
        }
    }

    public partial class TWinControl
    {
        /// <summary>After a form file is read the children are laid out once, with every bound known.</summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            Realign();
        }

        /// <summary>Makes the window CreateWnd asks for, from its CreateParams.</summary>
        protected internal virtual void CreateWindowHandle(TCreateParams Params)
        {
            FHandle = Elrevia.Vcl.Windows.Unit.CreateWindowEx(Params.ExStyle, Params.WinClassName, Params.Caption, Params.Style,
                Params.X, Params.Y, Params.Width, Params.Height, Params.WndParent, 0, 0, System.IntPtr.Zero);
        }

        /// <summary>CM_TEXTCHANGED has no handling of its own here: it goes to the default handler.</summary>
        public void CMTextChanged(ref TMessage Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        /// <summary>The window's handle as it is: 0 while there is none (no window is made for it).</summary>
        protected internal uint WindowHandle
        {
            get { return FHandle; }
            set { FHandle = value; }
        }

        /// <summary>CM_FONTCHANGED: a window takes the new font (WM_SETFONT) first.</summary>
        [Elrevia.Delphi.MessageMethod(45070 /*CM_FONTCHANGED*/)]
        public override void CMFontChanged(ref TMessage Message)
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.SendMessage(FHandle, 0x30 /*WM_SETFONT*/, (int)Font.Handle, 0);
            base.CMFontChanged(ref Message);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SendTextMessage(uint hWnd, uint Msg, int wParam, System.Text.StringBuilder lParam);

        /// <summary>While there is a window its text is read from it (WM_GETTEXTLENGTH, WM_GETTEXT).</summary>
        protected internal override string GetText()
        {
            if (!HandleAllocated())
                return FText;
            int Len = Elrevia.Vcl.Windows.Unit.SendMessage(FHandle, 0x0E /*WM_GETTEXTLENGTH*/, 0, 0);
            System.Text.StringBuilder Buffer = new System.Text.StringBuilder(Len + 1);
            SendTextMessage(FHandle, 0x0D /*WM_GETTEXT*/, Len + 1, Buffer);
            return Buffer.ToString();
        }

        /// <summary>The window goes; what only the window held is copied out first by the descendants.</summary>
        protected internal virtual void DestroyWnd()
        {
            DestroyWindowHandle();
        }

        /// <summary>Destroys the window itself; a combo first forgets its edit and list windows.</summary>
        protected internal virtual void DestroyWindowHandle()
        {
            FControlState |= TControlState.csDestroyingHandle;
            try
            {
                Elrevia.Vcl.Windows.Unit.DestroyWindow(FHandle);
            }
            finally
            {
                FControlState &= ~TControlState.csDestroyingHandle;
            }
            FHandle = 0;
        }
    }
}
