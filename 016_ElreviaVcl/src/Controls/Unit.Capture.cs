namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The mouse capture of the Controls unit, which a graphic control gives up when it is freed:
    /// GetCaptureControl and SetCaptureControl moved unchanged out of the left-out Unit.cs; dev
    /// (the non-windowed control that holds the capture through its parent) written from them.
    /// </summary>
    public partial class Unit
    {
        internal static TControl dev;

        public static TControl GetCaptureControl()
        {
            TControl Result = FindControl(Elrevia.Vcl.Windows.Unit.GetCapture());
            // When capture belongs to a window that only stands in for a non-windowed child (dev),
            // that child is reported instead of its parent.
            if ((Result != null) && (dev != null) && object.Equals(dev.Parent, Result))
            {
                Result = dev;
            }
            return Result;
        }
        
        /// <summary>
        /// Capture always goes to a window handle. A control without its own window gets capture
        /// through its Parent, and dev records the real target. A parentless, non-windowed control
        /// releases capture and gets nothing.
        /// </summary>
        public static void SetCaptureControl(TControl Control)
        {
            Elrevia.Vcl.Windows.Unit.ReleaseCapture();
            dev = null;
            if (Control != null)
            {
                if (!(Control is TWinControl))
                {
                    if (Control.Parent == null)
                    {
                        return;
                    }
                    dev = Control;
                    Control = Control.Parent;
                }
                Elrevia.Vcl.Windows.Unit.SetCapture((Control as TWinControl).Handle);
            }
        }
    }
}
