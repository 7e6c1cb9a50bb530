using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>Ends the control's drag, dropping it on its target only when Drop.</summary>
        public void EndDrag(bool Drop)
        {
            if (Dragging())
                Unit.DragDone(Drop);
        }
    }

    public partial class TWinControl
    {
        /// <summary>
        /// CM_INVALIDATE: the window is painted again (and, with a WParam of zero, erased unless
        /// the control is opaque); the parent is told so that it paints what lies under it.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45108)]
        public virtual void CMInvalidate(ref TMessage Message)
        {
            if (!HandleAllocated())
                return;
            if (Parent != null)
                Parent.Perform(45108, 1, 0);
            Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, System.IntPtr.Zero,
                (Elrevia.Delphi.LongBool)(Message.WParam == 0 && (ControlStyle & TControlStyle.csOpaque) == 0 ? 1 : 0));
        }
    }
}
