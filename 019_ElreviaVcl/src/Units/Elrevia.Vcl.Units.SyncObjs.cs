/*
 * Waits on a set of handles for COM callers. CoWaitForMultipleHandles checks once whether ole32
 * exports the native function, and if it does not, it uses InternalCoWaitForMultipleHandles. The
 * fallback gets this thread's OLE window from GetOleThreadWindow, which caches it per thread, and
 * pumps that window's messages while it waits; with no window it does a plain wait. Either path
 * returns an HRESULT, and on success it also sets the signalled index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
    [System.Diagnostics.DebuggerNonUserCode]
    public sealed class SyncObjs
    {
        /// <summary>
        /// Both flags start false and are set by CoWaitChecked_ctor. GetModuleHandle does not load
        /// ole32.dll, so if ole32.dll is not yet loaded at the first check, the native path stays
        /// off for the rest of the process.
        /// </summary>
        internal static Boolean CanCoWaitForMultipleHandles;
        internal static Boolean CoWaitChecked;
        
        [DllImport("ole32.dll", EntryPoint = "CoWaitForMultipleHandles", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HRESULT]
        internal static extern int _CoWaitForMultipleHandles(UInt32 dwFlags, UInt32 dwTimeOut, UInt32 cHandles, IntPtr[] lpHandles, ref UInt32 lpdwIndex);
        
        /// <summary>
        /// ThreadStatic gives every thread its own cached window, starting at Zero, which forces a
        /// lookup on first use.
        /// </summary>
        [ThreadStatic]
        internal static IntPtr OleThreadWnd;
        
        /// <summary>
        /// Fallback used when ole32 does not export CoWaitForMultipleHandles.
        /// </summary>
        [return: HRESULT]
        internal static Int32 InternalCoWaitForMultipleHandles(UInt32 dwFlags, UInt32 dwTimeOut, UInt32 cHandles, [In] IntPtr[] lpHandles, ref UInt32 lpdwIndex)
        {
            var Wnd = GetOleThreadWindow();
            UInt32 Result;
            if (Wnd != IntPtr.Zero)
            {
                while (true)
                {
                    Result = Windows.MsgWaitForMultipleObjectsEx(cHandles, lpHandles, dwTimeOut, 191, dwFlags);
                    // A result equal to cHandles means input arrived rather than a handle
                    // signalling. For example, with two handles a result of 2 dispatches one
                    // pending message for Wnd and waits again with the full dwTimeOut, while 0 or
                    // 1 ends the loop.
                    if (Result == 0U + cHandles)
                    {
                        tagMSG Msg;
                        if (Windows.PeekMessage(out Msg, Wnd, 0, 0, 1) != false)
                        {
                            Windows.TranslateMessage(ref Msg);
                            Windows.DispatchMessage(ref Msg);
                        }
                    }
                    else
                        break;
                }
            }
            else
                Result = Windows.WaitForMultipleObjectsEx(cHandles, lpHandles, (LongBool)((dwFlags & 1) != 0 ? -1 : 0), dwTimeOut, (LongBool)((dwFlags & 2) != 0 ? -1 : 0));

            Int32 ResultAsInt32;
            if (Result == Windows.WAIT_TIMEOUT)
                ResultAsInt32 = unchecked((Int32)0x8001011F);
            else if (Result == Windows.WAIT_IO_COMPLETION)
                ResultAsInt32 = unchecked((Int32)0x80010115);
            else
            {
                ResultAsInt32 = 0;
                // An abandoned wait still returns success, with the index taken relative to
                // WAIT_ABANDONED_0, so WAIT_ABANDONED_0 + 1 gives index 1.
                if ((Result >= Windows.WAIT_ABANDONED_0) && (Result < (Windows.WAIT_ABANDONED_0 + cHandles)))
                    lpdwIndex = (UInt32)(Result - Windows.WAIT_ABANDONED_0);
                else
                    lpdwIndex = (UInt32)(Result - Windows.WAIT_OBJECT_0);
            }
            return ResultAsInt32;
        }

        internal static void CoWaitChecked_ctor()
        {
            CoWaitChecked = true;
            var M = Windows.GetModuleHandle("ole32.dll");
            if (M != IntPtr.Zero)
                CanCoWaitForMultipleHandles = Windows.GetProcAddress(M, "CoWaitForMultipleHandles") != IntPtr.Zero;
        }

        [return: HRESULT]
        internal static Int32 CoWaitForMultipleHandles(UInt32 dwFlags, UInt32 dwTimeOut, UInt32 cHandles, [In] IntPtr[] Handles, ref UInt32 lpdwIndex)
        {
            if (!CoWaitChecked)
                CoWaitChecked_ctor();

            Int32 ap;
            if (CanCoWaitForMultipleHandles)
                ap = _CoWaitForMultipleHandles(dwFlags, dwTimeOut, cHandles, Handles, ref lpdwIndex);
            else
                ap = InternalCoWaitForMultipleHandles(dwFlags, dwTimeOut, cHandles, Handles, ref lpdwIndex);
            return ap;
        }
        
        #region function GetOleThreadWindow()
        
        /// <summary>
        /// Returns thread window for OLE STA synchronization.
        /// </summary>
        [return: THandle]
        internal static IntPtr GetOleThreadWindow()
        {
            IntPtr result;
            if (OleThreadWnd == IntPtr.Zero || Windows.IsWindow(OleThreadWnd) == false)
            {
                // From NT 5 on, the search uses the special parent -3 instead of the desktop.
                var parent =
                    SysUtils.Win32Platform == Windows.VER_PLATFORM_WIN32_NT && SysUtils.Win32MajorVersion >= 5
                        ? IntPtr.Add(IntPtr.Zero, -3)
                        : IntPtr.Zero;
                var lastWnd = IntPtr.Zero;
                // Each pass resumes after the last window found, so windows of this class owned by
                // other threads are skipped. The loop ends on a window owned by this thread, or on
                // Zero, which sends the caller to the plain wait.
                do
                {
                    OleThreadWnd = Windows.FindWindowEx(parent, lastWnd, "OleMainThreadWndClass", IntPtr.Zero);
                    lastWnd = OleThreadWnd;
                }
                while (OleThreadWnd != IntPtr.Zero && Windows.GetWindowThreadProcessId(OleThreadWnd, IntPtr.Zero) != Windows.GetCurrentThreadId());
            }

            result = OleThreadWnd;
            return result;
        }
        #endregion
    }
}
