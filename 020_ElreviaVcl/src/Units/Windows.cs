/*
 * Declares kernel32, mpr, gdi32 and user32 entry points, with handles carried as IntPtr tagged by
 * THandle and Win32 BOOL results as LongBool. Imports that take strings use CharSet.Auto, except
 * WinExec, and so bind the Unicode exports. Every import sets SetLastError, so
 * Marshal.GetLastWin32Error reports why a call failed. GetWindowLong and SetWindowLong pick a 32-
 * or 64-bit export at run time, and small helpers pack and unpack color bytes. The class
 * constructor readies the System and Types units before InitializeWindows.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Units
{
	internal sealed class Windows
	{
		/// <summary>
		/// Pairs Win32 and Delphi type names with the managed types used for them here. BOOL is
		/// LongBool, and the string, SID, security descriptor, callback and notification handle
		/// names are IntPtr. The record names map to TRect and the tag structs.
		/// </summary>
		private static class WinTypeAliases
		{
			private static LongBool BOOL;
			private static IntPtr LPCWSTR;
			private static IntPtr PSID;
			private static IntPtr PSECURITY_DESCRIPTOR;
			private static IntPtr FARPROC;
			private static IntPtr TFarProc;
			private static IntPtr PROC_22;
			private static Elrevia.Vcl.Types.TRect TRect;
			private static IntPtr ENUMRESTYPEPROC;
			private static IntPtr ENUMRESNAMEPROC;
			private static IntPtr ENUMRESLANGPROC;
			private static IntPtr TWinTrustSubject;
			private static Elrevia.Vcl.Windows.tagTEXTMETRIC TTextMetric;
			private static Elrevia.Vcl.Windows.tagTEXTMETRIC TEXTMETRIC;
			private static Elrevia.Vcl.Windows.tagPALETTEENTRY TPaletteEntry;
			private static Elrevia.Vcl.Windows.tagPALETTEENTRY PALETTEENTRY;
			private static Elrevia.Vcl.Windows.tagDRAWITEMSTRUCT TDrawItemStruct;
			private static Elrevia.Vcl.Windows.tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
			private static IntPtr HDEVNOTIFY;
		}

		/// <summary>
		/// The root path needs a trailing backslash, as in C:\, and the result is a numeric drive
		/// type code.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GetDriveType", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint GetDriveType(string lpRootPathName);

		/// <summary>
		/// Returns a bit mask of present drives, with bit 0 for A:, so 0x0C means C: and D:. Zero
		/// signals failure.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GetLogicalDrives", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint GetLogicalDrives();

		/// <summary>
		/// Each size argument is the capacity, in characters, of the matching StringBuilder and
		/// must not exceed it. Pass IntPtr.Zero as the serial number pointer when it is not wanted.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GetVolumeInformation", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool GetVolumeInformation(string lpRootPathName, System.Text.StringBuilder lpVolumeNameBuffer, uint nVolumeNameSize, IntPtr lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags, System.Text.StringBuilder lpFileSystemNameBuffer, uint nFileSystemNameSize);

		/// <summary>
		/// Memory from GlobalAlloc goes through GlobalLock to get a pointer, is written, then goes
		/// through GlobalUnlock. The handle is then either given to SetClipboardData or released
		/// with GlobalFree. A zero handle means the allocation failed.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GlobalAlloc", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GlobalAlloc(uint uFlags, uint dwBytes);

		/// <summary>
		/// Returns IntPtr.Zero on success and the same handle on failure.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GlobalFree", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GlobalFree([THandle()] IntPtr hMem);

		[DllImport("kernel32.dll", EntryPoint="GlobalLock", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static IntPtr GlobalLock([THandle()] IntPtr hMem);

		/// <summary>
		/// A false result with a last error of zero only means the lock count reached zero.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="GlobalUnlock", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool GlobalUnlock([THandle()] IntPtr hMem);

		/// <summary>
		/// Computes nNumber * nNumerator / nDenominator with a 64-bit intermediate and rounding.
		/// For example, MulDiv(8, 96, 72) is 768 / 72 = 10.67, returned as 11. It returns -1 on
		/// overflow or a zero denominator.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="MulDiv", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int MulDiv(int nNumber, int nNumerator, int nDenominator);

		[DllImport("kernel32.dll", EntryPoint="SetErrorMode", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint SetErrorMode(uint uMode);

		/// <summary>
		/// WinExec exists only as an ANSI export, and a result above 31 means the program started.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="WinExec", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint WinExec(string lpCmdLine, uint uCmdShow);

		/// <summary>
		/// lpnLength passes the buffer size in characters. On ERROR_MORE_DATA it comes back holding
		/// the size needed, and a zero result means the remote name was copied.
		/// </summary>
		[DllImport("mpr.dll", EntryPoint="WNetGetConnection", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint WNetGetConnection(string lpLocalName, System.Text.StringBuilder lpRemoteName, ref uint lpnLength);

		[DllImport("gdi32.dll", EntryPoint="CreateRectRgn", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr CreateRectRgn(int p1, int p2, int p3, int p4);

		[DllImport("gdi32.dll", EntryPoint="DeleteObject", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool DeleteObject([THandle()] IntPtr p1);

		/// <summary>
		/// rgn must already be a region handle and receives a copy of the clip region. The result
		/// is 1 when copied, 0 when the DC has no clip region and -1 on error.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="GetClipRgn", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int GetClipRgn([THandle()] IntPtr DC, [THandle()] IntPtr rgn);

		[DllImport("gdi32.dll", EntryPoint="GetDeviceCaps", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int GetDeviceCaps([THandle()] IntPtr DC, int Index);

		/// <summary>
		/// Each uint receives one PALETTEENTRY as packed bytes with red in the low byte, so the
		/// array must hold at least NumEntries items. The result is the count copied.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="GetPaletteEntries", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint GetPaletteEntries([THandle()] IntPtr Palette, uint StartIndex, uint NumEntries, [Out] params uint[] PaletteEntries);

		[DllImport("gdi32.dll", EntryPoint="GetStockObject", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GetStockObject(int Index);

		[DllImport("gdi32.dll", EntryPoint="GetTextMetrics", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool GetTextMetrics([THandle()] IntPtr DC, out Elrevia.Vcl.Windows.tagTEXTMETRIC TM);

		[DllImport("gdi32.dll", EntryPoint="SelectClipRgn", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int SelectClipRgn([THandle()] IntPtr DC, [THandle()] IntPtr Region);

		/// <summary>
		/// Returns the previously selected object, which should be selected back before the new
		/// object is deleted.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="SelectObject", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr SelectObject([THandle()] IntPtr DC, [THandle()] IntPtr p2);

		[DllImport("gdi32.dll", EntryPoint="SetBkMode", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int SetBkMode([THandle()] IntPtr DC, int BkMode);

		[DllImport("user32.dll", EntryPoint="CloseClipboard", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool CloseClipboard();

		[DllImport("user32.dll", EntryPoint="DrawFocusRect", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool DrawFocusRect([THandle()] IntPtr hDC, [In] ref Elrevia.Vcl.Types.TRect lprc);

		[DllImport("user32.dll", EntryPoint="DrawFrameControl", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool DrawFrameControl([THandle()] IntPtr DC, [In] ref Elrevia.Vcl.Types.TRect Rect, uint uType, uint uState);

		/// <summary>
		/// An nCount of -1 measures up to the terminating null. lpRect is passed by ref because
		/// with DT_CALCRECT the call writes back the measured rectangle. Returns the text height.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="DrawText", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int DrawText([THandle()] IntPtr hDC, string lpString, int nCount, ref Elrevia.Vcl.Types.TRect lpRect, uint uFormat);

		[DllImport("user32.dll", EntryPoint="GetClipboardData", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GetClipboardData(uint uFormat);

		/// <summary>
		/// Each DC from GetDC must be given back with ReleaseDC, using the same window handle.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetDC", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GetDC([THandle()] IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint="GetFocus", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr GetFocus();

		/// <summary>
		/// These calls read and write pointer-sized window slots in a 64-bit process. Their results
		/// go through IntPtr so that handles and pointers can be stored.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="GetWindowLong", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		private extern static IntPtr GetWindowLong32([THandle()] IntPtr hWnd, int nIndex);

		[DllImport("user32.dll", EntryPoint="GetWindowLongPtr", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		private extern static IntPtr GetWindowLongPtr64([THandle()] IntPtr hWnd, int nIndex);

		/// <summary>
		/// In a 64-bit process IntPtr.Size is 8 and the call goes to GetWindowLongPtr, an export
		/// only 64-bit user32.dll has, so pointer-sized slots keep all 8 bytes. Otherwise the call
		/// goes to GetWindowLong.
		/// </summary>
		[return: THandle()]
		internal static IntPtr GetWindowLong([THandle()] IntPtr hWnd, int nIndex)
		{
			return IntPtr.Size == 8 ? GetWindowLongPtr64(hWnd, nIndex) : GetWindowLong32(hWnd, nIndex);
		}

		[DllImport("user32.dll", EntryPoint="GetWindowRect", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool GetWindowRect([THandle()] IntPtr hWnd, out Elrevia.Vcl.Types.TRect lpRect);

		/// <summary>
		/// A negative dx or dy shrinks the rectangle on both sides, so (10,10,50,30) inflated by
		/// -2, -2 becomes (12,12,48,28).
		/// </summary>
		[DllImport("user32.dll", EntryPoint="InflateRect", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool InflateRect(ref Elrevia.Vcl.Types.TRect lprc, int dx, int dy);

		[DllImport("user32.dll", EntryPoint="InvalidateRect", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool InvalidateRect([THandle()] IntPtr hWnd, [In] ref Elrevia.Vcl.Types.TRect lpRect, LongBool bErase);

		[DllImport("user32.dll", EntryPoint="LoadBitmap", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr LoadBitmap([THandle()] IntPtr hInstance, string lpBitmapName);

		[DllImport("user32.dll", EntryPoint="LoadBitmap", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr LoadBitmap([THandle()] IntPtr hInstance, int lpBitmapID);

		[DllImport("user32.dll", EntryPoint="MessageBeep", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool MessageBeep(uint uType);

		/// <summary>
		/// Clipboard access runs OpenClipboard, then GetClipboardData or SetClipboardData, then
		/// CloseClipboard, and only one window can hold the clipboard open at a time.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="OpenClipboard", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool OpenClipboard([THandle()] IntPtr hWndNewOwner);

		[DllImport("user32.dll", EntryPoint="RegisterClipboardFormat", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static uint RegisterClipboardFormat(string lpszFormat);

		[DllImport("user32.dll", EntryPoint="ReleaseDC", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static int ReleaseDC([THandle()] IntPtr hWnd, [THandle()] IntPtr hDC);

		[DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr SendMessage([THandle()] IntPtr hWnd, uint Msg, [THandle()] IntPtr wParam, [THandle()] IntPtr lParam);

		/// <summary>
		/// After a successful call the system owns hMem, so it must not be freed with GlobalFree. A
		/// zero result means failure and leaves ownership with the caller.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetClipboardData", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		internal extern static IntPtr SetClipboardData(uint uFormat, [THandle()] IntPtr hMem);

		[DllImport("user32.dll", EntryPoint="SetWindowLong", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		private extern static IntPtr SetWindowLong32([THandle()] IntPtr hWnd, int nIndex, [THandle()] IntPtr dwNewLong);

		[DllImport("user32.dll", EntryPoint="SetWindowLongPtr", CharSet=CharSet.Auto, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		[return: THandle()]
		private extern static IntPtr SetWindowLongPtr64([THandle()] IntPtr hWnd, int nIndex, [THandle()] IntPtr dwNewLong);

		/// <summary>
		/// Makes the same 32/64-bit choice as GetWindowLong and returns the slot's previous value.
		/// Zero can be a real previous value, so a zero result alone does not show failure.
		/// </summary>
		[return: THandle()]
		internal static IntPtr SetWindowLong([THandle()] IntPtr hWnd, int nIndex, [THandle()] IntPtr dwNewLong)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr64(hWnd, nIndex, dwNewLong) : SetWindowLong32(hWnd, nIndex, dwNewLong);
		}

		/// <summary>
		/// hWndInsertAfter sets the Z order, and uFlags such as SWP_NOMOVE or SWP_NOSIZE make the
		/// matching coordinates ignored.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetWindowPos", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool SetWindowPos([THandle()] IntPtr hWnd, [THandle()] IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		[DllImport("user32.dll", EntryPoint="UpdateWindow", CharSet=CharSet.Ansi, SetLastError=true), SuppressUnmanagedCodeSecurity()]
		internal extern static LongBool UpdateWindow([THandle()] IntPtr hWnd);

		static Windows()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			Elrevia.Vcl.Units.Windows.InitializeWindows();
		}

		/// <summary>
		/// The byte cast keeps only the low 8 bits, where K sits. For cmyk = 0x00332211 this gives
		/// 0x11, while GetYValue gives 0x22 and GetMValue gives 0x33.
		/// </summary>
		internal static byte GetKValue(uint cmyk)
		{
			byte Result = (byte)((uint) (cmyk));
			return (byte)(Result);
		} 

		internal static byte GetYValue(uint cmyk)
		{
			byte Result = (byte)((uint) (cmyk >> 8));
			return (byte)(Result);
		} 

		internal static byte GetMValue(uint cmyk)
		{
			byte Result = (byte)((uint) (cmyk >> 16));
			return (byte)(Result);
		} 

		/// <summary>
		/// Packs red into the low byte, green into bits 8 to 15 and blue into bits 16 to 23,
		/// leaving the top byte zero: RGB(0x12, 0x34, 0x56) is 0x00563412.
		/// </summary>
		internal static uint RGB(byte r, byte g, byte b)
		{
			uint Result = (uint) ((uint) r | (uint) g << 8 | (uint) b << 16);
			return (uint)(Result);
		} 

		internal static void InitializeWindows()
		{

		}
	}

}
