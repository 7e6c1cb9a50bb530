using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    // Moved unchanged out of Controls/Unit.cs: the speed button paints its parent's
    // background under it with this.
    public partial class Unit
    {
        /// <summary>
        /// Shifts the window origin by the control's Left/Top so that the parent, asked to erase
        /// with WM_ERASEBKGND (20), paints its background aligned under this control. The origin is
        /// then restored. Control.Parent must not be null.
        /// </summary>
        public static void PerformEraseBackground(TControl Control, [Elrevia.Vcl.Windows.HDC()] uint DC)
        {
            TPoint SaveOrg;
            Elrevia.Vcl.Windows.Unit.GetWindowOrgEx(DC, out  SaveOrg);
            Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(DC, SaveOrg.X + Control.Left, SaveOrg.Y + Control.Top, System.IntPtr.Zero);
            Control.Parent.Perform(20, ((int)(DC)), ((int)(DC)));
            Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(DC, SaveOrg.X, SaveOrg.Y, System.IntPtr.Zero);
        }
    }
}
