/*
 * Implements a push button on top of TButtonControl that can act as a form's default or cancel
 * button and can set the parent form's ModalResult when clicked. Most members forward to the base
 * control and only add designer attributes or method-style accessors. The default and cancel
 * behaviour runs through private state: FDefault and FCancel are set through the properties,
 * FActive is recomputed in CreateWnd and FocusChanged, and SetButtonStyle writes FActive into the
 * window style. CMDialogKey reads FActive and FCancel to decide whether key codes 13 and 27 click
 * the button. CMDialogChar and CNCommand route accelerator keys and command notifications into
 * Click, which sets the form's ModalResult before running the base click.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Themes;
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls {
    public partial class TButton : TButtonControl {
        
        
        /// <summary>
        /// Republishes the inherited Action with BrowsableAttribute(true); reading and writing go
        /// straight to the base member, so action linking stays the base class's job.
        /// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Classes.TBasicAction Action {
            get { return base.Action; }
            set { base.Action = value; }
        }
        
        /// <summary>
        /// Each get_/set_/stored_ method trio in this class exposes an inherited property as
        /// methods; get_ and set_ read and write the base property of the same name, and stored_
        /// returns the base class's decision on whether the value is persisted.
        /// </summary>
        public Elrevia.Vcl.Controls.TAnchors get_Anchors() {
            return base.Anchors;
        }

        public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value) {
            base.Anchors = Value;
        }

        public bool stored_Anchors() {
            return base.stored_Anchors();
        }

        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() {
            return base.BiDiMode;
        }

        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode() {
            return base.stored_BiDiMode();
        }

        /// <summary>
        /// Only stores FCancel and triggers no restyle or repaint; CMDialogKey reads it later to
        /// let key code 27 click this button.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)(0))]
        public bool Cancel {
            get { return FCancel; }
            set { FCancel = value; }
        }
        
        [return: TCaption]
        public string get_Caption() {
            return base.Caption;
        }

        public void set_Caption([TCaption, In] string Value) {
            base.Caption = Value;
        }

        public bool stored_Caption() {
            return base.stored_Caption();
        }

        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Controls.TSizeConstraints Constraints {
            get { return base.Constraints; }
            [param: In]
            set { base.Constraints = value; }
        }
        
        /// <summary>
        /// Unlike Cancel, the setter goes through SetDefault, so a button that already has a window
        /// re-evaluates its active state and button style at once.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)(0))]
        public bool Default {
            get { return FDefault; }
            set { SetDefault(value); }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-12))]
        public Elrevia.Vcl.Controls.TCursor DragCursor {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(0))]
        public Elrevia.Vcl.Controls.TDragKind DragKind {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(0))]
        public Elrevia.Vcl.Controls.TDragMode DragMode {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }

        public bool get_Enabled() {
            return base.Enabled;
        }

        public void set_Enabled(bool Value) {
            base.Enabled = Value;
        }

        public bool stored_Enabled() {
            return base.stored_Enabled();
        }

        public Elrevia.Vcl.Graphics.TFont get_Font() {
            return base.Font;
        }

        public void set_Font(Elrevia.Vcl.Graphics.TFont Value) {
            base.Font = Value;
        }

        public bool stored_Font() {
            return base.stored_Font();
        }

        /// <summary>
        /// Kept in FModalResult and copied to the parent form's ModalResult on every Click,
        /// including clicks raised by dialog keys, accelerators and command notifications.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute(0)]
        public Elrevia.Vcl.Controls.TModalResult ModalResult {
            get { return FModalResult; }
            set { FModalResult = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool ParentBiDiMode {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool ParentFont {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool ParentShowHint {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Menus.TPopupMenu PopupMenu {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }

        public bool get_ShowHint() {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value) {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint() {
            return base.stored_ShowHint();
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public Elrevia.Vcl.Controls.TTabOrder TabOrder {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
        public bool TabStop {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        public bool get_Visible() {
            return base.Visible;
        }

        public void set_Visible(bool Value) {
            base.Visible = Value;
        }

        public bool stored_Visible() {
            return base.stored_Visible();
        }

        /// <summary>
        /// Forwards to TButtonControl.WordWrap, whose setter recreates the window only when the
        /// value actually changes.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)(0))]
        public bool WordWrap {
            get { return base.WordWrap; }
            [param: In]
            set { base.WordWrap = value; }
        }
        
        /// <summary>
        /// Every event accessor here and in the event blocks below is marked Synchronized, so it
        /// locks this instance before adding or removing the handler on the inherited event of the
        /// same name.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnClick -= value;
            }
        }

        /// <summary>
        /// Method forms of the OnClick handler; like the other get_/set_/stored_ event methods
        /// below, they take the instance lock and forward to the matching base method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick() {
            return base.stored_OnClick();
        }
        
        public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnContextPopup += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnContextPopup -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) {
            base.set_OnContextPopup(Value);
        }
        
        public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnDragDrop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnDragDrop -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) {
            base.set_OnDragDrop(Value);
        }
        
        public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnDragOver += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnDragOver -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) {
            base.set_OnDragOver(Value);
        }
        
        /// <summary>
        /// OnEndDock is declared with the TEndDragEvent delegate type, the same type OnEndDrag
        /// uses.
        /// </summary>
        public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnEndDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnEndDock -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) {
            base.set_OnEndDock(Value);
        }
        
        public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnEndDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnEndDrag -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) {
            base.set_OnEndDrag(Value);
        }
        
        public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnEnter += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnEnter -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnEnter(Value);
        }
        
        public event Elrevia.Vcl.Classes.TNotifyEvent OnExit {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnExit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnExit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnExit(Value);
        }
        
        public event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnKeyDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnKeyDown -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown() {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value) {
            base.set_OnKeyDown(Value);
        }
        
        public event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnKeyPress += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnKeyPress -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress() {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value) {
            base.set_OnKeyPress(Value);
        }
        
        public event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnKeyUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnKeyUp -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp() {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value) {
            base.set_OnKeyUp(Value);
        }
        
        public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseDown -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) {
            base.set_OnMouseDown(Value);
        }
        
        public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseMove -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) {
            base.set_OnMouseMove(Value);
        }
        
        public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseUp -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) {
            base.set_OnMouseUp(Value);
        }
        
        public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnStartDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnStartDock -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) {
            base.set_OnStartDock(Value);
        }
        
        public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnStartDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnStartDrag -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) {
            base.set_OnStartDrag(Value);
        }

        /// <summary>
        /// Lets this button answer dialog keys before the form handles them: key code 13 clicks it
        /// only while FActive is true, and key code 27 only when Cancel is set. Any other key, or a
        /// key that fails the checks, goes to the base handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45061)]
        public virtual void CMDialogKey(ref TWMKey Message) {
            // Example: a button with Cancel true and FActive false clicks for code 27 but passes
            // code 13 on, so the Enter-style key reaches whichever button is active instead.
            if (((Message.CharCode == 13) && this.FActive) 
                        || ((Message.CharCode == 27) && this.FCancel)) {
                // A key held together with any shift state is not treated as a dialog key, and a
                // button that cannot take focus (hidden or disabled) never clicks.
                if ((Elrevia.Vcl.Forms.Unit.KeyDataToShiftState(Message.KeyData) == 0) 
                            && this.CanFocus()) {
                    this.Click();
                    // A result of 1 marks the key as handled; the return skips the base handler so
                    // the key is not processed twice.
                    Message.Result = 1;
                    return;
                }
            }
            // Reached for unmatched keys, for matching keys with a shift state, and when CanFocus
            // is false.
            base.CMDialogKey(ref Message);
        }

        /// <summary>
        /// Clicks the button when the character is the accelerator marked in its caption and the
        /// button can take focus, setting the result to 1; otherwise the base handler gets the
        /// message.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45062)]
        public virtual void CMDialogChar(ref TWMKey Message) {
            if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, this.get_Caption()) 
                        && this.CanFocus()) {
                this.Click();
                Message.Result = 1;
            }
            else {
                base.CMDialogChar(ref Message);
            }
        }

        /// <summary>
        /// Only notify code 0 raises Click, and the base handler is never called for any code.
        /// TButtonControl.WndProc drops this same message while ClicksDisabled is set, so a click
        /// cannot fire during the focus change it performs on mouse down.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(48401)]
        public virtual void CNCommand(ref TWMCommand Message) {
            if (Message.NotifyCode == 0) {
                this.Click();
            }
        }

        /// <summary>
        /// With themes on, the parent's background is painted into the child DC passed in the
        /// message, and a stock object handle is returned as the brush result. Without themes, the
        /// message goes to the default handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(48437)]
        public virtual void CNCtlColorBtn(ref TWMCtlColor Message) {
            TThemeServices tThemeServices = Elrevia.Vcl.Themes.Unit.ThemeServices();
            if (tThemeServices.ThemesEnabled) {
                tThemeServices.DrawParentBackground(this.Handle, Message.ChildDC, System.IntPtr.Zero, false);
                Message.Result = (int)Elrevia.Vcl.Windows.Unit.GetStockObject(5);
            }
            else {
                // DefaultHandler takes a ref object, so the message is boxed, handled, and then
                // cast back so that any result it set reaches the caller.
                object msg = Message;
                this.DefaultHandler(ref msg);
                Message = msg as TWMCtlColor;
            }
        }

        /// <summary>
        /// With themes on, the erase is reported as done with result 1 and nothing is erased, which
        /// leaves background painting to the themed drawing path. Otherwise the default handler
        /// erases.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(20)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) {
            if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) {
                Message.Result = 1;
            }
            else {
                object msg = Message;
                this.DefaultHandler(ref msg);
                Message = msg as TWMEraseBkgnd;
            }
        }

        /// <summary>
        /// FDefault is always stored. Only a button with a window asks its parent form to rerun
        /// FocusChanged with the form's current ActiveControl, so that FActive and the button style
        /// follow the new value. Without a window, CreateWnd copies FDefault into FActive later.
        /// </summary>
        internal void SetDefault(bool Value) {
            this.FDefault = Value;
            if (this.HandleAllocated()) {
                TCustomForm parentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                // GetParentForm can return null, for example for a button not yet placed on a
                // form; then only the field changes.
                if (parentForm != null) {
                    parentForm.FocusChanged(parentForm.ActiveControl);
                }
            }
        }

        /// <summary>
        /// Decides whether this button is the one that keys 13 and 27 act on. If another button
        /// receives focus, this one is active only if it is that button. If a non-button control
        /// receives focus, the default button becomes active again.
        /// </summary>
        protected internal override void FocusChanged(Elrevia.Vcl.Controls.TWinControl NewFocusControl) {
            if (NewFocusControl is TButton) {
                // Example: with this button as Default, focus moving to a second button gives
                // FActive false; focus moving on to an edit box gives FActive = FDefault = true.
                this.FActive = object.Equals(NewFocusControl, this);
            }
            else {
                this.FActive = this.FDefault;
            }
            // The style is updated before the base notification so the window reflects FActive
            // when base processing runs.
            this.SetButtonStyle(this.FActive);
            base.FocusChanged(NewFocusControl);
        }

        /// <summary>
        /// Creates the window as a subclass of the "BUTTON" window class, then ORs in the style
        /// from Unit.ButtonStyles chosen by FDefault.
        /// </summary>
        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
            base.CreateParams(ref Params);
            this.CreateSubClass(ref Params, "BUTTON");
            // Index 1 is used when FDefault is true and index 0 otherwise, so the table needs at
            // least two entries.
            Params.Style = (Params.Style | Unit.ButtonStyles[this.FDefault ? 1 : 0]);
        }

        /// <summary>
        /// After the window exists, FActive starts equal to FDefault, so a new window is active
        /// exactly when it is the default button; later FocusChanged calls adjust it.
        /// </summary>
        protected internal override void CreateWnd() {
            base.CreateWnd();
            this.FActive = this.FDefault;
        }

        /// <summary>
        /// Does nothing without a window handle. With one, it compares the low four style bits with
        /// the wanted value (1 when ADefault, else 0) and sends message 244 with that value only
        /// when they differ, which avoids redundant updates on every focus change.
        /// </summary>
        protected internal virtual void SetButtonStyle(bool ADefault) {
            if (this.HandleAllocated()) {
                ushort num;
                if (ADefault) {
                    num = 1;
                }
                else {
                    num = 0;
                }
                // Example: if the low four style bits read 1 and ADefault is false, 1 != 0, so the
                // message is sent with 0; if they already read 0, nothing is sent.
                if ((Elrevia.Vcl.Windows.Unit.GetWindowLong(this.Handle, -16) & 15) != num) {
                    Unit.SendMessage(this.Handle, 244u, (int)num, 1);
                }
            }
        }
        
        /// <summary>
        /// A new button is 75 by 25 and takes part in tab order.
        /// </summary>
        public TButton(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // The flags are assigned rather than added, so any ControlStyle flags the base
            // constructor set are replaced by exactly these two.
            this.ControlStyle = (TControlStyle.csSetCaption | TControlStyle.csDoubleClicks);
            this.Width = 75;
            this.Height = 25;
            this.TabStop = true;
        }

        /// <summary>
        /// Forces the class constructor of Unit to run before TButton is used, so static data such
        /// as ButtonStyles is initialised first.
        /// </summary>
        static TButton() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// The parent form's ModalResult is set before base.Click runs, so the form already holds
        /// this button's value while the base click is processed. A button with no parent form just
        /// clicks.
        /// </summary>
        public override void Click() {
            TCustomForm parentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            if (parentForm != null) {
                parentForm.ModalResult = this.ModalResult;
            }
            base.Click();
        }

        /// <summary>
        /// Always false, so this button never reports right-to-left alignment, whatever BiDiMode is
        /// set to.
        /// </summary>
        public override bool UseRightToLeftAlignment() {
            return false;
        }
        
        /// <summary>
        /// Set only through Cancel; read by CMDialogKey for key code 27.
        /// </summary>
        private bool FCancel;
        
        /// <summary>
        /// Set through SetDefault; chooses the ButtonStyles entry in CreateParams and is the
        /// fallback for FActive.
        /// </summary>
        private bool FDefault;

        /// <summary>
        /// Whether keys with code 13 click this button. It is written only by CreateWnd and
        /// FocusChanged, and SetButtonStyle mirrors it into the window style.
        /// </summary>
        private bool FActive;
        
        private Elrevia.Vcl.Controls.TModalResult FModalResult;

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class kn : Elrevia.Vcl.StdCtrls.TButtonControl.ko {
            /// <summary>
            /// Records TButton as the instance type and TButtonControl.ko.cpl as FClassParent,
            /// linking this record to the base control's record.
            /// </summary>
            public kn() {
                FInstanceTypeHandle = typeof(TButton).TypeHandle;
                FClassParent = Elrevia.Vcl.StdCtrls.TButtonControl.ko.cpl;
            }

            /// <summary>
            /// Stores a single instance in cpk, then forces TButton's static constructor to run.
            /// </summary>
            static kn() {
                cpk = new TButton.kn();
                RuntimeHelpers.RunClassConstructor(typeof(TButton).TypeHandle);
            }

            /// <summary>
            /// Builds a TButton with the given owner, so callers holding this record can create
            /// buttons without naming the type.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TButton(AOwner);
            }
        }
    }
}
