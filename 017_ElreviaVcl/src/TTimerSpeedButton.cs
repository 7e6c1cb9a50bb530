using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Spin unit's speed button that repeats its click while held down: with tbAllowTimer in
    /// TimeBtnState, a press starts a timer; the first repeat comes after InitRepeatPause, the
    /// next ones every RepeatPause, each a click while the button is still pressed. No file held
    /// the class; written from the Spin unit (its state flags and pauses) and its spin button.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Spin")]
    public class TTimerSpeedButton : TSpeedButton
    {
        internal TTimer FRepeatTimer;
        internal TTimeBtnState FTimeBtnState;

        public TTimerSpeedButton(Component AOwner) : base(AOwner)
        {
        }

        public TTimeBtnState TimeBtnState
        {
            get { return FTimeBtnState; }
            set { FTimeBtnState = value; }
        }

        protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if ((FTimeBtnState & TTimeBtnState.tbAllowTimer) != 0)
            {
                if (FRepeatTimer == null)
                    FRepeatTimer = new TTimer(this);
                FRepeatTimer.set_OnTimer(TimerExpired);
                FRepeatTimer.Interval = Units.Spin.InitRepeatPause;
                FRepeatTimer.Enabled = true;
            }
        }

        protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (FRepeatTimer != null)
                FRepeatTimer.Enabled = false;
        }

        /// <summary>A repeat: the pause shortens, and the button clicks again while still pressed.</summary>
        internal void TimerExpired(object Sender)
        {
            FRepeatTimer.Interval = Units.Spin.RepeatPause;
            if (FState == TButtonState.bsDown)
                Click();
        }

        /// <summary>With tbFocusRect (its spin button has the focus) a focus rectangle is drawn inside.</summary>
        protected override void Paint()
        {
            base.Paint();
            if ((FTimeBtnState & TTimeBtnState.tbFocusRect) != 0)
            {
                Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height);
                Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -3, -3);
                if (FState == TButtonState.bsDown)
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref R, 1, 1);
                Elrevia.Vcl.Windows.Unit.DrawFocusRect(Canvas.Handle, ref R);
            }
        }
    }
}
