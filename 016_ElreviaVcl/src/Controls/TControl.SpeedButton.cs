using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the speed buttons ask of TControl: drawing again at once, the default handling of a
    /// message no method takes, and the double click. Only the members that callers use are
    /// written.
    /// </summary>
    public partial class TControl
    {
        /// <summary>Has the control drawn again now: invalidated, then the parent's window updated.</summary>
        public virtual void Repaint()
        {
            Invalidate();
            if (FParent != null && FParent.HandleAllocated())
                Elrevia.Vcl.Windows.Unit.UpdateWindow(FParent.Handle);
        }

        /// <summary>A message that no method of the control handles; a control without a window drops it.</summary>
        public virtual void DefaultHandler(ref object Message)
        {
        }

        /// <summary>A double click of the left button is a mouse-down with ssDouble.</summary>
        [MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            MouseDown(TMouseButton.mbLeft, TShiftState.ssLeft | TShiftState.ssDouble, Message.XPos, Message.YPos);
        }
    }
}

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The same as Repaint.</summary>
        public void Refresh()
        {
            Repaint();
        }
    }

    public partial class TWinControl
    {
        internal bool FDoubleBuffered;

        /// <summary>Whether the control is painted in memory first (a bit button is).</summary>
        public bool DoubleBuffered
        {
            get { return FDoubleBuffered; }
            set { FDoubleBuffered = value; }
        }
    }
}

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>Whether the control takes a new size; OnCanResize may change it or refuse.</summary>
        protected internal virtual bool CanResize(ref int NewWidth, ref int NewHeight)
        {
            bool Result = true;
            if (OnCanResize != null)
                OnCanResize(this, ref NewWidth, ref NewHeight, ref Result);
            return Result;
        }
    }
}
