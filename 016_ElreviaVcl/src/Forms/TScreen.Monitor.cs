namespace Elrevia.Vcl.Forms
{
    public partial class TScreen
    {
        /// <summary>MONITOR_DEFAULTTONEAREST, _TONULL, _TOPRIMARY, by TMonitorDefaultTo.</summary>
        static readonly uint[] MonitorDefaultFlags = { 2, 0, 1 };

        /// <summary>The monitor that holds most of the window; with none, the one MonitorDefault names (mdNull: none).</summary>
        public TMonitor MonitorFromWindow(int Handle, TMonitorDefaultTo MonitorDefault)
        {
            int Monitor = Elrevia.Vcl.MultiMon.Unit.MonitorFromWindow((uint)Handle, MonitorDefaultFlags[(int)MonitorDefault]);
            return Monitor == 0 ? null : new TMonitor(Monitor);
        }
    }
}
