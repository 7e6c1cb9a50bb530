using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Themes
{
    /// <summary>
    /// The Themes unit's theme service: whether the application draws with the system's visual
    /// styles (uxtheme.dll), and drawing through them. No file held the class; written with the
    /// members the controls call. The theme library is looked up when the service is made: where
    /// it is missing, themes are off.
    /// </summary>
    public partial class TThemeServices
    {
        internal bool FThemesAvailable;

        public TThemeServices()
        {
            try
            {
                FThemesAvailable = IsThemeActive() && IsAppThemed();
            }
            catch (DllNotFoundException)
            {
                FThemesAvailable = false;
            }
            catch (EntryPointNotFoundException)
            {
                FThemesAvailable = false;
            }
        }

        /// <summary>Whether controls draw themed: the system's visual style is on for the application.</summary>
        public bool ThemesEnabled
        {
            get { return FThemesAvailable; }
        }

        /// <summary>Paints the parent's background under a child window into DC (the whole child, or Rect).</summary>
        public bool DrawParentBackground([Elrevia.Vcl.Windows.HWND] uint Window, [Elrevia.Vcl.Windows.HDC] uint Target, IntPtr Rect, bool OnlyIfTransparent)
        {
            if (!ThemesEnabled)
                return false;
            return DrawThemeParentBackground(Window, Target, Rect) == 0;
        }

        [DllImport("uxtheme.dll")]
        private static extern bool IsThemeActive();

        [DllImport("uxtheme.dll")]
        private static extern bool IsAppThemed();

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeParentBackground(uint hwnd, uint hdc, IntPtr prc);

        /// <summary>The class reference of TThemeServices.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hq : ClassReference
        {
            public hq() { FInstanceTypeHandle = typeof(TThemeServices).TypeHandle; }
        }
    }

    public partial class Unit
    {
        internal static TThemeServices FThemeServices;

        /// <summary>The application's one theme service, made on first use.</summary>
        public static TThemeServices ThemeServices()
        {
            if (FThemeServices == null)
                FThemeServices = new TThemeServices();
            return FThemeServices;
        }
    }
}
