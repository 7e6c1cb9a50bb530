/*
 * Defines TButton, a concrete button over TCustomButton in which each public member hides an
 * inherited one with new. Each member passes every read, write and call straight to base and adds
 * no state or logic of its own. The attributes on those members carry the designer facts:
 * Browsable(true) lists a member in property grids, and DefaultValue gives the value a grid
 * compares against. Event accessors and their get_/set_ methods run under
 * MethodImplOptions.Synchronized, so each call locks the button instance. The static constructor
 * makes Units.StdCtrls initialize first, and the nested MetaTButton class describes TButton and
 * builds instances for a given owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.VclRtl;

namespace Elrevia.Vcl {
    /// <summary>
    /// Tags the class with the unit name Elrevia.Vcl.StdCtrls; nothing in this class reads the
    /// attribute back.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
    public class TButton : TCustomButton {
        /// <summary>
        /// Every property below follows this shape: both accessors forward to base, so the value
        /// lives in TCustomButton. Hiding with new is not overriding, so code holding a
        /// TCustomButton reference reaches the base property directly. Any logic added to a wrapper
        /// here would therefore run only through a TButton-typed reference.
        /// </summary>
        [Browsable(true)]
        public new TBasicAction Action {
            get { return base.Action; }
            set { base.Action = value; }
        }

        /// <summary>
        /// DefaultValue((short)0) is the constant a designer compares Align against to decide
        /// whether it shows as changed; it assigns nothing at runtime, so the starting value still
        /// comes from TCustomButton.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TAlign Align {
            get { return base.Align; }
            set { base.Align = value; }
        }

        /// <summary>
        /// Anchors carries no DefaultValue attribute; the paired stored_Anchors method below is the
        /// only other member tied to it in this class.
        /// </summary>
        [Browsable(true)]
        public new TAnchors Anchors {
            get { return base.Anchors; }
            set { base.Anchors = value; }
        }

        /// <summary>
        /// Returns exactly what the inherited stored_Anchors returns. Like the other eight property
        /// stored_ methods in this class, it adds no condition of its own, so changing its answer
        /// means changing TCustomButton.
        /// </summary>
        public new bool stored_Anchors() {
            return base.stored_Anchors();
        }

        /// <summary>
        /// BiDiMode pairs with stored_BiDiMode just below and with ParentBiDiMode further down; all
        /// three only forward, so how they affect each other is decided in base.
        /// </summary>
        [Browsable(true)]
        public new TBiDiMode BiDiMode {
            get { return base.BiDiMode; }
            set { base.BiDiMode = value; }
        }

        public new bool stored_BiDiMode() {
            return base.stored_BiDiMode();
        }

        /// <summary>
        /// The getter's return and the setter's parameter carry TCaption, and the parameter is also
        /// marked In; both are metadata only. Whatever string arrives, null or empty included, is
        /// handed to base.Caption unchanged.
        /// </summary>
        [Browsable(true)]
        public new string Caption {
            [return: TCaption]
            get { return base.Caption; }
            [param: In]
            [param: TCaption]
            set { base.Caption = value; }
        }

        public new bool stored_Caption() {
            return base.stored_Caption();
        }

        /// <summary>
        /// The setter hands the TSizeConstraints reference to base as given; this class keeps no
        /// copy and no field of its own.
        /// </summary>
        [Browsable(true)]
        public new TSizeConstraints Constraints {
            get { return base.Constraints; }
            [param: In]
            set { base.Constraints = value; }
        }

        /// <summary>
        /// DisabledImageIndex, HotImageIndex, PressedImageIndex and SelectedImageIndex all use
        /// DefaultValue(-1) as a plain int, while ImageIndex below has none. An index passes to
        /// base unchanged, so any range check against Images is left to TCustomButton.
        /// </summary>
        [TImageIndex]
        [DefaultValue(-1)]
        [Browsable(true)]
        public new int DisabledImageIndex {
            [return: TImageIndex]
            get { return base.DisabledImageIndex; }
            [param: In]
            [param: TImageIndex]
            set { base.DisabledImageIndex = value; }
        }

        /// <summary>
        /// DoubleBuffered pairs with stored_DoubleBuffered and, further down, ParentDoubleBuffered;
        /// each forwards to base, so their interplay lives there.
        /// </summary>
        [Browsable(true)]
        public new bool DoubleBuffered {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        public new bool stored_DoubleBuffered() {
            return base.stored_DoubleBuffered();
        }

        /// <summary>
        /// DragCursor's DefaultValue is the short constant -12, while DragKind and DragMode below
        /// use (short)0. As with every DefaultValue here, the constant is only compared against the
        /// current value by designers.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-12))]
        public new TCursor DragCursor {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TDragKind DragKind {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TDragMode DragMode {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }

        /// <summary>
        /// DropDownMenu is a separate property from PopupMenu further down; both forward an object
        /// reference, null included, to base.
        /// </summary>
        [Browsable(true)]
        public new TPopupMenu DropDownMenu {
            get { return base.DropDownMenu; }
            [param: In]
            set { base.DropDownMenu = value; }
        }

        /// <summary>
        /// Enabled, like Font, ImageIndex, ShowHint and Visible, has no DefaultValue and a stored_
        /// partner method that forwards to base.
        /// </summary>
        [Browsable(true)]
        public new bool Enabled {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        public new bool stored_Enabled() {
            return base.stored_Enabled();
        }

        /// <summary>
        /// Font is the only property in this class without Browsable(true); it still forwards both
        /// ways, and its stored_Font partner follows directly.
        /// </summary>
        public new TFont Font {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public new bool stored_Font() {
            return base.stored_Font();
        }

        /// <summary>
        /// Same pattern as DisabledImageIndex: TImageIndex on the property, its getter return and
        /// its setter parameter, with the value passed through untouched.
        /// </summary>
        [TImageIndex]
        [Browsable(true)]
        [DefaultValue(-1)]
        public new int HotImageIndex {
            [return: TImageIndex]
            get { return base.HotImageIndex; }
            [param: In]
            [param: TImageIndex]
            set { base.HotImageIndex = value; }
        }

        /// <summary>
        /// ImageAlignment uses the short default 0 and forwards the enum value as given; no check
        /// against the image list happens in this class.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TImageAlignment ImageAlignment {
            get { return base.ImageAlignment; }
            [param: In]
            set { base.ImageAlignment = value; }
        }

        /// <summary>
        /// Unlike its four sibling indexes, ImageIndex has no DefaultValue and is paired with
        /// stored_ImageIndex below instead; its TImageIndex and In markers match theirs.
        /// </summary>
        [Browsable(true)]
        public new int ImageIndex {
            [return: TImageIndex]
            get { return base.ImageIndex; }
            [param: In]
            [param: TImageIndex]
            set { base.ImageIndex = value; }
        }

        public new bool stored_ImageIndex() {
            return base.stored_ImageIndex();
        }

        /// <summary>
        /// ImageMargins holds an object reference that the setter passes to base unchanged.
        /// </summary>
        [Browsable(true)]
        public new TImageMargins ImageMargins {
            get { return base.ImageMargins; }
            [param: In]
            set { base.ImageMargins = value; }
        }

        /// <summary>
        /// Images holds the TCustomImageList the index properties are used with; assigning null
        /// forwards null to base like any other value.
        /// </summary>
        [Browsable(true)]
        public new TCustomImageList Images {
            get { return base.Images; }
            [param: In]
            set { base.Images = value; }
        }

        /// <summary>
        /// Each event has a get_/set_ method pair plus an event declaration, all forwarding to
        /// base. Synchronized makes every such call lock on this button instance, so calls on one
        /// instance from different threads run one at a time. The lock covers only these wrappers;
        /// base code reached some other way takes no lock from them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick() {
            return base.get_OnClick();
        }

        /// <summary>
        /// Passes Value straight to the base setter; a null Value is forwarded too, and what the
        /// base does with it is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value) {
            base.set_OnClick(Value);
        }

        /// <summary>
        /// OnClick is the only event with a stored_ method, and unlike the property stored_ methods
        /// it is also Synchronized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick() {
            return base.stored_OnClick();
        }

        /// <summary>
        /// The add and remove accessors take the instance lock and then use += and -= on the
        /// inherited event. Because of this, subscribing through a TButton or a TCustomButton
        /// reference ends at the same base event.
        /// </summary>
        public new event TNotifyEvent OnClick {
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
        /// The remaining events, from OnContextPopup to OnStartDrag, repeat the OnClick pattern of
        /// a Synchronized get_/set_ pair and an event whose add and remove forward to base. Each
        /// uses its own delegate type, and none has a stored_ method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup() {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value) {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup {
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
        public new TDragDropEvent get_OnDragDrop() {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value) {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop {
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
        public new TDragOverEvent get_OnDragOver() {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value) {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnDragOver += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnDragOver -= value;
            }
        }

        /// <summary>
        /// OnDropDownClick uses TNotifyEvent like OnClick, so one handler method can serve both if
        /// its logic allows.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDropDownClick() {
            return base.get_OnDropDownClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDropDownClick(TNotifyEvent Value) {
            base.set_OnDropDownClick(Value);
        }

        public new event TNotifyEvent OnDropDownClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnDropDownClick += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnDropDownClick -= value;
            }
        }

        /// <summary>
        /// OnEndDock is typed TEndDragEvent, the same delegate type OnEndDrag uses below, so one
        /// handler method can be attached to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock() {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value) {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock {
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
        public new TEndDragEvent get_OnEndDrag() {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value) {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag {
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
        public new TNotifyEvent get_OnEnter() {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value) {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter {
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
        public new TNotifyEvent get_OnExit() {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value) {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnExit += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnExit -= value;
            }
        }

        /// <summary>
        /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress between them uses
        /// TKeyPressEvent; a handler for one kind cannot be attached to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown() {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value) {
            base.set_OnKeyDown(Value);
        }

        public new event TKeyEvent OnKeyDown {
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
        public new TKeyPressEvent get_OnKeyPress() {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value) {
            base.set_OnKeyPress(Value);
        }

        public new event TKeyPressEvent OnKeyPress {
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
        public new TKeyEvent get_OnKeyUp() {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value) {
            base.set_OnKeyUp(Value);
        }

        public new event TKeyEvent OnKeyUp {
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
        public new TMouseActivateEvent get_OnMouseActivate() {
            return base.get_OnMouseActivate();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value) {
            base.set_OnMouseActivate(Value);
        }

        public new event TMouseActivateEvent OnMouseActivate {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseActivate += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseActivate -= value;
            }
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp share TMouseEvent, OnMouseMove uses TMouseMoveEvent, and
        /// OnMouseEnter and OnMouseLeave use TNotifyEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown() {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value) {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown {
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
        public new TNotifyEvent get_OnMouseEnter() {
            return base.get_OnMouseEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value) {
            base.set_OnMouseEnter(Value);
        }

        public new event TNotifyEvent OnMouseEnter {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseEnter += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseEnter -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave() {
            return base.get_OnMouseLeave();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value) {
            base.set_OnMouseLeave(Value);
        }

        public new event TNotifyEvent OnMouseLeave {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseLeave += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseLeave -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove() {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value) {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove {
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
        public new TMouseEvent get_OnMouseUp() {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value) {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp {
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
        public new TStartDockEvent get_OnStartDock() {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value) {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock {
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
        public new TStartDragEvent get_OnStartDrag() {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value) {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnStartDrag += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnStartDrag -= value;
            }
        }

        /// <summary>
        /// The four Parent properties are bool and carry DefaultValue((short)(-1)), the same
        /// constant TabStop uses. Their setters only forward, so how a Parent flag interacts with
        /// its matching BiDiMode, DoubleBuffered, Font or ShowHint value is decided by
        /// TCustomButton.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentBiDiMode {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentDoubleBuffered {
            get { return base.ParentDoubleBuffered; }
            set { base.ParentDoubleBuffered = value; }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentFont {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentShowHint {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        /// <summary>
        /// PopupMenu forwards the TPopupMenu reference, null included, and is independent of
        /// DropDownMenu above.
        /// </summary>
        [Browsable(true)]
        public new TPopupMenu PopupMenu {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }

        /// <summary>
        /// Same TImageIndex and DefaultValue(-1) pattern as the other state-specific image indexes.
        /// </summary>
        [DefaultValue(-1)]
        [TImageIndex]
        [Browsable(true)]
        public new int PressedImageIndex {
            [return: TImageIndex]
            get { return base.PressedImageIndex; }
            [param: In]
            [param: TImageIndex]
            set { base.PressedImageIndex = value; }
        }

        [TImageIndex]
        [Browsable(true)]
        [DefaultValue(-1)]
        public new int SelectedImageIndex {
            [return: TImageIndex]
            get { return base.SelectedImageIndex; }
            [param: In]
            [param: TImageIndex]
            set { base.SelectedImageIndex = value; }
        }

        /// <summary>
        /// ShowHint pairs with stored_ShowHint below and ParentShowHint above, all forwarding to
        /// base.
        /// </summary>
        [Browsable(true)]
        public new bool ShowHint {
            get { return base.ShowHint; }
            set { base.ShowHint = value; }
        }

        /// <summary>
        /// Along with stored_Visible below, this completes the nine property stored_ methods, each
        /// returning the base answer unchanged.
        /// </summary>
        public new bool stored_ShowHint() {
            return base.stored_ShowHint();
        }

        /// <summary>
        /// Style is typed as the nested TCustomButton.TButtonStyle; its default is (short)0, and
        /// the setter forwards the value as given.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new TCustomButton.TButtonStyle Style {
            get { return base.Style; }
            [param: In]
            set { base.Style = value; }
        }

        /// <summary>
        /// TabOrder and TabStop share the short default -1 constant; both forward to base without
        /// checks.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new TTabOrder TabOrder {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool TabStop {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        [Browsable(true)]
        public new bool Visible {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        public new bool stored_Visible() {
            return base.stored_Visible();
        }

        /// <summary>
        /// Default and Cancel are separate flags forwarded independently; nothing here stops both
        /// being set on one button, so any rule about that lives in base.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool Default {
            get { return base.Default; }
            set { base.Default = value; }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool Cancel {
            get { return base.Cancel; }
            set { base.Cancel = value; }
        }

        /// <summary>
        /// WordWrap forwards a bool; its In-marked setter parameter is metadata only.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool WordWrap {
            get { return base.WordWrap; }
            [param: In]
            set { base.WordWrap = value; }
        }

        /// <summary>
        /// ModalResult's DefaultValue is the int 0, unlike the short constants elsewhere; the value
        /// goes to base as given.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public new TModalResult ModalResult {
            get { return base.ModalResult; }
            set { base.ModalResult = value; }
        }

        /// <summary>
        /// CommandLinkHint passes any string, null included, to base unchanged, like Caption.
        /// </summary>
        [Browsable(true)]
        public new string CommandLinkHint {
            get { return base.CommandLinkHint; }
            [param: In]
            set { base.CommandLinkHint = value; }
        }

        /// <summary>
        /// ElevationRequired forwards a bool with default (short)0.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new bool ElevationRequired {
            get { return base.ElevationRequired; }
            [param: In]
            set { base.ElevationRequired = value; }
        }

        /// <summary>
        /// Runs the Units.StdCtrls class constructor during TButton's static setup, so whatever
        /// that type initializes is ready before the first TButton is built. RunClassConstructor
        /// does nothing if that constructor has already run.
        /// </summary>
        static TButton() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
        }

        /// <summary>
        /// Passes the owner to TCustomButton and adds nothing; a null owner is forwarded as is.
        /// </summary>
        public TButton(System.ComponentModel.Component AOwner)
          : base(AOwner) {
        }

        /// <summary>
        /// MetaTButton derives from TCustomButton.rk and describes TButton: its constructor records
        /// TButton's type handle and a parent link, and its override creates TButton instances.
        /// CLSCompliant(false) and ComVisible(false) keep it out of CLS checks and COM exposure.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTButton : TCustomButton.rk {
            /// <summary>
            /// Sets two inherited fields: FInstanceTypeHandle names TButton, and FClassParent takes
            /// TCustomButton.rk.ayh, so the parent link is read from TCustomButton's nested class
            /// rather than built here.
            /// </summary>
            public MetaTButton() {
                FInstanceTypeHandle = typeof(TButton).TypeHandle;
                FClassParent = TCustomButton.rk.ayh;
            }

            /// <summary>
            /// Creates one MetaTButton and stores it in ayi, then runs TButton's class constructor,
            /// which in turn runs the one for Units.StdCtrls. The assignment comes first, so ayi is
            /// already set while those constructors run.
            /// </summary>
            static MetaTButton() {
                ayi = new MetaTButton();
                RuntimeHelpers.RunClassConstructor(typeof(TButton).TypeHandle);
            }

            /// <summary>
            /// Builds a new TButton for AOwner through the public constructor above. As an
            /// override, it lets code holding only a TCustomButton.rk reference create a TButton
            /// without naming the type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
                => new TButton(AOwner);
        }
    }
}
