/*
 * Wraps the Windows common find dialog as a component whose window stays open after Execute
 * returns. Execute builds a FINDREPLACE structure in unmanaged memory, with find and replace
 * buffers filled from aus and aut, and passes it to LaunchDialog, which opens the window and keeps
 * its handle in auq. On WM_INITDIALOG, FindReplaceDialogHook moves the window to the cached
 * position and subclasses it with FindReplaceWndProc. That procedure tracks
 * Application.DialogHandle and, on WM_NCDESTROY, copies the edited text back before freeing the
 * unmanaged memory and auq; Dispose does the same freeing if the window is still alive.
 */
using System;
using System.Drawing;

using Elrevia.Vcl;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Classes;
using System.ComponentModel;
using Elrevia.Vcl.Forms;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.IniFiles;
using Elrevia.Delphi;

using UnitTypes = Elrevia.Vcl.Types.Unit;
using UnitWindows = Elrevia.Vcl.Windows.Unit;
using UnitCommDlg = Elrevia.Vcl.CommDlg.Unit;
using UnitWinUtils = Elrevia.Vcl.WinUtils.Unit;
using UnitForms = Elrevia.Vcl.Forms.Unit;
using UnitSysUtils = Elrevia.Vcl.Units.SysUtils;
using UnitDialogs = Elrevia.Vcl.Dialogs.Unit;

namespace Elrevia.Vcl.Dialogs
{
	public partial class TFindDialog : TCommonDialog
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class FindDialogMeta : iw {
			/// <summary>
			/// Records TFindDialog as the created type and links the parent class's metadata.
			/// </summary>
			public FindDialogMeta()
			: base() {
				FInstanceTypeHandle = typeof(TFindDialog).TypeHandle;
				FClassParent = TCommonDialog.iw.cnt;
			}

			/// <summary>
			/// Builds the single metadata instance in cpf and forces TFindDialog's static
			/// constructor to run.
			/// </summary>
			static FindDialogMeta() {
				cpf = new TFindDialog.FindDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFindDialog).TypeHandle);
			}

			/// <summary>
			/// Returns a new TFindDialog owned by AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				TFindDialog result;

				result = new TFindDialog(AOwner);

				return result;
			}
		}

		internal string GetFindText() {
			return aus;
		}

		internal int GetLeft() {
			return Position.X;
		}

		/// <summary>
		/// Returns the cached aun unless a window exists, in which case the window's real screen
		/// top-left is used, so moves made by the user are reported.
		/// </summary>
		internal TPoint GetPosition() {
			TPoint result;

			result = aun;

			if (auq != null && auq.Handle != 0) {
				TRect r;

				UnitWindows.GetWindowRect(auq.Handle, out r);

				result = r.TopLeft;
			}

			return result;
		}

		internal string GetReplaceText() {
			return aut;
		}

		internal int GetTop() {
			return Position.Y;
		}

		internal void SetFindText([In()] string Value) {
			aus = Value;
		}

		/// <summary>
		/// Top is read through GetPosition, so with an open window the unchanged coordinate comes
		/// from the live window rather than from aun.
		/// </summary>
		internal void SetLeft(int Value) {
			SetPosition(UnitTypes.Point(Value, Top));
		}

		internal void SetPosition([In()] TPoint Value) {
			// Compares against the cached aun, not the live window, and returns early when they
			// match.
			if (aun.X == Value.X && aun.Y == Value.Y) return;

			aun = Value;

			if (auq != null && auq.Handle != 0)
				UnitWindows.SetWindowPos(auq.Handle, 0, Value.X, Value.Y, 0, 0, UnitWindows.SWP_NOSIZE | UnitWindows.SWP_NOACTIVATE | UnitWindows.SWP_NOZORDER);
		}

		internal void SetReplaceText([In()] string Value) {
			aut = Value;
		}

		internal void SetTop(int Value) {
			SetPosition(UnitTypes.Point(Left, Value));
		}

		internal string ReadReplaceText() { return GetReplaceText(); }

		internal void WriteReplaceText([In()] string Value) { SetReplaceText(Value); }

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal TNotifyEvent GetOnReplace() {
			return aup;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void SetOnReplace(TNotifyEvent Value) {
			aup = Value;
		}

		/// <summary>
		/// Holds one handler only: adding replaces any existing handler instead of combining.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void AddOnReplace(TNotifyEvent Value) {
			SetOnReplace(Value);
		}

		/// <summary>
		/// Clears the handler only when Value is the delegate currently stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void RemoveOnReplace(TNotifyEvent Value) {
			if (GetOnReplace() == Value) SetOnReplace(null);
		}

		/// <summary>
		/// True is the value -1 (all bits set), not 1; the window handle is kept in auq.Handle for later
		/// closing and position queries.
		/// </summary>
		protected internal override LongBool LaunchDialog(IntPtr DialogData) {
			LongBool result;

			if (auq != null) {
				auq.Handle = UnitCommDlg.FindText(DialogData);

				result = (LongBool)(-(auq.Handle != 0 ? 1 : 0));
			}
			else
				result = (LongBool)0;

			return result;
		}

		protected internal virtual void Find() {
			if (auo != null)
				auo(this);
		}

		protected internal virtual void Replace() {
			if (aup != null)
				aup(this);
		}

		/// <summary>
		/// aun of (-1, -1) means no position was set, and the hook leaves the window where Windows
		/// placed it. Both delegates are kept in fields so they stay reachable while native code
		/// holds pointers to them.
		/// </summary>
		public TFindDialog(System.ComponentModel.Component AOwner)
		: base(AOwner) {
			aum = TFindOptions.frDown;

			aun.X = -1;
			aun.Y = -1;

			aus = "";
			aut = "";

			auu = new Elrevia.Vcl.CommDlg.TFNCommDlgHook(FindReplaceDialogHook);
			auv = new Elrevia.Vcl.Windows.TFNWndProc(FindReplaceWndProc);
		}

		/// <summary>
		/// SendMessage is synchronous, so WM_NCDESTROY in FindReplaceWndProc may already have
		/// released auq; this is why auq is checked for null again afterwards.
		/// </summary>
		public override void Dispose() {
			if (Disposed_)
				return;

			if (auq != null) {
				if (auq.Handle != 0) {
					UnitWindows.SendMessage(auq.Handle, UnitWindows.WM_CLOSE, 0, 0);

					if (auq != null)
						auq.Handle = 0;
				}
			}

			if (auq != null) {
				if (auq.FindReplace != IntPtr.Zero) {
					// Reads the structure back to recover the two text buffers allocated in
					// Execute.
					tagFINDREPLACE fr = (tagFINDREPLACE)Marshal.PtrToStructure(auq.FindReplace, typeof(tagFINDREPLACE));

					if (fr.lpstrFindWhat != IntPtr.Zero)
						Marshal.FreeHGlobal(fr.lpstrFindWhat);

					if (fr.lpstrReplaceWith != IntPtr.Zero)
						Marshal.FreeHGlobal(fr.lpstrReplaceWith);

					Marshal.FreeHGlobal(auq.FindReplace);

					auq.FindReplace = IntPtr.Zero;
				}

				if (auq.WndProc != null) {
					UnitWinUtils.FreeObjectInstance(auq.WndProc);

					auq.WndProc = null;
					Unit_WndProcPtr = null;
				}

				GC.SuppressFinalize(auq);
				object ParamTemp1 = auq as object;
				UnitSysUtils.FreeAndNil(ref ParamTemp1);
				auq = ParamTemp1 as TFindDlgResources;
			}
			base.Dispose();
			Disposed_ = true;
		}

		/// <summary>
		/// The base DialogHook result is kept for every message except WM_INITDIALOG, which returns
		/// 1.
		/// </summary>
		public uint FindReplaceDialogHook([HWND()] UInt32 Wnd, UInt32 Msg, Int32 WParam, Int32 LParam) {
			UInt32 result;

			result = DialogHook(Wnd, Msg, WParam, LParam);

			if (Msg == UnitWindows.WM_INITDIALOG) {
				if (Left != -1 || Top != -1)
					UnitWindows.SetWindowPos(Wnd, 0, Left, Top, 0, 0, UnitWindows.SWP_NOSIZE | UnitWindows.SWP_NOACTIVATE | UnitWindows.SWP_NOZORDER);

				// The previous window procedure is saved in aur; FindReplaceWndProc forwards every
				// message to it.
				aur = UnitWindows.SetWindowLong(Wnd, UnitWindows.GWL_WNDPROC, auv);

				result = 1;
			}

			return result;
		}

		public Int32 FindReplaceWndProc([HWND()] UInt32 Wnd, UInt32 Msg, Int32 WParam, Int32 LParam) {
			Int32 result;

			switch (Msg) {
			// Clears Application.DialogHandle only if it still names this window.
			case UnitWindows.WM_DESTROY:
				if (UnitForms.Application.DialogHandle == Wnd)
					UnitForms.Application.DialogHandle = 0;
				break;

			case UnitWindows.WM_NCACTIVATE:
				// A nonzero WParam means activation: the window claims DialogHandle only if no
				// other dialog holds it, and gives it up on deactivation.
				if (WParam != 0) {
					if (UnitForms.Application.DialogHandle == 0) UnitForms.Application.DialogHandle = Wnd;
				}
				else if (UnitForms.Application.DialogHandle == Wnd)
					UnitForms.Application.DialogHandle = 0;
				break;

			case UnitWindows.WM_NCDESTROY:
				// The original procedure runs first, and cleanup follows; its result is what gets
				// returned.
				result = UnitWindows.CallWindowProc(aur, Wnd, Msg, WParam, LParam);

				auq.Handle = 0;
				aur = 0;

				if (auq.WndProc != null) {
					UnitWinUtils.FreeObjectInstance(auq.WndProc);

					auq.WndProc = null;
					Unit_WndProcPtr = null;
				}

				if (auq.FindReplace != IntPtr.Zero) {
					tagFINDREPLACE fr = (tagFINDREPLACE)Marshal.PtrToStructure(auq.FindReplace, typeof(tagFINDREPLACE));

					if (fr.lpstrFindWhat != IntPtr.Zero) {
						// Copying the text back before freeing lets the next Execute start with
						// the last entered text.
						FindText = Marshal.PtrToStringAuto(fr.lpstrFindWhat);
						Marshal.FreeHGlobal(fr.lpstrFindWhat);
					}

					if (fr.lpstrReplaceWith != IntPtr.Zero) {
						WriteReplaceText(Marshal.PtrToStringAuto(fr.lpstrReplaceWith));
						Marshal.FreeHGlobal(fr.lpstrReplaceWith);
					}

					Marshal.FreeHGlobal(auq.FindReplace);

					auq.FindReplace = IntPtr.Zero;
				}

				GC.SuppressFinalize(auq);
				object ParamTemp1 = auq as object;
				UnitSysUtils.FreeAndNil(ref ParamTemp1);
				// auq becomes whatever FreeAndNil leaves in ParamTemp1; Execute creates new
				// resources whenever it finds auq null.
				auq = ParamTemp1 as TFindDlgResources;

				return result;
			}

			result = UnitWindows.CallWindowProc(aur, Wnd, Msg, WParam, LParam);

			return result;
		}

		/// <summary>
		/// PostMessage is asynchronous, so the window may still exist when this returns.
		/// </summary>
		public void CloseDialog() {
			if (auq != null && auq.Handle != 0)
				UnitWindows.PostMessage(auq.Handle, UnitWindows.WM_CLOSE, 0, 0);
		}

		/// <summary>
		/// If a window is already open it is only brought to the front and true is returned; no new
		/// structure is built.
		/// </summary>
		public override bool Execute([HWND()] UInt32 ParentWnd) {
			if (auq == null) auq = new TFindDlgResources();

			if (auq.Handle != 0) {
				UnitWindows.BringWindowToTop(auq.Handle);
				return true;
			}

			// The object instance is made once and reused until WM_NCDESTROY or Dispose frees it.
			if (auq.WndProc == null) {
				auq.WndProc = UnitWinUtils.MakeObjectInstance(new TWndMethod(SafeWndProc));
				Unit_WndProcPtr = auq.WndProc;
			}

			tagFINDREPLACE fr = new tagFINDREPLACE();

			fr.lStructSize = (uint)Marshal.SizeOf(typeof(tagFINDREPLACE));
			fr.hInstance = UnitWinUtils.HInstance();
			fr.lCustData = 0;
			fr.lpfnHook = auu;

			// A hidden redirector window is the owner, and thread windows are enumerated through a
			// shared 4-byte cell so window.FParentWnd gets a value the callback writes.
			Unit_DefaultParent = new TRedirectorWindow(null);

			TRedirectorWindow window = (TRedirectorWindow)Unit_DefaultParent;
			window.FCommonDialog = this;

			TFNWndEnumProc EnumWndProc = new TFNWndEnumProc(UnitDialogs.FindFormWindow);

			IntPtr pTemp = Marshal.AllocHGlobal(4);
			try {
				// The cell starts with the current FParentWnd, so that value is read back
				// unchanged unless the callback overwrites it.
				Marshal.WriteInt32(pTemp, window.FParentWnd);
				UnitWindows.EnumThreadWindows(UnitWindows.GetCurrentThreadId(), EnumWndProc, (int)pTemp);
				window.FParentWnd = Marshal.ReadInt32(pTemp);
			}
			finally {
				Marshal.FreeHGlobal(pTemp);
			}

			fr.hWndOwner = Unit_DefaultParent.Handle;
			fr.Flags = UnitCommDlg.FR_ENABLEHOOK;

			// Each option's ordinal is its bit in Options; for example an option with ordinal 3 is
			// tested with mask 8, and when it is set, f at index 3 is ORed into Flags.
			for (TFindOption iFO = TFindOption.frDown; iFO <= TFindOption.frShowHelp; iFO++) {
				if ((int)iFO < 16 && ((int)Options & (1 << (int)iFO)) != 0) fr.Flags |= UnitDialogs.f[(int)iFO];
			}

			if (Template != null && Template.Length > 0) {
				fr.Flags |= UnitCommDlg.FR_ENABLETEMPLATE;
				fr.lpTemplateName = Template;

				if (FTemplateModule != 0)
					fr.hInstance = FTemplateModule;
			}

			// Both buffers get the same 512-byte size, which is also reported to Windows as their
			// length.
			fr.wFindWhatLen = 512;
			fr.wReplaceWithLen = fr.wFindWhatLen;

			fr.lpstrFindWhat = Marshal.AllocHGlobal((int)fr.wFindWhatLen);
			// If writing either string throws, the inner catch frees the replace buffer and the
			// outer catch frees the find buffer before rethrowing.
			try {
				UnitDialogs.WriteString(fr.lpstrFindWhat, aus);

				fr.lpstrReplaceWith = Marshal.AllocHGlobal((int)fr.wReplaceWithLen);
				try {
					UnitDialogs.WriteString(fr.lpstrReplaceWith, aut);
				}
				catch {
					Marshal.FreeHGlobal(fr.lpstrReplaceWith);
					fr.lpstrReplaceWith = IntPtr.Zero;
					throw;
				}
			}
			catch {
				Marshal.FreeHGlobal(fr.lpstrFindWhat);
				fr.lpstrFindWhat = IntPtr.Zero;
				throw;
			}

			// The structure must stay allocated in auq.FindReplace for as long as the window exists; it is
			// freed in WM_NCDESTROY or Dispose, and here only on failure.
			auq.FindReplace = Marshal.AllocHGlobal((int)fr.lStructSize);
			try {
				Marshal.StructureToPtr(fr, auq.FindReplace, false);
				// LaunchDialog returns -1 for success and 0 for failure, so any nonzero value is
				// treated as true.
				return (int)LaunchDialog(auq.FindReplace) != 0;
			}
			catch {
				// Frees the buffers and the structure only when an exception is thrown; a normal
				// return keeps them for the open window.
				if (auq.FindReplace != IntPtr.Zero) {
					if (fr.lpstrFindWhat != IntPtr.Zero)
						Marshal.FreeHGlobal(fr.lpstrFindWhat);

					if (fr.lpstrReplaceWith != IntPtr.Zero)
						Marshal.FreeHGlobal(fr.lpstrReplaceWith);

					Marshal.FreeHGlobal(auq.FindReplace);

					auq.FindReplace = IntPtr.Zero;
				}
				throw;
			}
		}

		/// <summary>
		/// Left and Top both go through Position, so each reads from the live window when one is
		/// open.
		/// </summary>
		[Browsable(false)]
		public int Left {
			get { return GetLeft(); }
			set { SetLeft(value); }
		}

		[Browsable(false)]
		public TPoint Position {
			get { return GetPosition(); }
			[param: In()] set { SetPosition(value); }
		}

		[Browsable(false)]
		public int Top {
			get { return GetTop(); }
			set { SetTop(value); }
		}

		[Browsable(true)]
		public string FindText {
			get { return GetFindText(); }
			[param: In()] set { SetFindText(value); }
		}

		/// <summary>
		/// Defaults to frDown, which matches the value set in the constructor.
		/// </summary>
		[DefaultValue(TFindOptions.frDown), Browsable(true)]
		public TFindOptions Options {
			get { return aum; }
			set { aum = value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnFind() {
			return auo;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFind(TNotifyEvent Value) {
			auo = Value;
		}

		/// <summary>
		/// Single-handler event: adding replaces the stored handler, and removing clears it only
		/// when the same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnFind {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnFind(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if (get_OnFind() == value) set_OnFind(null);
			}
		}

	}
}
