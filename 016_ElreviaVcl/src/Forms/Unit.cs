/*
 * Static side of the forms unit: Win32 imports plus helpers for shutdown, thread-window
 * enumeration, hint tracking, minimize animation and global component lookup. The static
 * constructor sets the hint window class, forces the dependent units' class constructors, then
 * calls dhj, which detects layered-window support, registers the TaskbarCreated message and
 * installs a lookup over forms and data modules. Hint tracking is set up by c: it installs a
 * message hook and starts a watcher thread that cancels hints when the cursor leaves VCL windows;
 * d tears both down. Enumeration helpers pass results through the statics dgp, dgq and dgr, so one
 * enumeration must finish before another starts.
 */
using System;
using System.Security;
using System.Resources;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.MultiMon;
using Elrevia.Vcl.Imm;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Themes;
using Elrevia.Delphi;
using Elrevia.Vcl.Forms;
namespace Elrevia.Vcl.Forms {
	public partial class Unit {
		public static bool SupportsLayeredWindowAttributes;
		internal static bool dgm = true;
		/// <summary>
		/// Message ID returned by RegisterWindowMessage("TaskbarCreated") in dhj.
		/// </summary>
		internal static int dgo;
		/// <summary>
		/// First visible, enabled, non-topmost window found by the enumeration callback b; 0 if
		/// none.
		/// </summary>
		internal static uint dgq;
		/// <summary>
		/// First visible, enabled, topmost window found by the same callback; used only when dgq
		/// stays 0.
		/// </summary>
		internal static uint dgr;
		internal static readonly int[] dgu = new int[]{21,2};
		internal static readonly int[] dgv = new int[]{3,20};
		internal static readonly int[] dgw = new int[]{1,6,3};
		internal static readonly ushort[] dgx = new ushort[]{1,0};
		/// <summary>
		/// Thread ID of the watcher thread, recorded when it starts so d can tell whether it is
		/// running on that thread.
		/// </summary>
		internal static uint dgy;
		/// <summary>
		/// Event the watcher thread waits on; d signals it to make the thread exit.
		/// </summary>
		internal static THintDoneEvent dgz;
		/// <summary>
		/// Handle of the WH_GETMESSAGE hook installed by c; 0 when no hook is installed.
		/// </summary>
		internal static uint dha;
		/// <summary>
		/// Handle of the watcher thread; 0 when no thread is running.
		/// </summary>
		internal static int dhb;
		[DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int a([HWND] uint p0, uint p1, int p2, int p3);
		[DllImport("user32.dll", EntryPoint="DefWindowProc", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int b([HWND] uint p0, uint p1, int p2, int p3);
		[DllImport("user32.dll", EntryPoint="CallWindowProc", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int a(TFNWndProc p0, [HWND] uint p1, uint p2, int p3, int p4);
		[DllImport("user32.dll", EntryPoint="CallWindowProc", CharSet=CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int a(IntPtr p0, [HWND] uint p1, uint p2, int p3, int p4);
		/// <summary>
		/// These delegates are handed to native code as a timer callback, a thread routine and a
		/// hook procedure. Holding them in static fields keeps them reachable for as long as
		/// Windows may call them.
		/// </summary>
		internal static readonly TFNTimerProc dhc = new TFNTimerProc(a);
		internal static readonly TFNThreadStartRoutine dhd = new TFNThreadStartRoutine(a);
		internal static readonly TFNHookProc dhe = new TFNHookProc(a);
		internal static readonly uint[] dhf = new uint[]{2,0,1};
		/// <summary>
		/// ID of the one-shot timer that the timer callback b kills before doing its work.
		/// </summary>
		internal static int dhg;
		internal static TFNTimerProc dhh;
		internal static bool dhi;
		static Unit() {
			HintWindowClass = Elrevia.Vcl.Controls.THintWindow.jt.coq;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Imm.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MultiMon.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.HelpIntfs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Printers.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinHelpViewer.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysConst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			dhj();
		}
		/// <summary>
		/// Adds or removes WS_EX_CLIENTEDGE (0x200) in the extended style (GWL_EXSTYLE, -20). It
		/// returns early if the style is already as requested; a handle of 0 is ignored.
		/// </summary>
		internal static void a(int handle, bool clientEdge) {
			if (handle != 0) {
				int exStyle = Elrevia.Vcl.Windows.Unit.GetWindowLong((uint)(handle), - 20);
				if (clientEdge) {
					if ((exStyle & 0x200) != 0) {
						return;
					}
					exStyle = exStyle | 0x200;
				}
				else {
					if ((exStyle & 0x200) == 0) {
						return;
					}
					exStyle = exStyle & ~0x200;
				}
				Elrevia.Vcl.Windows.Unit.SetWindowLong((uint)(handle), - 20, exStyle);
				// Flags 0x37 combine NOSIZE, NOMOVE, NOZORDER, NOACTIVATE and FRAMECHANGED, so the
				// changed frame style takes effect without moving, resizing or activating the
				// window.
				Elrevia.Vcl.Windows.Unit.SetWindowPos((uint)(handle), 0, 0, 0, 0, 0, 0x37);
			}
		}
		/// <summary>
		/// Application shutdown: hides owned popups, stops hints, destroys components and releases
		/// the library handle akz. It then clears the big icon and frees the icon, Screen and
		/// Mouse, and unhooks the main window.
		/// </summary>
		internal static void a() {
			if (Application.Handle != 0) Elrevia.Vcl.Windows.Unit.ShowOwnedPopups(Application.Handle, (LongBool)0);
			Application.CancelHint();
			Application.ShowHint = false;
			Application.Destroying();
			Application.DestroyComponents();
			if (Application.akz != 0) {
				Elrevia.Vcl.Windows.Unit.FreeLibrary(Application.akz);
				Application.akz = 0;
			}
			// WM_SETICON (128) with ICON_BIG (1) and a zero icon clears the large icon before the
			// TIcon behind it is freed below.
			if (Application.Handle != 0 && Application.ala && Elrevia.Vcl.Controls.Unit.NewStyleControls) a(Application.Handle, 128, 1, 0);
			// FreeAndNil takes a ref object, so each field is copied to an object local, freed,
			// and the resulting null written back.
			object icon = Application.akc;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref icon);
			Application.akc = icon as TIcon;
			object screen = Screen;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref screen);
			Screen = screen as TScreen;
			object mouse = Elrevia.Vcl.Controls.Unit.Mouse;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref mouse);
			Elrevia.Vcl.Controls.Unit.Mouse = mouse as TMouse;
			Elrevia.Vcl.Forms.Unit.Application.UnhookMainWindow(new TWindowHook(Elrevia.Vcl.Forms.Unit.Application.a));
		}
		/// <summary>
		/// Enumeration callback: skips the excluded window dgp and the application handle, and
		/// considers only visible, enabled windows. Bit 8 of the extended style is WS_EX_TOPMOST.
		/// Only the first match of each kind is kept, and the callback returns true so enumeration
		/// runs to the end.
		/// </summary>
		internal static LongBool b([HWND] uint window, int param) {
			if (window != dgp) {
				if (window != Application.Handle) {
					if (Elrevia.Vcl.Windows.Unit.IsWindowVisible(window) != (LongBool)0) {
						if (Elrevia.Vcl.Windows.Unit.IsWindowEnabled(window) != (LongBool)0) {
							if ((Elrevia.Vcl.Windows.Unit.GetWindowLong(window, - 20) & 8) == 0) {
								if (dgq == 0) dgq = window;
							}
							else if (dgr == 0) dgr = window;
						}
					}
				}
			}
			return unchecked((LongBool)(-1));
		}
		/// <summary>
		/// Returns the first non-topmost window of this thread other than window and the
		/// application handle, else the first topmost one, else 0. Results come back through the
		/// shared statics dgp, dgq and dgr.
		/// </summary>
		[return: HWND]
		internal static uint a([HWND] uint window) {
			dgp = window;
			dgq = 0;
			dgr = 0;
			TFNWndEnumProc enumProc = new TFNWndEnumProc(Elrevia.Vcl.Forms.Unit.b);
			Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId(), enumProc, 0);
			if (dgq != 0) return dgq; else return dgr;
		}
		/// <summary>
		/// Sends message synchronously, then reports true when dgn is unchanged by the handling of
		/// that message.
		/// </summary>
		internal static bool a([HWND] uint window, ushort message) {
			int focusState = dgn;
			a(window, ((uint)(message)), 0, 0);
			return dgn == focusState;
		}
		public static bool ForegroundTask() {
			bool __result = default(bool);
			// The result is whatever CheckTaskWindow leaves in info.Found after enumerating this
			// thread's windows; it stays false if the callback never sets it.
			TCheckTaskInfo info = new TCheckTaskInfo();
			info.FocusWnd = Elrevia.Vcl.Windows.Unit.GetActiveWindow();
			info.Found = false;
			TFNWndEnumProc enumProc = new TFNWndEnumProc(info.CheckTaskWindow);
			Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId(), enumProc, 0);
			__result = info.Found;
			return __result;
		}
		/// <summary>
		/// Lookup installed through RegisterFindGlobalComponentProc. Forms are searched first,
		/// skipping any whose component state has bit 0x200, then data modules. Names compare
		/// case-insensitively, the first match wins and null means no match.
		/// </summary>
		internal static Component a([In()]string name) {
			Component component;
			int index = 0;
			int last = Screen.FormCount - 1;
			if (last >= index) {
				// Bounds are inclusive, so last is bumped by one to act as the do-while stop
				// value; an empty list skips the loop.
				last++;
				do {
					component = Screen.get_Forms(index);
					if (((int) TComponentHelper.get_ComponentState(component) & 0x200) == 0 && Elrevia.Vcl.Units.SysUtils.CompareText(name, TComponentHelper.get_Name(component)) == 0) {
						return component;
					}
					index++;
				} while (index != last);
			}
			index = 0;
			last = Screen.DataModuleCount - 1;
			if (last >= index) {
				last++;
				do {
					component = Screen.get_DataModules(index);
					if (Elrevia.Vcl.Units.SysUtils.CompareText(name, TComponentHelper.get_Name(component)) == 0) {
						return component;
					}
					index++;
				} while (index != last);
			}
			return null;
		}
		/// <summary>
		/// Climbs Parent links until it reaches a TCustomForm or a control with no parent. It sends
		/// message to that control unless it is form itself; a null control sends nothing.
		/// </summary>
		internal static void a(uint message, TWinControl control, TCustomForm form) {
			if (control != null) {
				while (control.Parent != null && !(control is Vcl.Forms.TCustomForm)) control = ((Vcl.Controls.TWinControl)control.Parent);
				if (control != null && !Equals(control, form)) a(control.Handle, message, 0, 0);
			}
		}
		/// <summary>
		/// Walks up the parent chain and returns the first non-empty Hint. It returns "" for a null
		/// control or when no ancestor has a hint.
		/// </summary>
		internal static string a(TControl control) {
			if (control != null) {
				do {
					if (Elrevia.Delphi.Units.System.CompareStr(control.Hint, "") == 0) control = control.Parent; else return control.Hint;
				} while (control != null);
			}
			return "";
		}
		/// <summary>
		/// Returns the nearest control in the parent chain with ShowHint set. If none exists, or
		/// that control's state has bit 16, it returns null.
		/// </summary>
		internal static TControl b(TControl control) {
			TControl __result = default(TControl);
			TControl hintControl = control;
			while (hintControl != null && hintControl.ShowHint == false) hintControl = ((Vcl.Controls.TControl)hintControl.Parent);
			if (hintControl != null && ((int) TComponentHelper.get_ComponentState(hintControl) & 16) != 0) hintControl = null;
			__result = hintControl;
			return __result;
		}
		/// <summary>
		/// Timer callback that runs Application.k. Any exception, unwrapped from
		/// RuntimeWrappedException when a non-Exception was thrown, is exposed as CurrentException
		/// only while HandleException runs.
		/// </summary>
		internal static void a([HWND] uint window, uint message, uint timerId, uint time) {
			if (Application != null) {
				try {
					Application.k();
				}
				catch (Exception e) {
					object raised = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
					Elrevia.Delphi.Units.System.CurrentException = raised;
					Application.HandleException(Application);
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		/// <summary>
		/// Watcher thread body. It waits on dgz in 100 ms slices; each WAIT_TIMEOUT (258) it checks
		/// whether a hint is active and the cursor lies outside every VCL window, and if so cancels
		/// the hint. Any other wait result, such as the event being signalled, ends the loop and
		/// returns 0.
		/// </summary>
		internal static uint a(IntPtr parameter) {
			uint __result = default(uint);
			dgy = Elrevia.Vcl.Windows.Unit.GetCurrentThreadId();
			while (Elrevia.Vcl.Windows.Unit.WaitForSingleObject(dgz.Handle, 100) == 258) if (Application != null) if (Application.akh != null) {
				TPoint cursorPos;
				Elrevia.Vcl.Windows.Unit.GetCursorPos(out cursorPos);
				if (Elrevia.Vcl.Controls.Unit.FindVCLWindow(cursorPos) == null) Application.CancelHint();
			}
			__result = 0;
			return __result;
		}
		/// <summary>
		/// WH_GETMESSAGE hook: the chain is called first and its result returned unchanged. Only
		/// for code &gt;= 0 is the MSG at lParam copied and passed to IsHintMsg.
		/// </summary>
		internal static int a(int code, int wParam, int lParam) {
			int result = Elrevia.Vcl.Windows.Unit.CallNextHookEx(dha, code, wParam, lParam);
			if (code >= 0) if (Application != null) {
				tagMSG msg = ((Elrevia.Vcl.Windows.tagMSG)Marshal.PtrToStructure(((System.IntPtr)(lParam)), typeof(Elrevia.Vcl.Windows.tagMSG)));
				Application.IsHintMsg(ref msg);
			}
			return result;
		}
		/// <summary>
		/// Does nothing when Application.alb is set. Each of the hook, event and thread is created
		/// only if missing, so repeated calls do not duplicate them.
		/// </summary>
		internal static void c() {
			if (!Application.alb) {
				if (dha == 0) dha = Elrevia.Vcl.Windows.Unit.SetWindowsHookEx(3, dhe, 0, Elrevia.Vcl.Windows.Unit.GetCurrentThreadId());
				if (dgz == null) dgz = new THintDoneEvent();
				if (dhb == 0) {
					uint threadId;
					dhb = Elrevia.Vcl.Windows.Unit.CreateThread(IntPtr.Zero, 1000, dhd, IntPtr.Zero, 0, out threadId);
				}
			}
		}
		/// <summary>
		/// Unhooks, then signals dgz so the watcher loop exits. It waits for the thread without a
		/// time limit unless running on the watcher thread itself, where waiting would never
		/// return, then closes the handle.
		/// </summary>
		internal static void d() {
			if (dha != 0) Elrevia.Vcl.Windows.Unit.UnhookWindowsHookEx(dha);
			dha = 0;
			if (dhb != 0) {
				Elrevia.Vcl.Windows.Unit.SetEvent(dgz.Handle);
				if (Elrevia.Vcl.Windows.Unit.GetCurrentThreadId() != dgy) Elrevia.Vcl.Windows.Unit.WaitForSingleObject(dhb, uint.MaxValue);
				Elrevia.Vcl.Windows.Unit.CloseHandle(dhb);
				dhb = 0;
			}
		}
		/// <summary>
		/// Reads minimize/restore animation through SPI_GETANIMATION (72); returns false if the
		/// call fails.
		/// </summary>
		internal static unsafe bool e() {
			bool __result = default(bool);
			tagANIMATIONINFO info = default(tagANIMATIONINFO);
			info.cbSize = (uint)(sizeof(Elrevia.Vcl.Windows.tagANIMATIONINFO));
			if (Elrevia.Vcl.Windows.Unit.SystemParametersInfo(72, ((uint)(sizeof(Elrevia.Vcl.Windows.tagANIMATIONINFO))), ref info, 0) != (LongBool)0) __result = info.iMinAnimate != 0;
			return __result;
		}
		internal static unsafe void a(bool animate) {
			tagANIMATIONINFO info = new tagANIMATIONINFO();
			info.cbSize = (uint)(sizeof(Elrevia.Vcl.Windows.tagANIMATIONINFO));
			// iMinAnimate becomes -1 for true and 0 for false, then SPI_SETANIMATION (73) applies
			// it.
			info.iMinAnimate = -((animate) != false ? 1 : 0);
			Elrevia.Vcl.Windows.Unit.SystemParametersInfo(73, ((uint)(sizeof(Elrevia.Vcl.Windows.tagANIMATIONINFO))), ref info, 0);
		}
		/// <summary>
		/// Turns animation off around ShowWindow and turns it back on only if it was on before, so
		/// the user's setting is kept.
		/// </summary>
		internal static void c([HWND] uint window, int showCommand) {
			bool animated = e();
			if (animated) a(false);
			Elrevia.Vcl.Windows.Unit.ShowWindow(window, showCommand);
			if (animated) a(true);
		}
		internal static void b([HWND] uint window, uint message, uint timerId, uint time) {
			if (Application != null) {
				try {
					// The timer is killed before Application.a runs, so the callback fires once
					// per timer set; dhg is reset to 0.
					Elrevia.Vcl.Windows.Unit.KillTimer(0, ((uint)(dhg)));
					dhg = 0;
					Application.a();
				}
				catch (Exception e) {
					object raised = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
					Elrevia.Delphi.Units.System.CurrentException = raised;
					Application.HandleException(Application);
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}
		/// <summary>
		/// Sets SupportsLayeredWindowAttributes when User32 exports SetLayeredWindowAttributes. If
		/// the module handle is 0, the flag keeps its previous value.
		/// </summary>
		internal static void f() {
			int module = Elrevia.Vcl.Windows.Unit.GetModuleHandle("User32.dll");
			if (module != 0) SupportsLayeredWindowAttributes = (((IntPtr)Elrevia.Vcl.Windows.Unit.GetProcAddress(module, "SetLayeredWindowAttributes")) != (System.IntPtr.Zero));
		}
		public static void dhj() {
			f();
			dgo = (int)Elrevia.Vcl.Windows.Unit.RegisterWindowMessage("TaskbarCreated");
			Elrevia.Vcl.Classes.Unit.RegisterFindGlobalComponentProc(new TFindGlobalComponent(Elrevia.Vcl.Forms.Unit.a));
			dhg = 0;
		}
	}
}
