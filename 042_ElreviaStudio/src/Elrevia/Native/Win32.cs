/*
 * Declares platform-invoke signatures for User32, Gdi32, Shell32, Kernel32 and Oleaut32 functions,
 * plus a few message and library-load constants. Most members are bare extern declarations that
 * pass their arguments straight to the native function. The only member with a managed body is
 * LoadLibraryEx, which narrows its flag argument before calling the private import. Several
 * imports share the native SendMessage entry point under different names and lParam types, so
 * callers pick the one whose parameter matches the message. Struct parameters such as RECT, POINT
 * and TRACKMOUSEEVENT must match the native layouts for marshaling to work.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Native
{
	public class Win32
	{
		public const int WM_KEYDOWN = 0x0100, WM_CHAR = 0x0102, WM_SYSKEYDOWN = 0x0104;

		/// <summary>
		/// Callback type for SetWindowsHookEx; the delegate instance must stay referenced while the
		/// hook is installed, or the garbage collector can reclaim it while native code still calls
		/// it.
		/// </summary>
		public delegate int HOOKPROC(int code, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// With PreserveSig set to false, the runtime turns a failing HRESULT into a thrown
		/// exception.
		/// </summary>
		[DllImport("Oleaut32.dll", EntryPoint="LoadTypeLibEx", CharSet=CharSet.Unicode, PreserveSig=false)]
		public static extern int LoadTypeLibEx(string strTypeLibName, RegKind regKind, 
			[MarshalAs(UnmanagedType.Interface)] out object typeLib);

		[DllImport("User32.DLL", EntryPoint="PtInRect")]
		public static extern bool PtInRect(ref RECT lprc, POINT pt);

		/// <summary>
		/// The out structure is filled in by the window that handles the message and copied back to
		/// the caller.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint="SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, out NCCALCSIZE_PARAMS lParam);

		/// <summary>
		/// No CharSet is given, so the marshaler defaults to ANSI and binds the A variant of
		/// SendMessage.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint="SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		/// <summary>
		/// Binds the Unicode variant explicitly, for messages whose text must be sent as wide
		/// characters.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint="SendMessageW", CharSet=CharSet.Unicode)]
		public static extern int SendMessageW(IntPtr hWnd, int Msg, int wParam, int lParam);

		/// <summary>
		/// Passing the list-view item by ref marshals it in and copies any changes back after the
		/// message returns.
		/// </summary>
		[DllImport("User32.Dll", EntryPoint="SendMessage")]
		public static extern int SetSelected(IntPtr hWnd, int Msg, int wParam, ref LVITEMW lvitem);

		[DllImport("User32.Dll", EntryPoint="SendMessage")]
		public static extern int InsertColumn(IntPtr hWnd, int Msg, int wParam, ref LVCOLUMNW lParam);

		[DllImport("User32.dll")]
		public static extern bool GetCursorPos(out POINT lpPoint);

		[DllImport("User32.dll")]
		public static extern bool ScreenToClient(IntPtr hWnd, out POINT lpPoint);

		/// <summary>
		/// ExactSpelling skips the A/W suffix lookup; the rectangle comes back in screen
		/// coordinates.
		/// </summary>
		[DllImport("User32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

		[DllImport("User32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

		/// <summary>
		/// A device context from GetWindowDC covers the whole window, non-client area included, and
		/// must be given back with ReleaseDC.
		/// </summary>
		[DllImport("User32.DLL", EntryPoint="GetWindowDC")]
		public static extern IntPtr GetWindowDC(IntPtr hwnd);

		[DllImport("User32.DLL", EntryPoint="ReleaseDC")]
		public static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

		[DllImport("User32.DLL", EntryPoint="GetDCEx")]
		public static extern IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgn, DCX flags);

		[DllImport("User32.DLL", EntryPoint="WindowFromPoint")]
		public static extern IntPtr WindowFromPoint(int x, int y);

		[DllImport("User32.DLL", EntryPoint="TrackMouseEvent")]
		public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT tme);

		[DllImport("User32.DLL", EntryPoint="ShowWindow")]
		public static extern IntPtr ShowWindow(IntPtr hwnd, SW showState);

		[DllImport("User32.DLL", EntryPoint="RedrawWindow")]
		public static extern bool RedrawWindow(IntPtr hWnd, ref RECT lprcUpdate, IntPtr hRGN, RDW flags);

		/// <summary>
		/// Taking ints for the pointer arguments lets callers pass 0 for both, so no update
		/// rectangle or region is given and the whole window is redrawn.
		/// </summary>
		[DllImport("User32.DLL", EntryPoint="RedrawWindow")]
		public static extern bool RedrawWindow(IntPtr hWnd, int lprcUpdate, int hRGN, RDW flags);

		[DllImport("User32.DLL", EntryPoint="SetWindowPos")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

		/// <summary>
		/// Every process that registers the same string gets the same message id; 0 means the call
		/// failed.
		/// </summary>
		[DllImport("User32.DLL", EntryPoint="RegisterWindowMessage")]
		public static extern int RegisterWindowMessage(string s);

		[DllImport("User32.DLL")]
		public static extern int AdjustWindowRectEx(ref RECT lpRect, int dwStyle, bool bMenu, int dwExStyle);

		[DllImport("User32.DLL")]
		public static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

		[DllImport("User32.dll", EntryPoint="GetFocus")]
		public static extern IntPtr GetFocus();
		
		[DllImport("User32.dll", EntryPoint="IsChild")]
		public static extern bool IsChild(IntPtr parent, IntPtr child);
		
		[DllImport("User32.dll", EntryPoint="SetFocus")]
		public static extern IntPtr SetFocus(IntPtr hWnd);
		
		[DllImport("User32.dll", EntryPoint="SetParent")]
		public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("User32.DLL", EntryPoint="SetWindowsHookEx")]
		public static extern IntPtr SetWindowsHookEx(int idHook, Win32.HOOKPROC lpfn, IntPtr hMod, UInt32 dwThreadId);

		[DllImport("User32.DLL", EntryPoint="UnhookWindowsHookEx")]
		public static extern bool UnhookWindowsHookEx(IntPtr Hhk);

		/// <summary>
		/// Hook procedures hand each event on through this call so that later hooks in the chain
		/// still see it.
		/// </summary>
		[DllImport("User32.DLL", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall, EntryPoint="CallNextHookEx")]
		public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// The high bit of the result is set while the key is down, so a pressed key yields a
		/// negative value; the low bit is the toggle state.
		/// </summary>
		[DllImport("User32.Dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall, EntryPoint="GetKeyState")]
		public static extern short GetKeyState(int nVirtKey);

		[DllImport("User32.Dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall, EntryPoint="GetSystemMetrics")]
		public static extern int GetSystemMetrics(int nIndex);

		[DllImport("Gdi32.dll", EntryPoint="SetBkMode")]
		public static extern int SetBkMode(IntPtr hdc, int mode);

		[DllImport("Gdi32.dll", EntryPoint="SelectObject")]
		public static extern int SelectObject(IntPtr hdc, IntPtr hgdiObj);

		[DllImport("Gdi32.dll", EntryPoint="SetTextColor")]
		public static extern int SetTextColor(IntPtr hdc, int color);

		[DllImport("Gdi32.dll", EntryPoint="GetTextExtentPoint32")]
		public static extern int GetTextExtentPoint32(IntPtr hdc, string str, int len, ref SIZE size);

		[DllImport("Gdi32.dll", EntryPoint="ExtTextOut")]
		public static extern int ExtTextOut(IntPtr hdc, int x, int y, int options, ref RECT clip, string str, int len, IntPtr spacings);

		[DllImport("Gdi32.dll", EntryPoint="GetTextMetrics")]
		public static extern bool GetTextMetrics(IntPtr hdc, out TEXTMETRIC lptm);
		
		/// <summary>
		/// The string is marshaled as ANSI; the icon handles written into the two arrays belong to
		/// the caller, who must destroy them.
		/// </summary>
		[DllImport("Shell32.DLL", EntryPoint="ExtractIconEx")]
		public static extern IntPtr ExtractIconEx([In] [MarshalAs(UnmanagedType.LPStr)] string lpszFile, [In] int nIconIndex, [In] [Out] IntPtr[] phiconLarge, [In] [Out] IntPtr[] phiconSmall, [In] int nIcons);

		[DllImport("Kernel32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern bool Beep(int freq, int duration);

		/// <summary>
		/// Flags for LoadLibraryEx, kept as 64-bit values and narrowed by the wrapper below.
		/// </summary>
		public static readonly UInt64 DONT_RESOLVE_DLL_REFERENCES = 0x00000001;
		public static readonly UInt64 LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
		public static readonly UInt64 LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
		public static readonly UInt64 LOAD_IGNORE_CODE_AUTHZ_LEVEL = 0x00000010;

		[DllImport("Kernel32.dll", EntryPoint="LoadLibraryEx", CharSet=CharSet.Auto)]
		private static extern IntPtr LoadLibraryExNative(string lpLibFileName, IntPtr hFile, UInt32 dwFlags);

		/// <summary>
		/// The native dwFlags parameter is 32-bit, so the cast keeps only the low 32 bits; with the
		/// default unchecked context, higher bits are silently dropped. For example,
		/// LOAD_LIBRARY_AS_DATAFILE | LOAD_WITH_ALTERED_SEARCH_PATH is 0x0A and reaches the native
		/// call unchanged.
		/// </summary>
		public static IntPtr LoadLibraryEx(string lpLibFileName, IntPtr hFile, UInt64 dwFlags)
		{
			return LoadLibraryExNative(lpLibFileName, hFile, (UInt32)dwFlags);
		}

		/// <summary>
		/// Each successful load raises the module's reference count and must be matched by one
		/// FreeLibrary call.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint="LoadLibrary", CharSet=CharSet.Auto)]
		public static extern IntPtr LoadLibrary(string lpLibFileName);

		[DllImport("Kernel32.dll", EntryPoint="FreeLibrary")]
		public static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// The default ANSI marshaling fits GetProcAddress, which takes procedure names only as
		/// ANSI strings.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint="GetProcAddress")]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		/// <summary>
		/// The name and type are IntPtr so that integer resource ids can be passed as well as
		/// string pointers; the handle it returns feeds LoadResource, then LockResource and
		/// SizeofResource.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint="FindResource", CharSet=CharSet.Auto)]
		public static extern IntPtr FindResource(IntPtr hModule, IntPtr pName, IntPtr pType);

		[DllImport("Kernel32.dll", EntryPoint="LoadResource")]
		public static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResource);

		[DllImport("Kernel32.dll", EntryPoint="SizeofResource")]
		public static extern UInt32 SizeofResource(IntPtr hModule, IntPtr hResource);

		[DllImport("Kernel32.dll", EntryPoint="LockResource")]
		public static extern IntPtr LockResource(IntPtr hGlobal);
	}
}
