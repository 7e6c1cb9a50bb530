using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>Which child sits at a point, as the menus ask. Only the members that callers use are written.</summary>
    public partial class TWinControl
    {
        /// <summary>
        /// The topmost visible child whose bounds hold Pos (client coordinates), the last placed
        /// first; disabled children only with AllowDisabled, windowed ones only with
        /// AllowWinControls. Null when none is there.
        /// </summary>
        public TControl ControlAtPos(TPoint Pos, bool AllowDisabled, bool AllowWinControls)
        {
            for (int I = FControls.Count - 1; I >= 0; I--)
            {
                TControl Control = FControls[I];
                if (!AllowWinControls && Control is TWinControl)
                    continue;
                if (Control.Visible && (Control.Enabled || AllowDisabled)
                    && Pos.X >= Control.Left && Pos.X < Control.Left + Control.Width
                    && Pos.Y >= Control.Top && Pos.Y < Control.Top + Control.Height)
                    return Control;
            }
            return null;
        }
    }
}
