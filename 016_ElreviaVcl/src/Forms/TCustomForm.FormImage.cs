using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Forms
{
    public partial class TScreen
    {
        /// <summary>The primary display monitor (the one that holds the screen's origin).</summary>
        public TMonitor PrimaryMonitor
        {
            get { return new TMonitor(Elrevia.Vcl.MultiMon.Unit.MonitorFromPoint(Elrevia.Vcl.Types.Unit.Point(0, 0), 1 /*MONITOR_DEFAULTTOPRIMARY*/)); }
        }
    }

    public partial class TCustomForm
    {
        /// <summary>
        /// A picture of the form's client area (036's form container hands it on for printing):
        /// a bitmap of its client size filled with its brush, the form painted into it.
        /// </summary>
        public TBitmap GetFormImage()
        {
            TBitmap Result = new TBitmap();
            Result.Width = ClientWidth;
            Result.Height = ClientHeight;
            Result.Canvas.Brush = Brush;
            Result.Canvas.FillRect(ClientRect);
            if (HandleAllocated())
                PaintTo(Result.Canvas.Handle, 0, 0);
            return Result;
        }
    }
}
