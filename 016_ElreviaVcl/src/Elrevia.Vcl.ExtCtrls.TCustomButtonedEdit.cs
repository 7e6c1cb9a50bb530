/*
 * Adds optional image buttons at the left and right of an edit control and keeps the edit's text
 * margins clear of them. The constructor creates two TEditButton objects through the class
 * returned by GetEditButtonClass. It also creates a canvas for measuring text and a change link
 * that calls ImageListChange when the image list changes. When the images, button visibility,
 * font, border or size change, the affected buttons recompute their bounds through UpdateBounds,
 * and UpdateEditMargins sends new margins to the window and re-pads the text hint. Margin updates
 * run only once the window handle exists, and Notification drops references to an image list or
 * drop-down menu that is being removed.
 */
namespace Elrevia.Vcl.ExtCtrls {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public partial class TCustomButtonedEdit : TCustomEdit {
        
        /// <summary>
        /// Win32 edit message and its margin flags; UpdateEditMargins always passes both flags
        /// together, so both margins are set in one call.
        /// </summary>
        private const uint EM_SETMARGINS = 0x00D3;
        private const byte EC_LEFTMARGIN = 0x0001;
        private const byte EC_RIGHTMARGIN = 0x0002;
        private const int WM_SIZE = 0x0005;
        /// <summary>
        /// Control and notification message numbers, matched only by value in WndProc and
        /// DefaultHandler.
        /// </summary>
        private const int CM_FONTCHANGED = 0xB00E;
        private const int CM_CTL3DCHANGED = 0xB010;
        private const int CM_BORDERCHANGED = 0xB03B;
        private const int CN_CTLCOLOREDIT = 0xBD33;
        
        /// <summary>
        /// Sets the inherited text hint, shifted right by Margin pixels when needed. With a zero
        /// margin, or on Windows major version 6 or later, the hint is passed on unchanged.
        /// Otherwise it is prefixed with enough blanks, measured in the control's font, to cover
        /// the margin, rounding up. The return value is left at its default and no caller here uses
        /// it.
        /// </summary>
        internal string AdjustTextHint(int Margin, [In()] string Value) {
            string Result = default(string);
            int BlankWidth;
            int BlankCount;

            if ((Margin == 0)) {
                base.DoSetTextHint(Value);
            }
            else {
                if ((SysUtils.Win32MajorVersion 
                            >= 6)) {
                    base.DoSetTextHint(Value);
                }
                else {
                    // The canvas must measure with the control's own font, or the blank width
                    // would not match the text drawn in the edit.
                    this.FCanvas.Font = this.Font;
                    BlankWidth = this.FCanvas.TextWidth(" ");
                    // Example: a margin of 18 with a 4-pixel blank gives 18 / 4 = 4 with a
                    // remainder of 2, so the count becomes 5 and the hint text starts 20 pixels
                    // in.
                    BlankCount = (Margin / BlankWidth);
                    if (((Margin 
                                % BlankWidth) 
                                > 0)) {
                        BlankCount++;
                    }
                    base.DoSetTextHint((Elrevia.Delphi.Units.System.StringOfChar(' ', BlankCount) + Value));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Change-link callback for the image list: the image size may have changed, so both
        /// buttons are resized and the margins recomputed, but only once the window handle exists.
        /// </summary>
        internal void ImageListChange(object Sender) {
            if (HandleAllocated()) {
                FLeftButton.UpdateBounds();
                FRightButton.UpdateBounds();
                UpdateEditMargins();
            }
        }
        
        /// <summary>
        /// Moves the change link from the old list to the new one, so only the current list reports
        /// changes to ImageListChange. It also asks the new list for a free notification, so
        /// Notification can clear FImages if that list is destroyed. The buttons and margins are
        /// then updated for the new image size, which is zero when Value is null.
        /// </summary>
        internal void SetImages([In()] TImageList Value) {
            // Assigning the list that is already set does nothing, which keeps the change link
            // from being registered twice.
            if ((object.Equals(Value, FImages) == false)) {
                if ((FImages != null)) {
                    FImages.UnRegisterChanges(FImageChangeLink);
                }
                FImages = Value;
                if ((FImages != null)) {
                    FImages.RegisterChanges(FImageChangeLink);
                    FImages.FreeNotification(this);
                }
                FLeftButton.UpdateBounds();
                FRightButton.UpdateBounds();
                UpdateEditMargins();
            }
        }
        
        /// <summary>
        /// The click handlers are stored on each button's glyph control, not on this edit; these
        /// accessors read and write them there.
        /// </summary>
        internal TNotifyEvent GetOnLeftButtonClick() {
            TNotifyEvent Result = default(TNotifyEvent);
            Result = this.LeftButton.Glyph.get_OnClick();
            return Result;
        }
        
        internal TNotifyEvent GetOnRightButtonClick() {
            TNotifyEvent Result = default(TNotifyEvent);
            Result = this.RightButton.Glyph.get_OnClick();
            return Result;
        }
        
        /// <summary>
        /// Copies Value's settings into the existing button through Assign; the object held in
        /// FLeftButton is not replaced.
        /// </summary>
        internal void SetLeftButton([In()] TEditButton Value) {
            this.FLeftButton.Assign(Value);
        }
        
        internal void SetOnLeftButtonClick([In()] TNotifyEvent Value) {
            this.LeftButton.Glyph.set_OnClick(Value);
        }
        
        internal void SetOnRightButtonClick([In()] TNotifyEvent Value) {
            this.RightButton.Glyph.set_OnClick(Value);
        }
        
        internal void SetRightButton([In()] TEditButton Value) {
            this.FRightButton.Assign(Value);
        }
        
        /// <summary>
        /// Routes every hint change through AdjustTextHint with a zero margin, so the hint reaches
        /// the base class unpadded; UpdateEditMargins is the caller that supplies the real left
        /// margin.
        /// </summary>
        protected internal override void DoSetTextHint([In()] string Value) {
            this.AdjustTextHint(0, Value);
        }
        
        /// <summary>
        /// Class used by the constructor to create both buttons; a descendant can override it to
        /// supply a TEditButton subclass. Because the constructor calls it, an override runs before
        /// the descendant's own constructor body.
        /// </summary>
        protected internal virtual TEditButton.MetaClass GetEditButtonClass() {
            TEditButton.MetaClass Result = default(TEditButton.MetaClass);
            Result = TEditButton.MetaClass.Instance;
            return Result;
        }
        
        /// <summary>
        /// When a component is being removed, clears whichever reference points to it. The checks
        /// form one chain, so at most one reference is cleared per call. After the image list goes,
        /// the buttons shrink to zero size and the margins drop to zero.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            if ((Operation == TOperation.opRemove)) {
                if (object.Equals(AComponent, FImages)) {
                    FImages = null;
                    FLeftButton.UpdateBounds();
                    FRightButton.UpdateBounds();
                    UpdateEditMargins();
                }
                else {
                    if (((FLeftButton != null) 
                                && object.Equals(AComponent, FLeftButton.DropDownMenu))) {
                        FLeftButton.DropDownMenu = null;
                    }
                    else {
                        if (((FRightButton != null) 
                                    && object.Equals(AComponent, FRightButton.DropDownMenu))) {
                            FRightButton.DropDownMenu = null;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reserves room for each visible button by setting the edit's left and right margins to
        /// the image width plus 2 pixels, or to 0 when there is no image list or the button is
        /// hidden. Nothing happens before the window handle exists. The left margin is also passed
        /// to AdjustTextHint so a padded hint starts after the left button, and the control is then
        /// repainted.
        /// </summary>
        protected internal virtual void UpdateEditMargins() {
            int LeftMargin;
            int RightMargin;

            if (HandleAllocated()) {
                LeftMargin = 0;
                RightMargin = 0;
                if ((Images != null)) {
                    if (FLeftButton.Visible) {
                        LeftMargin = (Images.Width + 2);
                    }
                    if (FRightButton.Visible) {
                        RightMargin = (Images.Width + 2);
                    }
                }
                // wParam selects both margins; lParam packs the left margin into the low word and
                // the right margin into the high word. Example: with 16-pixel images and both
                // buttons visible, lParam is 18 | (18 << 16).
                Elrevia.Vcl.Units.Windows.SendMessage(Handle, EM_SETMARGINS, THandleHelper.op_Implicit((byte)(EC_LEFTMARGIN | EC_RIGHTMARGIN)), 
                                                      THandleHelper.op_Implicit((ushort)(LeftMargin) 
                                                          | ((ushort)(RightMargin) << 16)));
                this.AdjustTextHint(LeftMargin, TextHint);
                Invalidate();
            }
        }
        
        /// <summary>
        /// The base handler runs first, so the buttons are placed against the already changed
        /// border or font. A font change needs new margins because the hint padding is measured in
        /// the font.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message) {
            base.WndProc(ref Message);
            switch (Message.Msg) {
                case CM_CTL3DCHANGED:
                case CM_BORDERCHANGED:
                    // Skipped while the component is loading, so partly read properties do not
                    // drive the layout.
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                                == 0)) {
                        FLeftButton.UpdateBounds();
                        FRightButton.UpdateBounds();
                    }
                    break;
                case CM_FONTCHANGED:
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                                == 0)) {
                        UpdateEditMargins();
                    }
                    break;
            }
        }
        
        /// <summary>
        /// The canvas is tied to this control so AdjustTextHint can measure text in its font. The
        /// change link forwards image-list changes to ImageListChange. Both buttons are then
        /// created through GetEditButtonClass with their positions, the left one first.
        /// </summary>
        public TCustomButtonedEdit(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            FCanvas = new TControlCanvas();
            FCanvas.Control = this;
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
            FLeftButton = GetEditButtonClass().Create(this, TEditButton.TButtonPosition.bpLeft) as TEditButton;
            FRightButton = GetEditButtonClass().Create(this, TEditButton.TButtonPosition.bpRight) as TEditButton;
        }
        
        /// <summary>
        /// Frees the canvas, the change link and both buttons before the base dispose. Each field
        /// goes through a local passed by reference and is read back, so the field holds whatever
        /// FreeAndNil left. Disposed_ makes a second call do nothing.
        /// </summary>
        public override void Dispose() {
            if (Disposed_ == false) {
                object CanvasRef = FCanvas;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CanvasRef);
                FCanvas = CanvasRef as TControlCanvas;
                object ChangeLinkRef = FImageChangeLink;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ChangeLinkRef);
                FImageChangeLink = ChangeLinkRef as TChangeLink;
                object LeftButtonRef = FLeftButton;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LeftButtonRef);
                FLeftButton = LeftButtonRef as TEditButton;
                object RightButtonRef = FRightButton;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RightButtonRef);
                FRightButton = RightButtonRef as TEditButton;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Runs after the base default handling. Only the right button's position depends on the
        /// control's width, so a size change repositions just that one; CN_CTLCOLOREDIT repaints
        /// both glyphs.
        /// </summary>
        public override void DefaultHandler(ref object Message) {
            base.DefaultHandler(ref Message);
            TMessage Unwrapped = Elrevia.Vcl.Units.Messages.UnwrapMessage(Message);
            switch (Unwrapped.Msg) {
                case WM_SIZE:
                    this.FRightButton.UpdateBounds();
                    break;
                case CN_CTLCOLOREDIT:
                    this.FLeftButton.Glyph.Invalidate();
                    this.FRightButton.Glyph.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Image list shared by both buttons; the setter goes through SetImages so the change link,
        /// button bounds and margins stay consistent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TImageList Images {
            get {
                return this.FImages;
            }
            [param: In()]
            set {
                this.SetImages(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TEditButton LeftButton {
            get {
                return this.FLeftButton;
            }
            [param: In()]
            set {
                this.SetLeftButton(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TEditButton RightButton {
            get {
                return this.FRightButton;
            }
            [param: In()]
            set {
                this.SetRightButton(value);
            }
        }
        
        /// <summary>
        /// Synchronized makes these accessors lock on this instance while they run.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnLeftButtonClick() {
            TNotifyEvent Result = default(TNotifyEvent);
            Result = this.GetOnLeftButtonClick();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLeftButtonClick([In()] TNotifyEvent Value) {
            this.SetOnLeftButtonClick(Value);
        }
        
        /// <summary>
        /// Holds a single handler: add replaces whatever handler the left glyph had, and remove
        /// clears it whichever handler is passed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnLeftButtonClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.set_OnLeftButtonClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.set_OnLeftButtonClick(null);
            }
        }       

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnRightButtonClick() {
            TNotifyEvent Result = default(TNotifyEvent);
            Result = this.GetOnRightButtonClick();
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRightButtonClick([In()] TNotifyEvent Value) {
            this.SetOnRightButtonClick(Value);
        }
        
        [System.ComponentModel.Browsable(false)]
        public event TNotifyEvent OnRightButtonClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.set_OnRightButtonClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                this.set_OnRightButtonClick(null);
            }
        }       

        /// <summary>
        /// Forces the ExtCtrls unit type's class constructor to run before this class is used.
        /// </summary>
        static TCustomButtonedEdit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : TCustomEdit.MetaClass {
            
            /// <summary>
            /// Class reference for TCustomButtonedEdit: it records the instance type and links to
            /// TCustomEdit's class reference as its parent.
            /// </summary>
            public MetaClass() : 
                    base() {
                this.FInstanceTypeHandle = typeof(TCustomButtonedEdit).TypeHandle;
                this.FClassParent = TCustomEdit.MetaClass.Instance;
            }
            
            /// <summary>
            /// Creates the shared Instance first, then runs TCustomButtonedEdit's class
            /// constructor.
            /// </summary>
            static MetaClass() {
                Instance = new TCustomButtonedEdit.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomButtonedEdit).TypeHandle);
            }

            /// <summary>
            /// Builds a new buttoned edit owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner) {
                TCustomButtonedEdit Result;
                Result = new TCustomButtonedEdit(AOwner);
                return Result;
            }
        }
    }
}
