using Elrevia.Vcl.ExtCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class TimerTests
    {
        class Probe : TTimer
        {
            public Probe() : base(null) { }
            public bool IsRunning { get { return Running; } }
        }

        [Fact]
        public void ATimerRunsOnlyWhenEnabledWithAnIntervalAndAnOnTimer()
        {
            Probe Timer = new Probe();
            Assert.False(Timer.IsRunning);                              // nobody to tell: no Win32 timer
            Timer.Enabled = false;
            // with everything but Enabled it still makes no window and no Win32 timer
            Timer.set_OnTimer(delegate(object Sender) { });
            Assert.False(Timer.IsRunning);
            Timer.Interval = 0;
            Timer.Enabled = true;
            Assert.False(Timer.IsRunning);
            Timer.Free();
        }
    }
}
