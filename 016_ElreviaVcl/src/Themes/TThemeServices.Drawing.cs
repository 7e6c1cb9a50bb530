using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    /// <summary>
    /// The theme service's drawing, as the buttons call it: the part and state of a themed button
    /// or tool bar button, and drawing an element, its content rectangle and an image list's icon
    /// through the system's visual style (uxtheme.dll), with one theme handle per element class.
    /// </summary>
    public partial class TThemeServices
    {
        // The first value of each part's states in TThemedButton: push button, radio button,
        // check box, group box, user button (parts 1 to 5).
        private static readonly int[] ButtonPartStarts = { 2, 7, 15, 27, 29, 30 };

        private readonly Dictionary<TThemedElement, IntPtr> FThemes = new Dictionary<TThemedElement, IntPtr>();

        /// <summary>The part and state of a themed button; each part's states count from 1.</summary>
        public TThemedElementDetails GetElementDetails(TThemedButton Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teButton;
            for (int Part = 0; Part < ButtonPartStarts.Length - 1; Part++)
                if ((int)Detail >= ButtonPartStarts[Part] && (int)Detail < ButtonPartStarts[Part + 1])
                {
                    Result.Part = Part + 1;
                    Result.State = (int)Detail - ButtonPartStarts[Part] + 1;
                }
            return Result;
        }

        /// <summary>The part and state of a tool bar button: six states a part from value 2.</summary>
        public TThemedElementDetails GetElementDetails(TThemedToolBar Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teToolBar;
            if ((int)Detail >= 2)
            {
                Result.Part = ((int)Detail - 2) / 6 + 1;
                Result.State = ((int)Detail - 2) % 6 + 1;
            }
            return Result;
        }

        /// <summary>The theme data of an element's window class, opened once.</summary>
        internal IntPtr Theme(TThemedElement Element)
        {
            IntPtr Result;
            if (!FThemes.TryGetValue(Element, out Result))
            {
                Result = ThemesEnabled ? OpenThemeData(IntPtr.Zero, Element.ToString().Substring(2)) : IntPtr.Zero;
                FThemes[Element] = Result;
            }
            return Result;
        }

        public void DrawElement([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R)
        {
            if (ThemesEnabled)
                DrawThemeBackground(Theme(Details.Element), DC, Details.Part, Details.State, ref R, IntPtr.Zero);
        }

        /// <summary>The room inside an element's border that its content is drawn in.</summary>
        public TRect ContentRect([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect BoundingRect)
        {
            TRect Result = BoundingRect;
            if (ThemesEnabled)
                GetThemeBackgroundContentRect(Theme(Details.Element), DC, Details.Part, Details.State, ref BoundingRect, out Result);
            return Result;
        }

        /// <summary>Draws image Index of the image list in R in the element's style.</summary>
        public void DrawIcon([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R, int himl, int Index)
        {
            if (ThemesEnabled)
                DrawThemeIcon(Theme(Details.Element), DC, Details.Part, Details.State, ref R, (IntPtr)himl, Index);
        }

        /// <summary>Paints the parent's background under a window where the element lets it show through.</summary>
        public bool DrawParentBackground([Elrevia.Vcl.Windows.HWND] uint Window, [Elrevia.Vcl.Windows.HDC] uint Target, TThemedElementDetails Details, bool OnlyIfTransparent)
        {
            if (!ThemesEnabled || (OnlyIfTransparent && !IsThemeBackgroundPartiallyTransparent(Theme(Details.Element), Details.Part, Details.State)))
                return false;
            return DrawParentBackground(Window, Target, IntPtr.Zero, OnlyIfTransparent);
        }

        [DllImport("uxtheme.dll")]
        private static extern bool IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenThemeData(IntPtr hwnd, string pszClassList);

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeBackground(IntPtr hTheme, uint hdc, int iPartId, int iStateId, ref TRect pRect, IntPtr pClipRect);

        [DllImport("uxtheme.dll")]
        private static extern int GetThemeBackgroundContentRect(IntPtr hTheme, uint hdc, int iPartId, int iStateId, ref TRect pBoundingRect, out TRect pContentRect);

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeIcon(IntPtr hTheme, uint hdc, int iPartId, int iStateId, ref TRect pRect, IntPtr himl, int iImageIndex);
    }
}
