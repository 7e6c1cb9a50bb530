namespace Elrevia.Vcl.Forms
{
    public partial class TCustomForm
    {
        /// <summary>
        /// Moves the form inside a monitor (the one given, else the form's own): an edge past the
        /// monitor's right or bottom is pulled in, then one past its left or top (no file held it;
        /// 087's collection editor calls it when shown).
        /// </summary>
        public void MakeFullyVisible(TMonitor AMonitor)
        {
            TMonitor monitor = AMonitor ?? Monitor;
            int left = Left, top = Top;
            if (left + Width > monitor.Left + monitor.Width) left = monitor.Left + monitor.Width - Width;
            if (left < monitor.Left) left = monitor.Left;
            if (top + Height > monitor.Top + monitor.Height) top = monitor.Top + monitor.Height - Height;
            if (top < monitor.Top) top = monitor.Top;
            SetBounds(left, top, Width, Height);
        }
    }
}
