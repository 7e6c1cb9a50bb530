/*
 * Declares the Win32 functions that the action bar code calls through P/Invoke from kernel32,
 * gdi32, user32 and comctl32, plus a few color constants. Every declaration uses StdCall with
 * SetLastError = true, so Marshal.GetLastWin32Error reports the error of the last call that
 * failed. CharSet.Auto entries bind to the wide export and marshal strings as UTF-16. Ansi entries
 * without A or W variants resolve by their exact export name.
 */
namespace Elrevia.Vcl.Units
{
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using System.Security;
  using System.Runtime.InteropServices;

  internal sealed class Windows
  {
    /// <summary>
    /// Returns the calling thread's id. SetWindowsHookEx takes such an id as dwThreadId to hook
    /// only that thread's messages.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint GetCurrentThreadId();
    /// <summary>
    /// Removes the rectangle from the DC's clip region, with right and bottom exclusive. The result
    /// is the new region type, or ERROR (0).
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int ExcludeClipRect([THandle] System.IntPtr DC, int LeftRect, int TopRect, int RightRect, int BottomRect);
    /// <summary>
    /// Narrows the clip region to its intersection with the rectangle. The coordinate rules and
    /// return values match ExcludeClipRect.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "IntersectClipRect", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int IntersectClipRect([THandle] System.IntPtr DC, int X1, int Y1, int X2, int Y2);
    /// <summary>
    /// Fills the rectangle with the DC's selected brush, combined with the existing pixels by the
    /// raster operation in Rop.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "PatBlt", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PatBlt([THandle] System.IntPtr DC, int X, int Y, int Width, int Height, uint Rop);
    /// <summary>
    /// Copies the source rectangle into the destination rectangle, stretching or shrinking it to
    /// fit. For example, a 16 by 16 source drawn with Width and Height of 32 comes out at twice the
    /// size.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "StretchBlt", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool StretchBlt([THandle] System.IntPtr DestDC, int X, int Y, int Width, int Height, [THandle] System.IntPtr SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop);
    /// <summary>
    /// Passes a hook notification to the next hook in the chain, so that other hooks still see it.
    /// A hook procedure normally returns this call's result.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "CallNextHookEx", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr CallNextHookEx([THandle] System.IntPtr hhk, int nCode, [THandle] System.IntPtr wParam, [THandle] System.IntPtr lParam);
    /// <summary>
    /// Sends a retrieved message to its window procedure. [In] ref passes the struct by address
    /// without copying changes back.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DispatchMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int DispatchMessage([In] ref tagMSG lpMsg);
    /// <summary>
    /// Draws 3-D borders of the kinds given in edge and grfFlags. qrc is by ref because BF_ADJUST
    /// writes back the rectangle left inside the border.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DrawEdge", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DrawEdge([THandle] System.IntPtr hdc, ref TRect qrc, uint edge, uint grfFlags);
    /// <summary>
    /// Draws a standard frame control such as a check box or a scroll arrow. The rectangle is only
    /// read, hence [In] ref.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DrawFrameControl", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DrawFrameControl([THandle] System.IntPtr DC, [In] ref TRect Rect, uint uType, uint uState);
    /// <summary>
    /// Draws an image, icon or text, optionally in a disabled state. CBFunc is only used for items
    /// the caller renders itself.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DrawState", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DrawState([THandle] System.IntPtr DC, [THandle] System.IntPtr Brush, TFNDrawStateProc CBFunc, [THandle] System.IntPtr lData, [THandle] System.IntPtr wData, int x, int y, int cx, int cy, uint Flags);
    /// <summary>
    /// With CharSet.Auto the string goes to DrawTextW as UTF-16. An nCount of -1 measures the
    /// string up to its terminator. lpRect is by ref because DT_CALCRECT writes the computed size
    /// back instead of drawing.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "DrawText", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int DrawText([THandle] System.IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);
    /// <summary>
    /// Reports the key's state at the moment of the call. The result is negative, with its high bit
    /// set, while the key is down.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern short GetAsyncKeyState(int vKey);
    /// <summary>
    /// Returns the window in the current thread that holds mouse capture, or zero if no window
    /// does.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetCapture", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr GetCapture();
    /// <summary>
    /// Client coordinates start at 0,0, so Right and Bottom of the result are the client width and
    /// height.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetClientRect", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetClientRect([THandle] System.IntPtr hWnd, out TRect lpRect);
    [DllImport("user32.dll", EntryPoint = "GetCursorPos", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetCursorPos(out TPoint lpPoint);
    /// <summary>
    /// Every DC obtained here must be released with ReleaseDC on the same window handle. A zero
    /// hWnd gives the DC for the whole screen.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetDC", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr GetDC([THandle] System.IntPtr hWnd);
    [DllImport("user32.dll", EntryPoint = "GetDesktopWindow", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr GetDesktopWindow();
    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr GetForegroundWindow();
    [DllImport("user32.dll", EntryPoint = "GetParent", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr GetParent([THandle] System.IntPtr hWnd);
    [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int GetSystemMetrics(int nIndex);
    /// <summary>
    /// Unlike GetClientRect, this covers the whole window, including the non-client area, in screen
    /// coordinates.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowRect", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetWindowRect([THandle] System.IntPtr hWnd, out TRect lpRect);
    /// <summary>
    /// HideCaret and ShowCaret nest, so each hide must be matched by a show before the caret
    /// reappears.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "HideCaret", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool HideCaret([THandle] System.IntPtr hWnd);
    /// <summary>
    /// Grows the rectangle by dx on both left and right and by dy on both top and bottom; negative
    /// values shrink it. For example, dx = 2 widens a 10-wide rectangle to 14.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "InflateRect", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool InflateRect(ref TRect lprc, int dx, int dy);
    [DllImport("user32.dll", EntryPoint = "IsWindowEnabled", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsWindowEnabled([THandle] System.IntPtr hWnd);
    [DllImport("user32.dll", EntryPoint = "IsWindowVisible", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsWindowVisible([THandle] System.IntPtr hWnd);
    /// <summary>
    /// Declared with a TRect so that passing cPoints = 2 converts both corners at once. The result
    /// packs the horizontal offset in its low word and the vertical offset in its high word.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MapWindowPoints", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int MapWindowPoints([THandle] System.IntPtr hWndFrom, [THandle] System.IntPtr hWndTo, ref TRect lpPoints, uint cPoints);
    /// <summary>
    /// Returns false at once when no message matches, instead of waiting. wRemoveMsg chooses
    /// whether the message is taken off the queue (PM_REMOVE) or left there.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PeekMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PeekMessage(out tagMSG lpMsg, [THandle] System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);
    /// <summary>
    /// Queues the message and returns without waiting, whereas SendMessage calls the window
    /// procedure and returns its result.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PostMessage([THandle] System.IntPtr hWnd, uint Msg, [THandle] System.IntPtr wParam, [THandle] System.IntPtr lParam);
    [DllImport("user32.dll", EntryPoint = "PostQuitMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void PostQuitMessage(int nExitCode);
    [DllImport("user32.dll", EntryPoint = "ReleaseDC", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int ReleaseDC([THandle] System.IntPtr hWnd, [THandle] System.IntPtr hDC);
    [DllImport("user32.dll", EntryPoint = "SendMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr SendMessage([THandle] System.IntPtr hWnd, uint Msg, [THandle] System.IntPtr wParam, [THandle] System.IntPtr lParam);
    [DllImport("user32.dll", EntryPoint = "SetFocus", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr SetFocus([THandle] System.IntPtr hWnd);
    /// <summary>
    /// The unmanaged side keeps only a pointer to lpfn, so the delegate must stay referenced from
    /// managed code until UnhookWindowsHookEx is called. hmod may be zero when the hook targets a
    /// thread of the current process.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr SetWindowsHookEx(int idHook, TFNHookProc lpfn, [THandle] System.IntPtr hmod, uint dwThreadId);
    [DllImport("user32.dll", EntryPoint = "ShowCaret", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ShowCaret([THandle] System.IntPtr hWnd);
    /// <summary>
    /// The result is the previous visibility, not success: it is nonzero if the window was already
    /// visible.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindow", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ShowWindow([THandle] System.IntPtr hWnd, int nCmdShow);
    /// <summary>
    /// Overload for queries that write an integer through pvParam.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);
    /// <summary>
    /// Overload for queries whose answer is a BOOL. LongBool keeps the 4-byte Win32 size.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref Elrevia.Delphi.LongBool pvParam, uint fWinIni);
    /// <summary>
    /// Turns virtual-key messages into character messages posted to the queue. It must run before
    /// DispatchMessage for a WM_CHAR to follow the key press.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "TranslateMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool TranslateMessage([In] ref tagMSG lpMsg);
    [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool UnhookWindowsHookEx([THandle] System.IntPtr hhk);
    /// <summary>
    /// Blocks the thread until a new message arrives in its queue, so a loop that uses PeekMessage
    /// can idle without spinning.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "WaitMessage", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool WaitMessage();
    /// <summary>
    /// TPoint is passed by value because the API takes a POINT directly. The point is in screen
    /// coordinates.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "WindowFromPoint", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: THandle]
    internal static extern System.IntPtr WindowFromPoint(TPoint Point);
  }

  internal sealed class CommCtrl
  {
    /// <summary>
    /// Draws one image from the list at X,Y. DX and DY of 0 use the image's own size, Bk and Fg
    /// take colors or CLR_NONE/CLR_DEFAULT, and Style holds ILD_ flags.
    /// </summary>
    [DllImport("comctl32.dll", EntryPoint = "ImageList_DrawEx", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ImageList_DrawEx([THandle] System.IntPtr ImageList, int Index, [THandle] System.IntPtr Dest, int X, int Y, int DX, int DY, uint Bk, uint Fg, uint Style);
  }

  internal sealed class ActiveX
  {
  }

  public sealed class ShadowWnd
  {
  }

  public sealed class ActnColorMaps
  {
    /// <summary>
    /// Color constants stored as unsigned 32-bit values, the same width as a Win32 COLORREF.
    /// </summary>
    public const uint cXPFrameOuter = (uint)8029834;
    public const uint cXPBtnFrameColor = (uint)13003057;
    public const uint cXPSelectedColor = (uint)15717318;
  }

}
