using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public abstract partial class TCustomCombo : TCustomListControl
    {
        private const int CM_CANCELMODE = 0xB104;
        private const int CM_CTL3DCHANGED = 0xB010;
        private const int CM_BUFFEREDPRINTCLIENT = 0xB04D;

        /// <summary>
        /// Handles the CN_COMMAND message for controls that inherit from TCustomCombo.
        /// </summary>
        /// <remarks>
        /// When a CN_COMMAND message is received, CNCommand checks the Notify parameter to see what
        /// notification the combo box sent. For a Notify of CBN_SELCHANGE, CNCommand updates the Text
        /// property to show the selected string and calls Click and Select.
        /// When the combo box gains or loses focus, the IME is set or reset.
        /// </remarks>
        [MessageMethod(Win32Const.CN_BASE + Win32Const.WM_COMMAND)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // Routes combo notifications reflected back to the control; codes not listed here are
            // ignored and leave Message unchanged.
            switch (Message.NotifyCode)
            {
                case Win32Const.CBN_DBLCLK:
                    DblClick();
                    break;
                case Win32Const.CBN_EDITCHANGE:
                    Change();
                    break;
                case Win32Const.CBN_DROPDOWN:
                    // Cleared first so that a focus change raised from inside DropDown or
                    // AdjustDropDown can be detected once they return.
                    FFocusChanged = false;
                    DropDown();
                    AdjustDropDown();
                    // If focus moved while the list was opening, the open is cancelled by posted
                    // messages so they run after the current notification has finished.
                    if (FFocusChanged)
                    {
                        Windows.PostMessage(Handle, Win32Const.WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero);
                        // The list is hidden only when focus ended up elsewhere; a CB_SHOWDROPDOWN
                        // with a zero wParam closes it.
                        if (!FIsFocused)
                            Windows.PostMessage(Handle, Win32Const.CB_SHOWDROPDOWN, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case Win32Const.CBN_SELCHANGE:
                    // CBN_SELCHANGE can arrive with no current selection; then Text, Click and
                    // Select are all skipped.
                    if (ItemIndex != -1)
                    {
                        // Text is set before Click and Select so that handlers already see the
                        // newly chosen string.
                        Text = Items.get_Strings(ItemIndex);
                        Click();
                        Select();
                    }
                    break;
                case Win32Const.CBN_CLOSEUP:
                    CloseUp();
                    break;
                // FFocusChanged is set by both focus notifications so that the drop-down case can
                // notice focus moving while it opens.
                case Win32Const.CBN_SETFOCUS:
                    FIsFocused = true;
                    FFocusChanged = true;
                    SetIme();
                    break;
                case Win32Const.CBN_KILLFOCUS:
                    FIsFocused = false;
                    FFocusChanged = true;
                    ResetIme();
                    break;
            }
        }

        /// <summary>
        /// Handles the WM_CREATE message for control that inherit from TCustomCombo.
        /// </summary>
        /// <remarks>
        /// <see cref="Elrevia.Vcl.TCustomCombo.WMCreate"/> is a message method for TCustomCombo that handles the
        /// WM_CREATE message. Every time a window is created, it receives a WM_CREATE message.
        /// If the window text has been initialized, it is copied to the newly created window.
        /// </remarks>
        [MessageMethod(Win32Const.WM_CREATE)]
        public virtual void WMCreate(ref TWMCreate Message)
        {
            // The message is boxed so the default handler can update it by reference, then unboxed
            // back into the caller's Message.
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TWMCreate;
            // Text stored before the window existed is copied to the new window; an empty
            // WindowText leaves the window text as created.
            if (WindowText != "")
                Windows.SetWindowText(Handle, WindowText);
        }

        [MessageMethod(CM_CANCELMODE)]
        public virtual void CMCancelMode(ref TCMCancelMode Message)
        {
            // A cancel-mode notice that this combo sent itself is ignored; any other sender closes
            // the list through CB_SHOWDROPDOWN with a zero wParam.
            if (Message.Sender != this)
            {
                Perform(Win32Const.CB_SHOWDROPDOWN, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [MessageMethod(CM_CTL3DCHANGED)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            // Under new-style controls the window is recreated so the changed 3D setting takes
            // effect before the base handler runs.
            if (Controls.NewStyleControls)
            {
                RecreateWnd();
            }
            base.CMCtl3DChanged(ref Message);
        }

        [MessageMethod(Win32Const.WM_DRAWITEM)]
        public virtual void WMDrawItem(ref TWMDrawItem Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TWMDrawItem;
        }

        [MessageMethod(Win32Const.WM_MEASUREITEM)]
        public virtual void WMMeasureItem(ref TWMMeasureItem Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TWMMeasureItem;
        }

        [MessageMethod(Win32Const.WM_DELETEITEM)]
        public virtual void WMDeleteItem(ref TWMDeleteItem Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TWMDeleteItem;
        }

        internal TFNWndProc GetEditInstance()
        {
            TFNWndProc Result;
            // Returns null once Dispose has released the child instances.
            if (FChildInstances != null)
            {
                Result = FChildInstances.FEditInstance;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        internal TFNWndProc GetListInstance()
        {
            TFNWndProc Result;
            if (FChildInstances != null)
            {
                Result = FChildInstances.FListInstance;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        protected internal virtual void AdjustDropDown()
        {
            // Clamps the visible row count to between 1 and DropDownCount; for example, 20 items
            // with a DropDownCount of 8 give 8 rows, and 0 items still give 1.
            int Count = ItemCount;
            if (Count > DropDownCount)
                Count = DropDownCount;
            if (Count < 1)
                Count = 1;
            // FDroppingDown makes WndProc send this resize straight to DefaultHandler instead of
            // the inherited handling; finally clears it even if SetWindowPos throws.
            FDroppingDown = true;
            try
            {
                // The height is Count item rows plus the combo's own height plus 2; with
                // ItemHeight 16, Count 8 and Height 25 that gives 16*8+25+2 = 155.
                Windows.SetWindowPos(FDropHandle, IntPtr.Zero, 0, 0, Width, ItemHeight * Count + Height + 2,
                    Win32Const.SWP_NOMOVE | Win32Const.SWP_NOZORDER | Win32Const.SWP_NOACTIVATE | Win32Const.SWP_NOREDRAW | Win32Const.SWP_HIDEWINDOW);
            }
            finally
            {
                FDroppingDown = false;
            }
            // The window is resized hidden and without redraw, then shown in a second call with no
            // move or size, so it only appears once at its final height.
            Windows.SetWindowPos(FDropHandle, IntPtr.Zero, 0, 0, 0, 0,
                Win32Const.SWP_NOMOVE | Win32Const.SWP_NOSIZE | Win32Const.SWP_NOZORDER | Win32Const.SWP_NOACTIVATE | Win32Const.SWP_SHOWWINDOW);
        }

        /// <summary>
        /// Intercepts some mouse messages handled by TCustomCombo controls.
        /// <see cref="Elrevia.Vcl.TCustomCombo.ComboWndProc"/> works with
        /// <see cref="Elrevia.Vcl.TCustomCombo.EditWndProc"/> to trap and respond to messages for the
        /// edit box portion of a simple, drop-down, or drop-down list combo box.
        /// <see cref="Elrevia.Vcl.TCustomCombo.ComboWndProc"/> is called first to provide default message handling,
        /// then EditWndProc intercepts and handles the messages.
        /// </summary>
        /// <param name="Message">Windows message.</param>
        /// <param name="ComboWnd">Window handle to edit or list.</param>
        /// <param name="ComboProc">The old WndProc pointer before subclassing.</param>
        [SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true)]
        protected internal virtual void ComboWndProc(ref TMessage Message, [THandle] IntPtr ComboWnd, IntPtr ComboProc)
        {
            // Shared hook for the subclassed edit and list windows; ComboProc is the window
            // procedure that was replaced and receives every message not consumed here.
            try
            {
                switch (Message.Msg)
                {
                    case Win32Const.WM_SETFOCUS:
                        TCustomForm Form = Forms.GetParentForm(this, true);
                        // If the parent form refuses to move focus to this control, WM_SETFOCUS is
                        // dropped and never reaches the child window.
                        if ((Form != null) && !Form.SetFocusedControl(this))
                        {
                            return;
                        }
                        break;
                    case Win32Const.WM_KILLFOCUS:
                        // While the control is in the middle of taking focus, the child's
                        // kill-focus is swallowed.
                        if ((ControlState & TControlState.csFocusing) != 0)
                        {
                            return;
                        }
                        break;
                    case Win32Const.WM_KEYDOWN:
                    case Win32Const.WM_SYSKEYDOWN:
                        {
                            TWMKey KeyMsg = new TWMKey(Message);
                            // Key-down events are not raised for the list window, only for the
                            // edit or the combo itself.
                            if ((ComboWnd != FListHandle) && DoKeyDown(ref KeyMsg))
                            {
                                return;
                            }
                            break;
                        }
                    case Win32Const.WM_CHAR:
                        {
                            TWMKey KeyMsg = new TWMKey(Message);
                            if (DoKeyPress(ref KeyMsg))
                            {
                                return;
                            }
                            // Enter (13) and Escape (27) only close the list when it is open; if
                            // it is closed they fall through to the original procedure.
                            if ((KeyMsg.CharCode == 13) || (KeyMsg.CharCode == 27))
                            {
                                if (DroppedDown)
                                {
                                    DroppedDown = false;
                                    return;
                                }
                            }
                            break;
                        }
                    case Win32Const.WM_KEYUP:
                    case Win32Const.WM_SYSKEYUP:
                        {
                            TWMKey KeyMsg = new TWMKey(Message);
                            if (DoKeyUp(ref KeyMsg))
                            {
                                return;
                            }
                            break;
                        }
                    case Win32Const.WM_GETDLGCODE:
                        if (DroppedDown)
                        {
                            // Returning 4 asks the dialog manager to pass all keys to the control
                            // while the list is open, so Enter and Escape reach it.
                            Message.Result = (IntPtr)4;
                            return;
                        }
                        break;
                    case Win32Const.WM_NCHITTEST:
                        // At design time the child reports a hit-test result of -1 so mouse clicks
                        // reach the combo beneath it and the designer can select it.
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                        {
                            Message.Result = (IntPtr)(-1);
                            return;
                        }
                        break;
                    case Win32Const.WM_MOUSEMOVE:
                        Forms.Application.HintMouseMessage(this, ref Message);
                        break;
                    case Win32Const.WM_RBUTTONUP:
                        // The click position is mapped from child to combo coordinates so the
                        // popup menu opens where the user clicked.
                        if (StdCtrls.HasPopup(this))
                        {
                            TWMMouse MouseMsg = (TWMMouse)Message;
                            TPoint Point = new TPoint();
                            Point.X = MouseMsg.Pos.X;
                            Point.Y = MouseMsg.Pos.Y;
                            Windows.MapWindowPoints(ComboWnd, Handle, ref Point, 1);
                            MouseMsg.Pos = Types.SmallPoint((short)Point.X, (short)Point.Y);
                            WndProc(ref Message);
                            return;
                        }
                        break;
                    // These keystrokes normally are sent to the itself so the
                    // dropdown list can be closed
                    case Win32Const.CN_KEYDOWN:
                    // Reflected key messages are handled by the combo's own WndProc and never
                    // reach the child's original procedure.
                    case Win32Const.CN_CHAR:
                    case Win32Const.CN_SYSKEYDOWN:
                    case Win32Const.CN_SYSCHAR:
                        WndProc(ref Message);
                        return;
                }
                // The default procedure runs before the double-click check so the child has
                // handled the click by the time DblClick fires.
                Message.Result = Windows.CallWindowProc(ComboProc, ComboWnd, (uint)Message.Msg, Message.WParam, Message.LParam);
                if ((Message.Msg == Win32Const.WM_LBUTTONDBLCLK) &&
                    (ControlStyle & TControlStyle.csDoubleClicks) != 0)
                {
                    DblClick();
                }
            }
            catch (Exception E)
            {
                // Exceptions are not allowed to leave the window procedure; they go to the
                // application's handler and RaiseObject is cleared afterwards.
                Elrevia.Delphi.Units.System.RaiseObject = E;
                Forms.Application.HandleException(this);
                Elrevia.Delphi.Units.System.RaiseObject = null;
            }
        }

        /// <summary>
        /// Called at creation time to create the Windows control to which the TCustomCombo instance is bound.
        /// </summary>
        /// <remarks>
        /// After the inherited CreateWnd has created the Windows control, the text limit is applied, the edit and
        /// list handles are reset and, when themes are enabled, the minimum number of visible items is set.
        /// </remarks>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // The text limit is reapplied on every new window because a recreated window does not
            // keep the earlier CB_LIMITTEXT.
            Windows.SendMessage(Handle, Win32Const.CB_LIMITTEXT, (IntPtr)FMaxLength, IntPtr.Zero);
            // Child handles belong to the old window; they are cleared here and filled in again
            // for the new window.
            FEditHandle = default(IntPtr);
            FListHandle = default(IntPtr);
            // CB_SETMINVISIBLE is sent only on Windows 5.1 or later with themes turned on.
            if (SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled)
            {
                Windows.SendMessage(Handle, Win32Const.CB_SETMINVISIBLE, (IntPtr)DropDownCount, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Intercepts some mouse messages handled by TCustomCombo controls.
        /// <see cref="Elrevia.Vcl.TCustomCombo.EditWndProc"/> works with 
        ///<see cref="Elrevia.Vcl.TCustomCombo.ComboWndProc"/> to trap and respond to messages for the 
        /// edit box portion of a simple, drop-down, or drop-down list combo box.
        /// <see cref="Elrevia.Vcl.TCustomCombo.ComboWndProc"/> is called first to provide default message handling,
        /// then EditWndProc intercepts and messages.
        /// </summary>
        protected internal virtual void EditWndProc(ref TMessage Message)
        {
            TPoint Pt;
            TRect R = new TRect();

            // System commands skip the child chain and go straight to the combo's WndProc.
            if (Message.Msg == Win32Const.WM_SYSCOMMAND)
            {
                WndProc(ref Message);
                return;
            }

            TCustomForm Form;
            // Keyboard messages from WM_KEYFIRST through 0x109 are offered to the parent form
            // first; if the form claims the key, the edit never sees it.
            if ((Message.Msg >= Win32Const.WM_KEYFIRST) && (Message.Msg <= 0x109))
            {
                Form = Forms.GetParentForm(this, true);
                if ((Form != null) && Form.WantChildKey(this, ref Message))
                    return;
            }
            ComboWndProc(ref Message, FEditHandle, FDefEditProc);
            switch (Message.Msg)
            {
                case Win32Const.WM_SETFONT:
                    if (Controls.NewStyleControls)
                    {
                        // After a font change the edit margins are reset to zero on both sides,
                        // and the message goes no further.
                        Windows.SendMessage(FEditHandle, Win32Const.EM_SETMARGINS, (IntPtr)(Win32Const.EC_LEFTMARGIN | Win32Const.EC_RIGHTMARGIN), IntPtr.Zero);
                    }
                    return;
                case Win32Const.WM_MOUSEMOVE:
                    // The edit's mouse moves are repeated to the combo so its mouse handling and
                    // hints also see them.
                    Perform((uint)Message.Msg, Message.WParam, Message.LParam);
                    break;
                case Win32Const.WM_LBUTTONDOWN:
                case Win32Const.WM_LBUTTONDBLCLK:
                    if (DragMode == TDragMode.dmAutomatic)
                    {
                        // With automatic dragging, a button-up is sent to the edit first so it
                        // lets go of the mouse capture before dragging starts.
                        Windows.GetCursorPos(out Pt);
                        Windows.SendMessage(FEditHandle, Win32Const.WM_LBUTTONUP, IntPtr.Zero,
                          WinUtils.PointToLParam(ScreenToClient(Pt)));
                        BeginDrag(false, -1);
                    }
                    break;
                case CM_BUFFEREDPRINTCLIENT:
                    // Runs only once per request posted from the WM_CTLCOLOR handling; clearing
                    // the flag lets the next colour message post a new one.
                    if (FInBufferedPrintClient)
                    {
                        Windows.GetWindowRect(EditHandle, out R);
                        // Maps the edit's screen rectangle into its own client coordinates; the 2
                        // means two points, so both corners are mapped.
                        Windows.MapWindowPoints(IntPtr.Zero, EditHandle, ref R, 2);
                        Controls.PerformBufferedPrintClient(EditHandle, R);
                        FInBufferedPrintClient = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Receives all messages sent to the combo box and filters those intended for the edit portion of the combo
        /// box. Other lists are assigned to the specific handler methods for the combo box and its edit list. The
        /// combo box's methods are passed a reference to the Message parameter and are examined from within the
        /// method.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                // At run time, with automatic dragging, left clicks go to Dispatch with
                // csLButtonDown set so dragging can start; they bypass the inherited WndProc.
                if ((Message.Msg == Win32Const.WM_LBUTTONDOWN) || (Message.Msg == Win32Const.WM_LBUTTONDBLCLK))
                {
                    if (!Dragging())
                    {
                        if (DragMode == TDragMode.dmAutomatic)
                        {
                            TWMMouse MouseMsg = new TWMMouse(Message);
                            if (IsControlMouseMsg(ref MouseMsg))
                            {
                                return;
                            }
                            ControlState = ControlState | TControlState.csLButtonDown;
                            object DispatchMsg = Message;
                            Dispatch(ref DispatchMsg);
                            Message = DispatchMsg as TMessage;
                            return;
                        }
                    }
                }
            }
            switch (Message.Msg)
            {
                case Win32Const.WM_SIZE:
                    // The internal resize done by AdjustDropDown goes to the default handler only,
                    // so the inherited size handling never runs for it.
                    if (FDroppingDown)
                    {
                        object SizeMsg = Message;
                        DefaultHandler(ref SizeMsg);
                        Message = SizeMsg as TMessage;
                        break;
                    }
                    base.WndProc(ref Message);
                    break;
                case Win32Const.WM_CTLCOLORMSGBOX:
                case Win32Const.WM_CTLCOLOREDIT:
                case Win32Const.WM_CTLCOLORLISTBOX:
                case Win32Const.WM_CTLCOLORBTN:
                case Win32Const.WM_CTLCOLORDLG:
                case Win32Const.WM_CTLCOLORSCROLLBAR:
                case Win32Const.WM_CTLCOLORSTATIC:
                    // Every child colour request gets the control's font and brush colours, and
                    // the brush handle is returned as the background.
                    Windows.SetTextColor(Message.WParam, (uint)Graphics.ColorToRGB(Font.Color));
                    Windows.SetBkColor(Message.WParam, (uint)Graphics.ColorToRGB(Brush.Color));
                    Message.Result = Brush.Handle;
                    // When painting on glass, one buffered repaint of the edit is posted;
                    // FInBufferedPrintClient stops more from being queued until it has run.
                    if ((ControlState & TControlState.csGlassPaint) != 0 && !FInBufferedPrintClient)
                    {
                        FInBufferedPrintClient = true;
                        Windows.PostMessage(EditHandle, CM_BUFFEREDPRINTCLIENT, IntPtr.Zero, IntPtr.Zero);
                    }
                    break;
                case Win32Const.WM_CHAR:
                    {
                        TWMKey KeyMsg = new TWMKey(Message);
                        if (DoKeyPress(ref KeyMsg))
                            break;
                        if ((KeyMsg.CharCode == 13) || (KeyMsg.CharCode == 27))
                        {
                            if (DroppedDown)
                            {
                                DroppedDown = false;
                                break;
                            }
                        }
                        base.WndProc(ref Message);
                        break;
                    }
                case Win32Const.WM_NCCALCSIZE:
                    // WM_NCCALCSIZE is swallowed, so neither the inherited nor the default handler
                    // sees it.
                    break;
                case Win32Const.WM_CONTEXTMENU:
                    // With no popup menu assigned, the edit's own procedure shows its built-in
                    // context menu.
                    if (PopupMenu == null)
                    {
                        Message.Result = Windows.CallWindowProc(FDefEditProc, FEditHandle, (uint)Message.Msg, Message.WParam, Message.LParam);
                        break;
                    }
                    base.WndProc(ref Message);
                    break;
                default:
                    base.WndProc(ref Message);
                    break;
            }
        }

        protected internal virtual void SetItemHeight(int Value)
        {
            // Zero or negative heights are ignored; a valid height recreates the window so the new
            // item height takes effect.
            if (Value > 0)
            {
                FItemHeight = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Returns the index of the currently selected item in a list box component. For a list box component that
        /// uses an internal list, ItemIndex returns the index of the currently selected item or -1 if no item is
        /// selected.
        /// </summary>
        protected internal override int GetItemIndex()
        {
            int Result;
            // While the control is loading, the stored index is returned because the window may
            // not exist yet; Loaded applies it afterwards.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
            {
                Result = FItemIndex;
            }
            else
            {
                Result = (int)Windows.SendMessage(Handle, Win32Const.CB_GETCURSEL, IntPtr.Zero, IntPtr.Zero);
            }
            return Result;
        }

        protected internal bool GetDroppedDown()
        {
            bool Result = (int)Windows.SendMessage(Handle,
              Win32Const.CB_GETDROPPEDSTATE, IntPtr.Zero, IntPtr.Zero) != 0;
            return Result;
        }

        protected internal int GetSelLength()
        {
            int Result;
            TSelection Sel = new TSelection();
            // CB_GETEDITSEL returns the start and end positions; the length is end minus start.
            Messages.SendGetIntMessage(Handle, Win32Const.CB_GETEDITSEL, ref Sel.StartPos, ref Sel.EndPos);
            Result = Sel.EndPos - Sel.StartPos;
            return Result;
        }

        protected internal int GetSelStart()
        {
            int StartPos = 0, EndPos = 0;
            Messages.SendGetIntMessage(Handle, Win32Const.CB_GETEDITSEL, ref StartPos, ref EndPos);
            return StartPos;
        }

        protected internal void ListWndProc(ref TMessage Message)
        {
            ComboWndProc(ref Message, FListHandle, FDefListProc);
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // Index -1 means nothing selected and is not pushed to the window.
            if (FItemIndex != -1)
            {
                SetItemIndex(FItemIndex);
            }
        }

        /// <summary>
        /// Called when the text in the edit control has changed. Clients can assign a handler to the OnChange
        /// event. Descendents can override the Change method.
        /// </summary>
        protected internal virtual void Change()
        {
            Changed();
            // The event fires after Changed, and only when a handler is assigned.
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        /// <summary>
        /// Called when the selection in a combo box has been changed by the user. If there is a
        /// value for the OnSelect event handler, Select calls it; if there is no OnSelect event handler, Select calls
        /// Change.
        /// </summary>
        protected internal virtual void Select()
        {
            // With no OnSelect handler a selection is reported as a change, so OnChange still
            // fires.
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
            if (FOnDropDown != null)
            {
                FOnDropDown(this);
            }
        }

        protected internal virtual void CloseUp()
        {
            if (FOnCloseUp != null)
            {
                FOnCloseUp(this);
            }
        }

        protected internal override void DestroyWindowHandle()
        {
            base.DestroyWindowHandle();
            // All three child handles are cleared together because none of them is valid once the
            // window is destroyed.
            FEditHandle = default(IntPtr);
            FListHandle = default(IntPtr);
            FDropHandle = default(IntPtr);
        }

        /// <summary>
        /// DroppedDown shows and hides the drop-down list in a combo box whose Style is csDropDown or csDropDownList
        /// and returns whether the list is currently visible.
        /// </summary>
        protected internal void SetDroppedDown(bool Value)
        {
            // Opens or closes the list (1 or 0), then invalidates the whole client area, with
            // erase, so the combo redraws to match.
            Windows.SendMessage(Handle, Win32Const.CB_SHOWDROPDOWN, (IntPtr)Convert.ToInt32(Value), IntPtr.Zero);
            TRect R;
            R = ClientRect;
            Windows.InvalidateRect(Handle, ref R, (LongBool)(-1));
        }

        protected internal void SetSelLength(int Value)
        {
            TSelection Sel = new TSelection();
            int Res;

            Messages.SendGetIntMessage(Handle, Win32Const.CB_GETEDITSEL, ref Sel.StartPos, ref Sel.EndPos);
            // Keeps the current start and moves the end to start plus Value.
            Sel.EndPos = Sel.StartPos + Value;
            // Packs both positions into one LParam as 16-bit halves, start low and end high;
            // values outside 0..65535 are cut to 16 bits.
            Res = (ushort)Sel.StartPos | (ushort)Sel.EndPos << 16;

            Windows.SendMessage(Handle, Win32Const.CB_SETEDITSEL, IntPtr.Zero, (IntPtr)Res);
        }

        protected internal void SetSelStart(int Value)
        {
            TSelection Sel = new TSelection();
            int Res;

            Sel.StartPos = Value;
            Sel.EndPos = Value;
            Res = (ushort)Sel.StartPos | (ushort)Sel.EndPos << 16;

            Windows.SendMessage(Handle, Win32Const.CB_SETEDITSEL, IntPtr.Zero, (IntPtr)Res);
        }

        protected internal void SetMaxLength(int Value)
        {
            // Negative limits are stored as 0; the limit is sent to the window only when it
            // changes and a handle exists, otherwise CreateWnd applies it.
            if (Value < 0)
                Value = 0;
            if (FMaxLength != Value)
            {
                FMaxLength = Value;
                if (HandleAllocated())
                {
                    Windows.SendMessage(Handle, Win32Const.CB_LIMITTEXT, (IntPtr)Value, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Call SetDropDownCount to set the number of items displayed at one time. The drop-down list will display up
        /// to, but never exceed, the specified number of items.
        /// </summary>
        protected internal virtual void SetDropDownCount([In] int Value)
        {
            if (Value != FDropDownCount)
            {
                FDropDownCount = Value;
                // The new count is always stored; it is sent to the window only when the same
                // version and theme checks as in CreateWnd pass.
                if (HandleAllocated() && SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled)
                {
                    Windows.SendMessage(Handle, Win32Const.CB_SETMINVISIBLE, (IntPtr)FDropDownCount, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Assign SetItemIndex a 32-bit integer value in the range 0..n, where n is the number of items in the Items
        /// array. Assign -1 to SetItemIndex to clear all selections in the list control; passing 0 for Value
        /// does not have the same effect.
        /// </summary>
        protected internal override void SetItemIndex([In] int Value)
        {
            // While loading, the value is only stored; Loaded applies it once loading ends.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
            {
                FItemIndex = Value;
            }
            else if (GetItemIndex() != Value)
            {
                // CB_SETCURSEL is sent only when the index actually differs, so setting the same
                // index again sends nothing.
                Windows.SendMessage(Handle, Win32Const.CB_SETCURSEL, (IntPtr)Value, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Call SetItems to update the Items property of a TCustomCombo instance.
        /// </summary>
        protected internal virtual void SetItems([In] TStrings Value)
        {
            // An existing list copies its contents from Value; only when no list exists yet is
            // Value itself kept as the list.
            if (FItems != null)
            {
                FItems.Assign(Value);
            }
            else
            {
                FItems = Value;
            }
        }

        /// <summary>
        /// Call <see cref="Elrevia.Vcl.TCustomCombo.AddItem"/> to insert a string item with its associated object
        /// in the Items property.
        /// </summary>
        public override void AddItem(string Item, object AObject)
        {
            Items.AddObject(Item, AObject);
        }

        /// <summary>
        /// Use Clear to delete all of the items in the Items property and clear the contents of the edit control.
        /// </summary>
        public override void Clear()
        {
            // The edit text is cleared before the items; FSaveIndex returns to -1, its starting
            // value.
            SetTextBuf("");
            FItems.Clear();
            FSaveIndex = -1;
        }

        public override void ClearSelection()
        {
            ItemIndex = -1;
        }

        public override void CopySelection(TCustomListControl Destination)
        {
            if (ItemIndex != -1)
            {
                Destination.AddItem(Items.get_Strings(ItemIndex), Items.get_Objects(ItemIndex));
            }
        }

        public override void DeleteSelected()
        {
            if (ItemIndex != -1)
            {
                // Removes only the selected item; the text in the edit is left as it is.
                Items.Delete(ItemIndex);
            }
        }

        /// <summary>
        /// Focused indicates whether the combo box has focus.
        /// </summary>
        public override bool Focused()
        {
            bool Result = false;
            if (HandleAllocated())
            {
                IntPtr FocusHandle = Windows.GetFocus();
                // Focus counts if it is on the combo or on either child window; with no handle the
                // result is false.
                Result = (FocusHandle == FEditHandle) || (FocusHandle == FListHandle) || (FocusHandle == Handle);
            }
            return Result;
        }

        public override int GetCount()
        {
            int Result = GetItemCount();
            return Result;
        }

        /// <summary>
        /// Call SelectAll to select all of the text in the edit portion of the combo box.
        /// </summary>
        public override void SelectAll()
        {
            // -0x10000 gives a start of 0 in the low word and -1 in the high word, which selects
            // from the start to the end of the text.
            Windows.SendMessage(Handle, Win32Const.CB_SETEDITSEL, IntPtr.Zero, (IntPtr)(-0x10000));
        }

        protected internal int DropDownCount
        {
            get
            {
                int Result = FDropDownCount;
                return Result;
            }
            [param: In]
            set
            {
                SetDropDownCount(value);
            }
        }

        /// <summary>
        /// EditHandle indicates the handle to the edit box portion of the combo box, if that portion of the component is
        /// visible. The value of EditHandle is used to set Windows messages values.
        /// </summary>
        [THandle]
        protected internal IntPtr EditHandle
        {
            [return: THandle]
            get
            {
                IntPtr Result = FEditHandle;
                return Result;
            }
        }

        protected internal TFNWndProc FEditInstance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TFNWndProc Result = GetEditInstance();
                return Result;
            }
        }

        protected internal TFNWndProc FListInstance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TFNWndProc Result = GetListInstance();
                return Result;
            }
        }

        protected internal int ItemCount
        {
            get
            {
                int Result = GetItemCount();
                return Result;
            }
        }

        /// <summary>
        /// ItemHeight specifies the height of the items of a combo box.
        /// </summary>
        protected internal int ItemHeight
        {
            get
            {
                int Result = GetItemHt();
                return Result;
            }
            set
            {
                SetItemHeight(value);
            }
        }

        /// <summary>
        /// ListHandle indicates the handle of the list box portion of the combo box if that portion of the combo box
        /// is visible.
        /// </summary>
        [THandle]
        protected internal IntPtr ListHandle
        {
            [return: THandle]
            get
            {
                IntPtr Result = FListHandle;
                return Result;
            }
        }

        /// <summary>
        /// MaxLength specifies the maximum number of characters that can be entered into a combo box edit area.
        /// </summary>
        protected internal int MaxLength
        {
            get
            {
                int Result = FMaxLength;
                return Result;
            }
            set
            {
                SetMaxLength(value);
            }
        }

        /// <summary>
        /// ParentColor specifies whether to use the parent's color property for fill in regions that would normally be
        /// filled with the color of the control itself.
        /// </summary>
        protected internal new bool ParentColor
        {
            get
            {
                bool Result = base.ParentColor;
                return Result;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange()
        {
            TNotifyEvent Result = FOnChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// OnChange occurs when the text of the combo box changes.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // An event holds a single handler; adding replaces any earlier one, and removing
                // clears it only when it is the handler currently assigned.
                if (FOnChange == value)
                    set_OnChange(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnDropDown()
        {
            TNotifyEvent Result = FOnDropDown;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDropDown(TNotifyEvent Value)
        {
            FOnDropDown = Value;
        }

        /// <summary>
        /// Write OnDropDown to determine the action a Delphi program performs before the drop-down list is shown.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnDropDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDropDown(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnDropDown == value)
                    set_OnDropDown(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnSelect()
        {
            TNotifyEvent Result = FOnSelect;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnSelect(TNotifyEvent Value)
        {
            FOnSelect = Value;
        }

        /// <summary>
        /// <c>OnSelect</c> occurs when a new item is chosen from the list portion of a combo box. A Delphi program
        /// defines the action.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnSelect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnSelect(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSelect == value)
                    set_OnSelect(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnCloseUp()
        {
            TNotifyEvent Result = FOnCloseUp;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnCloseUp(TNotifyEvent Value)
        {
            FOnCloseUp = Value;
        }

        /// <summary>
        /// Write TCustomCombo.OnCloseUp to determine the action a Delphi program performs after the drop-down list is
        /// hidden.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnCloseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCloseUp(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnCloseUp == value)
                    set_OnCloseUp(null);
            }
        }

        /// <summary>
        /// Called by descendent components to initialize the values of fields and properties inherited by descendent classes.
        /// </summary>
        public TCustomCombo(Component AOwner)
            : base(AOwner)
        {
            if (Controls.NewStyleControls)
            {
                ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
            }
            else
            {
                ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
            }
            Width = 145;
            Height = 25;
            TabStop = true;
            ParentColor = false;
            // The canvas draws on this control's own surface.
            FCanvas = new TControlCanvas();
            (FCanvas as TControlCanvas).Control = this;
            FItemHeight = 16;
            // Window-procedure thunks for the edit and list children are built once here and
            // released in Dispose.
            FChildInstances = new TComboChildren();
            FChildInstances.FEditInstance = WinUtils.MakeObjectInstance(EditWndProc);
            FChildInstances.FListInstance = WinUtils.MakeObjectInstance(ListWndProc);
            // The drop-down shows 8 rows by default, and -1 means no item is selected.
            FDropDownCount = 8;
            FItemIndex = -1;
            FSaveIndex = -1;
            FInBufferedPrintClient = false;
        }

        /// <summary>
        /// Destroys the instance, deallocating the device context of the custom combo instance.
        /// </summary>
        public override void Dispose()
        {
            // Disposed_ makes repeated Dispose calls do nothing.
            if (!Disposed_)
            {
                // The window is destroyed before the thunks are freed so no child message can
                // reach a freed procedure.
                if (HandleAllocated())
                    DestroyWindowHandle();
                if (FChildInstances != null)
                {
                    if (FListInstance != null)
                        WinUtils.FreeObjectInstance(FListInstance);
                    FChildInstances.FListInstance = null;
                    if (FEditInstance != null)
                        WinUtils.FreeObjectInstance(FEditInstance);
                    FChildInstances.FEditInstance = null;
                    // The thunks are released here by hand, so finalization of the holder is
                    // suppressed.
                    GC.SuppressFinalize(FChildInstances);
                    FChildInstances = null;
                }
                object tmpFCanvas = FCanvas;
                SysUtils.FreeAndNil(ref tmpFCanvas);
                FCanvas = tmpFCanvas as TCanvas;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Canvas is the drawing surface of the (client area of the) component.
        /// </summary>
        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                TCanvas Result = FCanvas;
                return Result;
            }
        }

        /// <summary>
        /// Shows and hides the drop-down list in a combo box whose Style is csDropDown or csDropDownList and returns
        /// whether the list is currently visible.
        /// </summary>
        [Browsable(false)]
        public bool DroppedDown
        {
            get
            {
                bool Result = GetDroppedDown();
                return Result;
            }
            set
            {
                SetDroppedDown(value);
            }
        }

        /// <summary>
        /// Contains the items that populate the combo box.
        /// </summary>
        [Browsable(false)]
        public TStrings Items
        {
            get
            {
                TStrings Result = FItems;
                return Result;
            }
            [param: In]
            set
            {
                SetItems(value);
            }
        }

        /// <summary>
        /// Specifies the number of characters selected in the edit box portion of the combo box.
        /// </summary>
        [Browsable(false)]
        public int SelLength
        {
            get
            {
                int Result = GetSelLength();
                return Result;
            }
            set
            {
                SetSelLength(value);
            }
        }

        /// <summary>
        /// Indicates the starting point of selected text in the edit box portion of a combo box.
        /// </summary>
        [Browsable(false)]
        public int SelStart
        {
            get
            {
                int Result = GetSelStart();
                return Result;
            }
            set
            {
                SetSelStart(value);
            }
        }

        /// <summary>
        /// Indicates whether pressing the Tab key as focus shifts between controls on a form. If True, the user can
        /// use the Tab key to change focus to the control.
        /// </summary>
        [Browsable(false)]
        public new bool TabStop
        {
            get
            {
                bool Result = base.TabStop;
                return Result;
            }
            set
            {
                base.TabStop = value;
            }
        }
    }
}
