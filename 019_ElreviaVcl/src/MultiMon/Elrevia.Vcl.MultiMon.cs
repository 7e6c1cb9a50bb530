/*
 * Wraps the USER32 multi-monitor calls so callers can use them whether or not the running system
 * exports them. The static constructor runs the System, Windows and Types unit constructors, then
 * Initialize probes USER32 and stores the answer in multiMonSupported. Every public method
 * branches on that flag. When it is set, the method forwards to the matching DllImport. When it is
 * clear, the method emulates one monitor that covers the primary screen and is identified by one
 * fixed handle value, which the MonitorFrom fallbacks return and the GetMonitorInfo and
 * EnumDisplayMonitors fallbacks accept or pass along.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Windows;

#pragma warning disable 1573, 1572, 1587

namespace Elrevia.Vcl.MultiMon {

    /// <summary>
    /// Static holder for the monitor constants, the native imports and the single-monitor
    /// fallbacks.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Metric indices for the virtual screen and the monitor count; the fallback
        /// GetSystemMetrics answers these itself instead of passing them straight to the Windows
        /// unit.
        /// </summary>
        public const System.Byte SM_XVIRTUALSCREEN = 76;

        public const System.Byte SM_YVIRTUALSCREEN = 77;

        public const System.Byte SM_CXVIRTUALSCREEN = 78;

        public const System.Byte SM_CYVIRTUALSCREEN = 79;

        public const System.Byte SM_CMONITORS = 80;

        public const System.Byte SM_SAMEDISPLAYFORMAT = 81;

        public const System.Byte SM_CMETRICS = 83;

        /// <summary>
        /// Flag values for the MonitorFrom methods; the fallbacks test dwFlags against mask 3,
        /// which covers the primary and nearest bits, so only MONITOR_DEFAULTTONULL can lead to a
        /// zero handle.
        /// </summary>
        public const System.Byte MONITOR_DEFAULTTONULL = 0;

        public const System.Byte MONITOR_DEFAULTTOPRIMARY = 1;

        public const System.Byte MONITOR_DEFAULTTONEAREST = 2;

        public const System.Byte MONITORINFOF_PRIMARY = 1;

        public const System.Byte CCHDEVICENAME = 32;

        /// <summary>
        /// Raw imports; the public wrappers below call them only when multiMonSupported is true.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern System.Int32 NativeGetSystemMetrics(System.Int32 p0);

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR]
        internal static extern System.Int32 NativeMonitorFromWindow([Elrevia.Vcl.Windows.HWND] System.UInt32 p0, System.UInt32 p1);

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromRect", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR]
        internal static extern System.Int32 NativeMonitorFromRect([In] ref Elrevia.Vcl.Types.TRect p0, System.UInt32 p1);

        [DllImport("USER32.DLL", EntryPoint = "MonitorFromPoint", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMONITOR]
        internal static extern System.Int32 NativeMonitorFromPoint(Elrevia.Vcl.Types.TPoint p0, System.UInt32 p1);

        /// <summary>
        /// Both overloads bind the same entry point with CharSet.Auto, so tagMONITORINFOEX gets the
        /// platform's default string layout, while the A and W imports fix the layout explicitly.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfo", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern System.Boolean NativeGetMonitorInfo([HMONITOR] System.Int32 p0, ref Elrevia.Vcl.MultiMon.tagMONITORINFO p1);

        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfo", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern System.Boolean NativeGetMonitorInfo([HMONITOR] System.Int32 p0, ref Elrevia.Vcl.MultiMon.tagMONITORINFOEX p1);

        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfoA", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern System.Boolean NativeGetMonitorInfoA([HMONITOR] System.Int32 p0, ref Elrevia.Vcl.MultiMon.tagMONITORINFOA p1);

        [DllImport("USER32.DLL", EntryPoint = "GetMonitorInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern System.Boolean NativeGetMonitorInfoW([HMONITOR] System.Int32 p0, ref Elrevia.Vcl.MultiMon.tagMONITORINFOW p1);

        /// <summary>
        /// The IntPtr overload lets a caller pass IntPtr.Zero for no clipping rectangle, which the
        /// ref TRect form cannot express.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "EnumDisplayMonitors", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern System.Boolean NativeEnumDisplayMonitors([Elrevia.Vcl.Windows.HDC] System.UInt32 p0, [In] ref Elrevia.Vcl.Types.TRect p1, Elrevia.Vcl.MultiMon.TMonitorEnumProc p2, System.Int32 p3);

        [DllImport("USER32.DLL", EntryPoint = "EnumDisplayMonitors", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern System.Boolean NativeEnumDisplayMonitors([Elrevia.Vcl.Windows.HDC] System.UInt32 p0, System.IntPtr p1, Elrevia.Vcl.MultiMon.TMonitorEnumProc p2, System.Int32 p3);

        /// <summary>
        /// USER32 module handle set by InitializeMultiMon and used here only as the GetProcAddress
        /// argument.
        /// </summary>
        internal static System.Int32 user32Handle;

        /// <summary>
        /// Decided once during type initialisation and read by every wrapper to choose between the
        /// native call and the fallback.
        /// </summary>
        internal static System.Boolean multiMonSupported;

        /// <summary>
        /// The dependent units are initialised first because Initialize calls GetModuleHandle and
        /// GetProcAddress in the Windows unit; running it here sets the flag before any wrapper can
        /// be called.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// In the fallback, b starts at -1 as a not-yet-answered marker. Origin queries give 0, and
        /// the monitor count and same-format queries give 1. The virtual width and height queries
        /// are rewritten to index 0 and 1 and delegated, so the virtual screen equals the primary
        /// screen. Example: SM_CXVIRTUALSCREEN (78) becomes index 0 and returns whatever the
        /// Windows unit reports for 0.
        /// </summary>
        public static System.Int32 GetSystemMetrics(
            System.Int32 nIndex
        ) {
            System.Int32 b;
            if (multiMonSupported) {
                b = NativeGetSystemMetrics(nIndex);
            } else {
                b = -1;
                switch (nIndex) {
                    case SM_XVIRTUALSCREEN:
                    case SM_YVIRTUALSCREEN:
                        b = 0;
                        break;
                    case SM_CXVIRTUALSCREEN:
                        nIndex = 0;
                        break;
                    case SM_CYVIRTUALSCREEN:
                        nIndex = 1;
                        break;
                    case SM_CMONITORS:
                    case SM_SAMEDISPLAYFORMAT:
                        b = 1;
                        break;
                }
                // Any index not answered above, including the rewritten 0 and 1, passes through to
                // the Windows unit.
                if (b == -1) {
                    b = Vcl.Windows.Unit.GetSystemMetrics(nIndex);
                }
            }
            return b;
        }

        /// <summary>
        /// The fallback returns the fixed handle if dwFlags asks for a default monitor or if the
        /// rectangle overlaps the screen from (0,0) to GetSystemMetrics(0) by GetSystemMetrics(1);
        /// otherwise it returns 0. Example on 1920x1080: the rect (-100,-100,-1,50) fails because
        /// Right is not above 0, so MONITOR_DEFAULTTONULL yields 0.
        /// </summary>
        [return: HMONITOR]
        public static System.Int32 MonitorFromRect(
            [In] Elrevia.Vcl.Types.TRect lprcScreenCoords, 
            System.UInt32 dwFlags
        ) {
            System.Int32 b;
            if (multiMonSupported) {
                b = NativeMonitorFromRect(ref lprcScreenCoords, dwFlags);
            } else {
                b = 0;
                if ((dwFlags & 3u) != 0u || lprcScreenCoords.Right > 0 && lprcScreenCoords.Bottom > 0 && lprcScreenCoords.Left < GetSystemMetrics(0) && lprcScreenCoords.Top < GetSystemMetrics(1)) {
                    b = 305397826;
                }
            }
            return b;
        }

        /// <summary>
        /// A default flag in the fallback returns the fixed handle without touching the window.
        /// Otherwise a minimised window is located by its normal-position rectangle from
        /// GetWindowPlacement, and any other window by GetWindowRect written into the same field;
        /// the handle then comes from MonitorFromRect.
        /// </summary>
        [return: HMONITOR]
        public static System.Int32 MonitorFromWindow(
            [Elrevia.Vcl.Windows.HWND] System.UInt32 hWnd, 
            System.UInt32 dwFlags
        ) {
            // windowPlacement only carries rcNormalPosition in both branches; its other fields are
            // never read.
            Elrevia.Vcl.Windows.tagWINDOWPLACEMENT windowPlacement = default(Elrevia.Vcl.Windows.tagWINDOWPLACEMENT);
            if (multiMonSupported) return NativeMonitorFromWindow(hWnd, dwFlags);
            if ((dwFlags & 3u) != 0u) {
                return 305397826;
            }
            if (Elrevia.Vcl.Windows.Unit.IsIconic(hWnd) != (Elrevia.Delphi.LongBool)0) {
                Elrevia.Vcl.Windows.Unit.GetWindowPlacement(hWnd, out windowPlacement);
            } else {
                Elrevia.Vcl.Windows.Unit.GetWindowRect(hWnd, out windowPlacement.rcNormalPosition);
            }
            return Elrevia.Vcl.MultiMon.Unit.MonitorFromRect(windowPlacement.rcNormalPosition, dwFlags);
        }

        /// <summary>
        /// The fallback point test is half-open: X must lie in [0, width) and Y in [0, height).
        /// Example on 1920x1080: (1920, 10) lies outside, so the result is 0 unless dwFlags has bit
        /// 1 or 2 set.
        /// </summary>
        [return: HMONITOR]
        public static System.Int32 MonitorFromPoint(
            Elrevia.Vcl.Types.TPoint ptScreenCoords, 
            System.UInt32 dwFlags
        ) {
            System.Int32 b;
            if (multiMonSupported) {
                b = NativeMonitorFromPoint(ptScreenCoords, dwFlags);
            } else {
                b = 0;
                if ((dwFlags & 3u) != 0u || ptScreenCoords.X >= 0 && ptScreenCoords.X < GetSystemMetrics(0) && ptScreenCoords.Y >= 0 && ptScreenCoords.Y < GetSystemMetrics(1)) {
                    b = 305397826;
                }
            }
            return b;
        }

        /// <summary>
        /// The fallback succeeds only for the fixed handle, only when cbSize is at least the size
        /// of tagMONITORINFO, and only when SystemParametersInfo fills tRect. The monitor rect then
        /// becomes (0,0,width,height), the work area becomes that filled rectangle, and dwFlags
        /// becomes MONITORINFOF_PRIMARY. If any condition fails, the structure is left untouched
        /// and false is returned.
        /// </summary>
        public static unsafe System.Boolean GetMonitorInfo(
            [HMONITOR] System.Int32 hMonitor, 
            ref Elrevia.Vcl.MultiMon.tagMONITORINFO lpMonitorInfo
        ) {
            System.Boolean b;
            Elrevia.Vcl.Types.TRect tRect = default(Elrevia.Vcl.Types.TRect);
            if (multiMonSupported) {
                b = NativeGetMonitorInfo(hMonitor, ref lpMonitorInfo);
            } else {
                b = false;
                // Short-circuit order means SystemParametersInfo runs only after the handle and
                // size checks pass.
                if (hMonitor == 305397826 && lpMonitorInfo.cbSize >= (uint)sizeof(Elrevia.Vcl.MultiMon.tagMONITORINFO) && Vcl.Windows.Unit.SystemParametersInfo(48u, 0u, ref tRect, 0u) != (Elrevia.Delphi.LongBool)0) {
                    lpMonitorInfo.rcMonitor.Left = 0;
                    lpMonitorInfo.rcMonitor.Top = 0;
                    lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(0);
                    lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(1);
                    lpMonitorInfo.rcWork = tRect;
                    lpMonitorInfo.dwFlags = 1u;
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// Same fallback as the tagMONITORINFO overload, with szDevice additionally set to a fixed
        /// name.
        /// </summary>
        public static unsafe System.Boolean GetMonitorInfo(
            [HMONITOR] System.Int32 hMonitor, 
            ref Elrevia.Vcl.MultiMon.tagMONITORINFOEX lpMonitorInfo
        ) {
            System.Boolean b;
            Elrevia.Vcl.Types.TRect tRect = default(Elrevia.Vcl.Types.TRect);
            if (multiMonSupported) {
                b = NativeGetMonitorInfo(hMonitor, ref lpMonitorInfo);
            } else {
                b = false;
                if (hMonitor == 305397826 && lpMonitorInfo.cbSize >= (uint)sizeof(Elrevia.Vcl.MultiMon.tagMONITORINFO) && Vcl.Windows.Unit.SystemParametersInfo(48u, 0u, ref tRect, 0u) != (Elrevia.Delphi.LongBool)0) {
                    lpMonitorInfo.rcMonitor.Left = 0;
                    lpMonitorInfo.rcMonitor.Top = 0;
                    lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(0);
                    lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(1);
                    lpMonitorInfo.rcWork = tRect;
                    lpMonitorInfo.dwFlags = 1u;
                    lpMonitorInfo.szDevice = "DISPLAY";
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// ANSI variant: its fallback fills the same fields as the plain overload and leaves the
        /// device name as the caller supplied it.
        /// </summary>
        public static unsafe System.Boolean GetMonitorInfoA(
            [HMONITOR] System.Int32 hMonitor, 
            ref Elrevia.Vcl.MultiMon.tagMONITORINFOA lpMonitorInfo
        ) {
            System.Boolean b;
            Elrevia.Vcl.Types.TRect tRect = default(Elrevia.Vcl.Types.TRect);
            if (multiMonSupported) {
                b = NativeGetMonitorInfoA(hMonitor, ref lpMonitorInfo);
            } else {
                b = false;
                if (hMonitor == 305397826 && lpMonitorInfo.cbSize >= (uint)sizeof(Elrevia.Vcl.MultiMon.tagMONITORINFO) && Vcl.Windows.Unit.SystemParametersInfo(48u, 0u, ref tRect, 0u) != (Elrevia.Delphi.LongBool)0) {
                    lpMonitorInfo.rcMonitor.Left = 0;
                    lpMonitorInfo.rcMonitor.Top = 0;
                    lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(0);
                    lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(1);
                    lpMonitorInfo.rcWork = tRect;
                    lpMonitorInfo.dwFlags = 1u;
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// Wide-character variant, with the same fallback as GetMonitorInfoA.
        /// </summary>
        public static unsafe System.Boolean GetMonitorInfoW(
            [HMONITOR] System.Int32 hMonitor, 
            ref Elrevia.Vcl.MultiMon.tagMONITORINFOW lpMonitorInfo
        ) {
            System.Boolean b;
            Elrevia.Vcl.Types.TRect tRect = default(Elrevia.Vcl.Types.TRect);
            if (multiMonSupported) {
                b = NativeGetMonitorInfoW(hMonitor, ref lpMonitorInfo);
            } else {
                b = false;
                if (hMonitor == 305397826 && lpMonitorInfo.cbSize >= (uint)sizeof(Elrevia.Vcl.MultiMon.tagMONITORINFO) && Vcl.Windows.Unit.SystemParametersInfo(48u, 0u, ref tRect, 0u) != (Elrevia.Delphi.LongBool)0) {
                    lpMonitorInfo.rcMonitor.Left = 0;
                    lpMonitorInfo.rcMonitor.Top = 0;
                    lpMonitorInfo.rcMonitor.Right = GetSystemMetrics(0);
                    lpMonitorInfo.rcMonitor.Bottom = GetSystemMetrics(1);
                    lpMonitorInfo.rcWork = tRect;
                    lpMonitorInfo.dwFlags = 1u;
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// The fallback calls lpfnEnumProc at most once, for the fixed handle, and returns the
        /// callback's result; a null callback returns false without enumerating.
        /// </summary>
        public static System.Boolean EnumDisplayMonitors(
            [Elrevia.Vcl.Windows.HDC] System.UInt32 hdc, 
            [In] Elrevia.Vcl.Types.TRect lprcIntersect, 
            Elrevia.Vcl.MultiMon.TMonitorEnumProc lpfnEnumProc, 
            System.Int32 lData
        ) {
            if (multiMonSupported) {
                return NativeEnumDisplayMonitors(hdc, ref lprcIntersect, lpfnEnumProc, lData);
            }
            if ((object) lpfnEnumProc == null) {
                return false;
            }
            Elrevia.Vcl.Types.TRect tRect;
            tRect.Left = 0;
            tRect.Top = 0;
            tRect.Right = GetSystemMetrics(0);
            tRect.Bottom = GetSystemMetrics(1);
            // With a device context, the screen rectangle is shifted by minus the DC origin into
            // DC coordinates before it is intersected with the clip box. Example: origin (100,50)
            // on 1920x1080 gives (-100,-50,1820,1030).
            if (hdc != 0u) {
                Elrevia.Vcl.Types.TRect tRect2;
                System.Int32 num = Vcl.Windows.Unit.GetClipBox(hdc, out tRect2);
                Elrevia.Vcl.Types.TPoint tPoint;
                if (Vcl.Windows.Unit.GetDCOrgEx(hdc, out tPoint) == (Elrevia.Delphi.LongBool)0) {
                    return false;
                }
                Vcl.Windows.Unit.OffsetRect(ref tRect, -tPoint.X, -tPoint.Y);
                // When the clip-box intersection succeeds, the second call is skipped and
                // lprcIntersect is not applied. The callback is skipped only when both
                // IntersectRect calls report failure; the result is then true only if GetClipBox
                // returned 1.
                if (Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, ref tRect2) == (Elrevia.Delphi.LongBool)0 && Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, ref lprcIntersect) == (Elrevia.Delphi.LongBool)0) {
                    return num == 1;
                }
            } else if (Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, ref lprcIntersect) == (Elrevia.Delphi.LongBool)0) {
                // Without a DC, a failed intersection with lprcIntersect counts as success and the
                // callback is never called.
                return true;
            }
            // The callback receives the fixed handle, the DC, the rectangle computed above by
            // reference, and lData as an IntPtr.
            return lpfnEnumProc.Invoke((IntPtr)305397826, (IntPtr)hdc, ref tRect, (IntPtr)lData);
        }

        /// <summary>
        /// Pointer form of the overload above; IntPtr.Zero for lprcIntersect means no extra
        /// clipping rectangle.
        /// </summary>
        public static System.Boolean EnumDisplayMonitors(
            [Elrevia.Vcl.Windows.HDC] System.UInt32 hdc, 
            System.IntPtr lprcIntersect, 
            Elrevia.Vcl.MultiMon.TMonitorEnumProc lpfnEnumProc, 
            System.Int32 lData
        ) {
            if (multiMonSupported) {
                return NativeEnumDisplayMonitors(hdc, lprcIntersect, lpfnEnumProc, lData);
            }
            if ((object) lpfnEnumProc == null) {
                return false;
            }
            Elrevia.Vcl.Types.TRect tRect;
            tRect.Left = 0;
            tRect.Top = 0;
            tRect.Right = GetSystemMetrics(0);
            tRect.Bottom = GetSystemMetrics(1);
            if (hdc != 0u) {
                Elrevia.Vcl.Types.TRect tRect2;
                System.Int32 num = Vcl.Windows.Unit.GetClipBox(hdc, out tRect2);
                Elrevia.Vcl.Types.TPoint tPoint;
                if (Vcl.Windows.Unit.GetDCOrgEx(hdc, out tPoint) == (Elrevia.Delphi.LongBool)0) {
                    return false;
                }
                Vcl.Windows.Unit.OffsetRect(ref tRect, -tPoint.X, -tPoint.Y);
                // If the clip-box intersection succeeds and the pointer is zero, the left operand
                // is false and the callback gets the clip result. If it succeeds and a pointer is
                // given, the pointer rectangle is intersected as well. If it fails, the second
                // IntersectRect runs even with a zero pointer, and its result decides whether num
                // == 1 is returned.
                if ((Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, ref tRect2) == (Elrevia.Delphi.LongBool)0 || lprcIntersect != IntPtr.Zero) && Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, lprcIntersect) == (Elrevia.Delphi.LongBool)0) {
                    return num == 1;
                }
            } else if (lprcIntersect != IntPtr.Zero && Vcl.Windows.Unit.IntersectRect(out tRect, ref tRect, lprcIntersect) == (Elrevia.Delphi.LongBool)0) {
                return true;
            }
            // With no DC and a zero pointer this is reached with the whole screen rectangle.
            return lpfnEnumProc.Invoke((IntPtr)305397826, (IntPtr)hdc, ref tRect, (IntPtr)lData);
        }

        /// <summary>
        /// Support is decided only by whether USER32 exports MonitorFromWindow; the other native
        /// imports are then called on the strength of this one check.
        /// </summary>
        internal static void InitializeMultiMon() {
            Vcl.MultiMon.Unit.user32Handle = Vcl.Windows.Unit.GetModuleHandle("USER32.DLL");
            Vcl.MultiMon.Unit.multiMonSupported = Vcl.Windows.Unit.GetProcAddress(
                Vcl.MultiMon.Unit.user32Handle, 
                "MonitorFromWindow"
            ) != IntPtr.Zero;
        }

        /// <summary>
        /// Public entry for the probe; the static constructor calls it, and any later call repeats
        /// the lookup and overwrites both fields.
        /// </summary>
        public static void Initialize() => InitializeMultiMon();
    }
}
