using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    /// <summary>What the tab sheet and the tool button ask of the theme services, written from them.</summary>
    public partial class TThemeServices
    {
        /// <summary>Whether the system offers visual styles (read once, as ThemesEnabled).</summary>
        public bool ThemesAvailable
        {
            get { return FThemesAvailable; }
        }

        /// <summary>Draws an edge (BDR_* Edge, BF_* Flags) in R in the element's style.</summary>
        public void DrawEdge([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R, uint Edge, uint Flags)
        {
            if (ThemesEnabled)
            {
                TRect Content;
                DrawThemeEdge(Theme(Details.Element), DC, Details.Part, Details.State, ref R, Edge, Flags, out Content);
            }
        }

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeEdge(System.IntPtr hTheme, uint hdc, int iPartId, int iStateId, ref TRect pDestRect, uint uEdge, uint uFlags, out TRect pContentRect);

        /// <summary>
        /// The part and state of a themed tab (the tab sheet's body): eight item parts of five
        /// states each from value 2, then the pane and the body parts, which have no state.
        /// </summary>
        public TThemedElementDetails GetElementDetails(TThemedTab Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teTab;
            if (Detail >= TThemedTab.ttPane)
                Result.Part = (int)Detail - (int)TThemedTab.ttPane + 9;
            else if ((int)Detail >= 2)
            {
                Result.Part = ((int)Detail - 2) / 5 + 1;
                Result.State = ((int)Detail - 2) % 5 + 1;
            }
            return Result;
        }
    }
}
