using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the grid, its in-place editor, the value list editor and the collapse panel ask of
    /// TControl/TWinControl: the wheel steps, focus entering and leaving, the form file's extra
    /// properties. Written from their calls.
    /// </summary>
    public partial class TControl
    {
        private int FWheelAccumulator;

        /// <summary>
        /// OnMouseWheel first; when it leaves the wheel unhandled, each whole notch (120) gathered
        /// turns into DoMouseWheelDown (turned towards the user) or DoMouseWheelUp.
        /// </summary>
        protected internal virtual bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos)
        {
            bool Result = false;
            if (OnMouseWheel != null)
                OnMouseWheel(this, Shift, WheelDelta, MousePos, ref Result);
            if (!Result)
            {
                FWheelAccumulator += WheelDelta;
                while (System.Math.Abs(FWheelAccumulator) >= 120)
                {
                    bool IsNeg = FWheelAccumulator < 0;
                    FWheelAccumulator -= IsNeg ? -120 : 120;
                    Result = IsNeg ? DoMouseWheelDown(Shift, MousePos) : DoMouseWheelUp(Shift, MousePos);
                }
            }
            return Result;
        }

        protected internal virtual bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
        {
            bool Result = false;
            if (OnMouseWheelDown != null)
                OnMouseWheelDown(this, Shift, MousePos, ref Result);
            return Result;
        }

        protected internal virtual bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
        {
            bool Result = false;
            if (OnMouseWheelUp != null)
                OnMouseWheelUp(this, Shift, MousePos, ref Result);
            return Result;
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        /// <summary>The release ends the capture; a marked click released over the control clicks it.</summary>
        [Elrevia.Delphi.MessageMethod(514 /*WM_LBUTTONUP*/)]
        public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            MouseCapture = false;
            bool Clicked = (FControlState & TControlState.csClicked) != 0;
            FControlState &= ~(TControlState.csClicked | TControlState.csLButtonDown);
            if (Clicked && Message.XPos >= 0 && Message.YPos >= 0 && Message.XPos < Width && Message.YPos < Height)
                Click();
            MouseUp(TMouseButton.mbLeft, MouseShift(Message.Keys), Message.XPos, Message.YPos);
        }

        /// <summary>The mouse message's key flags: 1 left, 2 right, 4 shift, 8 ctrl, 16 middle.</summary>
        private static TShiftState MouseShift(int Keys)
        {
            TShiftState Result = default(TShiftState);
            if ((Keys & 4) != 0) Result |= TShiftState.ssShift;
            if ((Keys & 8) != 0) Result |= TShiftState.ssCtrl;
            if ((Keys & 1) != 0) Result |= TShiftState.ssLeft;
            if ((Keys & 2) != 0) Result |= TShiftState.ssRight;
            if ((Keys & 16) != 0) Result |= TShiftState.ssMiddle;
            return Result;
        }

        /// <summary>WM_CANCELMODE: a pressed mouse is let go.</summary>
        [Elrevia.Delphi.MessageMethod(31 /*WM_CANCELMODE*/)]
        public virtual void WMCancelMode(ref TWMNoParams Message)
        {
            MouseCapture = false;
            FControlState &= ~(TControlState.csClicked | TControlState.csLButtonDown);
        }
    }

    public partial class TWinControl
    {
        public override void Update()
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.UpdateWindow(FHandle);
        }

        [Elrevia.Delphi.MessageMethod(7 /*WM_SETFOCUS*/)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        [Elrevia.Delphi.MessageMethod(8 /*WM_KILLFOCUS*/)]
        public virtual void WMKillFocus(ref TWMKillFocus Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        [Elrevia.Delphi.MessageMethod(32 /*WM_SETCURSOR*/)]
        public virtual void WMSetCursor(ref TWMSetCursor Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        /// <summary>WM_CHAR: the character goes to KeyPress first; one it clears goes no further.</summary>
        [Elrevia.Delphi.MessageMethod(258 /*WM_CHAR*/)]
        public virtual void WMChar(ref TWMKey Message)
        {
            char Ch = (char)Message.CharCode;
            KeyPress(ref Ch);
            Message.CharCode = (ushort)Ch;
            if (Ch == '\0')
                return;
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        /// <summary>CM_SHOWINGCHANGED: the window shows or hides with Showing.</summary>
        [Elrevia.Delphi.MessageMethod(45081 /*CM_SHOWINGCHANGED*/)]
        public virtual void CMShowingChanged(ref TMessage Message)
        {
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.ShowWindow(FHandle, Showing ? 8 /*SW_SHOWNA*/ : 0 /*SW_HIDE*/);
        }

    }
}
