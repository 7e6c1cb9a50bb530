using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    public partial class THintWindow
    {
        public partial class jt
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static jt coq;
        }
    }

    /// <summary>What the hint window asks of a control: bounds taken without moving the window,
    /// its window destroyed, and a window owner for a control without a parent.</summary>
    public partial class TControl
    {
        /// <summary>The control takes R as its bounds; its window, if any, is not moved.</summary>
        protected internal void UpdateBoundsRect(TRect R)
        {
            FLeft = R.Left;
            FTop = R.Top;
            FWidth = R.Right - R.Left;
            FHeight = R.Bottom - R.Top;
        }
    }

    public partial class TWinControl
    {
        internal uint FParentWindow;

        /// <summary>The window that owns this control's window when it has no parent control
        /// (a hint window is owned by the application's window).</summary>
        public uint ParentWindow
        {
            get { return FParentWindow; }
            set
            {
                if (FParentWindow == value || FParent != null)
                    return;
                FParentWindow = value;
                if (HandleAllocated())
                    Elrevia.Vcl.Windows.Unit.SetParent(FHandle, value);
            }
        }

        /// <summary>The window goes; the control makes it again when next needed.</summary>
        public void DestroyHandle()
        {
            if (HandleAllocated())
            {
                DestroyWnd();
                FHandle = 0;
            }
        }
    }
}
