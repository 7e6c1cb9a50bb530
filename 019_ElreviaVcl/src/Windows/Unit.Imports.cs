/*
 * Declares P/Invoke entry points into user32, kernel32 and gdi32 as static members of the partial
 * Unit class, plus the startup record that one of them fills. Handles are passed as uint or int
 * values tagged with attributes such as HWND, HDC and HMODULE rather than as IntPtr, so callers
 * pass the numbers they hold straight through. Calls returning LongBool report failure as false.
 * With SetLastError set, the Win32 error code can be read through Marshal.GetLastWin32Error right
 * after a failing call. Two pairs of overloads share one entry point each, IntersectRect and
 * GetObject, and differ only in how their last argument is marshalled.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// Mirrors the Win32 STARTUPINFO record in field order, and GetStartupInfo fills it. Pack = 1
    /// leaves no padding between fields. CharSet.Auto makes the three string fields marshal in the
    /// same character width as the Auto entry point that fills them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct _STARTUPINFO
    {
        /// <summary>
        /// Size of the record in bytes, as the Win32 record defines it.
        /// </summary>
        public uint cb;
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public uint dwX;
        public uint dwY;
        public uint dwXSize;
        public uint dwYSize;
        public uint dwXCountChars;
        public uint dwYCountChars;
        public uint dwFillAttribute;
        public uint dwFlags;
        public ushort wShowWindow;
        public ushort cbReserved2;
        /// <summary>
        /// Kept as a raw pointer; cbReserved2 gives its length in bytes.
        /// </summary>
        public IntPtr lpReserved2;
        /// <summary>
        /// The standard handles are held as 32-bit numbers, like the other handles of this unit.
        /// </summary>
        public uint hStdInput;
        public uint hStdOutput;
        public uint hStdError;
    }

    // Import declarations of the Windows unit that WinUtils, MultiMon and TWin32Thread call and
    // no other file of the unit declares.
    public partial class Unit
    {
        /// <summary>
        /// Returns false when no class of that name is registered for hInstance, so a caller can
        /// test first and register the class once with RegisterClass.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetClassInfo([HINST] int hInstance, string lpClassName, out TWndClassInfo lpWndClass);

        /// <summary>
        /// Returns the class atom, or zero when registration fails.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterClass", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern ushort RegisterClass([In] ref tagWNDCLASS lpWndClass);

        /// <summary>
        /// Takes a delegate as the new value, so it fits replacing a window procedure. The delegate
        /// must stay referenced from managed code while the window can call it. The result is the
        /// previous value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int SetWindowLong([HWND] uint hWnd, int nIndex, TFNWndProc dwNewLong);

        [DllImport("user32.dll", EntryPoint = "DestroyWindow", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool DestroyWindow([HWND] uint hWnd);

        [DllImport("kernel32.dll", EntryPoint = "GetStartupInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void GetStartupInfo(out _STARTUPINFO lpStartupInfo);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint GetCurrentThreadId();

        /// <summary>
        /// Gives a message the default processing; a replaced window procedure passes on what it
        /// does not handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DefWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
    

        /// <summary>
        /// Returns zero when the index is not known.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetSystemMetrics(int nIndex);

        [DllImport("user32.dll", EntryPoint = "IsIconic", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IsIconic([HWND] uint hWnd);

        /// <summary>
        /// Fills the window's normal, minimized and maximized positions.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetWindowPlacement([HWND] uint hWnd, out tagWINDOWPLACEMENT WindowPlacement);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetWindowRect([HWND] uint hWnd, out TRect lpRect);

        /// <summary>
        /// Typed for the actions that read or write a rectangle in pvParam.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref TRect pvParam, uint fWinIni);

        /// <summary>
        /// The result is the kind of clip region, or zero on error.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetClipBox", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetClipBox([HDC] uint DC, out TRect Rect);

        [DllImport("gdi32.dll", EntryPoint = "GetDCOrgEx", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool GetDCOrgEx([HDC] uint DC, out TPoint Origin);

        [DllImport("user32.dll", EntryPoint = "OffsetRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool OffsetRect(ref TRect lprc, int dx, int dy);

        /// <summary>
        /// The overload below passes its second source rectangle as a raw pointer.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IntersectRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IntersectRect(out TRect lprcDst, ref TRect lprcSrc1, ref TRect lprcSrc2);
    

        [DllImport("user32.dll", EntryPoint = "IntersectRect", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern LongBool IntersectRect(out TRect lprcDst, ref TRect lprcSrc1, IntPtr lprcSrc2);

        /// <summary>
        /// A null module name gives the handle of the running executable; zero means the module is
        /// not loaded.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HMODULE]
        public static extern int GetModuleHandle(string lpModuleName);

        /// <summary>
        /// ANSI marshalling matches export names; the result is IntPtr.Zero when the export is not
        /// found.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr GetProcAddress([HMODULE] int hModule, string lpProcName);

        // GDI imports and constants of the Graphics unit's bitmaps and metafiles (016).
        public const uint CBM_INIT = 4;
        /// <summary>
        /// IMAGE_BITMAP is the type CopyImage takes for bitmaps, and MM_ANISOTROPIC is a map mode
        /// for GetWinMetaFileBits.
        /// </summary>
        public const uint IMAGE_BITMAP = 0;
        public const int MM_ANISOTROPIC = 8;

        /// <summary>
        /// p2 is the byte size of the buffer; the result is the bytes written, or zero on failure.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetObject", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetObject([THandle] uint p1, int p2, out tagBITMAP p3);

        /// <summary>
        /// Bits may be IntPtr.Zero for a bitmap whose pixels are left unset.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateBitmap", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HBITMAP]
        public static extern uint CreateBitmap(int Width, int Height, uint Planes, uint BitCount, IntPtr Bits);

        /// <summary>
        /// InitBits and InitInfo are used only when Init holds CBM_INIT.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateDIBitmap", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HBITMAP]
        public static extern uint CreateDIBitmap([HDC] uint DC, ref tagBITMAPINFOHEADER InfoHeader, uint Init, byte[] InitBits, IntPtr InitInfo, int Usage);

        [DllImport("user32.dll", EntryPoint = "CopyImage", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint CopyImage([THandle] uint Image, uint Type, int cx, int cy, uint Flags);

        [DllImport("gdi32.dll", EntryPoint = "DeleteEnhMetaFile", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool DeleteEnhMetaFile([THandle] uint MetaFile);

        /// <summary>
        /// Builds an enhanced metafile from the first Size bytes of Data and returns its handle, or
        /// zero.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetEnhMetaFileBits", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint SetEnhMetaFileBits(uint Size, byte[] Data);

        /// <summary>
        /// Converts old-style Windows metafile bytes into an enhanced metafile, and MetaFilePict
        /// gives their mapping mode and extent.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetWinMetaFileBits", CharSet = CharSet.Auto, SetLastError = true)]
        [return: THandle]
        public static extern uint SetWinMetaFileBits(uint Size, byte[] Data, [HDC] uint RefDC, ref tagMETAFILEPICT MetaFilePict);

        /// <summary>
        /// With Data null it returns the byte count the conversion needs, so a caller can size the
        /// array in one call and fill it in a second.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetWinMetaFileBits", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetWinMetaFileBits([THandle] uint MetaFile, uint Size, byte[] Data, int MapMode, [HDC] uint RefDC);

        [DllImport("gdi32.dll", EntryPoint = "GetObject", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetObject([THandle] uint p1, int p2, out tagDIBSECTION p3);

        /// <summary>
        /// Bits receives the address of the pixel memory, which belongs to the bitmap and lasts
        /// until the bitmap is deleted.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateDIBSection", CharSet = CharSet.Auto, SetLastError = true)]
        [return: HBITMAP]
        public static extern uint CreateDIBSection([HDC] uint DC, IntPtr BitmapInfo, int Usage, out IntPtr Bits, [THandle] uint Section, uint Offset);

        /// <summary>
        /// Completes batched GDI drawing, which is needed before pixels of a DIB section are read
        /// or written through its Bits pointer.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GdiFlush", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GdiFlush();
    }
}
