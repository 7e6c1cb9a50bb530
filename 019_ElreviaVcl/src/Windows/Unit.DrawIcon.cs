using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// The Windows unit's help command and icon drawing, as the design-time editors (036's colour,
    /// font and cursor editors) call them.
    /// </summary>
    public partial class Unit
    {
        public const int HELP_CONTEXT = 1;

        [DllImport("user32.dll", EntryPoint = "DrawIconEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DrawIconEx([HDC] uint hdc, int xLeft, int yTop, uint hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, uint hbrFlickerFreeDraw, uint diFlags);

        /// <summary>Draws a picture (DST_BITMAP ...) in a state (DSS_DISABLED ...), as 018's action controls draw a disabled glyph.</summary>
        [DllImport("user32.dll", EntryPoint = "DrawStateW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool DrawState([HDC] uint DC, uint Brush, TFNDrawStateProc CBFunc, int lData, int wData, int x, int y, int cx, int cy, uint Flags);
    }
}
