using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    public partial class TThemeServices
    {
        /// <summary>The window element; its root (the whole window) is part 0, state 0.</summary>
        public TThemedElementDetails GetElementDetails(TThemedWindow Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teWindow;
            return Result;
        }

        /// <summary>Draws an edge (BDR_*, BF_*) around R in the element's themed look.</summary>
        public void DrawEdge([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R, int Edge, int Flags)
        {
            if (ThemesEnabled)
                DrawThemeEdge(Theme(Details.Element), DC, Details.Part, Details.State, ref R, (uint)Edge, (uint)Flags, IntPtr.Zero);
        }

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeEdge(IntPtr hTheme, uint hdc, int iPartId, int iStateId, ref TRect pDestRect, uint uEdge, uint uFlags, IntPtr pContentRect);
    }
}
