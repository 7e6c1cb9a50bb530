namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The Controls unit's creation globals that its start and InitWndProc use (written from those
    /// callers).
    /// </summary>
    public partial class Unit
    {
        /// <summary>The control whose window is being made; InitWndProc binds the new handle to it.</summary>
        internal static TWinControl CreationControl;

        /// <summary>The control that InitControls makes with no owner when the unit starts.</summary>
        internal static TControl dfj;
    }

    public partial class TWinControl
    {
        internal Elrevia.Vcl.Windows.TFNWndProc FObjectInstance;

        /// <summary>
        /// The window procedure InitWndProc gives the control's window: each message goes to
        /// WndProc as a TMessage, and its Result is the answer.
        /// </summary>
        internal Elrevia.Vcl.Windows.TFNWndProc FObjInstance
        {
            get
            {
                if (FObjectInstance == null)
                    FObjectInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(WndProc);
                return FObjectInstance;
            }
        }
    }
}
