/*
 * Routes calls to the comctl32 flat scroll bar functions when the loaded library exports them. A
 * static constructor calls Initialization, which asks comctl32.dll once for each export and stores
 * the answer in one Avail flag per function. Each public wrapper reads its flag before calling the
 * native entry point. InitializeFlatSB, UninitializeFlatSB and the two scroll property wrappers do
 * nothing or return false when their export is absent. The other wrappers fall back to the
 * matching plain scroll bar calls in Elrevia.Vcl.Windows.Unit, so callers get the same results
 * without flat scroll bar support.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.FlatSB
{
	public class Unit
	{
		/// <summary>
		/// The flags start false and are set by InitFlatSB. If comctl32.dll can be neither found
		/// nor loaded, all of them stay false, and every wrapper takes its no-op or fallback path.
		/// </summary>
		internal static bool InitFlatSBAvail;
		internal static bool UnInitFlatSBAvail;
		internal static bool GetScrollPropAvail;
		internal static bool SetScrollPropAvail;
		internal static bool EnableScrollBarAvail;
		internal static bool ShowScrollBarAvail;
		internal static bool GetScrollRangeAvail;
		internal static bool GetScrollInfoAvail;
		internal static bool GetScrollPosAvail;
		internal static bool SetScrollPosAvail;
		internal static bool SetScrollInfoAvail;
		internal static bool SetScrollRangeAvail;

		/// <summary>
		/// A native entry point that the library lacks is resolved only when it is first called,
		/// and then it throws EntryPointNotFoundException. So each declaration here is reached only
		/// through a wrapper that has checked its Avail flag.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint = "InitializeFlatSB", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeInitializeFlatSB([HWND] uint p0);

		[DllImport("comctl32.dll", EntryPoint = "UninitializeFlatSB", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern void NativeUninitializeFlatSB([HWND] uint p0);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_GetScrollProp", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeGetScrollProp([HWND] uint p0, int p1, out int p2);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_SetScrollProp", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeSetScrollProp([HWND] uint p0, int p1, int p2, LongBool p3);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_EnableScrollBar", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeEnableScrollBar([HWND] uint p0, uint p1, uint p2);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_ShowScrollBar", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeShowScrollBar([HWND] uint p0, int p1, LongBool p2);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_GetScrollRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeGetScrollRange([HWND] uint p0, int p1, out int p2, out int p3);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_GetScrollInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeGetScrollInfo([HWND] uint p0, int p1, ref tagSCROLLINFO p2);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_GetScrollPos", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern int NativeGetScrollPos([HWND] uint p0, int p1);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_SetScrollPos", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern int NativeSetScrollPos([HWND] uint p0, int p1, int p2, LongBool p3);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_SetScrollInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern int NativeSetScrollInfo([HWND] uint p0, int p1, [In] ref tagSCROLLINFO p2, LongBool p3);

		[DllImport("comctl32.dll", EntryPoint = "FlatSB_SetScrollRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern LongBool NativeSetScrollRange([HWND] uint p0, int p1, int p2, int p3, LongBool p4);

		// from unit FlatSB
		public static LongBool InitializeFlatSB([HWND] uint hWnd)
		{
			int m;
			// The && short-circuits, so the native function is not called when the export is
			// absent. m maps to the LongBool true convention: m = 1 gives -(1) = -1, with all bits
			// set, and m = 0 gives 0.
			if (InitFlatSBAvail && (NativeInitializeFlatSB(hWnd) != (LongBool)0))
			    m = 1; 
			else 
			    m = 0;
			return (LongBool)(-(m != 0 ? 1 : 0));
		}

		// from unit FlatSB
		public static void UninitializeFlatSB([HWND] uint hWnd)
		{
			// This has no fallback. Without the export, the call silently does nothing.
			if (UnInitFlatSBAvail) 
			    NativeUninitializeFlatSB(hWnd);
		}

		// from unit FlatSB
		public static LongBool FlatSB_GetScrollProp([HWND] uint p1, int propIndex, out int p3)
		{
			int m;
			// The out parameter must be assigned on every path. When the export is absent, the
			// native call is skipped and the caller receives 0 together with a false result.
			p3 = 0;
			if (GetScrollPropAvail && (NativeGetScrollProp(p1, propIndex, out p3) != (LongBool)0))
			    m = 1; 
			else 
			    m = 0;
			return (LongBool)(-(m != 0 ? 1 : 0));
		}

		// from unit FlatSB
		public static LongBool FlatSB_SetScrollProp([HWND] uint p1, int index, int newValue, LongBool p4)
		{
			int m;
			// This follows the same pattern as FlatSB_GetScrollProp: false when unavailable, with
			// no substitute call.
			if (SetScrollPropAvail && (NativeSetScrollProp(p1, index, newValue, p4) != (LongBool)0))
			    m = 1; 
			else 
			    m = 0;
			return (LongBool)(-(m != 0 ? 1 : 0));
		}

		// from unit FlatSB
		public static LongBool FlatSB_EnableScrollBar([HWND] uint hWnd, uint wSBflags, uint wArrows)
		{
			// The return value comes straight from whichever function runs, so callers cannot tell
			// the flat path from the fallback path.
			if (EnableScrollBarAvail)
			    return NativeEnableScrollBar(hWnd, wSBflags, wArrows); 
			else 
			    return Elrevia.Vcl.Windows.Unit.EnableScrollBar(hWnd, wSBflags, wArrows);
		}

		// from unit FlatSB
		public static LongBool FlatSB_ShowScrollBar([HWND] uint hWnd, int wBar, LongBool bShow)
		{
			// Only ShowScrollBarAvail is checked here. It does not matter whether InitializeFlatSB
			// was called for the window.
			if (ShowScrollBarAvail)
			    return NativeShowScrollBar(hWnd, wBar, bShow); 
			else 
			    return Elrevia.Vcl.Windows.Unit.ShowScrollBar(hWnd, wBar, bShow);
		}

		// from unit FlatSB
		public static LongBool FlatSB_GetScrollRange([HWND] uint hWnd, int nBar, out int lpMinPos, out int lpMaxPos)
		{
			// On the native path, the imported function assigns both out parameters itself.
			if (GetScrollRangeAvail)
			    return NativeGetScrollRange(hWnd, nBar, out lpMinPos, out lpMaxPos); 
			// C# requires ref arguments to be definitely assigned, so both bounds are zeroed
			// before the fallback passes them by reference.
			lpMinPos = lpMaxPos = 0;
			return Elrevia.Vcl.Windows.Unit.GetScrollRange(hWnd, nBar, ref lpMinPos, ref lpMaxPos);
		}

		// from unit FlatSB
		public static LongBool FlatSB_GetScrollInfo([HWND] uint hWnd, int BarFlag, ref tagSCROLLINFO ScrollInfo)
		{
			// ScrollInfo is passed by reference on both paths, so whichever function runs fills
			// the caller's structure.
			if (GetScrollInfoAvail)
			    return NativeGetScrollInfo(hWnd, BarFlag, ref ScrollInfo); 
			else 
			    return Elrevia.Vcl.Windows.Unit.GetScrollInfo(hWnd, BarFlag, ref ScrollInfo);
		}

		// from unit FlatSB
		public static int FlatSB_GetScrollPos([HWND] uint hWnd, int nBar)
		{
			// The position comes from the flat scroll bar function when present, otherwise from
			// the plain GetScrollPos.
			if (GetScrollPosAvail)
			    return NativeGetScrollPos(hWnd, nBar); 
			else 
			    return Elrevia.Vcl.Windows.Unit.GetScrollPos(hWnd, nBar);
		}

		// from unit FlatSB
		public static int FlatSB_SetScrollPos([HWND] uint hWnd, int nBar, int nPos, LongBool bRedraw)
		{
			if (SetScrollPosAvail)
			    return NativeSetScrollPos(hWnd, nBar, nPos, bRedraw); 
			else 
			    return Elrevia.Vcl.Windows.Unit.SetScrollPos(hWnd, nBar, nPos, bRedraw);
		}

		// from unit FlatSB
		public static int FlatSB_SetScrollInfo([HWND] uint hWnd, int BarFlag, [In] tagSCROLLINFO ScrollInfo, LongBool Redraw)
		{
			// The structure parameter is declared by value, but both calls take it by ref.
			if (SetScrollInfoAvail)
			    return NativeSetScrollInfo(hWnd, BarFlag, ref ScrollInfo, Redraw); 
			else 
			    return Elrevia.Vcl.Windows.Unit.SetScrollInfo(hWnd, BarFlag, ref ScrollInfo, Redraw);
		}

		// from unit FlatSB
		public static LongBool FlatSB_SetScrollRange([HWND] uint hWnd, int nBar, int nMinPos, int nMaxPos, LongBool bRedraw)
		{
			// The min, max and redraw arguments are forwarded unchanged on both paths.
			if (SetScrollRangeAvail)
			    return NativeSetScrollRange(hWnd, nBar, nMinPos, nMaxPos, bRedraw); 
			else 
			    return Elrevia.Vcl.Windows.Unit.SetScrollRange(hWnd, nBar, nMinPos, nMaxPos, bRedraw);
		}

		// from unit FlatSB
		internal static void InitFlatSB()
		{
			int m;
			bool n;
			n = false;
			// An already loaded module is reused first. LoadLibrary is tried only when none is
			// loaded, and n records that this method added its own reference.
			m = Elrevia.Vcl.Windows.Unit.GetModuleHandle("comctl32.dll");
			if (m == 0)
			{
				m = Elrevia.Vcl.Windows.Unit.LoadLibrary("comctl32.dll");
				n = m != 0;
			}
			// The finally block releases the library reference even if a lookup throws, so a
			// failed probe leaves no extra reference behind.
			try
			{
				if (m != 0)
				{
					// Each flag is true exactly when GetProcAddress returns a non-zero address for
					// that export name.
					InitFlatSBAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "InitializeFlatSB") == IntPtr.Zero);
					UnInitFlatSBAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "UninitializeFlatSB") == IntPtr.Zero);
					GetScrollPropAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_GetScrollProp") == IntPtr.Zero);
					SetScrollPropAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_SetScrollProp") == IntPtr.Zero);
					EnableScrollBarAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_EnableScrollBar") == IntPtr.Zero);
					ShowScrollBarAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_ShowScrollBar") == IntPtr.Zero);
					GetScrollRangeAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_GetScrollRange") == IntPtr.Zero);
					GetScrollInfoAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_GetScrollInfo") == IntPtr.Zero);
					GetScrollPosAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_GetScrollPos") == IntPtr.Zero);
					SetScrollPosAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_SetScrollPos") == IntPtr.Zero);
					SetScrollInfoAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_SetScrollInfo") == IntPtr.Zero);
					SetScrollRangeAvail = !(Elrevia.Vcl.Windows.Unit.GetProcAddress(m, "FlatSB_SetScrollRange") == IntPtr.Zero);
				}
			}
			finally
			{
				// Only a handle obtained by LoadLibrary here is freed. A module that was already
				// loaded keeps its reference count untouched.
				if (n)
				    Elrevia.Vcl.Windows.Unit.FreeLibrary(m);
			}
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member of the class.
		/// That way, the Avail flags are filled before any wrapper reads them.
		/// </summary>
		static Unit()
		{
			Elrevia.Delphi.Units.System.b();
			Elrevia.Vcl.Windows.Unit.b();
			Initialization();
		}

		// from unit FlatSB
		public static void Initialization() => InitFlatSB();

	}

};
