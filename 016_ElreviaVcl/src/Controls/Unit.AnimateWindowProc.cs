namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        /// <summary>
        /// Slides or fades a window in or out (written from its callers: a dock tab set's panel
        /// shows and hides itself through it): Win32's AnimateWindow.
        /// </summary>
        public static TAnimateWindowProc AnimateWindowProc = (hWnd, dwTime, dwFlags) => Elrevia.Vcl.Windows.Unit.AnimateWindow((uint)hWnd, dwTime, dwFlags);
    }
}
