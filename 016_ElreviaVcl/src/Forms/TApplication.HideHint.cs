using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The application's hint window and HideHint, which the picture dialogs call when they close
    /// (written from that caller): a hint window that shows is hidden.
    /// </summary>
    public partial class TApplication
    {
        internal THintWindow FHintWindow;

        public void HideHint()
        {
            if (FHintWindow != null && FHintWindow.HandleAllocated() && Elrevia.Vcl.Windows.Unit.IsWindowVisible(FHintWindow.Handle) != 0)
                Elrevia.Vcl.Windows.Unit.ShowWindow(FHintWindow.Handle, 0); // SW_HIDE
        }
    }
}
