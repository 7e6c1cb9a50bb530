namespace Elrevia.Vcl.Controls
{
    
    
    public partial class Unit
    {
        
        /// <summary>
        /// The non-windowed control that has the mouse captured through its parent's window
        /// (null when the capture is a window's own). Written from its users below.
        /// </summary>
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
