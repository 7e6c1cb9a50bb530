using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control taken out of its dock site by hand, as the tool dock object does when a drag
    /// starts: its size while floating, and the float itself. Only the members that callers use
    /// are written.
    /// </summary>
    public partial class TControl
    {
        internal int FUndockWidth, FUndockHeight;

        /// <summary>The width the control floats at: as set, else its width.</summary>
        public int UndockWidth
        {
            get { return FUndockWidth > 0 ? FUndockWidth : FWidth; }
            set { FUndockWidth = value; }
        }

        /// <summary>The height the control floats at: as set, else its height.</summary>
        public int UndockHeight
        {
            get { return FUndockHeight > 0 ? FUndockHeight : FHeight; }
            set { FUndockHeight = value; }
        }

        /// <summary>
        /// The control leaves its dock site (which may keep it: false then) and floats at
        /// ScreenPos.
        /// </summary>
        public bool ManualFloat(TRect ScreenPos)
        {
            if (FHostDockSite != null && !FHostDockSite.DoUnDock(null, this))
                return false;
            FHostDockSite = null;
            Parent = null;
            SetBounds(ScreenPos.Left, ScreenPos.Top, ScreenPos.Right - ScreenPos.Left, ScreenPos.Bottom - ScreenPos.Top);
            FFloating = true;
            return true;
        }
    }
}
