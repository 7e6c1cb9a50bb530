using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>DoControlMsg, moved unchanged out of Unit.cs: a parent hands a child
    /// control's notification (scroll, command) back to that child.</summary>
    public partial class Unit
    {
        internal static bool DoControlMsg([Elrevia.Vcl.Windows.HWND()] uint ControlHandle, ref object Message)
        {
            TMessage AMessage;
            TWinControl LControl;
            bool Result = false;
            LControl = FindControl(ControlHandle);
            if (LControl != null)
            {
                AMessage = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
                // Reflects the message back to the control as a CN_ notification (base 48128). For
                // example, WM_COMMAND 0x111 becomes CN_COMMAND 48401.
                AMessage.Result = LControl.Perform((uint)(AMessage.Msg + 48128), AMessage.WParam, AMessage.LParam);
                Result = true;
            }
            return Result;
        }
    }
}
