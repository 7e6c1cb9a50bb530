using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the combo box asks of a windowed control (written from its calls): the key steps its
    /// edit and list children go through (the form's KeyPreview first, then the control's own
    /// KeyDown/KeyPress/KeyUp; a key cleared there is consumed), a mouse message handed to the
    /// graphic child under the mouse, the input method opened and closed with the focus, and the
    /// brush its window's background is painted with.
    /// </summary>
    public partial class TWinControl
    {
        /// <summary>The form that previews keys (KeyPreview), if it is not this control.</summary>
        internal TWinControl KeyPreviewForm()
        {
            Elrevia.Vcl.Forms.TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            return Form != null && Form != this && Form.KeyPreview ? Form : null;
        }

        /// <summary>A key down: the previewing form, then KeyDown; true when the key was consumed.</summary>
        protected internal bool DoKeyDown(ref TWMKey Message)
        {
            TWinControl Form = KeyPreviewForm();
            if (Form != null && Form.DoKeyDown(ref Message))
                return true;
            ushort Key = Message.CharCode;
            KeyDown(ref Key, Elrevia.Vcl.Forms.Unit.KeyDataToShiftState(Message.KeyData));
            Message.CharCode = Key;
            return Key == 0;
        }

        /// <summary>A character: the previewing form, then KeyPress; true when the character was consumed.</summary>
        protected internal bool DoKeyPress(ref TWMKey Message)
        {
            TWinControl Form = KeyPreviewForm();
            if (Form != null && Form.DoKeyPress(ref Message))
                return true;
            char Key = (char)Message.CharCode;
            KeyPress(ref Key);
            Message.CharCode = Key;
            return Key == '\0';
        }

        /// <summary>A key up: the previewing form, then KeyUp; true when the key was consumed.</summary>
        protected internal bool DoKeyUp(ref TWMKey Message)
        {
            TWinControl Form = KeyPreviewForm();
            if (Form != null && Form.DoKeyUp(ref Message))
                return true;
            ushort Key = Message.CharCode;
            KeyUp(ref Key, Elrevia.Vcl.Forms.Unit.KeyDataToShiftState(Message.KeyData));
            Message.CharCode = Key;
            return Key == 0;
        }

        /// <summary>
        /// A mouse message over a visible graphic (windowless) child goes to that child, at the
        /// child's own coordinates; true when one took it. The topmost child is asked first.
        /// </summary>
        protected internal bool IsControlMouseMsg(ref TWMMouse Message)
        {
            for (int I = ControlCount - 1; I >= 0; I--)
            {
                TControl Control = get_Controls(I);
                if (Control is TWinControl || !Control.Visible)
                    continue;
                int X = Message.XPos - Control.Left, Y = Message.YPos - Control.Top;
                if (X >= 0 && Y >= 0 && X < Control.Width && Y < Control.Height)
                {
                    Message.Result = Control.Perform((uint)Message.Msg, Message.Keys, (X & 0xFFFF) | (Y << 16));
                    return true;
                }
            }
            return false;
        }

        /// <summary>Opens the window's input method for an ImeMode that asks for it (imDontCare leaves it).</summary>
        protected internal void SetIme()
        {
            if (FImeMode != TImeMode.imDontCare && HandleAllocated())
                SetImeOpen(FImeMode != TImeMode.imDisable && FImeMode != TImeMode.imClose);
        }

        /// <summary>Closes the input method again when the control loses the focus.</summary>
        protected internal void ResetIme()
        {
            if (FImeMode != TImeMode.imDontCare && HandleAllocated())
                SetImeOpen(false);
        }

        internal void SetImeOpen(bool Open)
        {
            int Context = Elrevia.Vcl.Imm.Unit.ImmGetContext(FHandle);
            if (Context == 0)
                return;
            Elrevia.Vcl.Imm.Unit.ImmSetOpenStatus(Context, Open);
            Elrevia.Vcl.Imm.Unit.ImmReleaseContext(FHandle, Context);
        }
    }

    public partial class TControl
    {
        /// <summary>Sets the control's text (its caption).</summary>
        public void SetTextBuf(string Buffer)
        {
            Text = Buffer;
        }

        /// <summary>Paints what is invalid at once: a window's update region, else its parent's.</summary>
        public virtual void Update()
        {
            TWinControl W = this as TWinControl;
            if (W != null && W.HandleAllocated())
                Elrevia.Vcl.Windows.Unit.UpdateWindow(W.Handle);
            else if (Parent != null)
                Parent.Update();
        }

    }
}
