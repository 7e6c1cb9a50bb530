using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the tool bar asks of its bases, written from it: a parent's colour change repaints a
    /// control that follows it; a message broadcast to the children stops at the first that
    /// answers; a key down goes to the key events (then to the window unless consumed); a
    /// system key (CN_SYSKEYDOWN) and a window about to move go to the window's default procedure.
    /// </summary>
    public partial class TControl
    {
        /// <summary>The designer asks whether a mouse message at a point is the control's own: not unless it answers.</summary>
        [MessageMethod(45084)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            Message.Result = 0;
        }

        [MessageMethod(45065)]
        public virtual void CMParentColorChanged(ref TMessage Message)
        {
            if (FParentColor)
                Invalidate();
        }
    }

    public partial class TWinControl
    {
        public void Broadcast(ref object Message)
        {
            TMessage Msg = Message is TMessageCracker ? ((TMessageCracker)Message).OriginalMessage : Message as TMessage;
            for (int I = 0; I < ControlCount; I++)
            {
                get_Controls(I).WndProc(ref Msg);
                if (Msg.Result != 0)
                    return;
            }
        }

        public virtual void WMKeyDown(ref TWMKey Message)
        {
            if (!DoKeyDown(ref Message))
            {
                object Msg = Message;
                DefaultHandler(ref Msg);
            }
        }

        public virtual void CNSysKeyDown(ref TWMKey Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }
    }
}
