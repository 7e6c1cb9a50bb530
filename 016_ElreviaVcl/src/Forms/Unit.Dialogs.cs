using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		internal static int dgn;
		internal static uint dgp;
		internal static bool dgs;
		internal static TTaskWindow dgt;
		[return: TFocusState]
		public static int SaveFocusState() {
			return dgn;
		}
		public static void RestoreFocusState([TFocusState] int FocusState) {
			dgn = FocusState;
		}
		/// <summary>
		/// Enumeration callback for DisableTaskWindows. It pushes every visible, enabled thread
		/// window except the new active one (dgp) onto the dgt list, then disables it. Windows that
		/// were already hidden or disabled are not recorded, so they stay as they were when
		/// re-enabling. Returning true (-1) keeps the enumeration going.
		/// </summary>
		internal static LongBool a([HWND] uint window, int param) {
			if (window != dgp) {
				if (Elrevia.Vcl.Windows.Unit.IsWindowVisible(window) != (LongBool)0) {
					if (Elrevia.Vcl.Windows.Unit.IsWindowEnabled(window) != (LongBool)0) {
						TTaskWindow taskWindow = new TTaskWindow();
						taskWindow.Next = dgt;
						taskWindow.Window = window;
						dgt = taskWindow;
						Elrevia.Vcl.Windows.Unit.EnableWindow(window, (LongBool)0);
					}
				}
			}
			return unchecked((LongBool)(-1));
		}
		/// <summary>
		/// Drains pending messages of type 10 (WM_QUIT is 0x12, so this is only message 10) with
		/// PM_REMOVE. Each one is dispatched before windows are disabled.
		/// </summary>
		internal static void b() {
			tagMSG msg;
			while (Elrevia.Vcl.Windows.Unit.PeekMessage(out msg, 0, 10, 10, 1) != (LongBool)0) Elrevia.Vcl.Windows.Unit.DispatchMessage(ref msg);
		}
		/// <summary>
		/// Disables all other windows of this thread while ActiveWindow stays usable. The returned
		/// list must be passed to EnableTaskWindows later. The previous dgp/dgt are saved and
		/// restored, so nested modal calls each get their own list.
		/// </summary>
		public static object DisableTaskWindows([HWND] uint ActiveWindow) {
			b();
			object result = null;
			uint savedActiveWindow = dgp;
			TTaskWindow savedTaskWindows = dgt;
			dgp = ActiveWindow;
			dgt = null;
			TFNWndEnumProc enumProc = new TFNWndEnumProc(Elrevia.Vcl.Forms.Unit.a);
			try {
				dgs = true;
				try {
					Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId(), enumProc, 0);
					result = dgt;
				}
				catch (Exception e) {
					// If enumeration fails part way, the windows disabled so far are re-enabled
					// before rethrowing. This keeps the UI from being left locked.
					object raised = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
					Elrevia.Delphi.Units.System.CurrentException = raised;
					EnableTaskWindows(dgt);
					throw;
				}
			}
			finally {
				dgs = false;
				dgt = savedTaskWindows;
				dgp = savedActiveWindow;
			}
			return result;
		}
		/// <summary>
		/// Walks the list and re-enables each window that still exists. Windows destroyed meanwhile
		/// are skipped. Null or a non-TTaskWindow object does nothing.
		/// </summary>
		public static void EnableTaskWindows(object WindowList) {
			TTaskWindow taskWindow = WindowList as TTaskWindow;
			if (taskWindow != null) {
				do {
					if (Elrevia.Vcl.Windows.Unit.IsWindow(taskWindow.Window) != (LongBool)0) Elrevia.Vcl.Windows.Unit.EnableWindow(taskWindow.Window, unchecked((LongBool)(-1)));
					taskWindow = taskWindow.Next;
				} while (taskWindow != null);
			}
		}
	}
}
