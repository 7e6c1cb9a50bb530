using System;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the scrolling controls (Forms: TScrollingWinControl, TControlScrollBar) ask of a
    /// windowed control: the scroll messages of a child scroll bar, and moving the children.
    /// </summary>
    public partial class TWinControl
    {
        /// <summary>WM_HSCROLL from a child scroll bar goes back to that child (CN_HSCROLL), else to the window.</summary>
        [MessageMethod(0x0114)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            object Msg = Message;
            if (!Unit.DoControlMsg(Message.ScrollBar, ref Msg))
                DefaultHandler(ref Msg);
        }

        [MessageMethod(0x0115)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            object Msg = Message;
            if (!Unit.DoControlMsg(Message.ScrollBar, ref Msg))
                DefaultHandler(ref Msg);
        }

        /// <summary>
        /// Moves the contents by DeltaX, DeltaY: the window's pixels where it has one, and every
        /// child; then the aligned children are placed again.
        /// </summary>
        public void ScrollBy(int DeltaX, int DeltaY)
        {
            if (HandleAllocated())
            {
                TRect R = ClientRect;
                Elrevia.Vcl.Windows.Unit.ScrollWindow(FHandle, DeltaX, DeltaY, ref R, ref R);
            }
            for (int I = 0; I < ControlCount; I++)
            {
                TControl Control = get_Controls(I);
                Control.SetBounds(Control.Left + DeltaX, Control.Top + DeltaY, Control.Width, Control.Height);
            }
            Realign();
        }
    }
}
