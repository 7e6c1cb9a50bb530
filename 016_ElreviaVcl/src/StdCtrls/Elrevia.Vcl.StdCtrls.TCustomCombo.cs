/*
 * Wraps a native Win32 combo box. Most property accessors become CB_ messages sent to Handle, but
 * while the component is loading the selection is cached in FItemIndex and applied later in
 * Loaded. The constructor creates window-procedure thunks for the edit and list child windows.
 * EditWndProc and ListWndProc both pass through ComboWndProc, which intercepts focus, key,
 * hit-test and right-click messages and hands everything else to the child's saved procedure.
 * CNCommand turns combo notification codes into Change, DropDown, Select and CloseUp calls and
 * updates focus flags, and AdjustDropDown sizes the drop window from the item count.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.StdCtrls
{
	public abstract partial class TCustomCombo: TCustomListControl
	{
		#region Constants
		/// <summary>
		/// Standard Win32 window message identifiers, matched in the dispatch attributes and window
		/// procedures below.
		/// </summary>
		private const int WM_CREATE = 0x0001;
		private const int WM_SIZE = 0x0005;
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_KILLFOCUS = 0x0008;
		private const int WM_CANCELMODE = 0x001F;
		private const int WM_DRAWITEM = 0x002B;
		private const int WM_MEASUREITEM = 0x002C;
		private const int WM_DELETEITEM = 0x002D;
		private const int WM_SETFONT = 0x0030;
		private const int WM_NCHITTEST = 0x0084;
		private const int WM_GETDLGCODE = 0x0087;
		private const int WM_KEYFIRST = 0x0100;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_SYSKEYDOWN = 0x0104;
		private const int WM_SYSKEYUP = 0x0105;
		private const int WM_KEYLAST = 0x0108;
		private const int WM_SYSCOMMAND = 0x0112;
		private const int WM_CTLCOLORMSGBOX = 0x0132;
		private const int WM_CTLCOLORSTATIC = 0x0138;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_RBUTTONUP = 0x0205;

		/// <summary>
		/// Margin message and flags, sent to the edit child when its font changes.
		/// </summary>
		private const int EM_SETMARGINS = 0x00D3;
		private const int EC_LEFTMARGIN = 0x0001;
		private const int EC_RIGHTMARGIN = 0x0002;

		/// <summary>
		/// Win32 combo box messages, each sent to Handle, the combo window itself.
		/// </summary>
		private const int CB_GETEDITSEL = 0x0140;
		private const int CB_LIMITTEXT = 0x0141;
		private const int CB_SETEDITSEL = 0x0142;
		private const int CB_GETCURSEL = 0x0147;
		private const int CB_SETCURSEL = 0x014E;
		private const int CB_SHOWDROPDOWN = 0x014F;
		private const int CB_GETDROPPEDSTATE = 0x0157;

		/// <summary>
		/// Combo notification codes, compared against the notify code in CNCommand.
		/// </summary>
		private const int CBN_SELCHANGE = 1;
		private const int CBN_DBLCLK = 2;
		private const int CBN_SETFOCUS = 3;
		private const int CBN_KILLFOCUS = 4;
		private const int CBN_EDITCHANGE = 5;
		private const int CBN_DROPDOWN = 7;
		private const int CBN_CLOSEUP = 8;

		/// <summary>
		/// Dialog code, hit-test result and virtual-key values that the window procedures return or
		/// compare.
		/// </summary>
		private const int DLGC_WANTALLKEYS = 0x0004;
		private const int HTTRANSPARENT = -1;
		private const int VK_RETURN = 0x0D;
		private const int VK_ESCAPE = 0x1B;

		/// <summary>
		/// SetWindowPos flags, combined in AdjustDropDown.
		/// </summary>
		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOZORDER = 0x0004;
		private const int SWP_NOREDRAW = 0x0008;
		private const int SWP_NOACTIVATE = 0x0010;
		private const int SWP_SHOWWINDOW = 0x0040;
		private const int SWP_HIDEWINDOW = 0x0080;

		/// <summary>
		/// Framework message numbers, matched by the MessageMethod attributes and by ComboWndProc.
		/// </summary>
		private const int CM_CTL3DCHANGED = 0xB010;
		private const int CM_CANCELMODE = 0xB104;
		private const int CN_KEYDOWN = 0xBD00;
		private const int CN_CHAR = 0xBD02;
		private const int CN_SYSKEYDOWN = 0xBD04;
		private const int CN_SYSCHAR = 0xBD06;
		private const int CN_COMMAND = 0xBD11;
		#endregion

		#region Property Accessors
		/// <summary>
		/// While loading, the native window cannot be relied on, so the cached FItemIndex is
		/// returned. Otherwise the live selection is queried, and CB_GETCURSEL yields -1 when
		/// nothing is selected.
		/// </summary>
		protected internal override int GetItemIndex()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) 
			{
				return FItemIndex;
			}
			else
			{
				return Unit.SendMessage(Handle, CB_GETCURSEL, 0, 0);
			}
		}
		
		/// <summary>
		/// A nonzero result from CB_GETDROPPEDSTATE means the list is currently shown.
		/// </summary>
		protected internal bool GetDroppedDown()
		{
			return Unit.SendMessage(Handle, CB_GETDROPPEDSTATE, 0, 0) != 0;
		}
		
		/// <summary>
		/// Two unmanaged ints are allocated because CB_GETEDITSEL writes the start and end
		/// positions through the pointers passed in wParam and lParam. The nested finally blocks
		/// free each buffer even if the send or a read throws.
		/// </summary>
		protected internal void SendGetEditSel(ref int SelStart, ref int SelEnd)
		{
			IntPtr StartPtr;
			IntPtr EndPtr;
			
			StartPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int));
			try
			{
				EndPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int));
				try
				{
					Unit.SendMessage(Handle, CB_GETEDITSEL, (int) StartPtr, (int) EndPtr);
					SelStart = System.Runtime.InteropServices.Marshal.ReadInt32(StartPtr);
					SelEnd = System.Runtime.InteropServices.Marshal.ReadInt32(EndPtr);
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(EndPtr);
				}
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(StartPtr);
			}
		}
		
		/// <summary>
		/// The length is end minus start. For example, start 2 and end 7 give 5, and an empty
		/// selection gives 0.
		/// </summary>
		protected internal int GetSelLength()
		{
			int S = default(int), E = default(int);
			
			SendGetEditSel(ref S, ref E);
			return E - S;
		}
		
		protected internal int GetSelStart()
		{
			int S = default(int), E = default(int);
			
			SendGetEditSel(ref S, ref E);
			return S;
		}
		
		/// <summary>
		/// During loading only the cache is written, and Loaded applies it afterwards. Otherwise
		/// CB_SETCURSEL is sent only when the index differs, so repeating the same value sends
		/// nothing.
		/// </summary>
		protected internal override void SetItemIndex([In] int Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) FItemIndex = Value;
			else
			{
			  if (GetItemIndex() != Value) 
			  {
			    Unit.SendMessage(Handle, CB_SETCURSEL, Value, 0);
			  }
			}
		}
		
		/// <summary>
		/// If a list already exists, its contents are copied in with Assign, so the control keeps
		/// its own instance. Only when there is no list yet is the passed reference stored
		/// directly.
		/// </summary>
		protected internal virtual void SetItems([In] TStrings Value)
		{
			if (FItems != null)
			{
				FItems.Assign(Value);
			}
			else
			{
				FItems=Value;
			}
		}
		
		/// <summary>
		/// Shows (1) or hides (0) the list, then invalidates the whole client rectangle with erase
		/// requested so the control repaints in its new state.
		/// </summary>
		protected internal void SetDroppedDown(bool Value)
		{
			Unit.SendMessage(Handle, CB_SHOWDROPDOWN, Value ? 1 : 0, 0);
			TRect R = ClientRect;
			Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref R, (LongBool) (-1));
		}
		
		/// <summary>
		/// Keeps the current start and moves the end to start plus Value. For example, start 3 with
		/// Value 4 selects 3..7. Both positions are packed as 16-bit halves of lParam, so they must
		/// stay within 0..65535.
		/// </summary>
		protected internal void SetSelLength(int Value)
		{
			TSelection Sel = default(TSelection);
			
			SendGetEditSel(ref Sel.StartPos, ref Sel.EndPos);
			Sel.EndPos = Sel.StartPos + Value;
			Unit.SendMessage(Handle, CB_SETEDITSEL, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort) Sel.StartPos, (ushort) Sel.EndPos));
		}
		
		/// <summary>
		/// Setting start and end equal collapses the selection to a caret at Value.
		/// </summary>
		protected internal void SetSelStart(int Value)
		{
			TSelection Sel;
			
			Sel.StartPos = Value;
			Sel.EndPos = Value;
			Unit.SendMessage(Handle, CB_SETEDITSEL, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort) Sel.StartPos, (ushort) Sel.EndPos));
		}
		
		/// <summary>
		/// Negative limits are clamped to 0. The value is cached even without a window, so
		/// CreateWnd can apply it to a window created later, and the message is sent only when a
		/// handle exists.
		/// </summary>
		protected internal void SetMaxLength(int Value)
		{
			if (Value < 0) Value = 0;
			if (FMaxLength != Value)
			{
				FMaxLength = Value;
				if (HandleAllocated()) Unit.SendMessage(Handle, CB_LIMITTEXT, Value, 0);
			}
		}
		
		/// <summary>
		/// Only stores the count. AdjustDropDown reads it the next time the list opens.
		/// </summary>
		protected internal virtual void SetDropDownCount([In] int Value)
		{
			FDropDownCount = Value;
		}
		
		protected internal int ItemCount
		{
		  get
		  {
		    return GetItemCount();
		  }
		}
		
		protected internal int DropDownCount
		{
			get { return FDropDownCount; }
			[param: In]
			set { SetDropDownCount(value); }
		}
		
		protected internal int ItemHeight
		{
			get { return GetItemHt(); }
			set { SetItemHeight(value); }
		}
		
		/// <summary>
		/// Child window handles. CreateWnd and DestroyWindowHandle reset them to 0, and Focused
		/// compares against them.
		/// </summary>
		protected internal uint ListHandle
		{
		  [return: HWND]
		  get
		  {
		    return FListHandle;
		  }
		}
		
		protected internal uint EditHandle
		{
		  [return: HWND]
		  get
		  {
		    return FEditHandle;
		  }
		}
		
		protected internal int MaxLength
		{
			get { return FMaxLength; }
			set { SetMaxLength(value); }
		}
		
		protected internal bool ParentColor
		{
		  get
		  {
		    return base.ParentColor;
		  }
		  set
		  {
		    base.ParentColor = value;
		  }
		}
		
		/// <summary>
		/// These thunks route child window messages to EditWndProc and ListWndProc. Once Dispose
		/// has released FChildInstances, they read as null.
		/// </summary>
		protected internal TFNWndProc FEditInstance
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  get
		  {
		    return GetEditInstance();
		  }
		}
		
		protected internal TFNWndProc FListInstance
		{
		  [MethodImpl(MethodImplOptions.Synchronized)]
		  get
		  {
		    return GetListInstance();
		  }
		}
		
		internal TFNWndProc GetEditInstance()
		{
			if (FChildInstances != null)
			{
				return FChildInstances.EditInstance;
			}
			else
			{
				return null;
			}
		}
		
		internal TFNWndProc GetListInstance()
		{
			if (FChildInstances != null)
			{
				return FChildInstances.ListInstance;
			}
			else
			{
				return null;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// This is a single-handler event. Adding replaces any existing handler instead of
		/// combining with it, and removing clears it only when the same delegate is passed.
		/// OnDropDown, OnSelect and OnCloseUp below follow the same rule.
		/// </summary>
		[Browsable(false)]
		protected internal event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnChange(), value)) set_OnChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDropDown()
		{
			return FOnDropDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDropDown(TNotifyEvent Value)
		{
			FOnDropDown = Value;
		}
		
		[Browsable(false)]
		protected internal event TNotifyEvent OnDropDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDropDown(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnDropDown(), value)) set_OnDropDown(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnSelect()
		{
			return FOnSelect;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnSelect(TNotifyEvent Value)
		{
			FOnSelect = Value;
		}
		
		[Browsable(false)]
		protected internal event TNotifyEvent OnSelect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSelect(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnSelect(), value)) set_OnSelect(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnCloseUp()
		{
			return FOnCloseUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCloseUp(TNotifyEvent Value)
		{
			FOnCloseUp = Value;
		}
		
		[Browsable(false)]
		protected internal event TNotifyEvent OnCloseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCloseUp(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (object.ReferenceEquals(get_OnCloseUp(), value)) set_OnCloseUp(null); }
		}
		
		[Browsable(false)]
		public TCanvas Canvas
		{
			get { return FCanvas; }
		}
		
		[Browsable(false)]
		public bool DroppedDown
		{
			get { return GetDroppedDown(); }
			set { SetDroppedDown(value); }
		}
		
		[Browsable(false)]
		public TStrings Items
		{
			get { return FItems; }
			[param: In]
			set { SetItems(value); }
		}
		
		[Browsable(false)]
		public int SelLength
		{
			get { return GetSelLength(); }
			set { SetSelLength(value); }
		}
		
		[Browsable(false)]
		public int SelStart
		{
			get { return GetSelStart(); }
			set { SetSelStart(value); }
		}
		
		[Browsable(false)]
		public bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		#endregion
		
		#region Event Handlers
		// protected methods
		
		[MessageMethod(WM_CREATE)]
		public virtual void WMCreate(ref TWMCreate Message)
		{
			// The message is passed as object so DefaultHandler can take it by reference, then it
			// is cast back. Any stored window text that is not null or empty is then pushed to the
			// new native window.
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMCreate;
			if (WindowText != null && WindowText != "") Elrevia.Vcl.Windows.Unit.SetWindowText(Handle, WindowText);
		}

		/// <summary>
		/// Closes the drop-down when a cancel-mode message comes from another control. A cancel
		/// sent by this control itself is ignored.
		/// </summary>
		[MessageMethod(CM_CANCELMODE)]
		public virtual void CMCancelMode(ref TCMCancelMode Message)
		{
			if (!Equals(Message.Sender, this)) Perform(CB_SHOWDROPDOWN, 0, 0);
		}

		/// <summary>
		/// With new-style controls the window is recreated so the changed 3D setting takes effect.
		/// The base handler runs afterwards.
		/// </summary>
		[MessageMethod(CM_CTL3DCHANGED)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			if (Elrevia.Vcl.Controls.Unit.NewStyleControls) RecreateWnd();
			base.CMCtl3DChanged(ref Message);
		}

		/// <summary>
		/// Maps combo notification codes to control events. Codes not listed here are ignored.
		/// </summary>
		[MessageMethod(CN_COMMAND)]
		public virtual void CNCommand(ref TWMCommand Message)
		{
			switch ((int) Message.NotifyCode)
			{
				case CBN_DBLCLK: 
					DblClick();
					break;


				case CBN_EDITCHANGE: 
					Change();
					break;


				// FFocusChanged is cleared before the DropDown handler runs, so a focus move
				// inside that handler can be detected. If focus did move, cancel-mode is posted,
				// and if the combo lost focus a hide request is queued too, so the list does not
				// stay open.
				case CBN_DROPDOWN: 
					FFocusChanged = false;
					DropDown();
					AdjustDropDown();
					if ((FFocusChanged))
					{
						Elrevia.Vcl.Windows.Unit.PostMessage(Handle, WM_CANCELMODE, 0, 0);
						if (!FIsFocused) Elrevia.Vcl.Windows.Unit.PostMessage(Handle, CB_SHOWDROPDOWN, 0, 0);
					}
					break;


				// An index of -1 means nothing is chosen, and no events fire. Otherwise the text
				// is synced to the chosen item before Click and Select run.
				case CBN_SELCHANGE: 
					if (ItemIndex != -1) 
					{
						Text =Items[ItemIndex];
						Click();
						Select();
					}
					break;


				case CBN_CLOSEUP: 
					CloseUp();
					break;


				// These focus flags feed the CBN_DROPDOWN check above. IME settings are applied on
				// focus and reset when focus is lost.
				case CBN_SETFOCUS: 
					FIsFocused = true;
					FFocusChanged = true;
					SetIme();
					break;


				case CBN_KILLFOCUS: 
					FIsFocused = false;
					FFocusChanged = true;
					ResetIme();
					break;
			}
		}

		/// <summary>
		/// Item draw, measure and delete messages get only default handling here.
		/// </summary>
		[MessageMethod(WM_DRAWITEM)]
		public virtual void WMDrawItem(ref TWMDrawItem Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMDrawItem;
		}

		[MessageMethod(WM_MEASUREITEM)]
		public virtual void WMMeasureItem(ref TWMMeasureItem Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMMeasureItem;
		}
		
		[MessageMethod(WM_DELETEITEM)]
		public virtual void WMDeleteItem(ref TWMDeleteItem Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMDeleteItem;
		}
		
		[MessageMethod(WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			object Msg = Message;
			DefaultHandler(ref Msg);
			Message = Msg as TWMNoParams;
			// While the list is open, the control asks the dialog manager for all keys, so Enter
			// and Escape reach the combo rather than the dialog.
			if (DroppedDown) Message.Result = Message.Result | DLGC_WANTALLKEYS;
		}

		// protected methods
		
		protected internal virtual void AdjustDropDown()
		{
			// The row count is the item count capped by DropDownCount, with a minimum of 1. For
			// example, 20 items with a count of 8 give 8 rows, and 0 items give 1. The window
			// height is rows times ItemHeight plus the control height plus 2.
			int H = ItemCount;
			if (H > DropDownCount) H = DropDownCount;
			if (H < 1) H = 1;
			// FDroppingDown lets WndProc give the resulting WM_SIZE only default handling. The
			// finally block clears it even if sizing throws.
			FDroppingDown = true;
			try
			{
				// The first call resizes while hidden and without redraw. The second call only
				// shows the window again and leaves size and position unchanged.
				Elrevia.Vcl.Windows.Unit.SetWindowPos(FDropHandle, 0, 0, 0, Width, ItemHeight * H + Height + 2, SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOREDRAW | SWP_HIDEWINDOW);
			}
			finally
			{
				FDroppingDown = false;
			}
			Elrevia.Vcl.Windows.Unit.SetWindowPos(FDropHandle, 0, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOREDRAW | SWP_NOACTIVATE | SWP_SHOWWINDOW);
		}
		
		/// <summary>
		/// Shared by the edit and list child procedures. Cases that return consume the message, and
		/// cases that break fall through to ComboProc, the child's saved procedure. Exceptions are
		/// caught and reported through Application.HandleException instead of propagating out of
		/// the window procedure.
		/// </summary>
		protected internal virtual void ComboWndProc(ref TMessage Message, [HWND] uint ComboWnd, IntPtr ComboProc)
		{
			// Pass incomming messages to the ComboProc, but intercept some messages.
			try
			{
				TCustomForm Form;
				TWMMouse tmp;
				TPoint P;
				TPoint[] Points;
				TWMKey tmp2;
				switch (Message.Msg)
				{
				// Focus is refused when the parent form will not accept this control as its
				// focused control.
				case WM_SETFOCUS: 
					Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
					if (Form != null && !Form.SetFocusedControl(this))
					{
						return;
					}
					break;


				// A kill-focus message that arrives while the control is in the middle of focusing
				// is dropped.
				case WM_KILLFOCUS: 
					if ((ControlState & TControlState.csFocusing) != 0)
					{
						return;
					}
					break;


				// At design time the child returns HTTRANSPARENT, so hit-testing passes to the
				// combo window beneath it.
				case WM_NCHITTEST: 
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					{
						Message.Result = HTTRANSPARENT;
						return;
					}
					break;


				case WM_GETDLGCODE: 
					if ((DroppedDown))
					{
						Message.Result = DLGC_WANTALLKEYS;
						return;
					}
					break;


				// Key-down is offered to DoKeyDown only for windows other than the list, and a
				// true result consumes the message.
				case WM_KEYDOWN: 
				case WM_SYSKEYDOWN: 
					tmp2 = new TWMKey(Message);
					if (ComboWnd != FListHandle && DoKeyDown(ref tmp2))
					{
						return;
					}
					break;


				case WM_CHAR: 
					tmp2 = new TWMKey(Message);
					if (DoKeyPress(ref tmp2))
					{
						return;
					}
					// Enter or Escape while the list is open closes it and swallows the key.
					if ((tmp2.CharCode == VK_RETURN || tmp2.CharCode == VK_ESCAPE) && DroppedDown)
					{
						DroppedDown = false;
						return;
					}
					break;


				case WM_KEYUP: 
				case WM_SYSKEYUP: 
					tmp2 = new TWMKey(Message);
					if (DoKeyUp(ref tmp2))
					{
						return;
					}
					break;


				case WM_MOUSEMOVE: 
					Elrevia.Vcl.Forms.Unit.Application.HintMouseMessage(this, ref Message);
					break;


				// When a popup menu exists, the child-relative click point is mapped into the
				// combo's client coordinates, written back as a small point, and the message is
				// handed to WndProc instead of the child procedure.
				case WM_RBUTTONUP: 
					if (!Unit.HasPopup(this)) break;
					tmp = (object) Message as TWMMouse;
					P.X = tmp.Pos.X;
					P.Y = tmp.Pos.Y;
					Points = new TPoint[] {P};
					Elrevia.Vcl.Windows.Unit.MapWindowPoints(ComboWnd, Handle, Points, 1);
					tmp.Pos = Elrevia.Vcl.Types.Unit.SmallPoint((short) Points[0].X, (short) Points[0].Y);
					WndProc(ref Message);
					return;


				// Framework key and char messages go to this control's WndProc and never reach the
				// child's original procedure.
				case CN_KEYDOWN: 
				case CN_CHAR: 
				case CN_SYSKEYDOWN: 
				case CN_SYSCHAR: 
					WndProc(ref Message);
					return;
				}
				// A double click raises DblClick only after the child has processed it, and only
				// when csDoubleClicks is in the control style.
				Message.Result = Elrevia.Vcl.Windows.Unit.CallWindowProc(ComboProc, ComboWnd, (uint) Message.Msg, Message.WParam, Message.LParam);
				if (Message.Msg == WM_LBUTTONDBLCLK && (this.ControlStyle & TControlStyle.csDoubleClicks) != 0) DblClick();
			}

			catch (System.Exception E)
			{
				// Unwraps non-Exception throwables, so the current-exception slot holds the thrown
				// object for the duration of HandleException. The slot is cleared afterwards.
				object tmp3 = E is System.Runtime.CompilerServices.RuntimeWrappedException? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
				Elrevia.Delphi.Units.System.CurrentException = tmp3;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		
		/// <summary>
		/// After the base creates the window, the cached text limit is applied and both child
		/// handles are reset to 0.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			Unit.SendMessage(Handle, CB_LIMITTEXT, FMaxLength, 0);
			FEditHandle = 0u;
			FListHandle = 0u;
		}
		
		/// <summary>
		/// System commands go straight to this control. Keyboard messages are first offered to the
		/// parent form, which may claim them. Everything else passes through ComboWndProc before
		/// the extra cases below.
		/// </summary>
		protected internal void EditWndProc(ref TMessage Message)
		{
			TPoint P;
			if (Message.Msg == WM_SYSCOMMAND)
			{
				WndProc(ref Message);
				return;
			}
			if (Message.Msg >= WM_KEYFIRST && Message.Msg <= WM_KEYLAST)
			{
				TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
				if (Form != null && (Form.WantChildKey(this, ref Message)))
				{
					return;
				}
			}
			ComboWndProc(ref Message, FEditHandle, FDefEditProc);
			switch (Message.Msg)
			{
				// Outside automatic drag mode nothing more happens. In automatic drag mode, a
				// button-up is sent to the edit at the current cursor position, converted to
				// client coordinates, and then a drag begins.
				case WM_LBUTTONDOWN: 
				case WM_LBUTTONDBLCLK: 
					if (DragMode != TDragMode.dmAutomatic)
					{
						return;
					}
					Elrevia.Vcl.Windows.Unit.GetCursorPos(out P);
					Unit.SendMessage(FEditHandle, WM_LBUTTONUP, 0, Elrevia.Vcl.WinUtils.Unit.PointToLParam(ScreenToClient(P)));
					BeginDrag(false, -1);
					break;


				// Mouse moves over the edit are repeated to this control through Perform.
				case WM_MOUSEMOVE: 
					Perform((uint) Message.Msg, Message.WParam, Message.LParam);
					break;


				// On a font change, new-style controls set both edit margins to 0, since lParam is
				// 0.
				case WM_SETFONT: 
					if (Elrevia.Vcl.Controls.Unit.NewStyleControls) Unit.SendMessage(FEditHandle, EM_SETMARGINS, EC_LEFTMARGIN | EC_RIGHTMARGIN, 0);
					break;
			}
		}
		
		protected internal override void WndProc(ref TMessage Message)
		{
			TWMKey Key;
			TWMMouse Mouse;
			object Msg;
			// Outside design time, a left press in automatic drag mode that is not already part of
			// a drag sets csLButtonDown and is dispatched directly, bypassing the base procedure,
			// unless a child control claims the mouse message.
			if((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning)==0) 
			{
				if (Message.Msg == WM_LBUTTONDOWN || Message.Msg == WM_LBUTTONDBLCLK)
				{
					if (!(Dragging()) && DragMode == TDragMode.dmAutomatic)
					{
						Mouse = new TWMMouse(Message);
						if ((IsControlMouseMsg(ref Mouse)))
						{
							return;
						}
						ControlState |= TControlState.csLButtonDown;
						Msg = Message;
						Dispatch(ref Msg);
						Message = Msg as TMessage;
						return;
					}
				}
			}
			switch (Message.Msg)
			{
				// A WM_SIZE caused by AdjustDropDown's own resize gets only default handling.
				// Other size messages reach the base.
				case WM_SIZE: 
					if (!FDroppingDown) break;
					Msg = Message;
					DefaultHandler(ref Msg);
					Message = Msg as TMessage;
					return;


				// Handles Enter and Escape the same way as ComboWndProc, for characters that reach
				// the combo window itself.
				case WM_CHAR: 
					Key = new TWMKey(Message);
					if (DoKeyPress(ref Key))
					{
						return;
					}
					
					if ((Key.CharCode == VK_RETURN || Key.CharCode == VK_ESCAPE) && DroppedDown)
					{
						DroppedDown = false;
						return;
					}
					break;

				default:
					// For control-color requests, the text and background colours are set on the
					// device context in WParam from Font and Brush. The brush handle is returned
					// for painting.
					if (Message.Msg >= WM_CTLCOLORMSGBOX && Message.Msg <= WM_CTLCOLORSTATIC)
					{
						Elrevia.Vcl.Windows.Unit.SetTextColor((uint) Message.WParam, (uint) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Font.Color));
						Elrevia.Vcl.Windows.Unit.SetBkColor((uint) Message.WParam, (uint) Elrevia.Vcl.Graphics.Unit.ColorToRGB(Brush.Color));
						Message.Result = (int) Brush.Handle;
						return;
					}
					break;
			}
			base.WndProc(ref Message);
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Old-style controls also get csFramed. The defaults are 145x25, 8 drop-down rows, item
		/// height 16 and no selection (-1). The edit and list thunks created here are freed in
		/// Dispose.
		/// </summary>
		public TCustomCombo(Component AOwner) : base(AOwner)
		{
			if (Elrevia.Vcl.Controls.Unit.NewStyleControls)
				ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector;
			else
				ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector;
			Width = 145;
			Height = 25;
			TabStop = true;
			ParentColor = false;
			FCanvas = new TControlCanvas();
			((TControlCanvas) FCanvas).Control = this;
			FItemHeight = 16;
			FChildInstances = new TComboChildren();
			FChildInstances.EditInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(new TWndMethod(EditWndProc));
			FChildInstances.ListInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(new TWndMethod(ListWndProc));
			FDropDownCount = 8;
			FItemIndex = -1;
			FSaveIndex = -1;
		}
		
		/// <summary>
		/// The window is destroyed before the thunks are freed, so no native message can reach a
		/// freed thunk. Disposed_ makes repeated calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (HandleAllocated()) DestroyWindowHandle();
				if (FChildInstances != null)
				{
					if (FListInstance != null) Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FListInstance);
					FChildInstances.ListInstance = null;
					if (FEditInstance != null) Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FEditInstance);
					FChildInstances.EditInstance = null;
					GC.SuppressFinalize(FChildInstances);
					FChildInstances = null;
				}
				object CanvasObject = FCanvas;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CanvasObject);
				FCanvas = CanvasObject as TCanvas;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		// public methods
		
		public override void AddItem(string Item, object AObject)
		{
			Items.AddObject(Item, AObject);
		}
		
		/// <summary>
		/// Empties the text and the items, and resets the saved index to -1.
		/// </summary>
		public override void Clear()
		{
			SetTextBuf("");
			FItems.Clear();
			FSaveIndex = -1;
		}
		
		public override void ClearSelection()
		{
			ItemIndex = -1;
		}
		
		/// <summary>
		/// Copies the selected string together with its associated object. Does nothing when there
		/// is no selection.
		/// </summary>
		public override void CopySelection(TCustomListControl Destination)
		{
			if (ItemIndex != -1) Destination.AddItem(Items[ItemIndex], Items.get_Objects(ItemIndex));
		}
		
		public override void DeleteSelected()
		{
			if (ItemIndex != -1) Items.Delete(ItemIndex);
		}
		
		/// <summary>
		/// True only when the edit or list child has focus. A control without a handle is never
		/// reported as focused.
		/// </summary>
		public override bool Focused()
		{
			uint FocusedWnd;
			bool Result = false;
			if (HandleAllocated())
			{
				FocusedWnd = Elrevia.Vcl.Windows.Unit.GetFocus();
				Result = FocusedWnd == FEditHandle || FocusedWnd == FListHandle;
			}
			return Result;
		}
		
		public override int GetCount()
		{
			return GetItemCount();
		}
		
		public override void SelectAll()
		{
			// Start 0 and end 0xFFFF select from the first character to the end of any text up to
			// 65535 characters.
			Unit.SendMessage(Handle, CB_SETEDITSEL, 0, Elrevia.Vcl.Windows.Unit.MakeLParam(0, 0xFFFF));
		}
		
		// protected methods
		
		protected internal virtual void SetItemHeight(int Value)
		{
			// Zero or negative heights are ignored. A valid height recreates the window so the new
			// height takes effect.
			if (Value > 0)
			{
				FItemHeight = Value;
				RecreateWnd();
			}
		}
		
		protected internal void ListWndProc(ref TMessage Message)
		{
			ComboWndProc(ref Message, FListHandle, FDefListProc);
		}
		
		protected internal override void Loaded()
		{
		  base.Loaded();
		  // After loading, the cached index is pushed to the native control, unless it is still
		  // -1.
		  if (FItemIndex != -1)
		    SetItemIndex(FItemIndex);
		}
		
		protected internal virtual void Change()
		{
			Changed();
			if (FOnChange != null) FOnChange(this);
		}
		
		protected internal virtual void Select()
		{
			// Without an OnSelect handler, a selection falls back to Change, so OnChange fires
			// instead.
			if (FOnSelect != null)
			{
				FOnSelect(this);
			}
			else
			{
				Change();
			}
		}
		
		protected internal virtual void DropDown()
		{
			if (FOnDropDown != null) FOnDropDown(this);
		}
		
		protected internal virtual void CloseUp()
		{
			if (FOnCloseUp != null) FOnCloseUp(this);
		}
		
		protected internal override void DestroyWindowHandle()
		{
			// After the base destroys the window, the edit, list and drop handles are all cleared
			// so none of them outlives the window.
			base.DestroyWindowHandle();
			FEditHandle = 0u;
			FListHandle = 0u;
			FDropHandle = 0u;
		}
		#endregion
	}
}
