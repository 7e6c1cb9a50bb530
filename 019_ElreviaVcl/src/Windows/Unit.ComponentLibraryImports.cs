/*
 * Declares the Win32 structures, named constants and P/Invoke entry points through which the
 * component library reaches user32, gdi32, kernel32, advapi32 and msimg32. Every import is a
 * static extern on the partial Unit class, so callers invoke them directly and the runtime
 * marshals each argument per call. Because SetLastError is set on each import, a caller can read
 * the failure code through Marshal.GetLastWin32Error right after a failed call, before any other
 * native call overwrites it. Paired resources follow acquire, use, release order: GetDC goes with
 * ReleaseDC, SelectObject results are swapped back before DeleteObject, and clipboard work sits
 * between OpenClipboard and CloseClipboard.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// Mirrors the Win32 SIZE structure: two signed 32-bit extents in sequential layout, eight
    /// bytes in all, so it can be embedded in tagENHMETAHEADER at the offsets the native header
    /// expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagSIZE
    {
        /// <summary>
        /// Horizontal extent. Its unit depends on the field that embeds it (pixels, millimetres or
        /// micrometres in the metafile header).
        /// </summary>
        public int cx;
        /// <summary>
        /// Vertical extent, placed directly after cx so the pair matches the native field order.
        /// </summary>
        public int cy;
    }

    /// <summary>
    /// Receives the header of an enhanced metafile from GetEnhMetaFileHeader. Sequential layout and
    /// field order must match the native ENHMETAHEADER exactly, so rclBounds and rclFrame each have
    /// to occupy four 32-bit ints; reordering or resizing any field shifts every later offset and
    /// the native call fills the wrong members.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagENHMETAHEADER
    {
        /// <summary>
        /// Record type of the header record; the native call fills it, callers do not set it.
        /// </summary>
        public uint iType;
        /// <summary>
        /// Size in bytes of the header as stored in the metafile, which can differ from the size of
        /// this struct; compare rather than assume they are equal.
        /// </summary>
        public uint nSize;
        /// <summary>
        /// Inclusive bounds of the picture in device units, as reported by the metafile.
        /// </summary>
        public TRect rclBounds;
        /// <summary>
        /// Inclusive picture frame in hundredths of a millimetre; dividing its width by 100 gives
        /// millimetres, e.g. 2540 becomes 25.4 mm, one inch.
        /// </summary>
        public TRect rclFrame;
        /// <summary>
        /// Holds the enhanced-metafile signature value; a header whose signature does not match did
        /// not come from an enhanced metafile.
        /// </summary>
        public uint dSignature;
        public uint nVersion;
        /// <summary>
        /// Total size of the metafile in bytes, usable to size the buffer for the byte[] overload
        /// of GetEnhMetaFileBits.
        /// </summary>
        public uint nBytes;
        /// <summary>
        /// Number of records in the metafile, the header record included.
        /// </summary>
        public uint nRecords;
        /// <summary>
        /// Number of entries in the metafile's handle table; sReserved after it stays zero.
        /// </summary>
        public ushort nHandles;
        public ushort sReserved;
        /// <summary>
        /// Length in characters of the description string, zero when the metafile carries none;
        /// offDescription gives its byte offset from the start of the metafile.
        /// </summary>
        public uint nDescription;
        public uint offDescription;
        /// <summary>
        /// Number of palette entries; zero means GetEnhMetaFilePaletteEntries has nothing to
        /// return.
        /// </summary>
        public uint nPalEntries;
        /// <summary>
        /// Reference device resolution in pixels, read with szlMillimeters to get pixel density:
        /// 1920 pixels over 508 mm is about 3.78 pixels per mm, times 25.4 gives roughly 96 dots
        /// per inch.
        /// </summary>
        public tagSIZE szlDevice;
        public tagSIZE szlMillimeters;
        /// <summary>
        /// Size and offset of a pixel format descriptor; both are zero when the metafile has none.
        /// </summary>
        public uint cbPixelFormat;
        public uint offPixelFormat;
        /// <summary>
        /// Nonzero when the metafile holds OpenGL records.
        /// </summary>
        public uint bOpenGL;
        /// <summary>
        /// Reference device size in micrometres, a finer form of szlMillimeters; 508 mm appears
        /// here as 508000.
        /// </summary>
        public tagSIZE szlMicrometers;
    }

    // The Windows unit's main list of constants and import declarations: those the component
    // library (016) calls, written from the Win32 headers. Kernel and global-memory handles are
    // ints, window, device-context, menu and GDI-object handles uints, as in the imports beside it.
    public partial class Unit
    {
        /// <summary>
        /// Window, class, drawing and message flags are single bits or small indexes; flags of one
        /// family are combined with bitwise OR, so CS_HREDRAW | CS_VREDRAW gives 0x0003 and
        /// repaints a window on any resize.
        /// </summary>
        public const int AW_SLIDE = 0x00040000;
        /// <summary>
        /// Edge and border flags for DrawEdge: BF_RECT is the OR of the four side bits (0x000F), so
        /// a raised outer edge on all sides is drawn with BDR_RAISEDOUTER and BF_RECT together.
        /// </summary>
        public const int BDR_RAISEDOUTER = 0x0001;
        public const int BF_RECT = 0x000F;
        /// <summary>
        /// Stock object indexes for GetStockObject; the handles it returns for BLACK_PEN,
        /// NULL_BRUSH, SYSTEM_FONT or DEFAULT_PALETTE belong to the system and must not be passed
        /// to DeleteObject.
        /// </summary>
        public const int BLACK_PEN = 7;
        public const int CBS_AUTOHSCROLL = 0x0040;
        public const int CS_DBLCLKS = 0x0008;
        public const int CS_DROPSHADOW = 0x00020000;
        public const int CS_HREDRAW = 0x0002;
        public const int CS_SAVEBITS = 0x0800;
        public const int CS_VREDRAW = 0x0001;
        /// <summary>
        /// Character set value placed in a LOGFONT before CreateFontIndirect, letting font mapping
        /// pick a charset from the face name and locale.
        /// </summary>
        public const int DEFAULT_CHARSET = 1;
        public const int DEFAULT_PALETTE = 15;
        /// <summary>
        /// Usage value for GetDIBits meaning the colour table holds literal RGB values rather than
        /// palette indexes.
        /// </summary>
        public const int DIB_RGB_COLORS = 0;
        public const int DLGC_WANTARROWS = 0x0001;
        /// <summary>
        /// DrawText flags. With DT_CALCRECT, DrawText only measures: it keeps the rectangle's width
        /// when DT_WORDBREAK is also set and grows its bottom to fit the text, drawing nothing, so
        /// the same flags must be used again for the real draw.
        /// </summary>
        public const int DT_CALCRECT = 0x0400;
        public const int DT_EXPANDTABS = 0x0040;
        /// <summary>
        /// Prefix flags: DT_NOPREFIX prints an ampersand literally, while DT_HIDEPREFIX still
        /// interprets it but hides the underline; DT_SINGLELINE | DT_NOPREFIX is 0x0820.
        /// </summary>
        public const int DT_HIDEPREFIX = 0x00100000;
        public const int DT_NOCLIP = 0x0100;
        public const int DT_NOPREFIX = 0x0800;
        public const int DT_RIGHT = 0x0002;
        public const int DT_RTLREADING = 0x00020000;
        public const int DT_SINGLELINE = 0x0020;
        public const int DT_WORDBREAK = 0x0010;
        /// <summary>
        /// COM result codes are signed 32-bit; 0x80004001 exceeds int.MaxValue, so the unchecked
        /// cast keeps the bit pattern and stores -2147467263. S_OK below is zero, and any negative
        /// HRESULT signals failure.
        /// </summary>
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        /// <summary>
        /// Flag telling FormatMessage to look the message number up in the system message table,
        /// typically a value from Marshal.GetLastWin32Error after one of these imports fails.
        /// </summary>
        public const int FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;
        /// <summary>
        /// GetWindowLong and SetWindowLong indexes are negative offsets into the window's built-in
        /// data; GWL_WNDPROC swaps the window procedure, GWL_STYLE reads or writes the WS_ bits,
        /// GWL_HWNDPARENT reads the owner.
        /// </summary>
        public const int GWL_HWNDPARENT = -8;
        public const int GWL_STYLE = -16;
        public const int GWL_WNDPROC = -4;
        /// <summary>
        /// GetWindow commands: GW_CHILD returns the first child, after which repeated GW_HWNDNEXT
        /// calls walk the siblings until zero comes back.
        /// </summary>
        public const int GW_CHILD = 5;
        public const int GW_HWNDNEXT = 2;
        /// <summary>
        /// The predefined registry root is a reserved handle value above int.MaxValue; the
        /// unchecked cast keeps its bits as the int -2147483647.
        /// </summary>
        public const int HKEY_CURRENT_USER = unchecked((int)0x80000001);
        /// <summary>
        /// As uint, 0xFFFFFFFF is the bit pattern of -1, the insert-after value that puts a window
        /// in the topmost band when passed to SetWindowPos or DeferWindowPos.
        /// </summary>
        public const uint HWND_TOPMOST = 0xFFFFFFFF;
        /// <summary>
        /// Resource identifier for the default application icon; passed to LoadIcon's int overload
        /// with a zero instance handle so the system icon is loaded.
        /// </summary>
        public const int IDI_APPLICATION = 32512;
        /// <summary>
        /// Language ID parts for FormatMessage. Combined as (sub &lt;&lt; 10) | primary,
        /// LANG_NEUTRAL with SUBLANG_ENGLISH_US gives (0x01 &lt;&lt; 10) | 0x00 = 0x0400.
        /// </summary>
        public const int LANG_NEUTRAL = 0x00;
        /// <summary>
        /// GetDeviceCaps index for vertical logical pixels per inch, commonly fed to MulDiv to turn
        /// points into pixels: MulDiv(8, 96, 72) gives 11 after rounding 10.67.
        /// </summary>
        public const int LOGPIXELSY = 90;
        /// <summary>
        /// Menu addressing flags: MF_BYCOMMAND treats the item argument as a command ID,
        /// MF_BYPOSITION as a zero-based index; mixing them up picks a different item without any
        /// error.
        /// </summary>
        public const int MF_BYCOMMAND = 0x0000;
        public const int MF_BYPOSITION = 0x0400;
        public const int NULL_BRUSH = 5;
        /// <summary>
        /// Owner-draw state bits from the itemState of a draw-item message; test each with a
        /// bitwise AND, since several can be set together (a hot, selected default item has
        /// 0x0061).
        /// </summary>
        public const int ODS_DEFAULT = 0x0020;
        public const int ODS_HOTLIGHT = 0x0040;
        public const int ODS_NOACCEL = 0x0100;
        public const int ODS_SELECTED = 0x0001;
        /// <summary>
        /// PeekMessage flag that takes the message off the queue; without it the message stays and
        /// the next GetMessage returns it again.
        /// </summary>
        public const int PM_REMOVE = 0x0001;
        /// <summary>
        /// RedrawWindow flags; RDW_INVALIDATE | RDW_ERASE is 0x0005, marking the area for repaint
        /// and having the background erased first.
        /// </summary>
        public const int RDW_ERASE = 0x0004;
        public const int RDW_INVALIDATE = 0x0001;
        /// <summary>
        /// Scroll bar selector for the vertical bar of a window, used by the GetScroll*, SetScroll*
        /// and ShowScrollBar imports.
        /// </summary>
        public const int SB_VERT = 1;
        /// <summary>
        /// System command for keyboard menu access. Its low four bits are used by the system, so a
        /// received command is compared after masking with 0xFFF0.
        /// </summary>
        public const int SC_KEYMENU = 0xF100;
        /// <summary>
        /// GetDeviceCaps index for the number of entries in the device's system palette; meaningful
        /// only on palette-based displays.
        /// </summary>
        public const int SIZEPALETTE = 104;
        /// <summary>
        /// System metric indexes for the border, scroll bar and menu sizes and the mouse and wheel
        /// checks; they are index values, not sizes.
        /// </summary>
        public const int SM_CXBORDER = 5;
        public const int SM_CXHSCROLL = 21;
        public const int SM_CYBORDER = 6;
        public const int SM_CYMENU = 15;
        public const int SM_MOUSEPRESENT = 19;
        public const int SM_MOUSEWHEELPRESENT = 75;
        /// <summary>
        /// SystemParametersInfo actions. The tooltip animation and fade queries return a boolean
        /// and match the ref LongBool overload, while the wheel lines query returns a count and
        /// matches the ref int overload.
        /// </summary>
        public const uint SPI_GETTOOLTIPANIMATION = 0x1016;
        public const uint SPI_GETTOOLTIPFADE = 0x1018;
        public const uint SPI_GETWHEELSCROLLLINES = 0x0068;
        public const int SUBLANG_ENGLISH_US = 0x01;
        /// <summary>
        /// Show commands for ShowWindow. SW_SHOWNA and SW_SHOWNOACTIVATE show the window without
        /// taking activation, which keeps focus in the current window when a popup appears.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOW = 5;
        public const int SW_SHOWNA = 8;
        /// <summary>
        /// SetWindowPos flags. After changing GWL_STYLE, passing SWP_NOMOVE | SWP_NOSIZE |
        /// SWP_NOZORDER | SWP_NOACTIVATE | SWP_FRAMECHANGED (0x0037) makes the system recompute the
        /// frame without moving, resizing, reordering or activating the window.
        /// </summary>
        public const int SWP_FRAMECHANGED = 0x0020;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOZORDER = 0x0004;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SYSTEM_FONT = 13;
        public const int S_OK = 0;
        /// <summary>
        /// Platform IDs compared against dwPlatformId after GetVersionEx: 2 marks the NT line, 1
        /// the older 9x line.
        /// </summary>
        public const int VER_PLATFORM_WIN32_NT = 2;
        public const int VER_PLATFORM_WIN32_WINDOWS = 1;
        /// <summary>
        /// Clipboard format for ANSI text ending in a null byte; the handle given to
        /// SetClipboardData must be global memory holding that text.
        /// </summary>
        public const int CF_TEXT = 1;
        /// <summary>
        /// Virtual-key codes for GetKeyState, GetAsyncKeyState and key messages. VK_MENU is the Alt
        /// key; VK_PRIOR and VK_NEXT are Page Up and Page Down.
        /// </summary>
        public const int VK_CONTROL = 0x11;
        public const int VK_DELETE = 0x2E;
        public const int VK_F2 = 0x71;
        public const int VK_F10 = 0x79;
        public const int VK_SHIFT = 0x10;
        public const int VK_DOWN = 0x28;
        public const int VK_END = 0x23;
        public const int VK_ESCAPE = 0x1B;
        public const int VK_HOME = 0x24;
        public const int VK_INSERT = 0x2D;
        public const int VK_LEFT = 0x25;
        public const int VK_MENU = 0x12;
        public const int VK_NEXT = 0x22;
        public const int VK_PRIOR = 0x21;
        public const int VK_RETURN = 0x0D;
        public const int VK_RIGHT = 0x27;
        public const int VK_SPACE = 0x20;
        public const int VK_UP = 0x26;
        /// <summary>
        /// Message identifiers. WM_NCDESTROY is the last message a window receives, so per-window
        /// state is released there and not in WM_DESTROY.
        /// </summary>
        public const uint WM_CLOSE = 0x0010;
        public const uint WM_DESTROY = 0x0002;
        public const uint WM_INITDIALOG = 0x0110;
        public const uint WM_NCACTIVATE = 0x0086;
        public const uint WM_NCDESTROY = 0x0082;
        /// <summary>
        /// Notification message whose lParam points to a header naming the sender and the
        /// notification code.
        /// </summary>
        public const uint WM_NOTIFY = 0x004E;
        /// <summary>
        /// Window styles for GWL_STYLE or window creation. WS_POPUP is 0x80000000, which does not
        /// fit an int, so it is a uint and combining it with these int styles needs an explicit
        /// cast.
        /// </summary>
        public const int WS_BORDER = 0x00800000;
        public const int WS_CLIPCHILDREN = 0x02000000;
        /// <summary>
        /// Extended styles, which live at a separate index from the ordinary styles and must not be
        /// ORed into GWL_STYLE.
        /// </summary>
        public const int WS_EX_CLIENTEDGE = 0x00000200;
        public const int WS_EX_TOOLWINDOW = 0x00000080;
        public const uint WS_POPUP = 0x80000000;
        public const int WS_TABSTOP = 0x00010000;
        public const int WS_VISIBLE = 0x10000000;
        public const int WS_VSCROLL = 0x00200000;

        /// <summary>
        /// Makes the given keyboard layout active; returns the previously active layout, or zero on
        /// failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ActivateKeyboardLayout", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HKL]
        public static extern uint ActivateKeyboardLayout([HKL] uint hkl, uint Flags);

        /// <summary>
        /// Shows or hides a window with an animation lasting dwTime milliseconds; dwFlags takes AW_
        /// values such as AW_SLIDE combined with a direction.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool AnimateWindow([HWND] uint hWnd, uint dwTime, uint dwFlags);

        /// <summary>
        /// Arc, Chord and Pie share their coordinates: X1..Y2 bound the ellipse, and the points
        /// (X3, Y3) and (X4, Y4) set the start and end radials, traced counterclockwise by default.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Arc", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Arc([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

        /// <summary>
        /// Starts a batch move of nNumWindows windows. Each DeferWindowPos call may return a
        /// different handle, and only that returned handle may be used for the next call and for
        /// EndDeferWindowPos.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "BeginDeferWindowPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int BeginDeferWindowPos(int nNumWindows);

        /// <summary>
        /// Copies a Width by Height block from SrcDC to DestDC, combining pixels by the raster
        /// operation Rop; both DCs must be compatible for a direct copy.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool BitBlt([HDC] uint DestDC, int X, int Y, int Width, int Height, [HDC] uint SrcDC, int XSrc, int YSrc, uint Rop);

        [DllImport("user32.dll", EntryPoint = "BringWindowToTop", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool BringWindowToTop([HWND] uint hWnd);

        /// <summary>
        /// Forwards a message to the window procedure that was replaced through SetWindowLong with
        /// GWL_WNDPROC; lpPrevWndFunc is the value SetWindowLong returned.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int CallWindowProc(IntPtr lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Sets or clears a menu item's check mark; returns the item's previous check state, or
        /// 0xFFFFFFFF when the item does not exist.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CheckMenuItem", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint CheckMenuItem([HMENU] uint hMenu, uint uIDCheckItem, uint uCheck);

        /// <summary>
        /// Finds the child of hWndParent containing Point, given in the parent's client
        /// coordinates; returns the parent itself when the point is inside it but on no child, and
        /// zero when outside.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ChildWindowFromPoint", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint ChildWindowFromPoint([HWND] uint hWndParent, TPoint Point);

        [DllImport("gdi32.dll", EntryPoint = "Chord", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Chord([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

        /// <summary>
        /// Converts the point in place from hWnd's client coordinates to screen coordinates;
        /// ScreenToClient reverses it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ClientToScreen", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ClientToScreen([HWND] uint hWnd, ref TPoint lpPoint);

        /// <summary>
        /// Ends clipboard access opened with OpenClipboard; handles read with GetClipboardData stop
        /// being valid once this runs.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CloseClipboard", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool CloseClipboard();

        /// <summary>
        /// Finishes recording and returns the metafile handle; the recording DC is deleted by this
        /// call, so it must not be used or released afterwards.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CloseEnhMetaFile", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern uint CloseEnhMetaFile([HDC] uint DC);

        /// <summary>
        /// Closes a kernel handle such as a thread, event or mutex; each handle from CreateThread,
        /// CreateEvent or OpenMutex needs exactly one close.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool CloseHandle([THandle] int hObject);

        /// <summary>
        /// Combines regions p2 and p3 by mode p4 into p1, which must already be a valid region (for
        /// example from CreateRectRgn); returns the resulting region type, or zero on error.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CombineRgn", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CombineRgn([THandle] uint p1, [THandle] uint p2, [THandle] uint p3, int p4);

        /// <summary>
        /// Copies a metafile; a zero p2 gives a memory-based copy, and the copy is a separate
        /// handle with its own lifetime.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CopyEnhMetaFile", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint CopyEnhMetaFile([THandle] uint p1, IntPtr p2);

        /// <summary>
        /// Returns how many formats the clipboard currently holds.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CountClipboardFormats", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int CountClipboardFormats();

        /// <summary>
        /// Builds an accelerator table from the first Count entries of Accel; Count must not exceed
        /// the array length.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateAcceleratorTable", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint CreateAcceleratorTable(tagACCEL[] Accel, int Count);

        /// <summary>
        /// Creates a brush from a LOGBRUSH; the caller owns it and deletes it with DeleteObject
        /// once it is no longer selected into any DC.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateBrushIndirect", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HBRUSH]
        public static extern uint CreateBrushIndirect(ref tagLOGBRUSH p1);

        /// <summary>
        /// Creates a bitmap compatible with DC. Passing the window DC gives a colour bitmap, while
        /// passing a fresh memory DC gives a monochrome one, since such a DC starts with a
        /// one-pixel monochrome bitmap.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleBitmap", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HBITMAP]
        public static extern uint CreateCompatibleBitmap([HDC] uint DC, int Width, int Height);

        /// <summary>
        /// Creates a memory DC matching DC, used with CreateCompatibleBitmap for off-screen
        /// drawing; release it with DeleteDC, not ReleaseDC.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HDC]
        public static extern uint CreateCompatibleDC([HDC] uint DC);

        /// <summary>
        /// Starts recording into a metafile DC. A zero FileName records to memory, Rect gives the
        /// picture frame in hundredths of a millimetre, and the returned DC is finished with
        /// CloseEnhMetaFile.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateEnhMetaFile", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint CreateEnhMetaFile([HDC] uint DC, IntPtr FileName, ref TRect Rect, StringBuilder Desc);

        /// <summary>
        /// Creates a font from the LOGFONT fields; Auto character set means the struct's face name
        /// must match the marshalled A or W variant.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirect", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HFONT]
        public static extern uint CreateFontIndirect(ref tagLOGFONT p1);

        [DllImport("user32.dll", EntryPoint = "CreateMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMENU]
        public static extern uint CreateMenu();

        /// <summary>
        /// Creates a palette from the logical palette; its version and entry count fields must be
        /// set before the call.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreatePalette", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPALETTE]
        public static extern uint CreatePalette(ref TMaxLogPalette LogPalette);

        /// <summary>
        /// Creates a pen of the given style, width and COLORREF colour, laid out as 0x00BBGGRR, so
        /// pure red is 0x000000FF.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreatePen", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPEN]
        public static extern uint CreatePen(int Style, int Width, uint Color);

        [DllImport("gdi32.dll", EntryPoint = "CreatePenIndirect", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPEN]
        public static extern uint CreatePenIndirect(ref tagLOGPEN LogPen);

        /// <summary>
        /// Creates an empty popup menu for TrackPopupMenu or as a submenu; CreateMenu above makes a
        /// menu bar instead.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreatePopupMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMENU]
        public static extern uint CreatePopupMenu();

        /// <summary>
        /// Creates a rectangular region spanning left, top, right and bottom; the caller owns it
        /// and frees it with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRectRgn", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern uint CreateRectRgn(int p1, int p2, int p3, int p4);

        /// <summary>
        /// Creates a solid brush from a COLORREF such as 0x00FF0000 for pure blue.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HBRUSH]
        public static extern uint CreateSolidBrush(uint p1);

        /// <summary>
        /// Starts a native thread at lpStartAddress with lpParameter. The returned handle must be
        /// closed with CloseHandle even after the thread ends, and a delegate passed as the start
        /// routine has to stay referenced while the thread runs.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateThread", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int CreateThread(IntPtr lpThreadAttributes, uint dwStackSize, TFNThreadStartRoutine lpStartAddress, IntPtr lpParameter, uint dwCreationFlags, out uint lpThreadId);

        /// <summary>
        /// Adds one window move to the batch; the returned handle replaces hWinPosInfo for the next
        /// call, and a zero return abandons the whole batch.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DeferWindowPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int DeferWindowPos(int hWinPosInfo, [HWND] uint hWnd, [HWND] uint hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Deletes a DC made by CreateCompatibleDC or similar; objects selected into it should be
        /// swapped back first so they can be deleted themselves.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteDC", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DeleteDC([HDC] uint DC);

        /// <summary>
        /// Removes a menu item and destroys any submenu it opens; RemoveMenu detaches the item but
        /// leaves the submenu alive for reuse.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DeleteMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DeleteMenu([HMENU] uint hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Frees a pen, brush, font, bitmap, region or palette. An object still selected into a DC
        /// is not freed, so the previous object from SelectObject must be reselected first.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DeleteObject([THandle] uint p1);

        /// <summary>
        /// Closes the event log handle from RegisterEventSource.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "DeregisterEventSource", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DeregisterEventSource([THandle] int hEventLog);

        [DllImport("user32.dll", EntryPoint = "DestroyMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DestroyMenu([HMENU] uint hMenu);

        /// <summary>
        /// Sends the message to its window procedure. In a message loop it follows
        /// TranslateMessage, so key messages have produced their character messages first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DispatchMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DispatchMessage(ref tagMSG lpMsg);

        /// <summary>
        /// Draws a 3D edge around qrc using BDR_ and BF_ flags; some flag values also shrink qrc in
        /// place.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DrawEdge", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DrawEdge([HDC] uint hdc, ref TRect qrc, uint edge, uint grfFlags);

        /// <summary>
        /// Draws a focus rectangle by XOR, so drawing the same rectangle a second time erases it;
        /// the two calls must use identical coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DrawFocusRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DrawFocusRect([HDC] uint hDC, ref TRect lprc);

        [DllImport("user32.dll", EntryPoint = "DrawFrameControl", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DrawFrameControl([HDC] uint DC, ref TRect Rect, uint uType, uint uState);

        [DllImport("user32.dll", EntryPoint = "DrawMenuBar", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DrawMenuBar([HWND] uint hWnd);

        /// <summary>
        /// Draws or measures text within lpRect. A count of -1 means the string runs to its
        /// terminating null, and with DT_CALCRECT lpRect receives the measured size instead of
        /// anything being drawn.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DrawText", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DrawText([HDC] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);

        /// <summary>
        /// String overload of DrawTextEx, for flags that leave the text untouched; DTParams may be
        /// zero when no margins or tab length are given.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DrawTextEx", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DrawTextEx([HDC] uint DC, string lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams);

        /// <summary>
        /// StringBuilder overload for flags that let the native call rewrite the text, such as
        /// ellipsis modification; the builder's capacity must leave room for the longer string.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DrawTextEx", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DrawTextEx([HDC] uint DC, StringBuilder lpchText, int cchText, ref TRect p4, uint dwDTFormat, IntPtr DTParams);

        /// <summary>
        /// Draws an ellipse inside the bounding box, outlined with the current pen and filled with
        /// the current brush.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Ellipse", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Ellipse([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// Clears the clipboard and makes the window that opened it the owner; it must come after
        /// OpenClipboard and before SetClipboardData.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EmptyClipboard", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EmptyClipboard();

        /// <summary>
        /// Enables or disables scroll bar arrows; wSBflags chooses the bar, wArrows which arrows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnableScrollBar", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EnableScrollBar([HWND] uint hWnd, uint wSBflags, uint wArrows);

        [DllImport("user32.dll", EntryPoint = "EnableMenuItem", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EnableMenuItem([HMENU] uint hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// Enables or disables input to a window; the return tells whether the window was disabled
        /// before the call, not whether the call succeeded.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnableWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EnableWindow([HWND] uint hWnd, LongBool bEnable);

        /// <summary>
        /// Applies every move queued since BeginDeferWindowPos in one update, then frees the batch
        /// handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EndDeferWindowPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EndDeferWindowPos(int hWinPosInfo);

        /// <summary>
        /// Walks the clipboard formats: pass zero to get the first, then the previous result for
        /// the next, until zero marks the end.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumClipboardFormats", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint EnumClipboardFormats(uint format);

        /// <summary>
        /// Calls lpLocaleEnumProc for each locale selected by dwFlags; the callback is used only
        /// during this call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "EnumSystemLocales", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool EnumSystemLocales(TFNLocaleEnumProc lpLocaleEnumProc, uint dwFlags);

        /// <summary>
        /// Calls lpEnumFunc for each top-level window, passing lParam through unchanged;
        /// enumeration stops early when the callback returns false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumWindows", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EnumWindows(TFNWndEnumProc lpEnumFunc, int lParam);

        /// <summary>
        /// Removes the rectangle from the DC's clip region; returns the new region type, or zero on
        /// error.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ExcludeClipRect([HDC] uint DC, int LeftRect, int TopRect, int RightRect, int BottomRect);

        /// <summary>
        /// Creates a geometric or cosmetic pen with brush attributes; StyleCount is zero and Style
        /// zero unless a user-defined dash pattern is requested.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExtCreatePen", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPEN]
        public static extern uint ExtCreatePen(uint PenStyle, uint Width, ref tagLOGBRUSH Brush, uint StyleCount, IntPtr Style);

        /// <summary>
        /// Fills an area starting at (X, Y); FillType chooses whether Color marks the border that
        /// stops the fill or the surface colour to replace.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExtFloodFill", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ExtFloodFill([HDC] uint DC, int X, int Y, uint Color, uint FillType);

        /// <summary>
        /// Draws Count characters at (X, Y); Rect is used for clipping or opaquing as Options
        /// requires, and Dx, when not null, gives per-character advances and must hold Count
        /// entries.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExtTextOut", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool ExtTextOut([HDC] uint DC, int X, int Y, uint Options, ref TRect Rect, string Str, int Count, int[] Dx);

        /// <summary>
        /// Same call for when no rectangle is given; pass a zero pointer for Rect.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ExtTextOut", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool ExtTextOut([HDC] uint DC, int X, int Y, uint Options, IntPtr Rect, string Str, int Count, int[] Dx);

        /// <summary>
        /// Fills the rectangle with hbr, covering left and top but not the right and bottom edges,
        /// so a rect of 0,0,10,10 paints pixels 0 to 9.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FillRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FillRect([HDC] uint hDC, ref TRect lprc, [HBRUSH] uint hbr);

        /// <summary>
        /// Fills region p2 with brush p3; the region remains owned by the caller.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "FillRgn", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool FillRgn([HDC] uint DC, [THandle] uint p2, [HBRUSH] uint p3);

        /// <summary>
        /// Finds a child of Parent after Child whose class is ClassName; a zero WindowName matches
        /// any title, and Child zero starts from the first child.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint FindWindowEx([HWND] uint Parent, [HWND] uint Child, string ClassName, IntPtr WindowName);

        /// <summary>
        /// Writes the text of message dwMessageId into lpBuffer, at most nSize characters; returns
        /// the character count, or zero when no message exists for that number and language.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, uint nSize, IntPtr Arguments);

        /// <summary>
        /// Outlines the rectangle with a one-pixel border in hbr, with the same exclusive right and
        /// bottom edges as FillRect.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FrameRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int FrameRect([HDC] uint hDC, ref TRect lprc, [HBRUSH] uint hbr);

        /// <summary>
        /// Returns the active top-level window of the calling thread, or zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetActiveWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetActiveWindow();

        /// <summary>
        /// Returns the window holding mouse capture in this thread, or zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCapture", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetCapture();

        /// <summary>
        /// Returns the caret position in the client coordinates of the window that owns the caret.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCaretPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetCaretPos(out TPoint lpPoint);

        /// <summary>
        /// Copies the window's class name into lpClassName, at most nMaxCount characters including
        /// the null; the builder needs at least that capacity.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetClassName([HWND] uint hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Fills lpRect with the client area; left and top are always zero, so right and bottom are
        /// the width and height.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClientRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetClientRect([HWND] uint hWnd, out TRect lpRect);

        /// <summary>
        /// Returns the clipboard's handle for uFormat. The clipboard keeps ownership, so the caller
        /// must not free it and may only use it until CloseClipboard.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClipboardData", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetClipboardData(uint uFormat);

        /// <summary>
        /// Reports code page facts such as the maximum byte length of a character.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCPInfo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetCPInfo(uint CodePage, out _cpinfo lpCPInfo);

        /// <summary>
        /// Returns the DC's current position as set by MoveToEx and advanced by LineTo.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetCurrentPositionEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetCurrentPositionEx([HDC] uint DC, out TPoint Point);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetCurrentProcessId();

        /// <summary>
        /// Cursor position in screen coordinates; SetCursorPos uses the same coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCursorPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetCursorPos(out TPoint lpPoint);

        /// <summary>
        /// Borrows the client-area DC of hWnd (zero means the whole screen); it has to be returned
        /// with ReleaseDC on the same window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HDC]
        public static extern uint GetDC([HWND] uint hWnd);

        /// <summary>
        /// Like GetDC, with a clipping region and DCX_ flags; the result also goes back through
        /// ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDCEx", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HDC]
        public static extern uint GetDCEx([HWND] uint hWnd, [THandle] uint hrgnClip, uint flags);

        /// <summary>
        /// Reads p3 colour-table entries starting at p2 from the DIB selected into DC;
        /// RGBQuadStructs must hold at least p3 entries.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDIBColorTable", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetDIBColorTable([HDC] uint DC, uint p2, uint p3, uint[] RGBQuadStructs);

        /// <summary>
        /// Copies scan lines of Bitmap into Bits in the format described at BitsInfo, whose header
        /// size field must be set. Usage takes DIB_RGB_COLORS for literal colours.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDIBits", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetDIBits([HDC] uint DC, [HBITMAP] uint Bitmap, uint StartScan, uint NumScans, byte[] Bits, IntPtr BitsInfo, uint Usage);

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetDesktopWindow();

        /// <summary>
        /// Returns the device capability selected by Index, such as LOGPIXELSY or SIZEPALETTE.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetDeviceCaps([HDC] uint DC, int Index);

        /// <summary>
        /// Returns the handle of the dialog control with ID nIDDlgItem, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDlgItem", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetDlgItem([HWND] uint hDlg, int nIDDlgItem);

        /// <summary>
        /// Maximum interval in milliseconds between the two clicks of a double click.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDoubleClickTime", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetDoubleClickTime();

        /// <summary>
        /// With a zero p3 this returns the byte size of the metafile, which sizes the array for the
        /// byte[] overload; together they form the usual two-call read.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFileBits", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetEnhMetaFileBits([THandle] uint p1, uint p2, IntPtr p3);

        /// <summary>
        /// Copies up to p2 bytes of the metafile into p3; p2 must not exceed the array length.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFileBits", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetEnhMetaFileBits([THandle] uint p1, uint p2, byte[] p3);

        /// <summary>
        /// Copies up to p2 characters of the description into p3; returns the number copied, or
        /// zero when the metafile has no description.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFileDescription", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetEnhMetaFileDescription([THandle] uint p1, uint p2, StringBuilder p3);

        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFileDescription", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetEnhMetaFileDescription([THandle] uint p1, uint p2, byte[] p3);

        /// <summary>
        /// Copies up to p2 bytes of the header into p3; pass the marshalled size of
        /// tagENHMETAHEADER so the native call never writes past the struct.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFileHeader", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetEnhMetaFileHeader([THandle] uint p1, uint p2, out tagENHMETAHEADER p3);

        /// <summary>
        /// With a zero p3 this returns how many palette entries the metafile holds; the uint[]
        /// overload then fetches them.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFilePaletteEntries", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetEnhMetaFilePaletteEntries([THandle] uint p1, uint p2, IntPtr p3);

        [DllImport("gdi32.dll", EntryPoint = "GetEnhMetaFilePaletteEntries", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetEnhMetaFilePaletteEntries([THandle] uint p1, uint p2, uint[] p3);

        /// <summary>
        /// Returns the window with keyboard focus in this thread's input queue, or zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetFocus();

        /// <summary>
        /// Writes a key's display name; lParam carries the scan code in bits 16 to 23, so a code
        /// from MapVirtualKey is shifted left by 16 first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyNameText", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetKeyNameText(int lParam, StringBuilder lpString, int nSize);

        /// <summary>
        /// Physical key state at call time; the result is negative while the key is down, so
        /// GetAsyncKeyState(VK_SHIFT) &lt; 0 means Shift is pressed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern short GetAsyncKeyState(int vKey);

        /// <summary>
        /// Key state as of the last message read: negative while down, and for toggle keys the low
        /// bit gives the toggle state.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern short GetKeyState(int nVirtKey);

        /// <summary>
        /// Fills the icon's mask and colour bitmaps; these are new bitmaps owned by the caller,
        /// which must delete both with DeleteObject.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetIconInfo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool GetIconInfo(uint hIcon, out _ICONINFO piconinfo);

        /// <summary>
        /// Copies the 256 virtual-key states into KeyState, which must have at least 256 bytes;
        /// SetKeyboardState below reads the same layout.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyboardState", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetKeyboardState(byte[] KeyState);

        /// <summary>
        /// Writes locale data item LCType into lpLCData; with cchData zero it returns the buffer
        /// size needed instead.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetLocaleInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData);

        [DllImport("user32.dll", EntryPoint = "GetMenuItemCount", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetMenuItemCount([HMENU] uint hMenu);

        /// <summary>
        /// Returns the item's command ID, or 0xFFFFFFFF when the item opens a submenu or does not
        /// exist.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetMenuItemID", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetMenuItemID([HMENU] uint hMenu, int nPos);

        /// <summary>
        /// Reads menu item data into p4; p3 chooses position (true) or command ID (false) for p2,
        /// and the struct's size and mask fields must be set before the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetMenuItemInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetMenuItemInfo([HMENU] uint p1, uint p2, LongBool p3, ref tagMENUITEMINFO p4);

        [DllImport("user32.dll", EntryPoint = "GetMenuState", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetMenuState([HMENU] uint hMenu, uint uId, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "GetMenuString", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetMenuString([HMENU] uint hMenu, uint uIDItem, StringBuilder lpString, int nMaxCount, uint uFlag);

        /// <summary>
        /// Waits for the next message for hWnd, zero meaning any window of the thread; returns zero
        /// when it retrieves the quit message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetMessage(out tagMSG lpMsg, [HWND] uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

        /// <summary>
        /// Cursor position at the last message, packed with x in the low word and y in the high
        /// word; 0x00C80064 gives x 100 and y 200. Each half is signed, so it is cast through
        /// short.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetMessagePos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetMessagePos();

        [DllImport("user32.dll", EntryPoint = "GetMessageTime", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetMessageTime();

        /// <summary>
        /// Reads p2 bytes of the object's description into p3; this overload only suits objects
        /// whose description fits four bytes.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetObject", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetObject([THandle] uint p1, int p2, out int p3);

        /// <summary>
        /// Reads a font's LOGFONT; p2 must be the marshalled size of tagLOGFONT.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetObject", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetObject([THandle] uint p1, int p2, out tagLOGFONT p3);

        /// <summary>
        /// Copies NumEntries palette entries from StartIndex into PaletteEntries, which must be
        /// long enough.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetPaletteEntries", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetPaletteEntries([HPALETTE] uint Palette, uint StartIndex, uint NumEntries, uint[] PaletteEntries);

        [DllImport("user32.dll", EntryPoint = "GetParent", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetParent([HWND] uint hWnd);

        /// <summary>
        /// Returns the pixel's COLORREF, or 0xFFFFFFFF when the point lies outside the clip region.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetPixel", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetPixel([HDC] uint DC, int X, int Y);

        /// <summary>
        /// Reads an integer from the user profile's section and key, returning nDefault when it is
        /// absent; the entry point is the ANSI variant named explicitly.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProfileIntA", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetProfileInt(string lpAppName, string lpKeyName, int nDefault);

        /// <summary>
        /// Returns the region's bounding rectangle and its type; an empty region yields an empty
        /// rectangle.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetRgnBox", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetRgnBox([THandle] uint RGN, out TRect p2);

        /// <summary>
        /// Reads scroll bar data; the struct's size and fMask fields must be set first, and only
        /// the fields named in fMask are filled.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetScrollInfo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetScrollInfo([HWND] uint hWnd, int BarFlag, ref tagSCROLLINFO ScrollInfo);

        [DllImport("user32.dll", EntryPoint = "GetScrollPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetScrollPos([HWND] uint hWnd, int nBar);

        /// <summary>
        /// Returns the bar's minimum and maximum positions into the two refs.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetScrollRange", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetScrollRange([HWND] uint hWnd, int nBar, ref int lpMinPos, ref int lpMaxPos);

        [DllImport("gdi32.dll", EntryPoint = "GetStockObject", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern uint GetStockObject(int Index);

        [DllImport("user32.dll", EntryPoint = "GetSubMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMENU]
        public static extern uint GetSubMenu([HMENU] uint hMenu, int nPos);

        /// <summary>
        /// Returns the system colour for nIndex as a COLORREF.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSysColor", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetSysColor(int nIndex);

        /// <summary>
        /// With bRevert false returns the window menu for modification; with true it restores the
        /// default menu.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HMENU]
        public static extern uint GetSystemMenu([HWND] uint hWnd, bool bRevert);

        /// <summary>
        /// Reads entries of the device's system palette; meaningful only on palette devices, where
        /// SIZEPALETTE bounds the index range.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetSystemPaletteEntries", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetSystemPaletteEntries([HDC] uint DC, uint StartIndex, uint NumEntries, uint[] PaletteEntries);

        /// <summary>
        /// Measures Count characters in the DC's current font and mapping mode, width in cx and
        /// height in cy; the 32 variant below has the same shape.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetTextExtentPoint([HDC] uint DC, string Str, int Count, out TSize Size);

        [DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetTextExtentPoint32([HDC] uint DC, string Str, int Count, out TSize Size);

        /// <summary>
        /// Fills the metrics of the font currently selected into DC, so the font must be selected
        /// first.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetTextMetrics", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetTextMetrics([HDC] uint DC, out tagTEXTMETRIC TM);

        /// <summary>
        /// Returns the bounding box of the update region and whether it is nonempty; bErase asks
        /// for the background to be erased first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetUpdateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool GetUpdateRect([HWND] uint hWnd, out TRect lpRect, bool bErase);

        /// <summary>
        /// Packs the version with the major number in the lowest byte and the minor number in the
        /// next.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVersion", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetVersion();

        /// <summary>
        /// Fills the version struct; its size field must be set to the marshalled struct size
        /// before the call or the call fails.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVersionExA", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetVersionEx(ref _OSVERSIONINFO lpVersionInformation);

        /// <summary>
        /// Returns the window related to hWnd by uCmd, such as GW_CHILD or GW_HWNDNEXT, or zero
        /// when there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint GetWindow([HWND] uint hWnd, uint uCmd);

        /// <summary>
        /// Borrows a DC covering the whole window, non-client area included; it is also returned
        /// with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HDC]
        public static extern uint GetWindowDC([HWND] uint hWnd);

        /// <summary>
        /// Reads the window value at nIndex, such as the style or owner.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowLong([HWND] uint hWnd, int nIndex);

        [DllImport("gdi32.dll", EntryPoint = "GetWindowOrgEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetWindowOrgEx([HDC] uint DC, out TPoint Point);

        /// <summary>
        /// Allocates global memory; moveable blocks must be locked with GlobalLock to get a pointer
        /// and unlocked with GlobalUnlock after writing.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalAlloc", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int GlobalAlloc(uint uFlags, uint dwBytes);

        /// <summary>
        /// Frees a global block; returns zero on success and the handle itself on failure. Memory
        /// passed to SetClipboardData must not be freed here.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalFree", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int GlobalFree([THandle] int hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFree", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int GlobalFree([THandle] uint hMem);

        /// <summary>
        /// Returns a pointer to the block and raises its lock count; each lock needs a matching
        /// GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr GlobalLock([THandle] int hMem);

        /// <summary>
        /// Returns the block's size, which may be larger than the size requested from GlobalAlloc.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalSize", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GlobalSize([THandle] int hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GlobalUnlock([THandle] int hMem);

        /// <summary>
        /// Fills rectangles with colour gradients from the vertices in p2 (p3 of them). Because p4
        /// passes one gradient rectangle by ref, p5 must be 1; p6 chooses horizontal or vertical
        /// fill.
        /// </summary>
        [DllImport("msimg32.dll", EntryPoint = "GradientFill", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GradientFill([HDC] uint DC, _TRIVERTEX[] p2, uint p3, ref _GRADIENT_RECT p4, uint p5, uint p6);

        /// <summary>
        /// Grows the rectangle by dx on each side and dy on top and bottom; negative values shrink
        /// it, so -2, -2 turns 0,0,10,10 into 2,2,8,8.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InflateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool InflateRect(ref TRect lprc, int dx, int dy);

        /// <summary>
        /// Shows a popup menu at screen point (x, y) and tracks it; hWnd receives the command
        /// messages, and nReserved must be zero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "TrackPopupMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool TrackPopupMenu([HMENU] uint hMenu, uint uFlags, int x, int y, int nReserved, [HWND] uint hWnd, IntPtr prcRect);

        /// <summary>
        /// Inserts an item before uPosition, addressed by MF_BYCOMMAND or MF_BYPOSITION in uFlags;
        /// lpNewItem is the caption.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InsertMenu", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool InsertMenu([HMENU] uint hMenu, uint uPosition, uint uFlags, uint uIDNewItem, string lpNewItem);

        /// <summary>
        /// Inserts an item described by p4, with p3 selecting position or command addressing; size
        /// and mask fields must be set first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InsertMenuItem", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool InsertMenuItem([HMENU] uint p1, uint p2, LongBool p3, ref tagMENUITEMINFO p4);

        /// <summary>
        /// Narrows the clip region to its intersection with the rectangle; returns the new region
        /// type.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "IntersectClipRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int IntersectClipRect([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// Adds lpRect to the update region; bErase asks for the background to be erased when
        /// painting.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InvalidateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool InvalidateRect([HWND] uint hWnd, ref TRect lpRect, LongBool bErase);

        /// <summary>
        /// Pointer form; a zero lpRect invalidates the whole client area.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "InvalidateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool InvalidateRect([HWND] uint hWnd, IntPtr lpRect, LongBool bErase);

        /// <summary>
        /// Locale-aware letter test; the letter-or-digit check below follows the same rules.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsCharAlpha", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool IsCharAlpha(char ch);

        [DllImport("user32.dll", EntryPoint = "IsCharAlphaNumeric", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool IsCharAlphaNumeric(char ch);

        /// <summary>
        /// True when hWnd is a child or deeper descendant of hWndParent.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsChild", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool IsChild([HWND] uint hWndParent, [HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "IsClipboardFormatAvailable", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool IsClipboardFormatAvailable(uint format);

        /// <summary>
        /// Tells whether the handle names an existing window at the time of the call; the window
        /// may be destroyed right after.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IsWindow([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "IsWindowEnabled", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IsWindowEnabled([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IsWindowVisible([HWND] uint hWnd);

        /// <summary>
        /// Stops the timer with uIDEvent on hWnd; the ID must match the one SetTimer used or
        /// returned.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "KillTimer", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool KillTimer([HWND] uint hWnd, uint uIDEvent);

        /// <summary>
        /// Draws from the current position to (X, Y), excluding the end pixel, then moves the
        /// current position there.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "LineTo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool LineTo([HDC] uint DC, int X, int Y);

        /// <summary>
        /// Loads a bitmap resource by integer ID; the caller deletes it with DeleteObject.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadBitmap", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HBITMAP]
        public static extern uint LoadBitmap([HINST] int hInstance, int lpBitmapName);

        /// <summary>
        /// Loads a cursor by name; the int overload below takes an integer resource ID, and a zero
        /// instance selects system cursors.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadCursor", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint LoadCursor([HINST] int hInstance, string lpCursorName);

        [DllImport("user32.dll", EntryPoint = "LoadCursor", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint LoadCursor([HINST] int hInstance, int lpCursorName);

        /// <summary>
        /// Loads an icon by integer ID; a zero instance with IDI_APPLICATION gives the standard
        /// application icon.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadIcon", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HICON]
        public static extern uint LoadIcon([HINST] int hInstance, int lpIconName);

        /// <summary>
        /// Loads a DLL and returns its module handle, or zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HMODULE]
        public static extern int LoadLibrary(string lpLibFileName);

        /// <summary>
        /// Blocks drawing in one window at a time; passing zero unlocks it, and a second lock while
        /// one is held fails.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool LockWindowUpdate([HWND] uint hWndLock);

        /// <summary>
        /// Converts between virtual-key codes, scan codes and characters as uMapType chooses;
        /// returns zero when there is no mapping.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MapVirtualKey", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// Maps cPoints points from one window's coordinates to another's, a zero handle meaning
        /// the screen; the result packs the x offset in the low word and y in the high word.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MapWindowPoints", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, TPoint[] lpPoints, uint cPoints);

        /// <summary>
        /// Rectangle form: pass cPoints as 2 so left-top and right-bottom are both mapped.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MapWindowPoints", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int MapWindowPoints([HWND] uint hWndFrom, [HWND] uint hWndTo, ref TRect lpPoints, uint cPoints);

        /// <summary>
        /// Copies from SrcDC to DestDC using Mask to choose between two raster operations packed in
        /// Rop.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "MaskBlt", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool MaskBlt([HDC] uint DestDC, int XDest, int YDest, int Width, int Height, [HDC] uint SrcDC, int XScr, int YScr, [HBITMAP] uint Mask, int xMask, int yMask, uint Rop);

        [DllImport("user32.dll", EntryPoint = "MessageBeep", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool MessageBeep(uint uType);

        /// <summary>
        /// Shows a modal message box and returns the ID of the button pressed, or zero on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int MessageBox([HWND] uint hWnd, string lpText, string lpCaption, uint uType);

        /// <summary>
        /// Moves the current position to (p2, p3); p4 receives the old position, or may be zero.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "MoveToEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool MoveToEx([HDC] uint DC, int p2, int p3, IntPtr p4);

        /// <summary>
        /// Computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and rounds;
        /// returns -1 on overflow or a zero denominator, so MulDiv(5, 3, 0) gives -1.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "MulDiv", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);

        /// <summary>
        /// Opens the clipboard for this thread; it fails while another window holds it open, so the
        /// result must be checked before EmptyClipboard or GetClipboardData.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "OpenClipboard", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool OpenClipboard([HWND] uint hWndNewOwner);

        /// <summary>
        /// Paints a rectangle with the current brush combined by Rop.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "PatBlt", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PatBlt([HDC] uint DC, int X, int Y, int Width, int Height, uint Rop);

        /// <summary>
        /// Looks at the queue without waiting; returns false at once when nothing matches, and
        /// removes the message only with PM_REMOVE.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool PeekMessage(out tagMSG lpMsg, [HWND] uint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [DllImport("gdi32.dll", EntryPoint = "Pie", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Pie([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

        /// <summary>
        /// Plays the metafile into DC, scaled to fit the rectangle p3.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "PlayEnhMetaFile", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PlayEnhMetaFile([HDC] uint DC, [THandle] uint p2, ref TRect p3);

        /// <summary>
        /// Draws cubic Bezier curves: Count must be 3n + 1, so two curves need 7 points;
        /// PolyBezierTo starts at the current position and takes 3n, so 6 points.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "PolyBezier", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PolyBezier([HDC] uint DC, TPoint[] Points, uint Count);

        [DllImport("gdi32.dll", EntryPoint = "PolyBezierTo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PolyBezierTo([HDC] uint DC, TPoint[] Points, uint Count);

        /// <summary>
        /// Draws p4 polylines: entry i of Points gives the point count of line i, and the counts
        /// must add up to the number of points in PointStructs.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "PolyPolyline", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PolyPolyline([HDC] uint DC, TPoint[] PointStructs, uint[] Points, uint p4);

        /// <summary>
        /// Draws a closed polygon of Count points, joining the last point back to the first and
        /// filling it with the current brush.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Polygon", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Polygon([HDC] uint DC, TPoint[] Points, int Count);

        /// <summary>
        /// Draws connected segments through Count points without closing them; the current position
        /// is neither used nor changed.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Polyline", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Polyline([HDC] uint DC, TPoint[] Points, int Count);

        /// <summary>
        /// Places the message in hWnd's queue and returns at once; it is handled later by the
        /// owning thread's message loop.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool PostMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Posts the quit message that makes GetMessage return zero and so ends the message loop.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostQuitMessage", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void PostQuitMessage(int nExitCode);

        /// <summary>
        /// Maps the logical palette selected into DC onto the system palette; it must follow
        /// SelectPalette.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "RealizePalette", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint RealizePalette([HDC] uint DC);

        /// <summary>
        /// True when any part of the rectangle lies inside the DC's clip region.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "RectVisible", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool RectVisible([HDC] uint DC, ref TRect Rect);

        /// <summary>
        /// Draws a rectangle with the current pen and brush; right and bottom bound it exclusively.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "Rectangle", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool Rectangle([HDC] uint DC, int X1, int Y1, int X2, int Y2);

        /// <summary>
        /// Redraws by the RDW_ flags; a zero lprcUpdate and zero region mean the whole window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RedrawWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool RedrawWindow([HWND] uint hWnd, IntPtr lprcUpdate, [THandle] uint hrgnUpdate, uint flags);

        [DllImport("user32.dll", EntryPoint = "RedrawWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool RedrawWindow([HWND] uint hWnd, ref TRect lprcUpdate, [THandle] uint hrgnUpdate, uint flags);

        /// <summary>
        /// Registers a named clipboard format; the same name always returns the same ID, within
        /// 0xC000 to 0xFFFF.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterClipboardFormat", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterClipboardFormat(string lpszFormat);

        /// <summary>
        /// Opens an event log source; a zero server name means the local machine. ReportEvent
        /// writes through the handle and DeregisterEventSource closes it.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegisterEventSource", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern int RegisterEventSource(IntPtr lpUNCServerName, string lpSourceName);

        /// <summary>
        /// Ends mouse capture in this thread, whichever window set it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ReleaseCapture();

        /// <summary>
        /// Returns a DC taken by GetDC or GetWindowDC; hWnd must be the window it came from, and it
        /// returns 1 when released.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ReleaseDC([HWND] uint hWnd, [HDC] uint hDC);

        /// <summary>
        /// Detaches a menu item without destroying a submenu it opens, so that submenu stays alive
        /// for reuse.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RemoveMenu", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool RemoveMenu([HMENU] uint hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Writes an event with wNumStrings strings at lpStrings and dwDataSize raw bytes at
        /// lpRawData; the zero pointers are allowed when there are none.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "ReportEvent", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool ReportEvent([THandle] int hEventLog, ushort wType, ushort wCategory, uint dwEventID, IntPtr lpUserSid, int wNumStrings, int dwDataSize, IntPtr lpStrings, IntPtr lpRawData);

        /// <summary>
        /// Restores a state saved with SaveDC; -1 restores the most recent, and restoring an older
        /// ID also discards the states saved after it.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "RestoreDC", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool RestoreDC([HDC] uint DC, int SavedDC);

        /// <summary>
        /// Draws a rounded rectangle; X3 and Y3 are the width and height of the ellipse used for
        /// the corners.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "RoundRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool RoundRect([HDC] uint DC, int X1, int Y1, int X2, int Y2, int X3, int Y3);

        /// <summary>
        /// Saves the DC's selected objects, modes and clipping on a stack; returns a positive ID
        /// for RestoreDC, or zero on failure.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SaveDC", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SaveDC([HDC] uint DC);

        [DllImport("user32.dll", EntryPoint = "ScreenToClient", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ScreenToClient([HWND] uint hWnd, ref TPoint lpPoint);

        /// <summary>
        /// Scrolls bits within the DC by DX and DY inside Scroll, limited by Clip; Rgn and Update
        /// receive the uncovered area when given.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ScrollDC", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ScrollDC([HDC] uint DC, int DX, int DY, ref TRect Scroll, ref TRect Clip, [THandle] uint Rgn, IntPtr Update);

        [DllImport("user32.dll", EntryPoint = "ScrollWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ScrollWindow([HWND] uint hWnd, int XAmount, int YAmount, ref TRect Rect, ref TRect ClipRect);

        /// <summary>
        /// Scrolls the client area and reports the uncovered area through hrgnUpdate or prcUpdate;
        /// flags can invalidate and erase it at once.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ScrollWindowEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ScrollWindowEx([HWND] uint hWnd, int dx, int dy, ref TRect prcScroll, ref TRect prcClip, [THandle] uint hrgnUpdate, IntPtr prcUpdate, uint flags);

        /// <summary>
        /// Sets the clip region to a copy of Region, so the caller still owns Region and can delete
        /// it at once; zero removes clipping.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectClipRgn", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SelectClipRgn([HDC] uint DC, [THandle] uint Region);

        /// <summary>
        /// Selects an object into DC and returns the one it replaced. That returned object has to
        /// be selected back before the new one can be deleted.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectObject", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern uint SelectObject([HDC] uint DC, [THandle] uint p2);

        /// <summary>
        /// Selects a palette into DC and returns the previous one; RealizePalette must follow
        /// before drawing uses it.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectPalette", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPALETTE]
        public static extern uint SelectPalette([HDC] uint DC, [HPALETTE] uint Palette, LongBool ForceBackground);

        [DllImport("gdi32.dll", EntryPoint = "SelectPalette", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HPALETTE]
        public static extern uint SelectPalette([HDC] uint DC, [HPALETTE] uint Palette, bool ForceBackground);

        /// <summary>
        /// Sends a message to the dialog control with that ID and returns its result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendDlgItemMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SendDlgItemMessage([HWND] uint hDlg, int nIDDlgItem, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Activates a top-level window of this thread and returns the previously active one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetActiveWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint SetActiveWindow([HWND] uint hWnd);

        /// <summary>
        /// Sets the fill colour behind text and hatches in opaque mode and returns the previous
        /// colour.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetBkColor", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetBkColor([HDC] uint DC, uint Color);

        [DllImport("gdi32.dll", EntryPoint = "GetBkMode", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetBkMode([HDC] uint DC);

        /// <summary>
        /// Sets opaque or transparent background mode and returns the previous mode, so it can be
        /// restored after drawing.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetBkMode", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetBkMode([HDC] uint DC, int BkMode);

        /// <summary>
        /// Sends mouse input to hWnd even outside it until ReleaseCapture; returns the window that
        /// held capture before.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCapture", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint SetCapture([HWND] uint hWnd);

        /// <summary>
        /// The pvParam overloads match what each action returns: ref int for counts like wheel
        /// lines, a struct for animation info, a pointer for raw buffers and ref LongBool for on or
        /// off settings.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref tagANIMATIONINFO pvParam, uint fWinIni);

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);

        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref LongBool pvParam, uint fWinIni);

        /// <summary>
        /// Places hMem on the clipboard under uFormat. After success the system owns the memory, so
        /// it must be unlocked beforehand and not freed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetClipboardData", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetClipboardData(uint uFormat, int hMem);

        /// <summary>
        /// Sets the cursor shape and returns the previous cursor.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursor", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern uint SetCursor([THandle] uint hCursor);

        [DllImport("user32.dll", EntryPoint = "SetCursorPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetCursorPos(int X, int Y);

        /// <summary>
        /// Writes p3 colour-table entries from p2 into the DIB selected into DC.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetDIBColorTable", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetDIBColorTable([HDC] uint DC, uint p2, uint p3, uint[] RGBQuadSTructs);

        /// <summary>
        /// Sets the process error mode and returns the previous one for restoring later.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetErrorMode", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetErrorMode(uint uMode);

        /// <summary>
        /// Signals an event; a manual-reset event stays signalled until ResetEvent.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetEvent", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetEvent([THandle] int hEvent);

        /// <summary>
        /// Moves keyboard focus to hWnd and returns the window that had it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetFocus", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint SetFocus([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "SetKeyboardState", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetKeyboardState(byte[] KeyState);

        /// <summary>
        /// Sets the mapping mode; window and viewport extents take effect only in the isotropic and
        /// anisotropic modes, so this call comes before SetWindowExtEx and SetViewportExtEx.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetMapMode", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetMapMode([HDC] uint DC, int p2);

        /// <summary>
        /// Changes a menu item as given by the mask in p4; p3 chooses position or command
        /// addressing.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetMenuItemInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SetMenuItemInfo([HMENU] uint p1, uint p2, LongBool p3, ref tagMENUITEMINFO p4);

        /// <summary>
        /// Sets the window value at nIndex and returns the old one. With GWL_WNDPROC the old value
        /// is the procedure to pass to CallWindowProc; with GWL_STYLE, SetWindowPos with
        /// SWP_FRAMECHANGED applies the change.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetWindowLong([HWND] uint hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Gives a child window a new parent and returns the old one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint SetParent([HWND] uint hWndChild, [HWND] uint hWndNewParent);

        /// <summary>
        /// Sets the pixel and returns the colour actually used, which may be the nearest the device
        /// can show.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetPixel", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetPixel([HDC] uint DC, int X, int Y, uint Color);

        /// <summary>
        /// Sets the foreground mix mode used by pens and returns the previous one.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetROP2", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetROP2([HDC] uint DC, int p2);

        /// <summary>
        /// Fills the rectangle with the four coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetRect(out TRect lprc, int xLeft, int yTop, int xRight, int yBottom);

        /// <summary>
        /// Sets the scroll bar fields named by fMask and returns the new position; Redraw repaints
        /// the bar.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetScrollInfo", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetScrollInfo([HWND] uint hWnd, int BarFlag, ref tagSCROLLINFO ScrollInfo, LongBool Redraw);

        /// <summary>
        /// Sets the bar's position and returns the previous one; the bool overload below marshals
        /// bRedraw differently but makes the same call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetScrollPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetScrollPos([HWND] uint hWnd, int nBar, int nPos, LongBool bRedraw);

        [DllImport("user32.dll", EntryPoint = "SetScrollPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SetScrollPos([HWND] uint hWnd, int nBar, int nPos, bool bRedraw);

        /// <summary>
        /// Sets the bar's minimum and maximum; equal values hide a standard scroll bar.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetScrollRange", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetScrollRange([HWND] uint hWnd, int nBar, int nMinPos, int nMaxPos, LongBool bRedraw);

        [DllImport("user32.dll", EntryPoint = "SetScrollRange", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetScrollRange([HWND] uint hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);

        /// <summary>
        /// Sets the text colour and returns the previous colour.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetTextColor", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetTextColor([HDC] uint DC, uint Color);

        /// <summary>
        /// Creates a timer firing every uElapse milliseconds. With zero hWnd, nIDEvent is ignored
        /// and the returned ID must be kept for KillTimer; a callback delegate must stay referenced
        /// until the timer is killed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetTimer", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint SetTimer([HWND] uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc);

        /// <summary>
        /// Sets viewport extents for the scalable mapping modes; in the isotropic mode the window
        /// extent has to be set first.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetViewportExtEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetViewportExtEx([HDC] uint DC, int XExt, int YExt, IntPtr Size);

        [DllImport("gdi32.dll", EntryPoint = "SetWindowExtEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetWindowExtEx([HDC] uint DC, int XExt, int YExt, IntPtr Size);

        /// <summary>
        /// Moves the window origin so logical (X, Y) maps to the viewport origin; Point may be zero
        /// when the old origin is not needed.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetWindowOrgEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetWindowOrgEx([HDC] uint DC, int X, int Y, IntPtr Point);

        /// <summary>
        /// Moves, sizes and reorders a window by uFlags; hWndInsertAfter may be a window or
        /// HWND_TOPMOST and is ignored with SWP_NOZORDER.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool SetWindowPos([HWND] uint hWnd, [HWND] uint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "SetWindowText", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SetWindowText([HWND] uint hWnd, string lpString);

        /// <summary>
        /// Installs a hook of type idHook; the delegate must stay referenced until
        /// UnhookWindowsHookEx removes the hook, and dwThreadId limits it to one thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HHOOK]
        public static extern uint SetWindowsHookEx(int idHook, TFNHookProc lpfn, [HINST] int hmod, uint dwThreadId);

        /// <summary>
        /// Shows or hides every popup owned by hWnd.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowOwnedPopups", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ShowOwnedPopups([HWND] uint hWnd, LongBool fShow);

        [DllImport("user32.dll", EntryPoint = "ShowScrollBar", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ShowScrollBar([HWND] uint hWnd, int wBar, LongBool bShow);

        /// <summary>
        /// Sets the show state by an SW_ command; returns whether the window was visible before,
        /// not whether the call succeeded.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ShowWindow([HWND] uint hWnd, int nCmdShow);

        /// <summary>
        /// Suspends the calling thread for dwMilliseconds; on a thread with windows no messages are
        /// handled meanwhile.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Sleep", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void Sleep(uint dwMilliseconds);

        /// <summary>
        /// Copies from SrcDC to DestDC, stretching or shrinking the source block to the destination
        /// size.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "StretchBlt", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool StretchBlt([HDC] uint DestDC, int X, int Y, int Width, int Height, [HDC] uint SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop);

        [DllImport("gdi32.dll", EntryPoint = "TextOut", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool TextOut([HDC] uint DC, int X, int Y, string Str, int Count);

        /// <summary>
        /// Requests leave or hover notices for a window; the struct's size field must be set first.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "TrackMouseEvent", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool TrackMouseEvent(ref tagTRACKMOUSEEVENT EventTrack);

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool UnhookWindowsHookEx([HHOOK] uint hhk);

        /// <summary>
        /// Resets a brush origin or palette mapping so the next selection picks up the change.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "UnrealizeObject", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool UnrealizeObject([THandle] uint hGDIObj);

        /// <summary>
        /// Paints at once if the update region is not empty, by sending the paint message directly
        /// instead of queueing it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "UpdateWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool UpdateWindow([HWND] uint hWnd);

        /// <summary>
        /// Removes the rectangle from the update region; a zero lpRect validates the whole client
        /// area.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ValidateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ValidateRect([HWND] uint hWnd, IntPtr lpRect);

        [DllImport("user32.dll", EntryPoint = "ValidateRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ValidateRect([HWND] uint hWnd, ref TRect lpRect);

        /// <summary>
        /// Waits up to dwMilliseconds for the handle to be signalled; returns zero when signalled,
        /// or a timeout or failure code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint WaitForSingleObject([THandle] int hHandle, uint dwMilliseconds);

        /// <summary>
        /// Opens help file lpszHelp with uCommand; the string dwData overload serves commands that
        /// take a keyword.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WinHelp", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool WinHelp([HWND] uint hWndMain, string lpszHelp, uint uCommand, uint dwData);

        [DllImport("user32.dll", EntryPoint = "WinHelp", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool WinHelp([HWND] uint hWndMain, string lpszHelp, uint uCommand, string dwData);

        /// <summary>
        /// Returns the window under the screen point.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint WindowFromPoint(TPoint Point);

        /// <summary>
        /// Copies the computer name in ANSI. nSize goes in as the buffer capacity and comes back as
        /// the characters written without the null.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetComputerNameA", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetComputerName(System.Text.StringBuilder lpBuffer, ref uint nSize);

        /// <summary>
        /// Waits for the handles or for input matching dwWakeMask. A result below nCount is the
        /// index of the signalled handle; a result equal to nCount means input arrived, so with two
        /// handles a 2 means a message is waiting.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MsgWaitForMultipleObjectsEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint MsgWaitForMultipleObjectsEx(uint nCount, [THandle] int[] pHandles, uint dwMilliseconds, uint dwWakeMask, uint dwFlags);

        /// <summary>
        /// Yields until a new message arrives in the thread's queue.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "WaitMessage", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool WaitMessage();

        /// <summary>
        /// Turns key-down messages into character messages posted to the queue; it must run before
        /// DispatchMessage for that message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "TranslateMessage", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool TranslateMessage(ref tagMSG lpMsg);

        /// <summary>
        /// Waits on nCount handles; with bWaitAll false the result minus zero is the index of the
        /// one signalled.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WaitForMultipleObjectsEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint WaitForMultipleObjectsEx(uint nCount, [THandle] int[] lpHandles, LongBool bWaitAll, uint dwMilliseconds, LongBool bAlertable);

        /// <summary>
        /// Creates or opens a named event; bManualReset chooses whether it stays signalled until
        /// ResetEvent, and the IntPtr overload below takes zero for default security.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateEventA", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int CreateEvent(ref _SECURITY_ATTRIBUTES lpEventAttributes, LongBool bManualReset, LongBool bInitialState, string lpName);

        [DllImport("kernel32.dll", EntryPoint = "CreateEventA", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int CreateEvent(IntPtr lpEventAttributes, LongBool bManualReset, LongBool bInitialState, string lpName);

        [DllImport("kernel32.dll", EntryPoint = "ResetEvent", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ResetEvent([THandle] int hEvent);

        /// <summary>
        /// Opens an existing named mutex; returns zero when none with that name exists.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OpenMutexA", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: THandle]
        public static extern int OpenMutex(uint dwDesiredAccess, LongBool bInheritHandle, string lpName);

        /// <summary>
        /// Releases a mutex owned by the calling thread, once for each successful wait.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "ReleaseMutex", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ReleaseMutex([THandle] int hMutex);

        /// <summary>
        /// Critical section calls share one struct: initialize once before any Enter, pair each
        /// Enter or successful TryEnter with a Leave on the same thread, and delete only after the
        /// last use.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "InitializeCriticalSection", SetLastError = true)]
        public static extern void InitializeCriticalSection(out _RTL_CRITICAL_SECTION lpCriticalSection);

        /// <summary>
        /// Blocks until the calling thread owns the section; re-entry by the owner succeeds and
        /// needs a matching Leave.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "EnterCriticalSection", SetLastError = true)]
        public static extern void EnterCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);

        [DllImport("kernel32.dll", EntryPoint = "LeaveCriticalSection", SetLastError = true)]
        public static extern void LeaveCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);

        /// <summary>
        /// Takes the section without waiting; a nonzero result means it is owned and must be left
        /// later.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "TryEnterCriticalSection", SetLastError = true)]
        public static extern LongBool TryEnterCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);

        /// <summary>
        /// Frees the section's resources; no thread may own it or wait on it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true)]
        public static extern void DeleteCriticalSection(ref _RTL_CRITICAL_SECTION lpCriticalSection);
    }
}
