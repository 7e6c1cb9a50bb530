/*
 * Implements the in-place editor of a TCustomGrid: a borderless, multiline mask edit whose text,
 * mask and length limit are loaded by UpdateContents from the grid's current Col and Row. KeyDown
 * and KeyPress filter keys. Navigation keys go to the grid's KeyDown and its OnKeyDown handler.
 * Paste, cut, clear, delete and typing are blocked whenever the grid's CanEditModify returns
 * false. Move and UpdateLoc place and show the window with SetWindowPos, and Hide shrinks it to
 * nothing and returns focus to the grid. Every member reads the grid through Grid, which returns
 * the field set by SetGrid, so SetGrid has to run before any key, message or placement call.
 */
namespace Elrevia.Vcl.Grids {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Mask;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;
    
    public partial class TInplaceEdit : TCustomMaskEdit {
        
        private const int CM_SHOWINGCHANGED = 0xB019;
        private const int WM_GETDLGCODE = 0x0087;
        private const int WM_CUT = 0x0300;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int DLGC_WANTTAB = 2;
        private const uint ES_MULTILINE = 4;
        private const uint EM_SETSEL = 0xB1;
        private const uint EM_SETRECTNP = 0xB4;
        private const uint EM_SCROLLCARET = 0xB7;
        private const int DESELECT_START = 0x7FFFFFFF;
        private const uint SWP_NOZORDER = 0x4;
        private const uint SWP_NOREDRAW = 0x8;
        private const uint SWP_SHOWWINDOW = 0x40;
        private const uint SWP_HIDEWINDOW = 0x80;
        private const ushort VK_TAB = 9;
        private const ushort VK_ESCAPE = 27;
        private const ushort VK_PRIOR = 33;
        private const ushort VK_NEXT = 34;
        private const ushort VK_END = 35;
        private const ushort VK_HOME = 36;
        private const ushort VK_LEFT = 37;
        private const ushort VK_UP = 38;
        private const ushort VK_RIGHT = 39;
        private const ushort VK_DOWN = 40;
        private const ushort VK_INSERT = 45;
        private const ushort VK_DELETE = 46;
        private const ushort VK_F2 = 113;
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class rn : Elrevia.Vcl.Mask.TCustomMaskEdit.rk {
            
            /// <summary>
            /// Records TInplaceEdit as the instance type and rk.cwc as the parent, so this object
            /// stands for the TInplaceEdit class beside its TCustomMaskEdit ancestor.
            /// </summary>
            public rn() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Grids.TInplaceEdit).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Mask.TCustomMaskEdit.rk.cwc;
            }
            
            /// <summary>
            /// Creates the single rn instance kept in cwf, then forces TInplaceEdit's own static
            /// constructor to run.
            /// </summary>
            static rn() {
                Elrevia.Vcl.Grids.TInplaceEdit.rn.cwf = new Elrevia.Vcl.Grids.TInplaceEdit.rn();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.TInplaceEdit).TypeHandle);
            }
            
            /// <summary>
            /// Builds a new TInplaceEdit owned by AOwner; only the constructor below runs, so
            /// SetGrid is still needed afterwards.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Grids.TInplaceEdit(AOwner);
            }
        }
        
        /// <summary>
        /// Turns off the 3D look, tab stop, border and double buffering, so the editor draws flush
        /// inside a grid cell and never takes focus by tabbing.
        /// </summary>
        public TInplaceEdit(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            this.ParentCtl3D = false;
            this.Ctl3D = false;
            this.TabStop = false;
            this.BorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsNone;
            this.DoubleBuffered = false;
        }
        
        /// <summary>
        /// Returns the grid stored by SetGrid; it is null until SetGrid has been called.
        /// </summary>
        protected internal TCustomGrid Grid {
            get {
                return this.buf;
            }
        }
        
        /// <summary>
        /// Runs the Grids unit's class constructor before any TInplaceEdit code uses it.
        /// </summary>
        static TInplaceEdit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
        }
        
        /// <summary>
        /// Hands the key to the grid's KeyDown, then zeroes it so the rest of the edit's KeyDown
        /// skips it.
        /// </summary>
        private static void SendToParent([In()] ref dr State, [In()] ref ushort Key, [In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Edit.Grid.KeyDown(ref Key, State.Shift);
            Key = 0;
        }
        
        /// <summary>
        /// Calls the grid's OnKeyDown handler, if one is assigned, with the grid as sender; the
        /// handler may change or zero Key.
        /// </summary>
        private static void ParentEvent([In()] ref dr State, [In()] ref ushort Key, [In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Elrevia.Vcl.Controls.TKeyEvent Handler = Edit.Grid.get_OnKeyDown();
            if ((Handler != null)) {
                Handler(Edit.Grid, ref Key, State.Shift);
            }
        }
        
        /// <summary>
        /// True when the grid's Options include goAlwaysShowEditor; only then can Left, Right, Home
        /// and End move to another cell.
        /// </summary>
        private static bool ForwardMovement([In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            return ((TGridOptions.goAlwaysShowEditor & Edit.Grid.Options) 
                        != 0);
        }
        
        private static bool Ctrl([In()] ref dr State) {
            return ((State.Shift & TShiftState.ssCtrl) != 0);
        }
        
        /// <summary>
        /// Reads the current selection start and end into a fresh TSelection.
        /// </summary>
        private static Elrevia.Vcl.Grids.TSelection Selection([In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Elrevia.Vcl.Grids.TSelection Sel = new Elrevia.Vcl.Grids.TSelection();
            Edit.SendGetSel(ref Sel.StartPos, ref Sel.EndPos);
            return Sel;
        }
        
        /// <summary>
        /// Gets the caret point, packs it with MakeLong (X in the low word, Y in the high word,
        /// each cut to 16 bits) and returns the reply to message 215.
        /// </summary>
        private static int CaretPos([In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Elrevia.Vcl.Types.TPoint P = new Elrevia.Vcl.Types.TPoint();
            Elrevia.Vcl.Windows.Unit.GetCaretPos(out P);
            return Elrevia.Vcl.Windows.Unit.SendMessage(Edit.Handle, 215, 0, Elrevia.Vcl.Windows.Unit.MakeLong(((ushort)(P.X)), ((ushort)(P.Y))));
        }
        
        /// <summary>
        /// True only when the caret is at the end of the text, the selection ends there and it is
        /// empty or starts at 0. Example for "abc": caret 3 with selection 3..3 or 0..3 gives true,
        /// but selection 1..3 gives false.
        /// </summary>
        private static bool RightSide([In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Elrevia.Vcl.Grids.TSelection Sel = Selection(Edit);
            return ((((CaretPos(Edit) != Edit.GetTextLen()) 
                        || ((Sel.StartPos != 0) 
                        && (Sel.EndPos != Sel.StartPos)) 
                        || (Sel.EndPos != Edit.GetTextLen())) 
                        == false));
        }
        
        /// <summary>
        /// True only when the caret is at 0, the selection starts at 0 and it is empty or covers
        /// the whole text. Example for "abc": selection 0..0 or 0..3 gives true, but 0..2 gives
        /// false.
        /// </summary>
        private static bool LeftSide([In()] Elrevia.Vcl.Grids.TInplaceEdit Edit) {
            Elrevia.Vcl.Grids.TSelection Sel = Selection(Edit);
            return ((((CaretPos(Edit) != 0) 
                        || ((Sel.StartPos != 0) 
                        || ((Sel.EndPos != 0) 
                        && (Sel.EndPos != Edit.GetTextLen())))) == false));
        }
        
        /// <summary>
        /// An empty rectangle hides the editor. Otherwise the window is created if needed, moved
        /// and shown.
        /// </summary>
        internal void InternalMove([In] Elrevia.Vcl.Types.TRect Loc, bool Redraw) {
            if (Elrevia.Vcl.Types.Unit.IsRectEmpty(Loc)) {
                this.Hide();
            }
            else {
                // CreateHandle comes first because every later step uses Handle.
                this.CreateHandle();
                int NeedsRedraw;
                // A window that is already visible is not repainted when the caller passes Redraw
                // false. A hidden window is always repainted.
                if ((!Redraw 
                            && (Elrevia.Vcl.Windows.Unit.IsWindowVisible(this.Handle) != ((LongBool)(0))))) {
                    NeedsRedraw = 0;
                }
                else {
                    NeedsRedraw = 1;
                }
                Redraw = (NeedsRedraw != 0);
                this.Invalidate();
                // SWP_NOREDRAW keeps the move from painting, so the only painting comes from the
                // Invalidate calls around it.
                Elrevia.Vcl.Windows.Unit.SetWindowPos(this.Handle, 0, Loc.Left, Loc.Top, 
                    (Loc.Right - Loc.Left), (Loc.Bottom - Loc.Top), (SWP_SHOWWINDOW 
                        | SWP_NOREDRAW));
                // The edit rectangle depends on the new Width and Height, so it is reset after the
                // move.
                this.BoundsChanged();
                if (Redraw) {
                    this.Invalidate();
                }
                // If the grid has focus, focus goes on to the editor window so typing lands in the
                // cell.
                if (this.Grid.Focused()) {
                    Elrevia.Vcl.Windows.Unit.SetFocus(this.Handle);
                }
            }
        }
        
        internal void SetGrid(Elrevia.Vcl.Grids.TCustomGrid Value) {
            this.buf = Value;
        }
        
        /// <summary>
        /// An empty handler, so this message has no effect here. Hide and InternalMove show and
        /// hide the window directly through SetWindowPos.
        /// </summary>
        [MessageMethod(CM_SHOWINGCHANGED)]
        public virtual void CMShowingChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
        }
        
        /// <summary>
        /// The default reply is kept, and DLGC_WANTTAB is added when the grid has goTabs, so Tab
        /// reaches KeyDown instead of the dialog navigation. KeyDown then passes it to the grid.
        /// </summary>
        [MessageMethod(WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref Elrevia.Vcl.Messages.TWMNoParams Message) {
            object Msg = Message;
            this.DefaultHandler(ref Msg);
            Message = (Msg as Elrevia.Vcl.Messages.TWMNoParams);
            if ((TGridOptions.goTabs & this.Grid.Options) 
                        != 0) {
                Message.Result = (Message.Result | DLGC_WANTTAB);
            }
        }
        
        /// <summary>
        /// Paste, cut and clear all run only when the grid allows editing. Otherwise the message is
        /// dropped.
        /// </summary>
        [MessageMethod(WM_PASTE)]
        public virtual void WMPaste(ref Elrevia.Vcl.Messages.TMessage Message) {
            if (this.EditCanModify()) {
                base.WMPaste(ref Message);
            }
        }
        
        [MessageMethod(WM_CUT)]
        public virtual void WMCut(ref Elrevia.Vcl.Messages.TMessage Message) {
            if (this.EditCanModify()) {
                base.WMCut(ref Message);
            }
        }
        
        [MessageMethod(WM_CLEAR)]
        public virtual void WMClear(ref Elrevia.Vcl.Messages.TMessage Message) {
            if (this.EditCanModify()) {
                // Clear goes to DefaultHandler, not to an inherited WMClear like paste and cut.
                object Msg = Message;
                this.DefaultHandler(ref Msg);
                Message = (Msg as Elrevia.Vcl.Messages.TMessage);
            }
        }
        
        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
            base.CreateParams(ref Params);
            // ES_MULTILINE is needed because EM_SETRECTNP, sent in BoundsChanged, is handled only
            // by multiline edit controls.
            Params.Style = (Params.Style | ES_MULTILINE);
        }
        
        /// <summary>
        /// Double clicks and wheel turns are handled by the grid, and the wheel result is the
        /// grid's.
        /// </summary>
        protected internal override void DblClick() {
            this.Grid.DblClick();
        }
        
        protected internal override bool DoMouseWheel(Elrevia.Vcl.Classes.TShiftState Shift, int WheelDelta, Elrevia.Vcl.Types.TPoint MousePos) {
            return this.Grid.DoMouseWheel(Shift, WheelDelta, MousePos);
        }
        
        /// <summary>
        /// Every editing permission comes from the grid's CanEditModify.
        /// </summary>
        protected internal override bool EditCanModify() {
            return this.Grid.CanEditModify();
        }
        
        /// <summary>
        /// Each case either hands the key to the grid (SendToParent zeroes it), zeroes it, or
        /// leaves it. A key still nonzero at the end goes to the grid's OnKeyDown and then to the
        /// base edit.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift) {
            Elrevia.Vcl.Grids.dr State = new Elrevia.Vcl.Grids.dr();
            State.Shift = Shift;
            // Escape, page keys, Up and Down always leave the editor for the grid.
            switch (Key) {
                case VK_ESCAPE:
                case VK_NEXT:
                case VK_PRIOR:
                case VK_UP:
                case VK_DOWN:
                    SendToParent(ref State, ref Key, this);
                    break;
                // Insert alone goes to the grid. Shift+Insert is dropped when editing is not
                // allowed, and other Insert combinations pass through.
                case VK_INSERT:
                    if ((State.Shift == 0)) {
                        SendToParent(ref State, ref Key, this);
                    }
                    else if (((State.Shift == TShiftState.ssShift) && (this.Grid.CanEditModify() == false))) {
                        Key = 0;
                    }
                    break;
                // Left, Right, Home and End move the caret inside the text. They go to the grid
                // only with goAlwaysShowEditor, and then only with Ctrl or when the caret is
                // already at that edge (LeftSide or RightSide).
                case VK_LEFT:
                    if (ForwardMovement(this)) {
                        if ((Ctrl(ref State) 
                                    || LeftSide(this))) {
                            SendToParent(ref State, ref Key, this);
                        }
                    }
                    break;
                case VK_RIGHT:
                    if (ForwardMovement(this)) {
                        if ((Ctrl(ref State) 
                                    || RightSide(this))) {
                            SendToParent(ref State, ref Key, this);
                        }
                    }
                    break;
                case VK_HOME:
                    if (ForwardMovement(this)) {
                        if ((Ctrl(ref State) 
                                    || LeftSide(this))) {
                            SendToParent(ref State, ref Key, this);
                        }
                    }
                    break;
                case VK_END:
                    if (ForwardMovement(this)) {
                        if ((Ctrl(ref State) 
                                    || RightSide(this))) {
                            SendToParent(ref State, ref Key, this);
                        }
                    }
                    break;
                // F2 is offered to the grid's OnKeyDown first. If the handler leaves it unchanged,
                // the text is deselected and the base edit never sees it. If the handler changes
                // it to another nonzero key, the final block runs the handler again.
                case VK_F2:
                    ParentEvent(ref State, ref Key, this);
                    if ((Key == VK_F2)) {
                        this.Deselect();
                        return;
                    }
                    break;
                // Tab without Alt goes to the grid, which moves between cells.
                case VK_TAB:
                    if (((State.Shift & TShiftState.ssAlt) == 0)) {
                        SendToParent(ref State, ref Key, this);
                    }
                    break;
                // Ctrl+Delete goes to the grid. Plain Delete is dropped when editing is not
                // allowed.
                case VK_DELETE:
                    if (Ctrl(ref State)) {
                        SendToParent(ref State, ref Key, this);
                    }
                    else {
                        if ((this.Grid.CanEditModify() == false)) {
                            Key = 0;
                        }
                    }
                    break;
            }
            if ((Key != 0)) {
                ParentEvent(ref State, ref Key, this);
                base.KeyDown(ref Key, State.Shift);
            }
        }
        
        /// <summary>
        /// Lets the grid see the character first, then drops any character that the grid rejects or
        /// that would change the text while editing is not allowed.
        /// </summary>
        protected internal override void KeyPress(ref char Key) {
            int StartSel = 0;
            int EndSel = 0;
            this.Grid.KeyPress(ref Key);
            // Printable characters the grid's CanEditAcceptKey refuses are zeroed and cause a
            // beep.
            if (((Key >= ' ') 
                        && (this.Grid.CanEditAcceptKey(Key) == false))) {
                Key = '\x0000';
                Elrevia.Vcl.Windows.Unit.MessageBeep(0);
            }
            // Backspace and the two other control characters listed are dropped when editing is
            // not allowed.
            switch (((int)(Key))) {
                case '\b':
                case '\x0016':
                case '\x0018':
                    if ((this.Grid.CanEditModify() == false)) {
                        Key = '\x0000';
                    }
                    break;
                // Enter switches between all selected and nothing selected. For "abc", selection
                // 0..3 becomes deselected, and any other selection becomes 0..3. The key itself is
                // then dropped.
                case '\x000D':
                    this.SendGetSel(ref StartSel, ref EndSel);
                    if (((StartSel == 0) 
                                && (EndSel == this.GetTextLen()))) {
                        this.Deselect();
                    }
                    else {
                        this.SelectAll();
                    }
                    Key = '\x0000';
                    break;
                // Tab and \x1B never reach the base edit as characters.
                case '\t':
                case '\x001B':
                    Key = '\x0000';
                    break;
                default:
                    if (((Key >= ' ') 
                                && (this.Grid.CanEditModify() == false))) {
                        Key = '\x0000';
                    }
                    break;
            }
            // A zeroed key goes no further, so the base edit inserts only what passed every check.
            if ((Key != 0)) {
                base.KeyPress(ref Key);
            }
        }
        
        /// <summary>
        /// Key releases go to the grid only; the base edit's KeyUp is not called.
        /// </summary>
        protected internal override void KeyUp(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift) {
            this.Grid.KeyUp(ref Key, Shift);
        }
        
        /// <summary>
        /// Sets the text area inside the window and scrolls the caret into view.
        /// </summary>
        protected internal virtual void BoundsChanged() {
            // The text area is inset 2 pixels from the left, top and right and keeps the full
            // height. Example: a 100×20 editor gets Rect(2, 2, 98, 20).
            Elrevia.Vcl.Types.TRect Rect = Elrevia.Vcl.Types.Unit.Rect(2, 2, (this.Width - 2), this.Height);
            IntPtr P;
            // The rectangle is copied into unmanaged memory for the message and freed in finally,
            // even if SendMessage throws.
            P = (IntPtr)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRect)));
            try {
                Marshal.StructureToPtr(Rect, P, false);
                Elrevia.Vcl.Windows.Unit.SendMessage(this.Handle, EM_SETRECTNP, 0, ((int)(P)));
            }
            finally {
                Marshal.FreeHGlobal(P);
            }
            Elrevia.Vcl.Windows.Unit.SendMessage(this.Handle, EM_SCROLLCARET, 0, 0);
        }
        
        /// <summary>
        /// Text is cleared before EditMask changes, and the cell's text is set only after the new
        /// mask is in place. MaxLength then takes the grid's limit.
        /// </summary>
        protected internal virtual void UpdateContents() {
            this.Text = "";
            this.EditMask = this.Grid.GetEditMask(this.Grid.Col, this.Grid.Row);
            this.Text = this.Grid.GetEditText(this.Grid.Col, this.Grid.Row);
            this.MaxLength = this.Grid.GetEditLimit();
        }
        
        /// <summary>
        /// Two messages get special handling before the base WndProc.
        /// </summary>
        protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message) {
            switch (Message.Msg) {
                // Message 7 is passed on only if there is no parent form or it accepts the grid as
                // its focused control. It is then dispatched and skips the base WndProc.
                case 7:
                    if (((Elrevia.Vcl.Forms.Unit.GetParentForm(this, true) != null) 
                                    && Elrevia.Vcl.Forms.Unit.GetParentForm(this, true).SetFocusedControl(this.Grid) 
                                    == false)) {
                        return;
                    }
                    object Msg = Message;
                    this.Dispatch(ref Msg);
                    Message = (Msg as Elrevia.Vcl.Messages.TMessage);
                    return;
                // When message 513 arrives within the double-click time of the time held in bug,
                // it is turned into WM_LBUTTONDBLCLK. The unsigned cast makes a negative
                // difference huge, so it never counts as a double click.
                case 513:
                    if (((uint)(Elrevia.Vcl.Windows.Unit.GetMessageTime() 
                                    - this.bug) < Elrevia.Vcl.Windows.Unit.GetDoubleClickTime())) {
                        Message.Msg = WM_LBUTTONDBLCLK;
                    }
                    // bug is reset after each such message, so one stored time converts at most
                    // one press.
                    this.bug = 0;
                    break;
            }
            base.WndProc(ref Message);
        }
        
        /// <summary>
        /// Sends EM_SETSEL with DESELECT_START and -1 to clear the selection.
        /// </summary>
        public void Deselect() {
            Elrevia.Vcl.Windows.Unit.SendMessage(this.Handle, EM_SETSEL, DESELECT_START, -1);
        }
        
        /// <summary>
        /// Does nothing unless the window exists and is visible.
        /// </summary>
        public void Hide() {
            if ((this.HandleAllocated() 
                        && (Elrevia.Vcl.Windows.Unit.IsWindowVisible(this.Handle) != ((LongBool)(0))))) {
                this.Invalidate();
                // Zero size, SWP_HIDEWINDOW and SWP_NOZORDER hide the window in place without
                // changing its stacking.
                Elrevia.Vcl.Windows.Unit.SetWindowPos(this.Handle, 0, 0, 0, 0, 0, (SWP_HIDEWINDOW 
                                | (SWP_NOZORDER 
                                | SWP_NOREDRAW)));
                // If the editor had focus, focus goes back to the grid window.
                if (this.Focused()) {
                    Elrevia.Vcl.Windows.Unit.SetFocus(this.Grid.Handle);
                }
            }
        }
        
        /// <summary>
        /// Repaints the whole editor with erasing. It also marks the grid area under the editor for
        /// repainting without erasing.
        /// </summary>
        public void Invalidate() {
            Elrevia.Vcl.Windows.Unit.ValidateRect(this.Handle, new IntPtr(0));
            Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, new IntPtr(0), unchecked(((LongBool)(-(1)))));
            Elrevia.Vcl.Types.TRect TempRect = new Elrevia.Vcl.Types.TRect();
            Elrevia.Vcl.Windows.Unit.GetClientRect(this.Handle, out TempRect);
            // Converts the editor's client rectangle (both corners) into grid client coordinates.
            Elrevia.Vcl.Windows.Unit.MapWindowPoints(this.Handle, this.Grid.Handle, ref TempRect, 2);
            Elrevia.Vcl.Windows.Unit.ValidateRect(this.Grid.Handle, ref TempRect);
            Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Grid.Handle, ref TempRect, ((LongBool)(0)));
        }
        
        /// <summary>
        /// Move always repaints. UpdateLoc repaints only when the window was hidden.
        /// </summary>
        public void Move([In] Elrevia.Vcl.Types.TRect Loc) {
            this.InternalMove(Loc, true);
        }
        
        /// <summary>
        /// Maps the editor's screen rectangle into grid client coordinates and compares it with
        /// Rect. True means the editor already covers exactly that area.
        /// </summary>
        public bool PosEqual([In] Elrevia.Vcl.Types.TRect Rect) {
            Elrevia.Vcl.Types.TRect WinRect = new Elrevia.Vcl.Types.TRect();
            Elrevia.Vcl.Windows.Unit.GetWindowRect(this.Handle, out WinRect);
            Elrevia.Vcl.Windows.Unit.MapWindowPoints(0, this.Grid.Handle, ref WinRect, 2);
            return Elrevia.Vcl.Types.Unit.EqualRect(Rect, WinRect);
        }
        
        /// <summary>
        /// Focuses the editor only when its window is visible, so a hidden editor never takes
        /// focus.
        /// </summary>
        public void SetFocus() {
            if ((Elrevia.Vcl.Windows.Unit.IsWindowVisible(this.Handle) != ((LongBool)(0)))) {
                Elrevia.Vcl.Windows.Unit.SetFocus(this.Handle);
            }
        }
        
        public void UpdateLoc([In] Elrevia.Vcl.Types.TRect Loc) {
            this.InternalMove(Loc, false);
        }
        
        /// <summary>
        /// True when the editor's window is visible.
        /// </summary>
        public bool Visible() {
            return ((uint)((int)(Elrevia.Vcl.Windows.Unit.IsWindowVisible(this.Handle))) 
                        != 0);
        }
    }
}
