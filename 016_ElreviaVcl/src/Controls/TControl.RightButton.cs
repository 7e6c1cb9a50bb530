using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The right button is released over the control: OnMouseUp is told.</summary>
        [Elrevia.Delphi.MessageMethod(517 /*WM_RBUTTONUP*/)]
        public virtual void WMRButtonUp(ref TWMMouse Message)
        {
            MouseUp(TMouseButton.mbRight, MouseShift(Message.Keys), Message.XPos, Message.YPos);
        }
    }
}
