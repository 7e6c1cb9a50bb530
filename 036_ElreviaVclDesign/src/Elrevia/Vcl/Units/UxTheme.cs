/*
 * Declares uxtheme imports and wraps four of them so that each call goes through the theme library
 * only when it is available. Every wrapper first reads eh.ThemeLibraryAvailable and, if it is set,
 * calls the import directly. Otherwise the wrapper preloads a fixed status code and, only while
 * ei.ThemeLibraryChecked is false, calls InitThemeLibrary once and retries if the flag is now set.
 * After a check that leaves the library unavailable, later calls return the fixed code without
 * touching the native side.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Security;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;
    using global::Elrevia.Vcl.b.Vcl;
    using global::Elrevia.Vcl.c.Vcl;

    internal sealed partial class UxTheme
    {
        /// <summary>
        /// EntryPoint is given explicitly because the managed names carry a leading underscore that
        /// the exported functions lack.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int _DrawThemeBackground([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, [In] ref TRect pRect, IntPtr pClipRect);

        [DllImport("uxtheme.dll", EntryPoint = "GetThemePartSize", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int _GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, IntPtr prc, THEMESIZE eSize, out TSize psz);

        /// <summary>
        /// CharSet.Auto marshals both strings as Unicode on Windows NT-based systems.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int _SetWindowTheme([THandle] IntPtr hwnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// CharSet.Unicode is fixed here, so pszText always marshals as UTF-16, and cchText counts
        /// UTF-16 characters.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "DrawThemeTextEx", CharSet = CharSet.Unicode, SetLastError = true), SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int _DrawThemeTextEx([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, ref TRect pRect, ref DTTOPTS pOptions);

        /// <summary>
        /// pRect arrives by value, so the import receives a reference to this method's copy and the
        /// caller's rectangle stays unchanged.
        /// </summary>
        [return: HRESULT]
        internal static int DrawThemeBackground([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, [In] TRect pRect, IntPtr pClipRect)
        {
            int Result;
            // This fast path skips InitThemeLibrary entirely once the library has been found.
            if (eh.ThemeLibraryAvailable)
            {
                Result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, pClipRect);
            }
            else
            {
                // The unchecked cast wraps 2147500033, which exceeds int.MaxValue, into a negative
                // int, so as an HRESULT it carries the failure bit.
                Result = unchecked((int)2147500033);
                // The retry happens at most while this flag stays false, so a failed probe is not
                // repeated by the later calls shown here.
                if (!ei.ThemeLibraryChecked)
                {
                    InitThemeLibrary();
                    // The flag is read again because InitThemeLibrary may have changed it.
                    if (eh.ThemeLibraryAvailable)
                    {
                        Result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref pRect, pClipRect);
                    }
                }
            }
            return Result;
        }

        [return: HRESULT]
        internal static int GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, IntPtr prc, THEMESIZE eSize, out TSize psz)
        {
            int Result;
            if (eh.ThemeLibraryAvailable)
            {
                Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, prc, eSize, out psz);
            }
            else
            {
                Result = unchecked((int)2147500033);
                // psz gets a zeroed size here because C# requires an out parameter to be assigned
                // on every path, including the one that makes no native call.
                psz = default(TSize);
                if (!ei.ThemeLibraryChecked)
                {
                    InitThemeLibrary();
                    if (eh.ThemeLibraryAvailable)
                    {
                        Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, prc, eSize, out psz);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// The window theme is changed only through the native call; the fallback path leaves the
        /// window untouched and returns the fixed code.
        /// </summary>
        [return: HRESULT]
        internal static int SetWindowTheme([THandle] IntPtr hwnd, string pszSubAppName, string pszSubIdList)
        {
            int Result;
            if (eh.ThemeLibraryAvailable)
            {
                Result = _SetWindowTheme(hwnd, pszSubAppName, pszSubIdList);
            }
            else
            {
                Result = unchecked((int)2147500033);
                if (!ei.ThemeLibraryChecked)
                {
                    InitThemeLibrary();
                    if (eh.ThemeLibraryAvailable)
                    {
                        Result = _SetWindowTheme(hwnd, pszSubAppName, pszSubIdList);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// pRect and pOptions pass by ref to the import, so changes the native call makes to them
        /// reach the caller.
        /// </summary>
        [return: HRESULT]
        internal static int DrawThemeTextEx([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, ref TRect pRect, ref DTTOPTS pOptions)
        {
            int Result;
            if (eh.ThemeLibraryAvailable)
            {
                Result = _DrawThemeTextEx(hTheme, hdc, iPartId, iStateId, pszText, cchText, dwTextFlags, ref pRect, ref pOptions);
            }
            else
            {
                // Same fixed code as the other wrappers, so callers can compare one value whatever
                // the entry point.
                Result = unchecked((int)2147500033);
                if (!ei.ThemeLibraryChecked)
                {
                    InitThemeLibrary();
                    if (eh.ThemeLibraryAvailable)
                    {
                        Result = _DrawThemeTextEx(hTheme, hdc, iPartId, iStateId, pszText, cchText, dwTextFlags, ref pRect, ref pOptions);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Its dependencies run first, and only then does the empty InitUxTheme run.
        /// </summary>
        static UxTheme()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitUxTheme();
        }

        internal static void InitUxTheme()
        {
        }

//----------------------------------- Types ----------------------------------------------------

        private abstract class ThemeFields
        {
            /// <summary>
            /// These private fields name the THEMESIZE and DTTOPTS types used by the imports above.
            /// </summary>
            private THEMESIZE TThemeSize;
            private DTTOPTS _DTTOPTS;
            private DTTOPTS TDTTOpts;
        }
    }

}
