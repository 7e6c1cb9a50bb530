namespace Elrevia.Vcl.Forms
{
    public partial class TScreen
    {
        /// <summary>The monitor at a screen point; where none is, the one MonitorDefault names (none, the primary, the nearest).</summary>
        public TMonitor MonitorFromPoint(Elrevia.Vcl.Types.TPoint Point, TMonitorDefaultTo MonitorDefault)
        {
            int Handle = Elrevia.Vcl.MultiMon.Unit.MonitorFromPoint(Point, MonitorDefaultFlags[(int)MonitorDefault]);
            return Handle == 0 ? null : new TMonitor(Handle);
        }
    }
}
