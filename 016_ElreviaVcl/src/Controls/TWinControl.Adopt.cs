using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What a control that adopts a window made elsewhere asks of its base (036's TNativeVCLForm,
    /// over the IDE's editor window): where unhandled messages go, and its bounds and showing read
    /// back from the window.
    /// </summary>
    public partial class TWinControl
    {
        /// <summary>
        /// The procedure the messages the control does not handle go to (DefaultHandler); while
        /// unset, the system's default window procedure.
        /// </summary>
        public Elrevia.Vcl.Windows.TFNWndProc DefWndProc;

        /// <summary>Takes the control's bounds from its window, in its parent window's coordinates.</summary>
        protected internal void UpdateBounds()
        {
            TRect R;
            Elrevia.Vcl.Windows.Unit.GetWindowRect(FHandle, out R);
            TPoint[] P = { Elrevia.Vcl.Types.Unit.Point(R.Left, R.Top), Elrevia.Vcl.Types.Unit.Point(R.Right, R.Bottom) };
            uint ParentHandle = Elrevia.Vcl.Windows.Unit.GetParent(FHandle);
            if (ParentHandle != 0)
                Elrevia.Vcl.Windows.Unit.MapWindowPoints(0, ParentHandle, P, 2);
            FLeft = P[0].X;
            FTop = P[0].Y;
            FWidth = P[1].X - P[0].X;
            FHeight = P[1].Y - P[0].Y;
        }

        /// <summary>Brings the control's showing (and its children's) in step with its visibility and parent.</summary>
        protected internal void UpdateControlState()
        {
            UpdateShowing();
        }
    }
}
