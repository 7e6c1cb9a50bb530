namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The Controls unit's creation globals that its start and InitWndProc use (written from those
    /// callers).
    /// </summary>
    public partial class Unit
    {
        /// <summary>The control whose window is being made; InitWndProc binds the new handle to it.</summary>
        public static TWinControl CreationControl;

        /// <summary>The control that InitControls makes with no owner when the unit starts.</summary>
        internal static TControl dfj;
    }

    public partial class TWinControl
    {
        internal Elrevia.Vcl.Windows.TFNWndProc FObjectInstance;

        /// <summary>
        /// The window procedure InitWndProc gives the control's window: each message goes to
        /// WindowProc (WndProc unless hooked) as a TMessage, and its Result is the answer.
        /// </summary>
        protected internal Elrevia.Vcl.Windows.TFNWndProc FObjInstance
        {
            get
            {
                if (FObjectInstance == null)
                    FObjectInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance((ref Elrevia.Vcl.Messages.TMessage M) => WindowProc(ref M));
                return FObjectInstance;
            }
        }
    }
}
