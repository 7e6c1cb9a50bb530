using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The control's OnMouseEnter and OnMouseLeave, which 020's file controls publish again; the
    /// control runs them on CM_MOUSEENTER and CM_MOUSELEAVE.
    /// </summary>
    public partial class TControl
    {
        internal TNotifyEvent FOnMouseEnter;
        internal TNotifyEvent FOnMouseLeave;
        public event TNotifyEvent OnMouseEnter { add { FOnMouseEnter += value; } remove { FOnMouseEnter -= value; } }
        public event TNotifyEvent OnMouseLeave { add { FOnMouseLeave += value; } remove { FOnMouseLeave -= value; } }
        public TNotifyEvent get_OnMouseEnter() { return FOnMouseEnter; }
        public void set_OnMouseEnter(TNotifyEvent Value) { FOnMouseEnter = Value; }
        public TNotifyEvent get_OnMouseLeave() { return FOnMouseLeave; }
        public void set_OnMouseLeave(TNotifyEvent Value) { FOnMouseLeave = Value; }
    }
}
