using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// The timer component, in no file; written from its callers (the tree view's change timer,
    /// the tab set's scroller, the ExtCtrls unit's class groups, the action bands' utility
    /// button): Enabled (on at first), Interval (1000 ms at first), OnTimer, Free and its class
    /// reference. The timer runs while it is enabled, has an interval and an OnTimer: then a
    /// Win32 timer on a utility window (made when first needed) posts WM_TIMER, and each one
    /// runs Timer, which calls OnTimer.
    /// </summary>
    public class TTimer : Component
    {
        internal uint FWindowHandle;
        internal uint FInterval = 1000;
        internal bool FEnabled = true;
        internal TNotifyEvent FOnTimer;

        static TTimer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TTimer(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public bool Enabled
        {
            get { return FEnabled; }
            set { if (value != FEnabled) { FEnabled = value; UpdateTimer(); } }
        }

        /// <summary>A value the timer's user keeps on it (the image list editor: the scroll step).</summary>
        public object Tag { get { return Elrevia.Vcl.Classes.TComponentHelper.get_Tag(this); } set { Elrevia.Vcl.Classes.TComponentHelper.set_Tag(this, value); } }

        public uint Interval
        {
            get { return FInterval; }
            set { if (value != FInterval) { FInterval = value; UpdateTimer(); } }
        }

        public event TNotifyEvent OnTimer { add { set_OnTimer(FOnTimer + value); } remove { set_OnTimer(FOnTimer - value); } }
        public TNotifyEvent get_OnTimer() { return FOnTimer; }
        public void set_OnTimer(TNotifyEvent Value) { FOnTimer = Value; UpdateTimer(); }

        /// <summary>Whether the Win32 timer runs: enabled, an interval, and someone to tell.</summary>
        protected internal bool Running
        {
            get { return FEnabled && FInterval != 0 && FOnTimer != null; }
        }

        /// <summary>Stops the Win32 timer and starts it again with the current interval when the timer runs.</summary>
        internal void UpdateTimer()
        {
            if (FWindowHandle != 0)
                Elrevia.Vcl.Windows.Unit.KillTimer(FWindowHandle, 1);
            if (Running)
            {
                if (FWindowHandle == 0)
                    FWindowHandle = Elrevia.Vcl.WinUtils.Unit.AllocateHWnd(new Elrevia.Vcl.WinUtils.TWndMethod(WndProc));
                if (Elrevia.Vcl.Windows.Unit.SetTimer(FWindowHandle, 1, FInterval, null) == 0)
                    throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SNoTimers));
            }
        }

        /// <summary>WM_TIMER runs Timer; any other message goes to the window's default procedure.</summary>
        internal void WndProc(ref TMessage Msg)
        {
            if (Msg.Msg == 0x0113)
            {
                try
                {
                    Timer();
                }
                catch (Exception E)
                {
                    Elrevia.Delphi.Units.System.SharedException = E;
                    Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                }
            }
            else
                Msg.Result = Elrevia.Vcl.Windows.Unit.DefWindowProc(FWindowHandle, Msg.Msg, Msg.WParam, Msg.LParam);
        }

        protected internal virtual void Timer()
        {
            if (FOnTimer != null)
                FOnTimer(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        protected override void Dispose(bool disposing)
        {
            FEnabled = false;
            UpdateTimer();
            if (FWindowHandle != 0)
            {
                Elrevia.Vcl.WinUtils.Unit.DeallocateHWnd(FWindowHandle);
                FWindowHandle = 0;
            }
            base.Dispose(disposing);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class iy : Elrevia.Delphi.ClassReference
        {
            public static iy cnv;

            static iy()
            {
                cnv = new iy();
                RuntimeHelpers.RunClassConstructor(typeof(TTimer).TypeHandle);
            }

            public iy()
            {
                FInstanceTypeHandle = typeof(TTimer).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TTimer(AOwner);
            }
        }
    }
}
