using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The mouse capture and ChangeBiDiModeAlignment of the Controls unit, moved unchanged out of Unit.cs (dev,
    /// the non-windowed control that holds the capture through its parent, is written).
    /// </summary>
    public partial class Unit
    {
        /// <summary>Right-to-left use swaps left and right justification; centred stays.</summary>
        public static void ChangeBiDiModeAlignment(ref TAlignment Alignment)
        {
            switch (Alignment)
            {
                case TAlignment.taLeftJustify:
                    {
                        Alignment = TAlignment.taRightJustify;
                        break;
                    }
                
                case TAlignment.taRightJustify:
                    {
                        Alignment = TAlignment.taLeftJustify;
                        break;
                    }
            }
        }

        /// <summary>The control without a window of its own that has the capture, else null.</summary>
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
