using Elrevia.Delphi;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control's colour and 3-D look, which it takes from its parent until set, its repaint and
    /// change notice, and focus: the members the check boxes and their re-published properties
    /// use. Only the members that callers use are written.
    /// </summary>
    public partial class TControl
    {
        internal TColor FColor = TColor.clWindow;
        internal bool FParentColor = true;

        public TColor Color
        {
            get { return FParentColor && FParent != null ? FParent.Color : FColor; }
            set { FColor = value; FParentColor = false; }
        }

        public bool ParentColor { get { return FParentColor; } set { FParentColor = value; } }

        public bool stored_Color() { return !FParentColor; }

        /// <summary>Has the control drawn again: its rectangle in the parent's window is invalidated.</summary>
        public virtual void Invalidate()
        {
            if (FParent != null && FParent.HandleAllocated())
            {
                TRect R = BoundsRect;
                Elrevia.Vcl.Windows.Unit.InvalidateRect(FParent.Handle, ref R, (LongBool)1);
            }
        }

        /// <summary>Tells the control's parent that its value changed (CM_CHANGED with the control's tag).</summary>
        protected internal void Changed()
        {
            if (FParent == null)
                return;
            TCMChanged Msg = new TCMChanged();
            Msg.Msg = 45111; // CM_CHANGED
            object Message = Msg;
            TObjectHelper.Dispatch(FParent, ref Message);
        }
    }

    public partial class TWinControl
    {
        internal bool FCtl3D = true;
        internal bool FParentCtl3D = true;

        /// <summary>Whether the control is drawn sunken (3-D): its parent's look until set.</summary>
        public bool Ctl3D
        {
            get { return FParentCtl3D && FParent != null ? FParent.Ctl3D : FCtl3D; }
            set { FCtl3D = value; FParentCtl3D = false; }
        }

        public bool ParentCtl3D { get { return FParentCtl3D; } set { FParentCtl3D = value; } }

        public bool stored_Ctl3D() { return !FParentCtl3D; }

        public override void Invalidate()
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.InvalidateRect(FHandle, System.IntPtr.Zero, (LongBool)1);
        }

        /// <summary>The window was resized: the children are aligned again.</summary>
        public virtual void WMSize(ref TWMSize Message)
        {
            Realign();
        }

        /// <summary>
        /// The control takes the focus: it becomes its form's active control, and its window
        /// gets the input focus.
        /// </summary>
        public virtual void SetFocus()
        {
            Elrevia.Vcl.Forms.TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            if (Form != null)
                Form.ActiveControl = this;
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.SetFocus(FHandle);
        }
    }
}
