using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Controls
{
    public partial class TWinControl
    {
        /// <summary>Paints the control with its frame and children into DC with its top left at
        /// X, Y: the window prints itself (WM_PRINT: erased background, frame, client area and
        /// children).</summary>
        public void PaintTo([Elrevia.Vcl.Windows.HDC] uint DC, int X, int Y)
        {
            int Saved = Elrevia.Vcl.Windows.Unit.SaveDC(DC);
            try
            {
                Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(DC, -X, -Y, System.IntPtr.Zero);
                Elrevia.Vcl.Windows.Unit.SendMessage(Handle, 0x0317 /*WM_PRINT*/, unchecked((int)DC), 0x0008 | 0x0002 | 0x0004 | 0x0010 /*PRF_ERASEBKGND | PRF_NONCLIENT | PRF_CLIENT | PRF_CHILDREN*/);
            }
            finally
            {
                Elrevia.Vcl.Windows.Unit.RestoreDC(DC, Saved);
            }
        }

        public void PaintTo(TCanvas Canvas, int X, int Y)
        {
            PaintTo(Canvas.Handle, X, Y);
        }
    }
}
