using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The non-client size and paint messages, which a windowed control leaves to the window's default procedure.</summary>
    public partial class TWinControl
    {
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
            object M = Message;
            DefaultHandler(ref M);
        }

        public virtual void WMNCPaint(ref TWMNCPaint Message)
        {
            object M = Message;
            DefaultHandler(ref M);
        }
    }
}
