namespace Elrevia.Vcl.Controls
{
    using Elrevia.Vcl.Types;

    public partial class Unit
    {
        /// <summary>
        /// Converts client coordinates to coordinates relative to the window's outer top-left,
        /// which includes the non-client area.
        /// </summary>
        internal static TPoint ClientToWindowPoint([Elrevia.Vcl.Windows.HWND()] uint Handle, int X, int Y)
        {
            TPoint Result;
            TRect WindowRect;
            TPoint LPoint;
            LPoint.X = X;
            LPoint.Y = Y;
            Elrevia.Vcl.Windows.Unit.ClientToScreen(Handle, ref  LPoint);
            Elrevia.Vcl.Windows.Unit.GetWindowRect(Handle, out  WindowRect);
            Result.X = LPoint.X - WindowRect.Left;
            Result.Y = LPoint.Y - WindowRect.Top;
            return Result;
        }
    }
}
