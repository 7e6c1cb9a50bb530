/*
 * Hosts a designed root inside a container form that has a sizer control and, when the environment
 * option is on, a small virtual display. The display shows every form as a shape, scaled from
 * primary-monitor pixels into its own client area with MulDiv. Dragging the designed form's shape
 * writes the inverse-scaled position back to the form and raises OnFormMoved, which the container
 * turns into a designer Modified call. The container registers for design notifications in its
 * constructor and unregisters in Destroy; those notifications add shapes, refresh them and toggle
 * the sizer. The display switches between a small button and an expanded view, and a timer
 * collapses the expanded view once the cursor leaves it.
 */
namespace Elrevia.Vcl.Design {
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Design.Units;

    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public class TVirtualDisplay : TWinControl {
        
        /// <summary>
        /// Corner of the parent the display is pinned to; SetAnchorPoint re-runs
        /// AdjustAnchorPosition whenever it changes.
        /// </summary>
        internal TAnchorPoint FAnchorPoint;
        internal bool FButtonMode;
        /// <summary>
        /// Size the display is given when it expands; it is saved only when leaving expanded mode,
        /// and the constructor seeds it at 100 pixels wide.
        /// </summary>
        internal TSize FExpandedSize;
        /// <summary>
        /// Polls every 500 ms, but only while the display is expanded, to decide whether to
        /// collapse it.
        /// </summary>
        internal TTimer FTimer;
        /// <summary>
        /// True from a mouse-down on the designed form's shape until mouse-up;
        /// TFormContainerForm.ItemsModified reads it to skip UpdateShapes during a drag.
        /// </summary>
        internal bool FMouseDown;
        /// <summary>
        /// Grab point inside the shape, in the shape's own coordinates, because mouse event X and Y
        /// are relative to the shape.
        /// </summary>
        internal TPoint FOffset;
        /// <summary>
        /// Set by any mouse move during a drag, so a plain click on the shape does not raise
        /// OnFormMoved.
        /// </summary>
        internal bool FMoved;
        internal TNotifyEvent FOnFormMoved;
        
        /// <summary>
        /// Scales each coordinate by display client size over monitor size; e.g. on a 1920x1080
        /// monitor with a 96x54 client, a form at Left 960 and Width 640 maps to shape Left 48 and
        /// Width 32.
        /// </summary>
        internal void AdjustShape(TCustomForm AForm, TFormShape AShape) {
            AShape.BoundsRect = Types.Bounds(Windows.MulDiv(AForm.Left, this.ClientWidth, Forms.Screen.PrimaryMonitor.Width), Windows.MulDiv(AForm.Top, this.ClientHeight, Forms.Screen.PrimaryMonitor.Height), Windows.MulDiv(AForm.Width, this.ClientWidth, Forms.Screen.PrimaryMonitor.Width), Windows.MulDiv(AForm.Height, this.ClientHeight, Forms.Screen.PrimaryMonitor.Height));
        }
        
        /// <summary>
        /// Re-pins at the current size, so changing the corner moves the display at once if it has
        /// a parent.
        /// </summary>
        internal void SetAnchorPoint(TAnchorPoint Value) {
            if (Value != this.FAnchorPoint) {
                this.FAnchorPoint = Value;
                this.AdjustAnchorPosition(this.Width, this.Height);
            }
        }
        
        internal void SetButtonMode(bool Value) {
            if (Value != this.FButtonMode) {
                // The size is captured only when leaving expanded mode, so the 32-pixel button
                // size never overwrites the remembered expanded size.
                if (!this.FButtonMode) {
                    this.FExpandedSize.cx = this.Width;
                    this.FExpandedSize.cy = this.Height;
                }
                this.FButtonMode = Value;
                if (this.FButtonMode) {
                    this.FTimer.Enabled = false;
                    this.BevelOuter = TBevelCut.bvRaised;
                    this.BevelInner = TBevelCut.bvLowered;
                    // The button is 32 pixels wide, with a height that keeps the monitor's aspect;
                    // on 1920x1080 that is MulDiv(32,1080,1920) = 18.
                    this.AdjustAnchorPosition(32, Windows.MulDiv(32, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width));
                }
                else {
                    this.BevelOuter = TBevelCut.bvLowered;
                    this.BevelInner = TBevelCut.bvRaised;
                    this.AdjustAnchorPosition(this.FExpandedSize.cx, this.FExpandedSize.cy);
                    // The timer runs only while expanded, so TimerEvent can collapse the display
                    // again.
                    this.FTimer.Enabled = true;
                }
                // The position hint is shown only in button mode.
                this.ShowHint = this.FButtonMode;
            }
        }
        
        /// <summary>
        /// Only the designed form's shape can be dragged; background shapes for other forms ignore
        /// the press.
        /// </summary>
        internal void ShapeMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
            TFormShape shape = ((TFormShape)(Sender));
            TRect bounds = new TRect();
            if (shape.DesignedForm) {
                shape.BringToFront();
                this.FMouseDown = true;
                this.FOffset = Types.Point(X, Y);
                bounds.TopLeft = this.ClientToScreen(this.FOffset);
                // Clips the cursor so the shape cannot leave the display; e.g. client width 96,
                // shape width 32 and grab offset 10 let the cursor run from display x+10 to x+74,
                // keeping the shape between 0 and 64.
                bounds.BottomRight = this.ClientToScreen(Types.Point(this.ClientWidth - shape.Width + this.FOffset.X, this.ClientHeight - shape.Height + this.FOffset.Y));
                Windows.ClipCursor(ref bounds);
                this.FMoved = false;
            }
        }
        
        /// <summary>
        /// New Left equals old Left plus the cursor's movement past the grab point, so the grabbed
        /// spot stays under the cursor; the form then gets the inverse-scaled position, e.g. shape
        /// Left 48 on a 96-wide client gives form Left 960 on a 1920 monitor.
        /// </summary>
        internal void ShapeMouseMove(object Sender, TShiftState Shift, int X, int Y) {
            if (this.FMouseDown) {
                TFormShape shape = ((TFormShape)(Sender));
                TPoint pt = Types.Point(X-this.FOffset.X, Y-this.FOffset.Y);
                pt.X += shape.Left;
                pt.Y += shape.Top;
                shape.BoundsRect = Types.Bounds(pt.X, pt.Y, shape.Width, shape.Height);
                // A parented form only gets Left and Top; a top-level form gets BoundsRect with
                // its existing width and height.
                if (shape.Form.Parent != null) {
                    shape.Form.Left = Windows.MulDiv(shape.Left, Forms.Screen.PrimaryMonitor.Width, this.ClientWidth);
                    shape.Form.Top = Windows.MulDiv(shape.Top, Forms.Screen.PrimaryMonitor.Height, this.ClientHeight);
                }
                else {
                    shape.Form.BoundsRect = Types.Bounds(Windows.MulDiv(shape.Left, Forms.Screen.PrimaryMonitor.Width, this.ClientWidth), Windows.MulDiv(shape.Top, Forms.Screen.PrimaryMonitor.Height, this.ClientHeight), shape.Form.Width, shape.Form.Height);
                }
                this.FMoved = true;
            }
        }
        
        /// <summary>
        /// Writes the final shape position back to the form, releases the cursor clip and raises
        /// OnFormMoved only if a move happened.
        /// </summary>
        internal void ShapeMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
            if (this.FMouseDown) {
                TFormShape shape = ((TFormShape)(Sender));
                if (shape.Form.Parent != null) {
                    shape.Form.Left = Windows.MulDiv(shape.Left, Forms.Screen.PrimaryMonitor.Width, this.ClientWidth);
                    shape.Form.Top = Windows.MulDiv(shape.Top, Forms.Screen.PrimaryMonitor.Height, this.ClientHeight);
                }
                else {
                    shape.Form.BoundsRect = Types.Bounds(Windows.MulDiv(shape.Left, Forms.Screen.PrimaryMonitor.Width, this.ClientWidth), Windows.MulDiv(shape.Top, Forms.Screen.PrimaryMonitor.Height, this.ClientHeight), shape.Form.Width, shape.Form.Height);
                }
                Windows.ClipCursor(IntPtr.Zero);
                if ((this.FMoved && (FOnFormMoved != null))) {
                    FOnFormMoved(this);
                }
            }
            // Cleared even when no drag started, so a stray mouse-up always leaves the display out
            // of drag state.
            this.FMouseDown = false;
        }
        
        /// <summary>
        /// Collapses the expanded display when the left button is up (GetKeyState is non-negative)
        /// and the cursor is outside the control's bounds grown by 8 pixels on every side.
        /// </summary>
        internal void TimerEvent(object Sender) {
            TPoint pt;
            if (!this.ButtonMode && Windows.GetCursorPos(out pt) && (Windows.GetKeyState(Windows.VK_LBUTTON) >= 0)) {
                if (!Types.PtInRect(Types.Rect(this.ClientToScreen(Types.Point(-8, -8)), this.ClientToScreen(Types.Point(this.Width + 8, this.Height + 8))), pt)) {
                    this.ButtonMode = true;
                    this.FTimer.Enabled = false;
                }
            }
        }
        
        /// <summary>
        /// Message 132 is WM_NCHITTEST; in expanded mode, a 16x16 square around the corner opposite
        /// the anchor reports a resize hit code, so only the free corner can be dragged to resize.
        /// </summary>
        [MessageMethodAttribute(132)]
        public virtual new void WMNCHitTest(ref TWMPosition Message) {
            base.WMNCHitTest(ref Message);
            if (!this.FButtonMode) {
                int code;
                TRect region;
                TPoint pt;
                switch (this.FAnchorPoint) {
                    // E.g. when pinned top-left, points within 8 pixels of the bottom-right corner
                    // return HTBOTTOMRIGHT.
                    case TAnchorPoint.apTopLeft:
                        region = Types.Rect(this.Width-8, this.Height-8, this.Width+8, this.Height+8);
                        code = Windows.HTBOTTOMRIGHT;
                        break;
                    case TAnchorPoint.apBottomLeft:
                        region = Types.Rect(this.Width-8, -8, this.Width+8, 8);
                        code = Windows.HTTOPRIGHT;
                        break;
                    case TAnchorPoint.apTopRight:
                        region = Types.Rect(-8, this.Height-8, 8, this.Height+8);
                        code = Windows.HTBOTTOMLEFT;
                        break;
                    case TAnchorPoint.apBottomRight:
                        region = Types.Rect(-8, -8, 8, 8);
                        code = Windows.HTTOPLEFT;
                        break;
                    // An unknown anchor value keeps the base result.
                    default:
                        return;
                }
                pt = this.ScreenToClient(Windows.SmallPointToPoint(Message.Pos));
                if (Types.PtInRect(region, pt)) {
                    Message.Result = new IntPtr(code);
                }
            }
        }
        
        /// <summary>
        /// Message 70 is WM_WINDOWPOSCHANGING; flag bit 1 is SWP_NOSIZE and bit 2 is SWP_NOMOVE,
        /// and the edits apply only when neither is set.
        /// </summary>
        [MessageMethodAttribute(70)]
        public virtual new void WMWindowPosChanging(ref TWMWindowPosMsg Msg) {
            base.WMWindowPosChanging(ref Msg);
            tagWINDOWPOS wp = Msg.WindowPos;
            if ((wp.flags & 3u) == 0u) {
                if ((Msg.WindowPos.flags & 1u) == 0u) {
                    // Width is derived from height to keep the monitor's aspect; e.g. cy 54 on
                    // 1920x1080 gives cx 96.
                    wp.cx = Windows.MulDiv(wp.cy, Forms.Screen.PrimaryMonitor.Width, Forms.Screen.PrimaryMonitor.Height);
                }
                if ((Msg.WindowPos.flags & 2u) == 0u) {
                    // Bottom anchors force y flush with the parent's bottom, and bottom-right also
                    // forces x flush right; top anchors pass through unchanged.
                    switch (this.FAnchorPoint) {
                        case TAnchorPoint.apBottomLeft:
                        case TAnchorPoint.apBottomRight:
                            // The two tests together catch any y other than exactly ClientHeight
                            // minus cy, so the display cannot drift off the bottom edge while
                            // being resized.
                            if (((wp.y < (this.Parent.ClientHeight - wp.cy)) || ((wp.y + wp.cy) > this.Parent.ClientHeight))) {
                                wp.y = (this.Parent.ClientHeight - wp.cy);
                            }
                            if (this.FAnchorPoint == TAnchorPoint.apBottomRight) {
                                if (((wp.x < (this.Parent.ClientWidth - wp.cx)) || ((wp.x + wp.cx) > this.Parent.ClientWidth))) {
                                    wp.x = (this.Parent.ClientWidth - wp.cx);
                                }
                            }
                            break;
                    }
                }
                // The edited values are stored back into the message so the window manager uses
                // them.
                Msg.WindowPos = wp;
            }
        }
        
        /// <summary>
        /// Clicking the display toggles between button and expanded mode.
        /// </summary>
        protected internal override void Click() {
            base.Click();
            this.ButtonMode = !this.ButtonMode;
        }
        
        /// <summary>
        /// Re-pins at the new size and rescales every shape to the new client area.
        /// </summary>
        protected internal override void Resize() {
            base.Resize();
            this.AdjustAnchorPosition(this.Width, this.Height);
            this.UpdateShapes();
        }
        
        /// <summary>
        /// AdjustAnchorPosition does nothing without a parent, so it runs again once the parent is
        /// assigned.
        /// </summary>
        protected internal override void SetParent(TWinControl AParent) {
            base.SetParent(AParent);
            if (this.Parent != null) {
                this.AdjustAnchorPosition(this.Width, this.Height);
            }
        }
        
        /// <summary>
        /// Starts in button mode at 32 pixels wide with the timer off; the remembered expanded size
        /// is 100 pixels wide with the monitor's aspect.
        /// </summary>
        public TVirtualDisplay(Component AOwner) : 
                base(AOwner) {
            this.BorderWidth = 0;
            this.BevelKind = TBevelKind.bkSoft;
            this.BevelOuter = TBevelCut.bvRaised;
            this.BevelInner = TBevelCut.bvLowered;
            this.FButtonMode = true;
            this.Width = 32;
            this.Height = Windows.MulDiv(32, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width);
            this.FTimer = new TTimer(this);
            this.FTimer.OnTimer = new TNotifyEvent(this.TimerEvent);
            this.FTimer.Interval = 500;
            this.FTimer.Enabled = false;
            this.FExpandedSize.cx = 100;
            this.FExpandedSize.cy = Windows.MulDiv(100, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width);
            this.Color = Graphics.clBtnFace;
            this.Hint = Elrevia.Vcl.Design.Units.VclFormContainer.sFormScreenPosition;
        }
        
        /// <summary>
        /// The shape is owned by the display, which is how UpdateShapes later finds it through the
        /// Components list.
        /// </summary>
        public void AddForm(TCustomForm AForm, [DefaultParameterValue(true)] bool ADesignedForm) {
            TFormShape shape = new TFormShape(this);
            try {
                shape.OnMouseDown = new TMouseEvent(this.ShapeMouseDown);
                shape.OnMouseMove = new TMouseMoveEvent(this.ShapeMouseMove);
                shape.OnMouseUp = new TMouseEvent(this.ShapeMouseUp);
                this.AdjustShape(AForm, shape);
                shape.Form = AForm;
                shape.DesignedForm = ADesignedForm;
                shape.Parent = this;
                shape.Visible = true;
                // Background forms are drawn in button face and sent to the back, so the designed
                // form's shape stays on top and gets the clicks.
                if (!ADesignedForm) {
                    shape.Brush.Color = Graphics.clBtnFace;
                    shape.SendToBack();
                }
            }
            catch (Exception) {
                shape.Free();
                throw;
            }
        }
        
        /// <summary>
        /// Places the display flush in its anchor corner at the given size and sets matching
        /// Anchors, so the VCL keeps it there when the parent resizes; e.g. an 800x600 parent with
        /// bottom-right and 96x54 gives Left 704 and Top 546.
        /// </summary>
        public void AdjustAnchorPosition(int AWidth, int AHeight) {
            if (this.Parent != null) {
                int anchor_Top;
                int anchor_Left;
                TAnchors anchors;
                switch (this.AnchorPoint) {
                    case TAnchorPoint.apTopLeft:
                        anchor_Top = 0;
                        anchor_Left = 0;
                        anchors = TAnchors.op_Addition(TAnchorEnum.akTop, TAnchorEnum.akLeft);
                        break;
                    case TAnchorPoint.apBottomLeft:
                        anchor_Top = this.Parent.ClientHeight - AHeight;
                        anchor_Left = 0;
                        anchors = TAnchors.op_Addition(TAnchorEnum.akLeft, TAnchorEnum.akBottom);
                        break;
                    case TAnchorPoint.apTopRight:
                        anchor_Top = 0;
                        anchor_Left = this.Parent.ClientWidth - AWidth;
                        anchors = TAnchors.op_Addition(TAnchorEnum.akRight, TAnchorEnum.akTop);
                        break;
                    case TAnchorPoint.apBottomRight:
                        anchor_Top = this.Parent.ClientHeight - AHeight;
                        anchor_Left = this.Parent.ClientWidth - AWidth;
                        anchors = TAnchors.op_Addition(TAnchorEnum.akRight, TAnchorEnum.akBottom);
                        break;
                    default:
                        return;
                }
                this.SetBounds(anchor_Left, anchor_Top, AWidth, AHeight);
                this.Anchors = anchors;
            }
        }
        
        public void UpdateShapes() {
            // Walks every owned component, not only child controls; only TFormShape entries with a
            // Form are rescaled.
            for (int index = 0; (index < TComponentHelper.get_ComponentCount(this)); index++) {
                if (TComponentHelper.get_Components(this, index) is TFormShape) {
                    TFormShape shape = TComponentHelper.get_Components(this, index) as TFormShape;
                    if (shape.Form != null) {
                        this.AdjustShape(shape.Form, shape);
                    }
                }
            }
        }
        
        /// <summary>
        ///  The current location of the Display
        /// </summary>
        [Browsable(false)]
        public TAnchorPoint AnchorPoint {
            get {
                TAnchorPoint result = this.FAnchorPoint;
                return result;
            }
            set {
                this.SetAnchorPoint(value);
            }
        }
        
        /// <summary>
        ///  Indicates whether the display is small or expanded
        /// </summary>
        [Browsable(false)]
        public bool ButtonMode {
            get {
                bool result = this.FButtonMode;
                return result;
            }
            set {
                this.SetButtonMode(value);
            }
        }
        
        /// <summary>
        ///  OnFormMoved is triggered when a form is moved
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnFormMoved() {
            TNotifyEvent result = this.FOnFormMoved;
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnFormMoved(TNotifyEvent Value) {
            this.FOnFormMoved = Value;
        }
        
        /// <summary>
        /// Holds a single handler: add replaces any existing one, and remove clears it only when
        /// the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnFormMoved {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnFormMoved(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.FOnFormMoved == value) {
                    this.set_OnFormMoved(null);
                }
            }
        }
        
        /// <summary>
        /// Forces the unit-level class constructor of VclFormContainer to run before this type is
        /// used, e.g. before the constructor reads sFormScreenPosition.
        /// </summary>
        static TVirtualDisplay() {
            RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
        }
    }
    
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public class TFormContainerForm : TForm, IDesignNotification {
        /// <summary>
        /// Sizer around the root control; SelectionChanged controls its visibility and
        /// ItemsModified calls ResizeContainer on it.
        /// </summary>
        internal TControlSizer FSizer;
        /// <summary>
        /// Notifications compare against this to tell the container's own designer from others;
        /// DesignerClosed sets it to null.
        /// </summary>
        internal IDesigner FDesigner;
        internal IOTAModule FModule;
        internal TControl FControl;
        internal TWinControl FContainer;
        /// <summary>
        /// Root component compared against the selection and against other designers' roots to
        /// avoid adding it as a background form.
        /// </summary>
        internal Component FRoot;
        /// <summary>
        /// Null unless the VirtualScreenPosition environment option was true at construction, so
        /// every use checks for null first.
        /// </summary>
        internal TVirtualDisplay FVirtualDisplay;
        /// <summary>
        /// Created in the constructor; Destroy removes it from the interop environment and then
        /// frees it.
        /// </summary>
        internal object FDesignerWrapper;
        
        /// <summary>
        /// Marks the design as modified so a form moved on the virtual display counts as a change;
        /// does nothing once the designer has closed.
        /// </summary>
        internal void FormMoved(object Sender) {
            if ((this.FDesigner != null)) {
                this.FDesigner.Modified();
            }
        }
        
        /// <summary>
        /// Re-pins the display whenever the client rectangle is recalculated, e.g. when scroll bars
        /// appear or vanish.
        /// </summary>
        protected internal override void AdjustClientRect(ref TRect Rect) {
            base.AdjustClientRect(ref Rect);
            if (((this.FVirtualDisplay != null) && this.FVirtualDisplay.Visible)) {
                this.FVirtualDisplay.AdjustAnchorPosition(this.FVirtualDisplay.Width, this.FVirtualDisplay.Height);
            }
        }
        
        protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
        }
        
        void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem) {
            this.ItemDeleted(ADesigner, AItem);
        }
        
        protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem) {
        }
        
        void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem) {
            this.ItemInserted(ADesigner, AItem);
        }
        
        /// <summary>
        /// Only the own designer resizes the container, but any designer's change refreshes the
        /// shapes, since other forms are shown too; the refresh is skipped while a shape is being
        /// dragged.
        /// </summary>
        protected internal void ItemsModified([In] IDesigner ADesigner) {
            if ((ADesigner == this.FDesigner)) {
                this.FSizer.ResizeContainer();
            }
            if (((this.FVirtualDisplay != null) && (this.FVirtualDisplay.Visible && !this.FVirtualDisplay.FMouseDown))) {
                this.FVirtualDisplay.UpdateShapes();
            }
        }
        
        void IDesignNotification.ItemsModified(IDesigner ADesigner) {
            this.ItemsModified(ADesigner);
        }
        
        protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection) {
            // The sizer shows when there is no selection object or when exactly the root is
            // selected; e.g. selecting two components or one child hides it.
            this.FSizer.ShowSizer = ((ASelection == null) || ((ASelection.Count == 1) && object.Equals(ASelection[0], this.FRoot)));
        }
        
        void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
            this.SelectionChanged(ADesigner, ASelection);
        }
        
        /// <summary>
        /// For its own designer, it enables tabbing and resizes the container and control, then
        /// adds background shapes for every other form root, then adds the designed form and shows
        /// the display. For any other designer, it adds that designer's form root as a background
        /// shape.
        /// </summary>
        protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting) {
            if ((ADesigner == this.FDesigner)) {
                this.Container.TabStop = true;
                this.Sizer.ResizeContainer();
                this.Sizer.ResizeControl();
                if (((this.FRoot is TCustomForm) && (this.FVirtualDisplay != null))) {
                    IInternalComponentDesigner componentDesigner;
                    object o;
                    // Other roots are found only if the designer supports IInternalRoot; otherwise
                    // only the designed form is added.
                    if (Elrevia.Vcl.Units.SysUtils.Supports(this.FDesigner, typeof(IInternalRoot).TypeHandle, out o)) {
                        IInternalRoot internalRoot = o as IInternalRoot;
                        componentDesigner = internalRoot.Designer;
                        int count = componentDesigner.GetRootsCount();
                        for (int i = 0; i < count; i++) {
                            IRoot d = componentDesigner[i];
                            if (!object.Equals(d.Root, this.FRoot) && (d.Root is TCustomForm)) {
                                this.FVirtualDisplay.AddForm((d.Root as TCustomForm), false);
                            }
                        }
                    }
                    // Added after the background forms, so its shape sits above them.
                    this.FVirtualDisplay.AddForm(((TCustomForm)(this.FRoot)), true);
                    this.FVirtualDisplay.Visible = true;
                }
            }
            else {
                object o;
                if (Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IInternalRoot).TypeHandle, out o)) {
                    IInternalRoot internalRoot = o as IInternalRoot;
                    if ((((!object.Equals(internalRoot.Root, this.FRoot)) 
                                && (internalRoot.Root is TCustomForm)) 
                                && (this.FVirtualDisplay != null))) {
                        this.FVirtualDisplay.AddForm((internalRoot.Root as TCustomForm), false);
                    }
                }
            }
        }
        
        void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting) {
            this.DesignerOpened(ADesigner, AResurrecting);
        }
        
        /// <summary>
        /// Only drops the reference, so later notifications from that designer are treated as
        /// coming from another designer; existing shapes are left in place.
        /// </summary>
        protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant) {
            if ((ADesigner == this.FDesigner)) {
                this.FDesigner = null;
            }
        }
        
        void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant) {
            this.DesignerClosed(ADesigner, AGoingDormant);
        }
        
        /// <summary>
        /// Re-pins the display only when the window returns to normal state.
        /// </summary>
        protected internal override void Resizing(TWindowState State) {
            base.Resizing(State);
            if (((State == TWindowState.wsNormal) && ((this.FVirtualDisplay != null) && this.FVirtualDisplay.Visible))) {
                this.FVirtualDisplay.AdjustAnchorPosition(this.FVirtualDisplay.Width, this.FVirtualDisplay.Height);
            }
        }
        
        /// <summary>
        /// Calls the base CreateNew-style constructor with no owner, builds the sizer at 200x200
        /// and, if enabled, the display, then registers for design notifications last, once every
        /// field those handlers read has been set.
        /// </summary>
        public TFormContainerForm([In] IDesigner ADesigner) : 
                base(null, 0, default(TCustomForm.CustomFormFlags)) {
            this.BorderWidth = 5;
            this.PopupMenu = new TPopupMenu(this);
            this.Color = Graphics.clWindow;
            this.Cursor = Controls.crArrow;
            this.FDesigner = ADesigner;
            // The designer must also implement IRoot; otherwise the as-cast yields null and
            // reading Module throws.
            this.FModule = (this.FDesigner as IRoot).Module.Module;
            this.FDesignerWrapper = new FormContainerWrapper(this);
            this.FSizer = new TControlSizer(this);
            this.FSizer.BoundsRect = Types.Bounds(0, 0, 200, 200);
            this.FSizer.Parent = this;
            this.FSizer.Visible = true;
            IOTAOptions options = ((IOTAOptions)(((IOTAService)(ElreviaIDE.GetService(typeof(IOTAService)))).EnvironmentOptions));
            if (((bool)(options.GetOptionValue("VirtualScreenPosition")))) {
                this.FVirtualDisplay = new TVirtualDisplay(this);
                // Pinned to the bottom-right corner and kept hidden until DesignerOpened adds the
                // designed form's shape.
                this.FVirtualDisplay.AnchorPoint = TAnchorPoint.apBottomRight;
                this.FVirtualDisplay.Parent = this;
                this.FVirtualDisplay.OnFormMoved+= new TNotifyEvent(this.FormMoved);
                this.FVirtualDisplay.Visible = false;
            }
            this.AutoScroll = true;
            DesignIntf.RegisterDesignNotification(this);
        }
        
        /// <summary>
        /// Guarded by Disposed_ so a second call does nothing; unregistering comes first so no
        /// notification reaches the form while it is being torn down.
        /// </summary>
        public override void Destroy() {
            if (!this.Disposed_) {
                DesignIntf.UnregisterDesignNotification(this);
                if ((ComponentDesigner.Designers() != null)) {
                    ComponentDesigner.Designers().DeactivateActiveDesigner();
                }
                if ((this.FDesignerWrapper != null)) {
                    Interop.InteropEnvironment().RemoveFormContainer((IInteropFormDesignerWrapper)this.FDesignerWrapper);
                }
                TObjectHelper.Free(this.FDesignerWrapper);
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        ///  The control container
        /// </summary>
        [Browsable(false)]
        public TWinControl Container {
            get {
                TWinControl result = this.FContainer;
                return result;
            }
        }
        
        /// <summary>
        ///  The control within the form that represents the root
        /// </summary>
        [Browsable(false)]
        public TControl Control {
            get {
                TControl result = this.FControl;
                return result;
            }
        }
        
        public override bool DesignWndProc(ref TMessage Msg) {
            bool result = false;
            return result;
        }
        
        /// <summary>
        ///  The IDesigner of the form
        /// </summary>
        [Browsable(false)]
        public IDesigner FormDesigner {
            get {
                IDesigner result = this.FDesigner;
                return result;
            }
        }
        
        /// <summary>
        ///  The IOTAModule of the form
        /// </summary>
        [Browsable(false)]
        public IOTAModule Module {
            get {
                IOTAModule result = this.FModule;
                return result;
            }
        }
        
        /// <summary>
        ///  The Sizer control
        /// </summary>
        [Browsable(false)]
        public TControlSizer Sizer {
            get {
                TControlSizer result = this.FSizer;
                return result;
            }
        }
        
        static TFormContainerForm() {
            RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
        }
        
        /// <summary>
        /// Performs none of the designer setup, so FSizer, FDesigner, FModule and FVirtualDisplay
        /// stay null.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TFormContainerForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormFlags))] TCustomForm.CustomFormFlags PasParam2) : 
                base(AOwner, Dummy, PasParam2) {
        }
    }
}
