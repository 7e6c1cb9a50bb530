/*
 * Exposes Win32 functions from KERNEL32, GDI32 and USER32 to the VCL code as static P/Invoke
 * methods, with handles passed as IntPtr and tagged with the THandle attribute. It also holds a
 * few managed helpers: color channel extraction from a packed RGB value, widening a TSmallPoint
 * into a TPoint, and CreateWindow, which forwards to CreateWindowEx. The static constructor first
 * forces the class constructors of the System and Types units to run, then calls the empty
 * Initialize. The nested TypeAliases class declares one private field per alias name, with the
 * field's type giving the type that name stands for.
 */
namespace Elrevia.Vcl.Units
{
  using System.Runtime.CompilerServices;

  using Elrevia.Delphi;

  using System.Runtime.InteropServices;
  using System.Security;
  
  /// <summary>
  /// Every import sets SetLastError, so after a failed call Marshal.GetLastWin32Error returns the
  /// Win32 error code, but only if it is read before any other P/Invoke call overwrites it.
  /// SuppressUnmanagedCodeSecurity removes the unmanaged-code permission stack walk on each call
  /// under .NET Framework code access security.
  /// </summary>
  internal sealed class Windows
  {
  
    /// <summary>
    /// CharSet.Auto with the default ExactSpelling=false makes the runtime bind DeleteFileW on
    /// Unicode Windows and marshal the path as UTF-16. A non-zero result means the file was
    /// deleted.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="DeleteFile", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DeleteFile (string lpFileName ) ;

    /// <summary>
    /// Converts the packed FAT date and time words into a FILETIME without any time-zone
    /// conversion. A FAT stamp is usually local time, so the result is normally passed through
    /// LocalFileTimeToFileTime to get UTC.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="DosDateTimeToFileTime", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DosDateTimeToFileTime (ushort wFatDate, ushort wFatTime, 
                                        out Elrevia.Vcl._FILETIME lpFileTime ) ;

    /// <summary>
    /// The [In] ref passes the caller's FILETIME by address as input only, and lpSystemTime is
    /// filled on return. Zero means the FILETIME was out of range.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="FileTimeToSystemTime", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool FileTimeToSystemTime ([In] ref Elrevia.Vcl._FILETIME lpFileTime, 
                                           out Elrevia.Vcl._SYSTEMTIME lpSystemTime ) ;

    /// <summary>
    /// Decrements the module's load count. Each successful LoadLibrary needs exactly one matching
    /// FreeLibrary, and function pointers from GetProcAddress become invalid once the count reaches
    /// zero.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="FreeLibrary", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool FreeLibrary ([Elrevia.Vcl.THandle] System.IntPtr hLibModule ) ;

    /// <summary>
    /// Unlike LoadLibrary, this does not add a reference, so the returned handle must not be passed
    /// to FreeLibrary. A null name returns the handle of the process executable.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GetModuleHandle", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetModuleHandle (string lpModuleName ) ;

    /// <summary>
    /// Ansi is required here because KERNEL32 exports GetProcAddress only with an ANSI procedure
    /// name. IntPtr.Zero means the export was not found.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GetProcAddress", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern System.IntPtr GetProcAddress ([Elrevia.Vcl.THandle] System.IntPtr  hModule, 
                                          string lpProcName ) ;

    /// <summary>
    /// Returns a memory handle, not a pointer. For movable blocks the address is obtained through
    /// GlobalLock.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GlobalAlloc", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GlobalAlloc (uint uFlags, uint dwBytes ) ;

    /// <summary>
    /// Each successful GlobalLock must be balanced by GlobalUnlock on the same handle. The returned
    /// address is valid only while the block is locked.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GlobalLock", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern System.IntPtr GlobalLock ([Elrevia.Vcl.THandle] System.IntPtr hMem ) ;

    /// <summary>
    /// The size reported can be larger than the dwBytes requested from GlobalAlloc, so copies
    /// should be bounded by the real data length.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GlobalSize", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint GlobalSize ([Elrevia.Vcl.THandle] System.IntPtr hMem ) ;

    /// <summary>
    /// A zero result also occurs on success when the lock count drops to zero. Only a zero result
    /// together with a non-zero GetLastWin32Error indicates failure.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="GlobalUnlock", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GlobalUnlock ([Elrevia.Vcl.THandle] System.IntPtr hMem ) ;

    /// <summary>
    /// Bound to LoadLibraryW under CharSet.Auto. IntPtr.Zero means the module could not be loaded,
    /// and each success must later be paired with FreeLibrary.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="LoadLibrary", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr LoadLibrary (string lpLibFileName ) ;

    /// <summary>
    /// Converts a local FILETIME to UTC using the current time-zone bias, not the bias in effect at
    /// the stamped date.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="LocalFileTimeToFileTime", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool LocalFileTimeToFileTime ([In] ref Elrevia.Vcl._FILETIME lpLocalFileTime, out Elrevia.Vcl._FILETIME lpFileTime ) ;

    /// <summary>
    /// Computes nNumber*nNumerator/nDenominator with a 64-bit intermediate, rounded to the nearest
    /// integer. It returns -1 on overflow or a zero denominator. For example, MulDiv(10, 96, 72)
    /// gives 960/72 = 13.33, which rounds to 13.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint="MulDiv", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int MulDiv (int nNumber, int nNumerator, int nDenominator ) ;

    /// <summary>
    /// The DC given should be the screen or window DC. A fresh memory DC from CreateCompatibleDC
    /// holds a 1x1 monochrome bitmap, so a bitmap made compatible with it is monochrome.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="CreateCompatibleBitmap", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr CreateCompatibleBitmap ([Elrevia.Vcl.THandle] System.IntPtr DC, int Width, int Height ) ;

    /// <summary>
    /// A memory DC made here is freed with DeleteDC, not ReleaseDC, after its original bitmap has
    /// been selected back in.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="CreateCompatibleDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr CreateCompatibleDC ([Elrevia.Vcl.THandle] System.IntPtr DC ) ;

    /// <summary>
    /// Only for DCs from CreateCompatibleDC. DCs from GetDC or GetWindowDC go through ReleaseDC
    /// instead.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="DeleteDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DeleteDC ([Elrevia.Vcl.THandle] System.IntPtr DC ) ;

    /// <summary>
    /// Fails if the object is still selected into a DC, so SelectObject must restore the previous
    /// object first. Stock objects need no deletion.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="DeleteObject", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DeleteObject ([Elrevia.Vcl.THandle] System.IntPtr p1 ) ;

    /// <summary>
    /// Removes the rectangle from the DC's clip region and returns the resulting region type, where
    /// zero signals an error.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="ExcludeClipRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int ExcludeClipRect ([Elrevia.Vcl.THandle] System.IntPtr DC, 
                                 int LeftRect, int TopRect, int RightRect, int BottomRect ) ;

    /// <summary>
    /// Typically paired with MulDiv to turn point sizes into pixels. For example, 10 points at 96
    /// logical pixels per inch is MulDiv(10, 96, 72) = 13.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="GetDeviceCaps", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int GetDeviceCaps ([Elrevia.Vcl.THandle] System.IntPtr DC, int Index ) ;

    /// <summary>
    /// Stock objects are owned by the system and need no DeleteObject. An unknown index returns
    /// IntPtr.Zero.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="GetStockObject", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetStockObject (int Index ) ;

    /// <summary>
    /// Reports metrics of the font currently selected into the DC. Under CharSet.Auto this binds
    /// GetTextMetricsW, so the tagTEXTMETRIC layout must match the wide form.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="GetTextMetrics", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetTextMetrics ([Elrevia.Vcl.THandle] System.IntPtr DC, 
                                      out Elrevia.Vcl.tagTEXTMETRIC TM ) ;

    /// <summary>
    /// SavedDC is either a value returned by SaveDC or a negative count relative to the latest
    /// save, where -1 restores the most recent state.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="RestoreDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool RestoreDC ([Elrevia.Vcl.THandle] System.IntPtr DC, int SavedDC ) ;

    /// <summary>
    /// Returns the saved-state number to give RestoreDC, or zero on failure.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="SaveDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int SaveDC ([Elrevia.Vcl.THandle] System.IntPtr DC ) ;

    /// <summary>
    /// Returns the object previously selected into the DC. It must be selected back before the new
    /// object is deleted or the DC is released.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="SelectObject", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SelectObject ([Elrevia.Vcl.THandle] System.IntPtr DC, 
                                        [Elrevia.Vcl.THandle] System.IntPtr p2 ) ;

    /// <summary>
    /// Bits is copied in as the pixel array, and BitsInfo points to the unmanaged BITMAPINFO that
    /// describes it. The result is the number of scan lines copied, with zero meaning failure.
    /// </summary>
    [DllImport("GDI32.dll", EntryPoint="StretchDIBits", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int StretchDIBits ([Elrevia.Vcl.THandle] System.IntPtr DC, int DestX, int DestY, 
                               int DestWidth, int DestHeight, int SrcX, int SrcY, 
                               int SrcWidth, int SrcHeight, [In] byte[] Bits, 
                               System.IntPtr BitsInfo, uint Usage, uint Rop ) ;

    /// <summary>
    /// nNumWindows only sizes the initial buffer. The batch grows as DeferWindowPos is called.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="BeginDeferWindowPos", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr BeginDeferWindowPos (int nNumWindows ) ;

    /// <summary>
    /// Valid only while handling WM_PAINT. The filled tagPAINTSTRUCT must be handed unchanged to
    /// EndPaint.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="BeginPaint", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr BeginPaint ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                     out Elrevia.Vcl.tagPAINTSTRUCT lpPaint ) ;

    /// <summary>
    /// Raises the window to the top of the Z order but does not change which window is active.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="BringWindowToTop", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool BringWindowToTop ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Rewrites lpPoint in place from client to screen coordinates.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ClientToScreen", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ClientToScreen ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                          ref Elrevia.Vcl.TPoint lpPoint ) ;

    /// <summary>
    /// Confines the cursor to lpRect, given in screen coordinates.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ClipCursor", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ClipCursor ([In] ref Elrevia.Vcl.TRect lpRect ) ;

    /// <summary>
    /// This overload exists so that IntPtr.Zero (NULL) can be passed, which lets the cursor move
    /// anywhere again.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ClipCursor", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ClipCursor (System.IntPtr lpRect ) ;

    /// <summary>
    /// Resolved to CreateWindowExW under CharSet.Auto. IntPtr.Zero means the window was not
    /// created, and the reason is in the last Win32 error.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="CreateWindowEx", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr CreateWindowEx (uint dwExStyle, string lpClassName, string lpWindowName, 
                           uint dwStyle, int X, int Y, int nWidth, int nHeight, 
                           [Elrevia.Vcl.THandle] System.IntPtr hWndParent, 
                           [Elrevia.Vcl.THandle] System.IntPtr hMenu, 
                           [Elrevia.Vcl.THandle] System.IntPtr hInstance, System.IntPtr lpParam ) ;

    /// <summary>
    /// The returned handle can differ from hWinPosInfo and must be used for the next DeferWindowPos
    /// or EndDeferWindowPos. If it is zero, the batch is abandoned and EndDeferWindowPos is not
    /// called.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="DeferWindowPos", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr DeferWindowPos ([Elrevia.Vcl.THandle] System.IntPtr hWinPosInfo, 
                                         [Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                         [Elrevia.Vcl.THandle] System.IntPtr hWndInsertAfter, 
                                         int x, int y, int cx, int cy, uint uFlags ) ;

    /// <summary>
    /// Frees an icon handle that this code owns. Shared icons loaded from resources are not
    /// destroyed.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="DestroyIcon", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DestroyIcon ([Elrevia.Vcl.THandle] System.IntPtr hIcon ) ;

    /// <summary>
    /// Succeeds only on the thread that created the window. Child windows are destroyed with it.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="DestroyWindow", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DestroyWindow ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// A non-zero hbrFlickerFreeDraw makes the system draw into an off-screen bitmap filled with
    /// that brush before copying to hdc.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="DrawIconEx", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool DrawIconEx ([Elrevia.Vcl.THandle] System.IntPtr hdc, 
                                        int xLeft, int yTop, [Elrevia.Vcl.THandle] System.IntPtr hIcon, 
                                        int cxWidth, int cyWidth, uint istepIfAniCur, 
                                        [Elrevia.Vcl.THandle] System.IntPtr hbrFlickerFreeDraw, 
                                        uint diFlags ) ;

    /// <summary>
    /// Applies all positions queued by DeferWindowPos in one update.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="EndDeferWindowPos", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool EndDeferWindowPos ([Elrevia.Vcl.THandle] System.IntPtr hWinPosInfo ) ;

    /// <summary>
    /// Must receive the same tagPAINTSTRUCT filled by BeginPaint. The [In] ref passes it by address
    /// as input only.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="EndPaint", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool EndPaint ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                     [In] ref Elrevia.Vcl.tagPAINTSTRUCT lpPaint ) ;

    /// <summary>
    /// The callback runs synchronously for every descendant, not just direct children, and
    /// returning false stops the walk. The delegate therefore only needs to stay reachable until
    /// this call returns.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="EnumChildWindows", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool EnumChildWindows ([Elrevia.Vcl.THandle] System.IntPtr hWndParent, 
                                         Elrevia.Vcl.TFNWndEnumProc lpEnumFunc, 
                                         [Elrevia.Vcl.THandle] System.IntPtr lParam ) ;

    /// <summary>
    /// Walks top-level windows only, calling the delegate synchronously until it returns false or
    /// the list ends.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="EnumWindows", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool EnumWindows (Elrevia.Vcl.TFNWndEnumProc lpEnumFunc, 
                                    [Elrevia.Vcl.THandle] System.IntPtr lParam ) ;

    /// <summary>
    /// Compares all four coordinates and returns non-zero only when every one matches.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="EqualRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool EqualRect ([In] ref Elrevia.Vcl.TRect lprc1, 
                                     [In] ref Elrevia.Vcl.TRect lprc2 ) ;

    /// <summary>
    /// Fills up to but not including the right and bottom edges. For example, a rect of 0,0,10,10
    /// paints 100 pixels.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="FillRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int FillRect ([Elrevia.Vcl.THandle] System.IntPtr hDC, [In] ref Elrevia.Vcl.TRect lprc, 
                          [Elrevia.Vcl.THandle] System.IntPtr hbr ) ;

    /// <summary>
    /// The high bit, tested by a negative result, means the key is down at the moment of the call,
    /// independent of the message queue.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetAsyncKeyState", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern short GetAsyncKeyState (int vKey ) ;

    /// <summary>
    /// Returns IntPtr.Zero when no window of the calling thread holds the mouse capture.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetCapture", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetCapture() ;

    /// <summary>
    /// Non-zero means the class name is already registered for hInstance, and lpWndClass then
    /// receives its settings.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetClassInfo", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetClassInfo ([Elrevia.Vcl.THandle] System.IntPtr hInstance, string lpClassName, 
                                    out Elrevia.Vcl.TWndClassInfo lpWndClass ) ;

    /// <summary>
    /// Client coordinates, so Left and Top are 0 and Right and Bottom hold the width and height.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetClientRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetClientRect ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                        out Elrevia.Vcl.TRect lpRect ) ;

    /// <summary>
    /// Writes the cursor position in screen coordinates.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetCursorPos", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetCursorPos (out Elrevia.Vcl.TPoint lpPoint ) ;

    /// <summary>
    /// Each DC obtained here must be given back through ReleaseDC with the same hWnd. IntPtr.Zero
    /// returns a DC for the whole screen.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetDC ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Reports focus only for windows attached to the calling thread's message queue, otherwise
    /// IntPtr.Zero.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetFocus", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetFocus() ;

    /// <summary>
    /// Reflects key state as of the message currently being processed, unlike GetAsyncKeyState. The
    /// high bit means down, and the low bit is the toggle state for keys such as Caps Lock.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetKeyState", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern short GetKeyState (int nVirtKey ) ;

    /// <summary>
    /// KeyState must hold 256 bytes, one per virtual-key code, and is filled by the [Out]
    /// marshalling.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetKeyboardState", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetKeyboardState ([Out] byte[] KeyState ) ;

    /// <summary>
    /// For a top-level owned window this returns the owner rather than IntPtr.Zero.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetParent", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetParent ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Returns zero for an index it does not recognize, so zero is not always a real metric.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetSystemMetrics", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int GetSystemMetrics (int nIndex ) ;

    /// <summary>
    /// The DC covers the whole window including its non-client area, and is returned through
    /// ReleaseDC.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetWindowDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetWindowDC ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Bound to GetWindowLongW under CharSet.Auto. The IntPtr result carries the stored value for
    /// the given index.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetWindowLong", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr GetWindowLong ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                        int nIndex ) ;

    /// <summary>
    /// Unlike GetClientRect, the rect is in screen coordinates and includes the non-client frame.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="GetWindowRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool GetWindowRect ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                       out Elrevia.Vcl.TRect lpRect ) ;

    /// <summary>
    /// lpRect is a raw pointer so that IntPtr.Zero can invalidate the whole client area. bErase
    /// asks for the background to be erased when painting.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="InvalidateRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool InvalidateRect ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                        System.IntPtr lpRect, Elrevia.Delphi.LongBool bErase ) ;

    /// <summary>
    /// Non-zero when the window is minimized.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsIconic", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsIconic ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Non-zero when Right &lt;= Left or Bottom &lt;= Top. For example, 5,0,5,10 counts as empty.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsRectEmpty", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsRectEmpty ([In] ref Elrevia.Vcl.TRect lprc ) ;

    /// <summary>
    /// Only says whether the handle names an existing window at that instant. The handle can be
    /// destroyed and reused right after.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsWindow", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsWindow ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Non-zero when the window's class was registered through the wide API.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsWindowUnicode", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsWindowUnicode ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Checks the visible style of the window and all its parents. A window covered by others still
    /// counts as visible.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsWindowVisible", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsWindowVisible ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Non-zero when the window is maximized.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="IsZoomed", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool IsZoomed ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// hWnd and uIDEvent must be the pair given to SetTimer.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="KillTimer", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool KillTimer ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                     [Elrevia.Vcl.THandle] System.IntPtr uIDEvent ) ;

    /// <summary>
    /// lpCursorId is passed as an integer resource id in place of a name. With hInstance zero it
    /// selects a predefined system cursor.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="LoadCursor", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr LoadCursor ([Elrevia.Vcl.THandle] System.IntPtr hInstance, int lpCursorId ) ;

    /// <summary>
    /// Under CharSet.Auto this binds LoadImageW. X and Y of zero with default flags use the image's
    /// own size.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="LoadImage", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr LoadImage ([Elrevia.Vcl.THandle] System.IntPtr hInst, string ImageName, 
                          uint ImageType, int X, int Y, uint  Flags ) ;

    /// <summary>
    /// This overload treats the TRect as two points, so cPoints should be 2. The low and high words
    /// of the result are the horizontal and vertical offsets applied.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="MapWindowPoints", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int MapWindowPoints ([Elrevia.Vcl.THandle] System.IntPtr hWndFrom, 
                                 [Elrevia.Vcl.THandle] System.IntPtr hWndTo, 
                                 ref Elrevia.Vcl.TRect lpPoints, uint cPoints ) ;

    /// <summary>
    /// Single-point overload, called with cPoints = 1.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="MapWindowPoints", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int MapWindowPoints ([Elrevia.Vcl.THandle] System.IntPtr hWndFrom, 
                                 [Elrevia.Vcl.THandle] System.IntPtr hWndTo, 
                                 ref Elrevia.Vcl.TPoint lpPoints, uint cPoints ) ;

    /// <summary>
    /// Shifts all four edges in place. For example, 0,0,10,10 offset by 5,3 becomes 5,3,15,13.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="OffsetRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool OffsetRect (ref Elrevia.Vcl.TRect lprc, int dx, 
                                     int dy ) ;

    /// <summary>
    /// wRemoveMsg chooses whether the message is taken off the queue. Zero for both filters accepts
    /// every message, and a zero result means none was waiting.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="PeekMessage", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PeekMessage (out Elrevia.Vcl.tagMSG lpMsg, 
                                       [Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                       uint wMsgFilterMin, uint wMsgFilterMax, 
                                       uint wRemoveMsg ) ;

    /// <summary>
    /// Queues the message and returns at once. Any pointer passed in wParam or lParam must stay
    /// valid until the target handles it.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="PostMessage", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PostMessage ([Elrevia.Vcl.THandle] System.IntPtr hWnd, uint Msg, 
                                       [Elrevia.Vcl.THandle] System.IntPtr wParam, 
                                       [Elrevia.Vcl.THandle] System.IntPtr lParam ) ;

    /// <summary>
    /// Posts WM_QUIT with nExitCode to the calling thread's queue, ending its message loop.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="PostQuitMessage", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern void PostQuitMessage (int nExitCode ) ;

    /// <summary>
    /// The point is passed by value. Right and Bottom are exclusive, so 10,10 is outside 0,0,10,10.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="PtInRect", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool PtInRect ([In] ref Elrevia.Vcl.TRect lprc, 
                                         Elrevia.Vcl.TPoint pt ) ;

    /// <summary>
    /// Returns the class atom, or zero on failure such as a name already registered for the same
    /// instance.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="RegisterClass", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern ushort RegisterClass ([In] ref Elrevia.Vcl.tagWNDCLASS lpWndClass ) ;

    /// <summary>
    /// The same name returns the same format id in every process for the session.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="RegisterClipboardFormat", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint RegisterClipboardFormat (string lpszFormat ) ;

    /// <summary>
    /// Equal strings yield the same message id system-wide, in the range reserved for registered
    /// messages.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="RegisterWindowMessage", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern uint RegisterWindowMessage (string lpString ) ;

    /// <summary>
    /// Releases the mouse capture held by a window of the calling thread.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ReleaseCapture", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ReleaseCapture() ;

    /// <summary>
    /// Returns 1 when the DC was released, and 0 otherwise.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ReleaseDC", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern int ReleaseDC ([Elrevia.Vcl.THandle] System.IntPtr hWnd, [Elrevia.Vcl.THandle] System.IntPtr hDC ) ;

    /// <summary>
    /// Returns the handle stored under the atom and removes it. Properties should be removed before
    /// the window is destroyed.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="RemoveProp", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr RemoveProp ([Elrevia.Vcl.THandle] System.IntPtr hWnd, ushort aAtom ) ;

    /// <summary>
    /// Rewrites lpPoint in place from screen to client coordinates.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ScreenToClient", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ScreenToClient ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                          ref Elrevia.Vcl.TPoint lpPoint ) ;

    /// <summary>
    /// Blocks until the target window procedure returns, and yields its LRESULT as an IntPtr.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SendMessage", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SendMessage ([Elrevia.Vcl.THandle] System.IntPtr hWnd, uint Msg, 
                                   [Elrevia.Vcl.THandle] System.IntPtr wParam, 
                                   [Elrevia.Vcl.THandle] System.IntPtr lParam ) ;

    /// <summary>
    /// Returns the window that held capture before, or IntPtr.Zero.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetCapture", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetCapture ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Returns the previous cursor. IntPtr.Zero hides the cursor.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetCursor", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetCursor ([Elrevia.Vcl.THandle] System.IntPtr hCursor ) ;

    /// <summary>
    /// The target must be attached to the calling thread's queue. Returns the window that had focus
    /// before.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetFocus", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetFocus ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;

    /// <summary>
    /// Returns the previous parent, or IntPtr.Zero on failure.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetParent", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetParent ([Elrevia.Vcl.THandle] System.IntPtr hWndChild, 
                                    [Elrevia.Vcl.THandle] System.IntPtr hWndNewParent ) ;

    /// <summary>
    /// The atom is passed where a string is expected, which the API accepts as an integer atom.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetProp", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool SetProp ([Elrevia.Vcl.THandle] System.IntPtr hWnd, ushort aAtom, 
                                   [Elrevia.Vcl.THandle] System.IntPtr hData ) ;

    /// <summary>
    /// The delegate is marshalled to a function pointer that the system calls later. The caller
    /// must keep it reachable until KillTimer, or the garbage collector can free it.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetTimer", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetTimer ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                    [Elrevia.Vcl.THandle] System.IntPtr nIDEvent, uint uElapse, 
                                    Elrevia.Vcl.TFNTimerProc lpTimerFunc ) ;

    /// <summary>
    /// Returns the previous value at nIndex. A zero result is ambiguous unless the last error is
    /// checked.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetWindowLong", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    [return: Elrevia.Vcl.THandle]
    internal static extern System.IntPtr SetWindowLong ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                        int nIndex, [Elrevia.Vcl.THandle] System.IntPtr dwNewLong ) ;

    /// <summary>
    /// Installs a managed window procedure. The delegate must stay reachable while the window
    /// exists, and the returned previous procedure is where unhandled messages must be forwarded.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetWindowLong", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern System.IntPtr SetWindowLong ([Elrevia.Vcl.THandle] System.IntPtr hWnd, int nIndex, 
                                    Elrevia.Vcl.TFNWndProc dwNewLong ) ;

    /// <summary>
    /// uFlags decide which of position, size and Z order actually change. Ignored arguments may be
    /// zero.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="SetWindowPos", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool SetWindowPos ([Elrevia.Vcl.THandle] System.IntPtr hWnd, 
                                        [Elrevia.Vcl.THandle] System.IntPtr hWndInsertAfter, int X, 
                                        int Y, int cx, int cy, uint uFlags ) ;

    /// <summary>
    /// Returns the window's previous visibility, not whether the call succeeded.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="ShowWindow", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool ShowWindow ([Elrevia.Vcl.THandle] System.IntPtr hWnd, int nCmdShow ) ;

    /// <summary>
    /// Removes a hook installed earlier, identified by the handle its installer returned.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="UnhookWindowsHookEx", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool UnhookWindowsHookEx ([Elrevia.Vcl.THandle] System.IntPtr hhk ) ;

    /// <summary>
    /// Fails while any window of the class still exists.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="UnregisterClass", SetLastError=true, CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool UnregisterClass (string lpClassName, 
                                          [Elrevia.Vcl.THandle] System.IntPtr hInstance ) ;

    /// <summary>
    /// Sends WM_PAINT directly, bypassing the queue, only when the update region is non-empty.
    /// </summary>
    [DllImport("USER32.dll", EntryPoint="UpdateWindow", SetLastError=true, CharSet=CharSet.Ansi)]
    [SuppressUnmanagedCodeSecurity()]
    internal static extern Elrevia.Delphi.LongBool UpdateWindow ([Elrevia.Vcl.THandle] System.IntPtr hWnd ) ;
    /// <summary>
    /// Forces the static constructors of the units this code depends on to run before Initialize.
    /// </summary>
    static Windows() 
{
        // Runs the class constructors in this order: this unit, System, then Types, so those are
        // set up before Initialize.
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
        Initialize();
    }
    /// <summary>
    /// Takes the lowest byte of the packed value. For example, 0x00336699 gives R = 0x99.
    /// </summary>
    internal static System.Byte GetRValue(uint rgb)
    {
      System.Byte result;
      result = (System.Byte)(rgb);
      return result;
    }
    
    
    /// <summary>
    /// Shifts right 8 bits and truncates to a byte. For example, 0x00336699 gives G = 0x66.
    /// </summary>
    internal static System.Byte GetGValue(uint rgb)
    {
      System.Byte result;
      result = (System.Byte)(rgb >> 8);
      return result;
    }
    
    
    /// <summary>
    /// Shifts right 16 bits and truncates to a byte. For example, 0x00336699 gives B = 0x33.
    /// </summary>
    internal static System.Byte GetBValue(uint rgb)
    {
      System.Byte result;
      result = (System.Byte)(rgb >> 16);
      return result;
    }
    
    
    /// <summary>
    /// Copies X and Y field by field into a new TPoint, widening them if the TSmallPoint fields are
    /// narrower.
    /// </summary>
    internal static Elrevia.Vcl.TPoint SmallPointToPoint([In] Elrevia.Vcl.TSmallPoint P)
    {
      Elrevia.Vcl.TPoint result;
      result.X = P.X;
      result.Y = P.Y;
      return result;
    }
    
    
    
    /// <summary>
    /// Same signature as CreateWindowEx minus dwExStyle, which is fixed at zero so the window gets
    /// no extended styles.
    /// </summary>
    [return: Elrevia.Vcl.THandle]
    internal static System.IntPtr CreateWindow(string lpClassName, string lpWindowName, uint dwStyle, 
                                 int X, int Y, int nWidth, int nHeight, 
                                 [Elrevia.Vcl.THandle]System.IntPtr hWndParent, 
                                 [Elrevia.Vcl.THandle]System.IntPtr hMenu, 
                                 [Elrevia.Vcl.THandle]System.IntPtr hInstance, System.IntPtr lpParam)
    {
      {
        System.IntPtr result;
        result = Windows.CreateWindowEx((uint)(0), lpClassName, lpWindowName, dwStyle, X, Y, 
                    nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        return result;
      }
    }
    
    
    /// <summary>
    /// Has no statements. The static constructor calls it once, after its dependencies are
    /// initialized.
    /// </summary>
    internal static void Initialize()
    {
     }
    
     /// <summary>
     /// Each private field's name is an alias, and its declared type is the type that alias maps
     /// to.
     /// </summary>
     private sealed class TypeAliases
     {
      private Elrevia.Delphi.LongBool BOOL;
      
      /// <summary>
      /// LPCWSTR is held as a raw IntPtr, not a string.
      /// </summary>
      private System.IntPtr LPCWSTR;
      
      private System.IntPtr PSID;
      
      private System.IntPtr PSECURITY_DESCRIPTOR;
      
      /// <summary>
      /// FARPROC, TFarProc and PROC_22 all map to IntPtr.
      /// </summary>
      private System.IntPtr FARPROC;
      
      private System.IntPtr TFarProc;
      
      private System.IntPtr PROC_22;
      
      private Elrevia.Vcl.TPoint TPoint;
      
      private Elrevia.Vcl.TRect TRect;
      
      private Elrevia.Vcl.TSmallPoint TSmallPoint;
      
      /// <summary>
      /// tagPoint, _POINTL and TPointL all share the TPoint layout.
      /// </summary>
      private Elrevia.Vcl.TPoint tagPoint;
      
      private Elrevia.Vcl.TPoint _POINTL;
      
      private Elrevia.Vcl.TPoint TPointL;
      
      /// <summary>
      /// TFileTime and FILETIME both map to _FILETIME, the type used by the time conversion
      /// imports.
      /// </summary>
      private Elrevia.Vcl._FILETIME TFileTime;
      
      private Elrevia.Vcl._FILETIME FILETIME;
      
      private Elrevia.Vcl._SYSTEMTIME TSystemTime;
      
      private Elrevia.Vcl._SYSTEMTIME SYSTEMTIME;
      
      /// <summary>
      /// The resource enumeration callback types are held as plain IntPtr.
      /// </summary>
      private System.IntPtr ENUMRESTYPEPROC;
      
      private System.IntPtr ENUMRESNAMEPROC;
      
      private System.IntPtr ENUMRESLANGPROC;
      
      private System.IntPtr TWinTrustSubject;
      
      /// <summary>
      /// The bitmap header and info aliases map to the structures behind StretchDIBits' BitsInfo
      /// pointer.
      /// </summary>
      private Elrevia.Vcl.tagBITMAPINFOHEADER TBitmapInfoHeader;
      
      private Elrevia.Vcl.tagBITMAPINFOHEADER BITMAPINFOHEADER;
      
      private Elrevia.Vcl.tagBITMAPINFO TBitmapInfo;
      
      private Elrevia.Vcl.tagBITMAPINFO BITMAPINFO;
      
      private Elrevia.Vcl.tagTEXTMETRIC TTextMetric;
      
      private Elrevia.Vcl.tagTEXTMETRIC TEXTMETRIC;
      
      private Elrevia.Vcl.tagWNDCLASS TWndClass;
      
      private Elrevia.Vcl.tagWNDCLASS WNDCLASS;
      
      /// <summary>
      /// TMsg and MSG both map to tagMSG, the type PeekMessage fills.
      /// </summary>
      private Elrevia.Vcl.tagMSG TMsg;
      
      private Elrevia.Vcl.tagMSG MSG;
      
      private Elrevia.Vcl.tagWINDOWPOS TWindowPos;
      
      private Elrevia.Vcl.tagWINDOWPOS WINDOWPOS;
      
      /// <summary>
      /// TPaintStruct and PAINTSTRUCT map to tagPAINTSTRUCT, which BeginPaint fills and EndPaint
      /// reads.
      /// </summary>
      private Elrevia.Vcl.tagPAINTSTRUCT TPaintStruct;
      
      private Elrevia.Vcl.tagPAINTSTRUCT PAINTSTRUCT;
      
      /// <summary>
      /// HDEVNOTIFY is held as an IntPtr.
      /// </summary>
      private System.IntPtr HDEVNOTIFY;
     }
   }
}
