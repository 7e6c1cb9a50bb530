using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the tab and page controls ask of their bases, written from them: the window's print and
    /// destroy messages go to the window's default procedure, BringToFront and SendToBack put a
    /// control last among its parent's children (drawn over the others) and its window on top.
    /// </summary>
    public partial class TControl
    {
        public void BringToFront()
        {
            if (FParent != null && FParent.FControls.Remove(this))
                FParent.FControls.Add(this);
            TWinControl Win = this as TWinControl;
            if (Win != null && Win.HandleAllocated())
                Elrevia.Vcl.Windows.Unit.SetWindowPos(Win.Handle, 0 /*HWND_TOP*/, 0, 0, 0, 0, 0x13 /*SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE*/);
            else
                Invalidate();
        }

        /// <summary>Puts the control first among its parent's children (drawn under the others) and its window at the bottom.</summary>
        public void SendToBack()
        {
            if (FParent != null && FParent.FControls.Remove(this))
                FParent.FControls.Insert(0, this);
            TWinControl Win = this as TWinControl;
            if (Win != null && Win.HandleAllocated())
                Elrevia.Vcl.Windows.Unit.SetWindowPos(Win.Handle, 1 /*HWND_BOTTOM*/, 0, 0, 0, 0, 0x13 /*SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE*/);
            else
                Invalidate();
        }
    }

    public partial class TWinControl
    {
        public virtual void WMPrintClient(ref TWMPrint Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        public virtual void WMDestroy(ref TWMNoParams Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }
    }
}
