/*
 * Reports the virtual screen's bounds by calling GetSystemMetrics on every read, with no caching,
 * so a change in monitor layout shows at the next read. Left and top can be negative.
 */
namespace Elrevia.Vcl.Forms
{
    /// <summary>The desktop's bounds across all monitors (the virtual screen).</summary>
    public partial class TScreen
    {
        public int DesktopLeft { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(76 /*SM_XVIRTUALSCREEN*/); } }
        public int DesktopTop { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(77 /*SM_YVIRTUALSCREEN*/); } }
        public int DesktopWidth { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(78 /*SM_CXVIRTUALSCREEN*/); } }
        public int DesktopHeight { get { return Elrevia.Vcl.Windows.Unit.GetSystemMetrics(79 /*SM_CYVIRTUALSCREEN*/); } }
    }
}
