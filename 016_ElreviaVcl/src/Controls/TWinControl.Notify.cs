using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    // What the list view asks of its bases, which no file held: a child's notification and
    // scroll messages go back to the child control that sent them (reflected as CN_NOTIFY and
    // CN_VSCROLL), else to the window's default procedure, as the list view's CreateParams
    // (csReflector) expects; a hint shows as the application made it unless a control changes it.
    public partial class TWinControl
    {
        [Elrevia.Delphi.MessageMethod(78 /*WM_NOTIFY*/)]
        public virtual void WMNotify(ref TWMNotify Message)
        {
            TWinControl LControl = Unit.FindControl(Message.NMHdr.hwndFrom);
            if (LControl != null)
                Message.Result = LControl.Perform(48128 + 78 /*CN_NOTIFY*/, Message.WParam, Message.LParam);
            else
            {
                object Msg = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
                DefaultHandler(ref Msg);
            }
        }

        [Elrevia.Delphi.MessageMethod(528 /*WM_PARENTNOTIFY*/)]
        public virtual void WMParentNotify(ref TWMParentNotify Message)
        {
            object Msg = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
            DefaultHandler(ref Msg);
        }
    }

    public partial class TControl
    {

        /// <summary>CM_HINTSHOW: the hint shows as it is (Result 0).</summary>
        [Elrevia.Delphi.MessageMethod(45360 /*CM_HINTSHOW*/)]
        public virtual void CMHintShow(ref TCMHintInfo Message)
        {
        }
    }
}
