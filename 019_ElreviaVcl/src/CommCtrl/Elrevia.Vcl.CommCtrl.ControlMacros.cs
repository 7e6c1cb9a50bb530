/*
 * Wraps Windows common-control messages for tree views, tab controls, animation controls, month
 * calendars, date-time pickers and pagers as static methods on the partial Unit class, plus
 * byte-packing helpers for IP address values. Most methods place their arguments in wParam and
 * lParam and call DLL.SendMessage. String, struct and array arguments go through the Msgs text and
 * struct helpers or the SendGetArrayMessage and SendArrayMessage helpers instead. Yes/no replies
 * become LongBool by mapping any nonzero reply to -1 and zero to 0. The methods keep no state
 * between calls.
 */
namespace Elrevia.Vcl.CommCtrl
{
	using Elrevia.Vcl;
	using nint = System.IntPtr;
	using nuint = System.UIntPtr;
	using System;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Windows;
	using System.Runtime.InteropServices;
	using DLL = Elrevia.Vcl.Windows.Unit;
	using Msgs = Elrevia.Vcl.Messages.Unit;
	
	public partial class Unit
	{

		/// <summary>
		/// Any nonzero reply becomes -1 through the negated 0/1 test, and a zero reply stays 0. The
		/// other LongBool wrappers here use the same conversion, so callers see -1 for true rather
		/// than the raw reply value.
		/// </summary>
		public static LongBool TreeView_EndEditLabelNow([HWND] uint hwnd, LongBool fCancel)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, TVM_ENDEDITLABELNOW, (int)fCancel, 0) != 0) ? 1 : 0));
		}

		public static LongBool TreeView_GetISearchString([HWND] uint hwndTV, ref string lpsz)
		{
			// Marshal.SystemDefaultCharSize is 1 on an ANSI platform and 2 on a Unicode one, so
			// the matching message form is chosen at run time. The A and W methods below skip this
			// check and always send their own form.
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((Msgs.SendGetTextMessage(hwndTV, TVM_GETISEARCHSTRINGA, 0, ref lpsz, 1024, false) != 0) ? 1 : 0));
			else
				return (LongBool)(-((Msgs.SendGetTextMessage(hwndTV, TVM_GETISEARCHSTRINGW, 0, ref lpsz, 1024, false) != 0) ? 1 : 0));
		}

		public static LongBool TreeView_GetISearchStringA([HWND] uint hwndTV, ref string lpsz)
		{
			// Uses the same helper call as the generic method, including the fixed 1024 and false
			// arguments, but always sends the ANSI message.
			return (LongBool)(-((Msgs.SendGetTextMessage(hwndTV, TVM_GETISEARCHSTRINGA, 0, ref lpsz, 1024, false) != 0) ? 1 : 0));
		}

		public static LongBool TreeView_GetISearchStringW([HWND] uint hwndTV, ref string lpsz)
		{
			return (LongBool)(-((Msgs.SendGetTextMessage(hwndTV, TVM_GETISEARCHSTRINGW, 0, ref lpsz, 1024, false) != 0) ? 1 : 0));
		}

		[return: HWND]
		public static uint TreeView_SetToolTips([HWND] uint wnd, [HWND] uint hwndTT)
		{
			// The tooltip window handle travels in wParam as an int, and the reply is cast back to
			// a uint handle.
			return (uint)(DLL.SendMessage(wnd, TVM_SETTOOLTIPS, (int)hwndTT, 0));
		}

		[return: HWND]
		public static uint TreeView_GetToolTips([HWND] uint wnd)
		{
			return (uint)(DLL.SendMessage(wnd, TVM_GETTOOLTIPS, 0, 0));
		}

		public static LongBool TreeView_SetInsertMark([HWND] uint hwnd, int hItem, LongBool fAfter)
		{
			// The flag goes in wParam and the item handle in lParam, which is the reverse of most
			// wrappers here, where wParam carries the index and lParam the value.
			return (LongBool)(-((DLL.SendMessage(hwnd, TVM_SETINSERTMARK, (int)fAfter, hItem) != 0) ? 1 : 0));
		}

		public static LongBool TreeView_SetUnicodeFormat([HWND] uint hwnd, LongBool fUnicode)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, TVM_SETUNICODEFORMAT, (int)fUnicode, 0) != 0) ? 1 : 0));
		}

		public static LongBool TreeView_GetUnicodeFormat([HWND] uint hwnd)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, TVM_GETUNICODEFORMAT, 0, 0) != 0) ? 1 : 0));
		}

		public static int TreeView_SetItemHeight([HWND] uint hwnd, int iHeight)
		{
			return DLL.SendMessage(hwnd, TVM_SETITEMHEIGHT, iHeight, 0);
		}

		public static int TreeView_GetItemHeight([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, TVM_GETITEMHEIGHT, 0, 0);
		}

		public static uint TreeView_SetBkColor([HWND] uint hwnd, uint clr)
		{
			// Colors are cast from uint to int for lParam and back to uint for the reply, so the
			// 32 bits survive unchanged in an unchecked context. For example, 0xFF000000 becomes a
			// negative int in transit.
			return (uint)(DLL.SendMessage(hwnd, TVM_SETBKCOLOR, 0, (int)clr));
		}

		public static uint TreeView_SetTextColor([HWND] uint hwnd, uint clr)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_SETTEXTCOLOR, 0, (int)clr));
		}

		public static uint TreeView_GetBkColor([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_GETBKCOLOR, 0, 0));
		}

		public static uint TreeView_GetTextColor([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_GETTEXTCOLOR, 0, 0));
		}

		public static uint TreeView_SetScrollTime([HWND] uint hwnd, uint uTime)
		{
			// Unlike the color setters, the time value goes in wParam with lParam left at 0.
			return (uint)(DLL.SendMessage(hwnd, TVM_SETSCROLLTIME, (int)uTime, 0));
		}

		public static uint TreeView_GetScrollTime([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_GETSCROLLTIME, 0, 0));
		}

		public static uint TreeView_SetInsertMarkColor([HWND] uint hwnd, uint clr)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_SETINSERTMARKCOLOR, 0, (int)clr));
		}

		public static uint TreeView_GetInsertMarkColor([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, TVM_GETINSERTMARKCOLOR, 0, 0));
		}

		public static int TabCtrl_HitTest([HWND] uint hwndTC, [In] tagTCHITTESTINFO pinfo)
		{
			// The hit-test info goes to the helper as an input-only struct, and only the int reply
			// comes back to the caller.
			return Msgs.SendStructMessage(hwndTC, TCM_HITTEST, 0, pinfo);
		}

		public static LongBool TabCtrl_SetItemExtra([HWND] uint hwndTC, int cb)
		{
			return (LongBool)(-((DLL.SendMessage(hwndTC, TCM_SETITEMEXTRA, cb, 0) != 0) ? 1 : 0));
		}

		public static int TabCtrl_AdjustRect([HWND] uint hwnd, LongBool bLarger, ref TRect prc)
		{
			uint _param1 = hwnd;
			int _param2 = TCM_ADJUSTRECT;
			LongBool _param3 = bLarger;
			
			int result;
			object _tmp_param4 = prc;
			// prc is routed through an object local so that the helper can hand back an updated
			// value. The cast on the next line copies that value into the caller's ref parameter,
			// and skipping it would leave the caller's rectangle unchanged.
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, (int)_param3, ref _tmp_param4, true);
			prc = (TRect)_tmp_param4;
			
			return result;
		}

		public static uint TabCtrl_SetItemSize([HWND] uint hwnd, int x, int y)
		{
			// Each size is cast to ushort before packing, so only its low 16 bits are kept: -1
			// becomes 65535 and 70000 becomes 4464.
			return (uint)(DLL.SendMessage(hwnd, TCM_SETITEMSIZE, 0, DLL.MakeLParam((ushort)x, (ushort)y)));
		}

		public static void TabCtrl_RemoveImage([HWND] uint hwnd, int i)
		{
			DLL.SendMessage(hwnd, TCM_REMOVEIMAGE, i, 0);
		}

		public static void TabCtrl_SetPadding([HWND] uint hwnd, int cx, int cy)
		{
			// Padding values are packed like TabCtrl_SetItemSize, with the same 16-bit truncation,
			// and any reply is discarded.
			DLL.SendMessage(hwnd, TCM_SETPADDING, 0, DLL.MakeLParam((ushort)cx, (ushort)cy));
		}

		public static int TabCtrl_GetRowCount([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, TCM_GETROWCOUNT, 0, 0);
		}

		[return: HWND]
		public static uint TabCtrl_GetToolTips([HWND] uint wnd)
		{
			return (uint)(DLL.SendMessage(wnd, TCM_GETTOOLTIPS, 0, 0));
		}

		public static void TabCtrl_SetToolTips([HWND] uint hwnd, [HWND] uint hwndTT)
		{
			DLL.SendMessage(hwnd, TCM_SETTOOLTIPS, (int)hwndTT, 0);
		}

		public static int TabCtrl_GetCurFocus([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, TCM_GETCURFOCUS, 0, 0);
		}

		public static void TabCtrl_SetCurFocus([HWND] uint hwnd, int i)
		{
			DLL.SendMessage(hwnd, TCM_SETCURFOCUS, i, 0);
		}

		public static int TabCtrl_SetMinTabWidth([HWND] uint hwnd, int x)
		{
			// The width goes in lParam with wParam 0, and the int reply is returned as is.
			return DLL.SendMessage(hwnd, TCM_SETMINTABWIDTH, 0, x);
		}

		public static void TabCtrl_DeselectAll([HWND] uint hwnd, LongBool fExcludeFocus)
		{
			DLL.SendMessage(hwnd, TCM_DESELECTALL, (int)fExcludeFocus, 0);
		}

		public static LongBool TabCtrl_HighlightItem([HWND] uint hwnd, int i, WordBool fHighlight)
		{
			// The WordBool goes through int to ushort and becomes the first word of MakeLong, with
			// the second word set to 0. The item index travels separately in wParam.
			return (LongBool)(-((DLL.SendMessage(hwnd, TCM_HIGHLIGHTITEM, i, DLL.MakeLong((ushort)(int)fHighlight, 0)) != 0) ? 1 : 0));
		}

		public static uint TabCtrl_SetExtendedStyle([HWND] uint hwnd, uint dw)
		{
			return (uint)(DLL.SendMessage(hwnd, TCM_SETEXTENDEDSTYLE, 0, (int)dw));
		}

		public static uint TabCtrl_GetExtendedStyle([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, TCM_GETEXTENDEDSTYLE, 0, 0));
		}

		public static LongBool TabCtrl_SetUnicodeFormat([HWND] uint hwnd, LongBool fUnicode)
		{
			// Sends the generic CCM_ unicode-format messages rather than tab-specific ones. The
			// month calendar wrappers below do the same.
			return (LongBool)(-((DLL.SendMessage(hwnd, CCM_SETUNICODEFORMAT, (int)fUnicode, 0) != 0) ? 1 : 0));
		}

		public static LongBool TabCtrl_GetUnicodeFormat([HWND] uint hwnd)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, CCM_GETUNICODEFORMAT, 0, 0) != 0) ? 1 : 0));
		}

		public static LongBool TabCtrl_GetItemRect([HWND] uint hwnd, int i, ref TRect prc)
		{
			uint _param1 = hwnd;
			int _param2 = TCM_GETITEMRECT;
			int _param3 = i;
			
			int result;
			object _tmp_param4 = prc;
			// Works like TabCtrl_AdjustRect, with the tab index in wParam. The int reply is then
			// reduced to a LongBool instead of being returned raw.
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, _param3, ref _tmp_param4, true);
			prc = (TRect)_tmp_param4;
			
			return (LongBool)(-((result != 0) ? 1 : 0));
		}

		[return: HWND]
		public static uint Animate_Create([HWND] uint hwndP, [HMENU] uint id, uint dwStyle, [HINST] int hInstance)
		{
			// Creates the window with no title, at position 0,0 with size 0,0, under parent hwndP
			// with id as the child identifier. The caller must size and place it afterwards.
			return DLL.CreateWindow(ANIMATE_CLASS, IntPtr.Zero, dwStyle, 0, 0, 0, 0, hwndP, id, hInstance, IntPtr.Zero);
		}

		public static LongBool Animate_Open([HWND] uint hwnd, string szName)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((Msgs.SendTextMessage(hwnd, ACM_OPENA, 0, szName) != 0) ? 1 : 0));
			else
				return (LongBool)(-((Msgs.SendTextMessage(hwnd, ACM_OPENW, 0, szName) != 0) ? 1 : 0));
		}

		public static LongBool Animate_Open([HWND] uint hwnd, nint szName)
		{
			// This overload takes a raw pointer instead of a string and passes it unchanged as
			// lParam. Animate_Close relies on it to send IntPtr.Zero.
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((DLL.SendMessage(hwnd, ACM_OPENA, 0, (int)szName) != 0) ? 1 : 0));
			else
				return (LongBool)(-((DLL.SendMessage(hwnd, ACM_OPENW, 0, (int)szName) != 0) ? 1 : 0));
		}

		public static LongBool Animate_OpenEx([HWND] uint hwnd, [HINST] int hInst, string szName)
		{
			// Works like Animate_Open, but hInst is passed in wParam instead of 0.
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((Msgs.SendTextMessage(hwnd, ACM_OPENA, hInst, szName) != 0) ? 1 : 0));
			else
				return (LongBool)(-((Msgs.SendTextMessage(hwnd, ACM_OPENW, hInst, szName) != 0) ? 1 : 0));
		}

		public static LongBool Animate_OpenEx([HWND] uint hwnd, [HINST] int hInst, nint szName)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((DLL.SendMessage(hwnd, ACM_OPENA, hInst, (int)szName) != 0) ? 1 : 0));
			else
				return (LongBool)(-((DLL.SendMessage(hwnd, ACM_OPENW, hInst, (int)szName) != 0) ? 1 : 0));
		}

		public static LongBool Animate_Play([HWND] uint hwnd, ushort from, ushort _to, uint rep)
		{
			// The repeat count goes in wParam, and the two frame numbers are packed into lParam
			// with from as the first word and _to as the second.
			return (LongBool)(-((DLL.SendMessage(hwnd, ACM_PLAY, (int)rep, DLL.MakeLong((ushort)from, (ushort)_to)) != 0) ? 1 : 0));
		}

		public static LongBool Animate_Stop([HWND] uint hwnd)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, ACM_STOP, 0, 0) != 0) ? 1 : 0));
		}

		public static LongBool Animate_Close([HWND] uint hwnd)
		{
			// Closing is done by opening a zero pointer, so the reply follows the same -1/0 rule
			// as Animate_Open.
			return Animate_Open(hwnd, IntPtr.Zero);
		}

		public static LongBool Animate_Seek([HWND] uint hwnd, ushort frame)
		{
			// Seeking plays one repeat from frame to the same frame. For example, Animate_Seek(h,
			// 5) sends Animate_Play(h, 5, 5, 1).
			return Animate_Play(hwnd, frame, frame, 1);
		}

		public static LongBool MonthCal_GetCurSel([HWND] uint hmc, ref _SYSTEMTIME pst)
		{
			object _tmp_param4 = pst;
			// Unlike the tab rectangle calls, the last helper argument here is false. The reply is
			// then reduced to a LongBool.
			int result = Msgs.SendGetStructMessage(hmc, (uint)MCM_GETCURSEL, 0, ref _tmp_param4, false);
			pst = (_SYSTEMTIME)_tmp_param4;
			return (LongBool)(-((result != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_SetCurSel([HWND] uint hmc, [In] _SYSTEMTIME pst)
		{
			return (LongBool)(-((Msgs.SendStructMessage(hmc, MCM_SETCURSEL, 0, pst) != 0) ? 1 : 0));
		}

		public static uint MonthCal_GetMaxSelCount([HWND] uint hmc)
		{
			return (uint)(DLL.SendMessage(hmc, MCM_GETMAXSELCOUNT, 0, 0));
		}

		public static LongBool MonthCal_SetMaxSelCount([HWND] uint hmc, uint n)
		{
			return (LongBool)(-((DLL.SendMessage(hmc, MCM_SETMAXSELCOUNT, (int)n, 0) != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_GetSelRange([HWND] uint hmc, ref _SYSTEMTIME[] rgst)
		{
			int _l = 0;
			// The helper receives rgst and returns an array, and its first two elements are copied
			// back into rgst. rgst must therefore hold at least two elements, and a null or
			// shorter returned array makes Array.Copy throw. _l receives the message reply through
			// the ref argument.
			Array.Copy(SendGetArrayMessage(hmc, MCM_GETSELRANGE, 0, rgst, ref _l, false) as _SYSTEMTIME[], rgst, 2);
			return (LongBool)(-((_l != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_SetSelRange([HWND] uint hmc, _SYSTEMTIME[] rgst)
		{
			// The helper receives a shallow copy, so the caller's array object itself is never the
			// one passed on.
			rgst = (_SYSTEMTIME[])rgst.Clone();
			
			return (LongBool)(-((SendArrayMessage(hmc, MCM_SETSELRANGE, 0, rgst) != 0) ? 1 : 0));
		}

		public static uint MonthCal_GetMonthRange([HWND] uint hmc, uint gmr, ref _SYSTEMTIME[] rgst)
		{

			int _l = 0;
			// The gmr flag goes in wParam. The first two returned elements are copied as in
			// MonthCal_GetSelRange, and the raw reply in _l is returned as a uint instead of being
			// reduced to a flag.
			Array.Copy(SendGetArrayMessage(hmc, MCM_GETMONTHRANGE, (int)gmr, rgst, ref _l, false) as _SYSTEMTIME[], rgst, 2);
			return (uint)_l;
		}

		public static LongBool MonthCal_SetDayState([HWND] uint hmc, int cbds, [In] tagNMDAYSTATE rgds)
		{
			// cbds goes in wParam alongside the day-state struct, so the caller must keep the two
			// consistent.
			return (LongBool)(-((Msgs.SendStructMessage(hmc, MCM_SETDAYSTATE, cbds, rgds) != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_GetMinReqRect([HWND] uint hmc, ref TRect prc)
		{
			uint _param1 = hmc;
			int _param2 = MCM_GETMINREQRECT;
			int _param3 = 0;
			
			int result;
			object _tmp_param4 = prc;
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, _param3, ref _tmp_param4, false);
			prc = (TRect)_tmp_param4;
			
			return (LongBool)(-((result != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_SetToday([HWND] uint hmc, [In] _SYSTEMTIME pst)
		{
			return (LongBool)(-((Msgs.SendStructMessage(hmc, MCM_SETTODAY, 0, pst) != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_GetToday([HWND] uint hmc, ref _SYSTEMTIME pst)
		{
			uint _param1 = hmc;
			int _param2 = MCM_GETTODAY;
			int _param3 = 0;
			
			int result;
			object _tmp_param4 = pst;
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, _param3, ref _tmp_param4, false);
			pst = (_SYSTEMTIME)_tmp_param4;
			
			return (LongBool)(-((result != 0) ? 1 : 0));
		}

		public static uint MonthCal_HitTest([HWND] uint hmc, ref MCHITTESTINFO info)
		{
			uint _param1 = hmc;
			int _param2 = MCM_HITTEST;
			int _param3 = 0;
			
			int result;
			object _tmp_param4 = info;
			// The struct is sent for update, read back into info, and the raw reply is returned as
			// a uint.
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, _param3, ref _tmp_param4, true);
			info = (MCHITTESTINFO)_tmp_param4;
			
			return (uint)result;
		}

		public static uint MonthCal_SetColor([HWND] uint hmc, int iColor, uint clr)
		{
			return (uint)(DLL.SendMessage(hmc, MCM_SETCOLOR, iColor, (int)clr));
		}

		public static uint MonthCal_GetColor([HWND] uint hmc, int iColor)
		{
			return (uint)(DLL.SendMessage(hmc, MCM_GETCOLOR, iColor, 0));
		}

		public static int MonthCal_SetFirstDayOfWeek([HWND] uint hmc, int iDay)
		{
			return DLL.SendMessage(hmc, MCM_SETFIRSTDAYOFWEEK, 0, iDay);
		}

		public static int MonthCal_GetFirstDayOfWeek([HWND] uint hmc)
		{
			return DLL.SendMessage(hmc, MCM_GETFIRSTDAYOFWEEK, 0, 0);
		}

		public static uint MonthCal_GetRange([HWND] uint hmc, ref _SYSTEMTIME[] rgst)
		{

			int _l = 0;
			// Copies two elements back as in MonthCal_GetSelRange and returns the raw reply.
			Array.Copy(SendGetArrayMessage(hmc, MCM_GETRANGE, 0, rgst, ref _l, false) as _SYSTEMTIME[], rgst, 2);
			return (uint)_l;
		}

		public static LongBool Monthcal_SetRange([HWND] uint hmc, uint gdtr, _SYSTEMTIME[] rgst)
		{
			// Works like MonthCal_SetSelRange, with gdtr in wParam.
			rgst = (_SYSTEMTIME[])rgst.Clone();
			
			return (LongBool)(-((SendArrayMessage(hmc, MCM_SETRANGE, (int)gdtr, rgst) != 0) ? 1 : 0));
		}

		public static int MonthCal_GetMonthDelta([HWND] uint hmc)
		{
			return DLL.SendMessage(hmc, MCM_GETMONTHDELTA, 0, 0);
		}

		public static int MonthCal_SetMonthDelta([HWND] uint hmc, int n)
		{
			return DLL.SendMessage(hmc, MCM_SETMONTHDELTA, n, 0);
		}

		public static uint MonthCal_GetMaxTodayWidth([HWND] uint hmc)
		{
			return (uint)(DLL.SendMessage(hmc, MCM_GETMAXTODAYWIDTH, 0, 0));
		}

		public static LongBool MonthCal_SetUnicodeFormat([HWND] uint hwnd, LongBool fUnicode)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, CCM_SETUNICODEFORMAT, (int)fUnicode, 0) != 0) ? 1 : 0));
		}

		public static LongBool MonthCal_GetUnicodeFormat([HWND] uint hwnd)
		{
			return (LongBool)(-((DLL.SendMessage(hwnd, CCM_GETUNICODEFORMAT, 0, 0) != 0) ? 1 : 0));
		}

		public static uint DateTime_GetSystemTime([HWND] uint hdp, ref _SYSTEMTIME pst)
		{
			uint _param1 = hdp;
			int _param2 = DTM_GETSYSTEMTIME;
			int _param3 = 0;
			
			int result;
			object _tmp_param4 = pst;
			// The raw reply is returned as a uint rather than a LongBool, so callers can tell
			// different reply codes apart.
			result = Msgs.SendGetStructMessage(_param1, (uint)_param2, _param3, ref _tmp_param4, false);
			pst = (_SYSTEMTIME)_tmp_param4;
			
			return (uint)result;
		}

		public static LongBool DateTime_SetSystemTime([HWND] uint hdp, uint gd, [In] _SYSTEMTIME pst)
		{
			// The gd flag goes in wParam and the time struct is sent as input only.
			return (LongBool)(-((Msgs.SendStructMessage(hdp, DTM_SETSYSTEMTIME, (int)gd, pst) != 0) ? 1 : 0));
		}

		public static uint DateTime_GetRange([HWND] uint hdp, ref _SYSTEMTIME[] rgst)
		{

			int _l = 0;
			// Works like MonthCal_GetRange, with the same requirement that rgst hold at least two
			// elements.
			Array.Copy(SendGetArrayMessage(hdp, DTM_GETRANGE, 0, rgst, ref _l, false) as _SYSTEMTIME[], rgst, 2);
			return (uint)_l;
		}

		public static LongBool DateTime_SetRange([HWND] uint hdp, uint gdtr, _SYSTEMTIME[] rgst)
		{
			// Works like Monthcal_SetRange on a cloned copy, sending the date-time message
			// instead.
			rgst = (_SYSTEMTIME[])rgst.Clone();
			
			return (LongBool)(-((SendArrayMessage(hdp, DTM_SETRANGE, (int)gdtr, rgst) != 0) ? 1 : 0));
		}

		public static LongBool DateTime_SetFormat([HWND] uint hdp, string sz)
		{
			// Chooses the ANSI or wide format message in the same way as
			// TreeView_GetISearchString.
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-((Msgs.SendTextMessage(hdp, DTM_SETFORMATA, 0, sz) != 0) ? 1 : 0));
			else
				return (LongBool)(-((Msgs.SendTextMessage(hdp, DTM_SETFORMATW, 0, sz) != 0) ? 1 : 0));
		}

		public static LongBool DateTime_SetFormatA([HWND] uint hdp, string sz)
		{
			return (LongBool)(-((Msgs.SendTextMessage(hdp, DTM_SETFORMATA, 0, sz) != 0) ? 1 : 0));
		}

		public static LongBool DateTime_SetFormatW([HWND] uint hdp, string sz)
		{
			return (LongBool)(-((Msgs.SendTextMessage(hdp, DTM_SETFORMATW, 0, sz) != 0) ? 1 : 0));
		}

		public static uint DateTime_SetMonthCalColor([HWND] uint hdp, uint iColor, uint clr)
		{
			// Both the color index and the color are cast to int, for wParam and lParam
			// respectively.
			return (uint)(DLL.SendMessage(hdp, DTM_SETMCCOLOR, (int)iColor, (int)clr));
		}

		public static uint DateTime_GetMonthCalColor([HWND] uint hdp, uint iColor)
		{
			return (uint)(DLL.SendMessage(hdp, DTM_GETMCCOLOR, (int)iColor, 0));
		}

		[return: HWND]
		public static uint DateTime_GetMonthCal([HWND] uint hdp)
		{
			return (uint)(DLL.SendMessage(hdp, DTM_GETMONTHCAL, 0, 0));
		}

		public static void DateTime_SetMonthCalFont([HWND] uint hdp, [HFONT] uint hfont, LongBool fRedraw)
		{
			// The font handle goes in wParam and the redraw flag in lParam, and any reply is
			// discarded.
			DLL.SendMessage(hdp, DTM_SETMCFONT, (int)hfont, (int)fRedraw);
		}

		[return: HFONT]
		public static uint DateTime_GetMonthCalFont([HWND] uint hdp)
		{
			return (uint)(DLL.SendMessage(hdp, DTM_GETMCFONT, 0, 0));
		}

		public static int MAKEIPRANGE(byte low, byte high)
		{
			int _w;
			_w = high;
			// high is shifted into the upper byte of a 16-bit value and low is added below it. For
			// example, low 10 and high 200 give 200*256+10 = 51210.
			_w = (_w << 8) + (low);
			return _w;
		}

		public static int MAKEIPADDRESS(uint b1, uint b2, uint b3, uint b4)
		{
			// The four values are shifted into place and added without masking. For example,
			// 10,0,0,1 gives 167772160+1 = 167772161. A value above 255 spills into the
			// neighbouring byte, and b1 of 128 or more gives a negative int.
			return ((int)b1 << 24) + ((int)b2 << 16) + ((int)b3 << 8) + ((int)b4);
		}

		public static uint FIRST_IPADDRESS(uint x)
		{
			// The top byte is shifted down and masked. For example, 167772161 gives 10. A negative
			// MAKEIPADDRESS result cast to uint keeps its bits, so the round trip still holds.
			return (x >> 24) & 0xFF;
		}

		public static uint SECOND_IPADDRESS(uint x)
		{
			return (x >> 16) & 0xFF;
		}

		public static uint THIRD_IPADDRESS(uint x)
		{
			return (x >> 8) & 0xFF;
		}

		public static uint FOURTH_IPADDRESS(uint x)
		{
			// Only the mask is needed here because the fourth value already sits in the lowest
			// byte.
			return (x) & 0xFF;
		}

		public static void Pager_SetChild([HWND] uint hwnd, [HWND] uint hwndChild)
		{
			// The child handle goes in lParam as an int, with wParam 0.
			DLL.SendMessage(hwnd, PGM_SETCHILD, 0, (int)hwndChild);
		}

		public static void Pager_RecalcSize([HWND] uint hwnd)
		{
			DLL.SendMessage(hwnd, PGM_RECALCSIZE, 0, 0);
		}

		public static void Pager_ForwardMouse([HWND] uint hwnd, LongBool bForward)
		{
			DLL.SendMessage(hwnd, PGM_FORWARDMOUSE, (int)bForward, 0);
		}

		public static uint Pager_SetBkColor([HWND] uint hwnd, uint clr)
		{
			return (uint)(DLL.SendMessage(hwnd, PGM_SETBKCOLOR, 0, (int)clr));
		}

		public static uint Pager_GetBkColor([HWND] uint hwnd)
		{
			return (uint)(DLL.SendMessage(hwnd, PGM_GETBKCOLOR, 0, 0));
		}

		public static int Pager_SetBorder([HWND] uint hwnd, int iBorder)
		{
			// Border, position and button-size setters all put their value in lParam and return
			// the int reply as is.
			return DLL.SendMessage(hwnd, PGM_SETBORDER, 0, iBorder);
		}

		public static int Pager_GetBorder([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, PGM_GETBORDER, 0, 0);
		}

		public static int Pager_SetPos([HWND] uint hwnd, int iPos)
		{
			return DLL.SendMessage(hwnd, PGM_SETPOS, 0, iPos);
		}

		public static int Pager_GetPos([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, PGM_GETPOS, 0, 0);
		}

		public static int Pager_SetButtonSize([HWND] uint hwnd, int iSize)
		{
			return DLL.SendMessage(hwnd, PGM_SETBUTTONSIZE, 0, iSize);
		}

		public static int Pager_GetButtonSize([HWND] uint hwnd)
		{
			return DLL.SendMessage(hwnd, PGM_GETBUTTONSIZE, 0, 0);
		}

		public static uint Pager_GetButtonState([HWND] uint hwnd, int iButton)
		{
			// The button id goes in lParam, not wParam, and the reply is returned as a uint.
			return (uint)(DLL.SendMessage(hwnd, PGM_GETBUTTONSTATE, 0, iButton));
		}

		public static void Pager_GetDropTarget([HWND] uint hwnd, nint ppdt)
		{
			// The caller supplies the pointer in lParam for the control to fill. No reply is
			// returned, so success cannot be read from this call.
			DLL.SendMessage(hwnd, PGM_GETDROPTARGET, 0, (int)ppdt);
		}

		static public void ajw()
		{
		}
	}
}
