/*
 * Wraps the flat scroll bar exports of comctl32.dll so that callers get a result whether or not
 * the loaded library has them. The static constructor calls aui, which runs InitFlatSB to look up
 * each export by name and record the outcome in one static flag per export. Each public wrapper
 * reads its flag. The initialize, uninitialize and scroll-property wrappers return false or do
 * nothing when their export is absent. The rest fall back to the matching scroll bar function of
 * the Windows unit.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
	public sealed class FlatSB
	{
		// Variables
		internal static bool InitializeFlatSB_Available;
		/// <summary>
		/// Like every _Available flag here, this starts false and becomes true only when InitFlatSB
		/// finds the export with the same name. A failed probe therefore leaves the wrappers on
		/// their fallback or false path.
		/// </summary>
		internal static bool UninitializeFlatSB_Available;
		internal static bool FlatSB_GetScrollProp_Available;
		internal static bool FlatSB_SetScrollProp_Available;
		internal static bool FlatSB_EnableScrollBar_Available;
		internal static bool FlatSB_ShowScrollBar_Available;
		internal static bool FlatSB_GetScrollRange_Available;
		internal static bool FlatSB_GetScrollInfo_Available;
		internal static bool FlatSB_GetScrollPos_Available;
		internal static bool FlatSB_SetScrollPos_Available;
		internal static bool FlatSB_SetScrollInfo_Available;
		internal static bool FlatSB_SetScrollRange_Available;

		// External methods
		[DllImport("comctl32.dll", EntryPoint="InitializeFlatSB", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _InitializeFlatSB([THandle] IntPtr hWnd);

		/// <summary>
		/// The underscore externs are bound to comctl32 on their first call, so a missing export
		/// would fail only then. The public wrappers check the matching flag before they call any
		/// of them.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint="UninitializeFlatSB", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern void _UninitializeFlatSB([THandle] IntPtr hWnd);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_GetScrollProp", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_GetScrollProp([THandle] IntPtr p1, Int32 propIndex, [THandle] out IntPtr p3);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_SetScrollProp", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_SetScrollProp([THandle] IntPtr p1, Int32 index, [THandle] IntPtr newValue, Elrevia.Delphi.LongBool p4);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_EnableScrollBar", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_EnableScrollBar([THandle] IntPtr hWnd, UInt32 wSBflags, UInt32 wArrows);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_ShowScrollBar", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_ShowScrollBar([THandle] IntPtr hWnd, Int32 wBar, Elrevia.Delphi.LongBool bShow);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_GetScrollRange", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_GetScrollRange([THandle] IntPtr hWnd, Int32 nBar, out Int32 lpMinPos, out Int32 lpMaxPos);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_GetScrollInfo", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_GetScrollInfo([THandle] IntPtr hWnd, Int32 BarFlag, ref tagSCROLLINFO ScrollInfo);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_GetScrollPos", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Int32 _FlatSB_GetScrollPos([THandle] IntPtr hWnd, Int32 nBar);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_SetScrollPos", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Int32 _FlatSB_SetScrollPos([THandle] IntPtr hWnd, Int32 nBar, Int32 nPos, Elrevia.Delphi.LongBool bRedraw);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_SetScrollInfo", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Int32 _FlatSB_SetScrollInfo([THandle] IntPtr hWnd, Int32 BarFlag, [In] ref tagSCROLLINFO ScrollInfo, Elrevia.Delphi.LongBool Redraw);

		[DllImport("comctl32.dll", EntryPoint="FlatSB_SetScrollRange", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern Elrevia.Delphi.LongBool _FlatSB_SetScrollRange([THandle] IntPtr hWnd, Int32 nBar, Int32 nMinPos, Int32 nMaxPos, Elrevia.Delphi.LongBool bRedraw);

		/// <summary>
		/// Starts the System and Windows units first, so the Windows calls that InitFlatSB makes
		/// through aui find that unit's static state ready.
		/// </summary>
		static FlatSB()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FlatSB).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			aui();
		}

		/// <summary>
		/// Returns 0 when the export is missing or the native call returns 0, and -1 for any other
		/// native result. For example, a native result of 1 comes back as -1.
		/// </summary>
		public static Elrevia.Delphi.LongBool InitializeFlatSB([THandle] IntPtr hWnd)
		{
			return (!InitializeFlatSB_Available || (_InitializeFlatSB(hWnd) == (Elrevia.Delphi.LongBool)0)) ? ((Elrevia.Delphi.LongBool)0) : ((Elrevia.Delphi.LongBool)(-1));
		}

		/// <summary>
		/// Does nothing when the export is missing, and the caller gets no sign of it.
		/// </summary>
		public static void UninitializeFlatSB([THandle] IntPtr hWnd)
		{
			if (UninitializeFlatSB_Available)
			{
				_UninitializeFlatSB(hWnd);
			}
		}

		/// <summary>
		/// p3 is cleared first because an out parameter must be set on the path where the export is
		/// missing; otherwise the native call overwrites it.
		/// </summary>
		public static Elrevia.Delphi.LongBool FlatSB_GetScrollProp([THandle] IntPtr p1, Int32 propIndex, [THandle] out IntPtr p3)
		{
			p3 = IntPtr.Zero;
			return (!FlatSB_GetScrollProp_Available || (_FlatSB_GetScrollProp(p1, propIndex, out p3) == (Elrevia.Delphi.LongBool)0)) ? ((Elrevia.Delphi.LongBool)0) : ((Elrevia.Delphi.LongBool)(-1));
		}

		/// <summary>
		/// There is no fallback here: a missing export and a native 0 both give 0, and any other
		/// result gives -1.
		/// </summary>
		public static Elrevia.Delphi.LongBool FlatSB_SetScrollProp([THandle] IntPtr p1, Int32 index, [THandle] IntPtr newValue, Elrevia.Delphi.LongBool p4)
		{
			return (!FlatSB_SetScrollProp_Available || (_FlatSB_SetScrollProp(p1, index, newValue, p4) == (Elrevia.Delphi.LongBool)0)) ? ((Elrevia.Delphi.LongBool)0) : ((Elrevia.Delphi.LongBool)(-1));
		}

		/// <summary>
		/// From here on, each wrapper falls back to the Windows function of the same name with the
		/// same arguments. It passes that result through unchanged, without the 0 or -1 mapping
		/// used above.
		/// </summary>
		public static Elrevia.Delphi.LongBool FlatSB_EnableScrollBar([THandle] IntPtr hWnd, UInt32 wSBflags, UInt32 wArrows)
		{
			return FlatSB_EnableScrollBar_Available ? (_FlatSB_EnableScrollBar(hWnd, wSBflags, wArrows)) : (Windows.EnableScrollBar(hWnd, wSBflags, wArrows));
		}

		public static Elrevia.Delphi.LongBool FlatSB_ShowScrollBar([THandle] IntPtr hWnd, Int32 wBar, Elrevia.Delphi.LongBool bShow)
		{
			return FlatSB_ShowScrollBar_Available ? (_FlatSB_ShowScrollBar(hWnd, wBar, bShow)) : (Windows.ShowScrollBar(hWnd, wBar, bShow));
		}

		public static Elrevia.Delphi.LongBool FlatSB_GetScrollRange([THandle] IntPtr hWnd, Int32 nBar, out Int32 lpMinPos, out Int32 lpMaxPos)
		{
			return FlatSB_GetScrollRange_Available ? (_FlatSB_GetScrollRange(hWnd, nBar, out lpMinPos, out lpMaxPos)) : (Windows.GetScrollRange(hWnd, nBar, out lpMinPos, out lpMaxPos));
		}

		public static Elrevia.Delphi.LongBool FlatSB_GetScrollInfo([THandle] IntPtr hWnd, Int32 BarFlag, ref tagSCROLLINFO ScrollInfo)
		{
			return FlatSB_GetScrollInfo_Available ? (_FlatSB_GetScrollInfo(hWnd, BarFlag, ref ScrollInfo)) : (Windows.GetScrollInfo(hWnd, BarFlag, ref ScrollInfo));
		}

		public static Int32 FlatSB_GetScrollPos([THandle] IntPtr hWnd, Int32 nBar)
		{
			return FlatSB_GetScrollPos_Available ? (_FlatSB_GetScrollPos(hWnd, nBar)) : (Windows.GetScrollPos(hWnd, nBar));
		}

		public static Int32 FlatSB_SetScrollPos([THandle] IntPtr hWnd, Int32 nBar, Int32 nPos, Elrevia.Delphi.LongBool bRedraw)
		{
			return FlatSB_SetScrollPos_Available ? (_FlatSB_SetScrollPos(hWnd, nBar, nPos, bRedraw)) : (Windows.SetScrollPos(hWnd, nBar, nPos, bRedraw));
		}

		/// <summary>
		/// Takes ScrollInfo by value and hands it on by ref, because both functions it may call
		/// declare that parameter as ref.
		/// </summary>
		public static Int32 FlatSB_SetScrollInfo([THandle] IntPtr hWnd, Int32 BarFlag, [In] tagSCROLLINFO ScrollInfo, Elrevia.Delphi.LongBool Redraw)
		{
			return FlatSB_SetScrollInfo_Available ? (_FlatSB_SetScrollInfo(hWnd, BarFlag, ref ScrollInfo, Redraw)) : (Windows.SetScrollInfo(hWnd, BarFlag, ref ScrollInfo, Redraw));
		}

		public static Elrevia.Delphi.LongBool FlatSB_SetScrollRange([THandle] IntPtr hWnd, Int32 nBar, Int32 nMinPos, Int32 nMaxPos, Elrevia.Delphi.LongBool bRedraw)
		{
			return FlatSB_SetScrollRange_Available ? (_FlatSB_SetScrollRange(hWnd, nBar, nMinPos, nMaxPos, bRedraw)) : (Windows.SetScrollRange(hWnd, nBar, nMinPos, nMaxPos, bRedraw));
		}

		/// <summary>
		/// Uses the comctl32 already mapped into the process and loads it only when it is absent.
		/// The flags record only which names exist, because the externs above load the library by
		/// name when they are called.
		/// </summary>
		internal static void InitFlatSB()
		{
			IntPtr module;
			bool loadedHere;
			loadedHere = false;
			module = Windows.GetModuleHandle("comctl32.dll");
			// A zero handle means comctl32 is not yet loaded in this process.
			if (THandleHelper.op_Equality(module, 0L))
			{
				module = Windows.LoadLibrary("comctl32.dll");
				// loadedHere becomes true only when this LoadLibrary call succeeds. The finally
				// block therefore never frees a zero handle or one obtained from GetModuleHandle.
				loadedHere = THandleHelper.op_Inequality(module, 0L);
			}
			try
			{
				// If both lookups failed, the flags keep their earlier values, which are false
				// unless a previous call set them.
				if (THandleHelper.op_Inequality(module, 0L))
				{
					// Each export is probed on its own, so a comctl32 that has only some of them
					// gets a mix of true and false flags.
					InitializeFlatSB_Available = Windows.GetProcAddress(module, "InitializeFlatSB") != System.IntPtr.Zero;
					UninitializeFlatSB_Available = Windows.GetProcAddress(module, "UninitializeFlatSB") != System.IntPtr.Zero;
					FlatSB_GetScrollProp_Available = Windows.GetProcAddress(module, "FlatSB_GetScrollProp") != System.IntPtr.Zero;
					FlatSB_SetScrollProp_Available = Windows.GetProcAddress(module, "FlatSB_SetScrollProp") != System.IntPtr.Zero;
					FlatSB_EnableScrollBar_Available = Windows.GetProcAddress(module, "FlatSB_EnableScrollBar") != System.IntPtr.Zero;
					FlatSB_ShowScrollBar_Available = Windows.GetProcAddress(module, "FlatSB_ShowScrollBar") != System.IntPtr.Zero;
					FlatSB_GetScrollRange_Available = Windows.GetProcAddress(module, "FlatSB_GetScrollRange") != System.IntPtr.Zero;
					FlatSB_GetScrollInfo_Available = Windows.GetProcAddress(module, "FlatSB_GetScrollInfo") != System.IntPtr.Zero;
					FlatSB_GetScrollPos_Available = Windows.GetProcAddress(module, "FlatSB_GetScrollPos") != System.IntPtr.Zero;
					FlatSB_SetScrollPos_Available = Windows.GetProcAddress(module, "FlatSB_SetScrollPos") != System.IntPtr.Zero;
					FlatSB_SetScrollInfo_Available = Windows.GetProcAddress(module, "FlatSB_SetScrollInfo") != System.IntPtr.Zero;
					FlatSB_SetScrollRange_Available = Windows.GetProcAddress(module, "FlatSB_SetScrollRange") != System.IntPtr.Zero;
				}
			}
			finally
			{
				// Runs even if a lookup throws, and releases the reference taken by LoadLibrary
				// above.
				if (loadedHere)
				{
					Windows.FreeLibrary(module);
				}
			}
		}

		/// <summary>
		/// The static constructor calls this. Calling it again probes once more and, when comctl32
		/// is found, overwrites every flag.
		/// </summary>
		public static void aui()
		{
			InitFlatSB();
		}
	} // FlatSB
} // Elrevia.Vcl.Units
