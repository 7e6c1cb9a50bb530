using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The control's window procedure as a property: the messages the control is sent (Perform,
    /// its window) go to WindowProc, which is WndProc until someone hooks in front of it (036's
    /// form container sizer does, and puts the old one back).
    /// </summary>
    public partial class TControl
    {
        internal Elrevia.Vcl.WinUtils.TWndMethod FWindowProc;

        public Elrevia.Vcl.WinUtils.TWndMethod WindowProc
        {
            get { return FWindowProc ?? (FWindowProc = WndProc); }
            set { FWindowProc = value; }
        }
    }
}
