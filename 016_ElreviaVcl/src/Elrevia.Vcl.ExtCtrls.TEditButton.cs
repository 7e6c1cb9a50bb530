/*
 * Models one image button of a TCustomButtonedEdit and TGlyph, the small child control that draws
 * it and receives its clicks. TEditButton holds the image indices, position and drop-down menu,
 * while Enabled, Visible and the click handler live on the glyph; the images come from the edit
 * control's Images. UpdateBounds sizes the glyph from the image list and places it inside the
 * edit's frame on the left or right side. TGlyph tracks a normal, hot or pushed state from mouse
 * messages and picks an image index for that state when painting. It passes the edit control as
 * sender to click handlers and actions. Changing visibility asks the edit to recompute its
 * margins.
 */
namespace Elrevia.Vcl.ExtCtrls {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public partial class TEditButton : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.IGetOwnerProperty {
        
        /// <summary>
        /// Enabled and Visible are read from the glyph control, so there is no separate field to
        /// keep in step.
        /// </summary>
        private bool GetEnabled() {
            bool Result = default(bool);
            Result = FGlyph.Enabled;
            return Result;
        }
        
        /// <summary>
        /// Reads the edit control's list, so both buttons of one edit draw from the same images.
        /// </summary>
        private TImageList GetImages() {
            TImageList Result = default(TImageList);
            Result = FEditControl.Images;
            return Result;
        }
        
        private bool GetVisible() {
            bool Result = default(bool);
            Result = FGlyph.Visible;
            return Result;
        }
        
        /// <summary>
        /// Each image index setter ignores an unchanged value and repaints only when the new index
        /// could be on screen. The disabled index counts only while the button is disabled; the
        /// hot, normal and pushed indices count only while the glyph is in that state.
        /// </summary>
        private void SetDisabledImageIndex([In()] [TImageIndex()] int Value) {
            if ((Value != this.FDisabledImageIndex)) {
                this.FDisabledImageIndex = Value;
                if ((this.Enabled == false)) {
                    this.FGlyph.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// A change of Enabled always repaints, because Paint then chooses between the disabled
        /// index and the state indices.
        /// </summary>
        private void SetEnabled([In()] bool Value) {
            if ((Value != this.FGlyph.Enabled)) {
                this.FGlyph.Enabled = Value;
                this.FGlyph.Invalidate();
            }
        }
        
        private void SetHotImageIndex([In()] [TImageIndex()] int Value) {
            if ((Value != this.FHotImageIndex)) {
                this.FHotImageIndex = Value;
                if (FGlyph.FState == TButtonState.bsHot) {
                    this.FGlyph.Invalidate();
                }
            }
        }
        
        private void SetImageIndex([In()] [TImageIndex()] int Value) {
            if ((Value != this.FImageIndex)) {
                this.FImageIndex = Value;
                if ((FGlyph.FState == TButtonState.bsNormal)) {
                    this.FGlyph.Invalidate();
                }
            }
        }
        
        private void SetPressedImageIndex([In()] [TImageIndex()] int Value) {
            if ((Value != this.FPressedImageIndex)) {
                this.FPressedImageIndex = Value;
                if (FGlyph.FState == TButtonState.bsPushed) {
                    this.FGlyph.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// The edit reserves margin only for visible buttons, so a visibility change must recompute
        /// the edit's margins.
        /// </summary>
        private void SetVisible([In()] bool Value) {
            if ((Value != this.FGlyph.Visible)) {
                this.FGlyph.Visible = Value;
                this.FEditControl.UpdateEditMargins();
            }
        }
        
        /// <summary>
        /// Reports the edit control as this object's owner; the interface member forwards here so
        /// an override also serves interface callers.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            System.MarshalByRefObject Result = default(System.MarshalByRefObject);
            Result = FEditControl;
            return Result;
        }
        
        System.MarshalByRefObject Elrevia.Vcl.IGetOwnerProperty.GetOwner() {
            return this.GetOwner();
        }
        
        /// <summary>
        /// Sizes the glyph to the image list's width and height, or to zero without images, and
        /// then sets Top and Left for its position. Top is 0 with themes and 1 without, and non-3D
        /// edits with a border move it to 2. Nothing happens when the glyph does not exist.
        /// </summary>
        protected internal virtual void UpdateBounds() {
            int AdjustedWidth;

            if ((this.FGlyph != null)) {
                if ((this.Images != null)) {
                    this.FGlyph.Width = this.Images.Width;
                    this.FGlyph.Height = this.Images.Height;
                }
                else {
                    this.FGlyph.Width = 0;
                    this.FGlyph.Height = 0;
                }
                this.FGlyph.Top = 0;
                // Starting from the current Left means a position other than the two handled below
                // keeps its place.
                AdjustedWidth = this.FGlyph.Left;
                if ((Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled == false)) {
                    this.FGlyph.Top = 1;
                }
                switch (this.FPosition) {
                    case TButtonPosition.bpLeft:
                        // The left button sits at 0 with themes and at 1 without.
                        if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled) {
                            AdjustedWidth = 0;
                        }
                        else {
                            AdjustedWidth = 1;
                        }
                        break;
                    case TButtonPosition.bpRight:
                        // The right button sits flush with the right edge, less 4 for a border,
                        // less the bevel on each bevelled side, and less 1 without themes.
                        // Example: width 121, 16-pixel images, a border, themes on, inner and
                        // outer bevels of width 1 on both edges: 121 - 16 - 4 - 2 - 2 = 97.
                        AdjustedWidth = (this.FEditControl.Width - this.FGlyph.Width);
                        if ((this.FEditControl.BorderStyle != TBorderStyle.bsNone)) {
                            AdjustedWidth = (AdjustedWidth - 4);
                        }
                        if ((this.FEditControl.BevelKind != TBevelKind.bkNone)) {
                            int BevelDelta;
                            // BevelDelta adds the bevel width once for an inner cut and once for
                            // an outer cut; it is subtracted once for each of the left and right
                            // edges that carry a bevel.
                            BevelDelta = 0;
                            if ((this.FEditControl.BevelInner != TBevelCut.bvNone)) {
                                BevelDelta = (BevelDelta + ((int)(this.FEditControl.BevelWidth)));
                            }
                            if ((this.FEditControl.BevelOuter != TBevelCut.bvNone)) {
                                BevelDelta = (BevelDelta + ((int)(this.FEditControl.BevelWidth)));
                            }
                            if (((FEditControl.BevelEdges & TBevelEdges.beRight) 
                                        != 0)) {
                                AdjustedWidth = (AdjustedWidth - BevelDelta);
                            }
                            if (((FEditControl.BevelEdges & TBevelEdges.beLeft) 
                                        != 0)) {
                                AdjustedWidth = (AdjustedWidth - BevelDelta);
                            }
                        }
                        if ((Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled == false)) {
                            AdjustedWidth = (AdjustedWidth - 1);
                        }
                        break;
                }
                // Non-3D edits with a border shift the glyph down to Top 2 and right by 2, on
                // either side.
                if (((this.FEditControl.Ctl3D == false) 
                            && (this.FEditControl.BorderStyle != TBorderStyle.bsNone))) {
                    this.FGlyph.Top = 2;
                    AdjustedWidth = (AdjustedWidth + 2);
                }
                this.FGlyph.Left = AdjustedWidth;
                // At design time, a button whose Visible is false is collapsed to zero width.
                if ((((TComponentHelper.get_ComponentState(this.FEditControl) & TComponentState.csDesigning) 
                            != 0) 
                            && (this.Visible == false))) {
                    this.FGlyph.Width = 0;
                }
            }
        }
        
        protected internal TCustomButtonedEdit EditControl {
            get {
                return this.FEditControl;
            }
        }
        
        internal TEditButton.TGlyph Glyph {
            get {
                return this.FGlyph;
            }
        }
        
        /// <summary>
        /// Forwarded from the edit control through GetImages; null when the edit has no image list.
        /// </summary>
        protected internal TImageList Images {
            get {
                TImageList Result = default(TImageList);
                Result = this.GetImages();
                return Result;
            }
        }
        
        protected internal TButtonPosition Position {
            get {
                return this.FPosition;
            }
        }
        
        /// <summary>
        /// Initialises the persistent base, then stores the edit before creating the glyph, because
        /// the glyph's constructor reads FEditControl. All image indices start at -1, which Paint
        /// treats as no image.
        /// </summary>
        public TEditButton(TCustomButtonedEdit EditControl, TButtonPosition APosition) : 
                base() {
            TPersistentHelper.Create(this);
            this.FEditControl = EditControl;
            this.FGlyph = new TEditButton.TGlyph(this);
            this.FHotImageIndex  = -1;
            this.FImageIndex  = -1;
            this.FPosition = APosition;
            this.FPressedImageIndex  = -1;
            this.FDisabledImageIndex  = -1;
        }
        
        /// <summary>
        /// Detaches the glyph from its parent before freeing it; Disposed_ makes a second call do
        /// nothing.
        /// </summary>
        public virtual void Dispose() {
            if (Disposed_ == false) {
                this.FGlyph.Parent.RemoveControl(this.FGlyph);
                this.FGlyph.Free();
                Disposed_ = true;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [TImageIndex()]
        [System.ComponentModel.DefaultValue(-1)]
        public int DisabledImageIndex {
            [return: TImageIndex()]
            get {
                return this.FDisabledImageIndex;
            }
            [param: In()]
            [param: TImageIndex()]
            set {
                this.SetDisabledImageIndex(value);
            }
        }
        
        /// <summary>
        /// Plain field with no side effects. When set, a left click on the glyph pops this menu
        /// instead of pressing the button, and the edit's Notification clears it if the menu is
        /// removed.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TPopupMenu DropDownMenu {
            get {
                return this.FDropDownMenu;
            }
            set {
                this.FDropDownMenu = value;
            }
        }
        
        /// <summary>
        /// Enabled and Visible read and write the glyph's state through the private accessors.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Enabled {
            get {
                return this.GetEnabled();
            }
            [param: In()]
            set {
                this.SetEnabled(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [TImageIndex()]
        [System.ComponentModel.DefaultValue(-1)]
        public int HotImageIndex {
            [return: TImageIndex()]
            get {
                return this.FHotImageIndex;
            }
            [param: In()]
            [param: TImageIndex()]
            set {
                this.SetHotImageIndex(value);
            }
        }
        
        [TImageIndex()]
        [System.ComponentModel.DefaultValue(-1)]
        [System.ComponentModel.Browsable(true)]
        public int ImageIndex {
            [return: TImageIndex()]
            get {
                return this.FImageIndex;
            }
            [param: In()]
            [param: TImageIndex()]
            set {
                this.SetImageIndex(value);
            }
        }
        
        [TImageIndex()]
        [System.ComponentModel.DefaultValue(-1)]
        [System.ComponentModel.Browsable(true)]
        public int PressedImageIndex {
            [return: TImageIndex()]
            get {
                return this.FPressedImageIndex;
            }
            [param: In()]
            [param: TImageIndex()]
            set {
                this.SetPressedImageIndex(value);
            }
        }
        
        /// <summary>
        /// Setting Visible goes through SetVisible, so the edit's margins follow the button's
        /// visibility.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool Visible {
            get {
                return this.GetVisible();
            }
            [param: In()]
            set {
                this.SetVisible(value);
            }
        }
        
        /// <summary>
        /// Persistence helpers: the explicit interface members forward to these virtual ones, which
        /// forward to TPersistentHelper, so a subclass override also serves interface callers.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void Elrevia.Vcl.IGetOwnerProperty.AssignTo(System.MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }
        
        void Elrevia.Vcl.IGetOwnerProperty.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        /// <summary>
        /// The edit's LeftButton and RightButton setters use Assign to copy another button's
        /// settings into this one.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source) {
            TPersistentHelper.Assign(this, Source);
        }
        
        public virtual string GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }
        
        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// Object helpers forwarding to TObjectHelper; the class-level ones are static and take the
        /// class reference as Self.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.TClass ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(TEditButton.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TEditButton.MetaClass Self, [In()] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.TClass ClassParent(TEditButton.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static System.Type ClassInfo(TEditButton.MetaClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TEditButton.MetaClass Self, Elrevia.Delphi.TClass AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TEditButton.MetaClass Self, [In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TEditButton.MetaClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the ExtCtrls unit type's class constructor to run before this class is used.
        /// </summary>
        static TEditButton() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
        
        internal partial class TGlyph : TCustomControl {
            
            /// <summary>
            /// Mouse and control messages that change the glyph's state or bounds in WndProc.
            /// </summary>
            private const int WM_LBUTTONDOWN = 0x0201;
            private const int WM_LBUTTONUP = 0x0202;
            private const int CM_VISIBLECHANGED = 0xB00B;
            private const int CM_MOUSEENTER = 0xB013;
            private const int CM_MOUSELEAVE = 0xB014;
            
            /// <summary>
            /// Chooses one handler to run and passes the edit control, not the glyph, as sender. An
            /// OnClick that differs from the assigned action's OnExecute wins. Otherwise, outside
            /// the designer, the action link executes, and failing that, OnClick runs if set.
            /// Example: when OnClick is the action's own OnExecute, the first test fails and the
            /// action runs once through its link.
            /// </summary>
            protected internal override void Click() {
                if (((this.get_OnClick() != null) 
                            && ((this.Action != null) 
                            && (Elrevia.Vcl.Units.Classes.DelegatesEqual(((System.Delegate)(this.get_OnClick())), ((System.Delegate)(this.Action.OnExecute))) == false)))) {
                    this.get_OnClick().Invoke(this.FButton.EditControl);
                }
                else {
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                                == 0) 
                                && (this.ActionLink != null)) {
                        this.ActionLink.Execute(this.FButton.EditControl);
                    }
                    else {
                        if ((this.get_OnClick() != null)) {
                            this.get_OnClick().Invoke(this.FButton.EditControl);
                        }
                    }
                }
            }
            
            /// <summary>
            /// When a visible glyph gets its window, the edit's margins are refreshed so room is
            /// reserved for it.
            /// </summary>
            protected internal override void CreateWnd() {
                base.CreateWnd();
                if (Visible) {
                    this.FButton.FEditControl.UpdateEditMargins();
                }
            }
            
            /// <summary>
            /// Starts from ImageIndex. When enabled, the hot or pushed state uses its own index if
            /// one is set; when disabled, the disabled index is used if set. An index still at -1
            /// means nothing is drawn, and the image is otherwise drawn at the glyph's top-left
            /// corner.
            /// </summary>
            protected internal override void Paint() {
                int ImageIndex;
                base.Paint();
                if (((this.FButton.Images != null) 
                            && (this.Visible != false))) {
                    ImageIndex = this.FButton.ImageIndex;
                    if (this.Enabled) {
                        switch (this.FState) {
                            case TButtonState.bsHot:
                                if ((this.FButton.HotImageIndex != -1)) {
                                    ImageIndex = this.FButton.HotImageIndex;
                                }
                                break;
                            case TButtonState.bsPushed:
                                if ((this.FButton.PressedImageIndex != -1)) {
                                    ImageIndex = this.FButton.PressedImageIndex;
                                }
                                break;
                        }
                    }
                    else {
                        if ((this.FButton.DisabledImageIndex != -1)) {
                            ImageIndex = this.FButton.DisabledImageIndex;
                        }
                    }
                    if ((ImageIndex != -1)) {
                        this.FButton.Images.Draw(this.Canvas, 0, 0, ImageIndex, true);
                    }
                }
            }
            
            protected internal override void WndProc(ref TMessage Message) {
                // A message numbered 123 is dropped entirely, without base handling, unless the
                // edit control has a PopupMenu.
                if (((Message.Msg != 123) 
                            || (this.FButton.EditControl.PopupMenu != null))) {
                    base.WndProc(ref Message);
                    // After base handling, mouse messages move the state between normal, hot and
                    // pushed. A message not listed returns early and skips the repaint at the end.
                    switch (Message.Msg) {
                        case CM_MOUSEENTER:
                            this.FState = TButtonState.bsHot;
                            break;
                        case CM_MOUSELEAVE:
                            this.FState = TButtonState.bsNormal;
                            break;
                        case WM_LBUTTONDOWN:
                            // With a drop-down menu, a click pops the menu instead of entering the
                            // pushed state. The menu appears at the glyph's left edge, one edit
                            // height below the glyph's top, converted to screen coordinates; in
                            // the designer nothing pops.
                            if ((this.FButton.FDropDownMenu != null)) {
                                if (((TComponentHelper.get_ComponentState(this.Parent) & TComponentState.csDesigning) 
                                            == 0)) {
                                    TPoint Pos;

                                    Pos = this.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, this.FButton.EditControl.Height));
                                    this.FButton.FDropDownMenu.Popup(Pos.X, Pos.Y);
                                }
                            }
                            else {
                                this.FState = TButtonState.bsPushed;
                            }
                            break;
                        case WM_LBUTTONUP:
                            // Releasing the mouse button returns the state to hot.
                            this.FState = TButtonState.bsHot;
                            break;
                        // A visibility change can collapse or restore the design-time width, so
                        // UpdateBounds recomputes size and place.
                        case CM_VISIBLECHANGED:
                            this.FButton.UpdateBounds();
                            break;
                        default:
                            return;
                    }
                    this.Invalidate();
                }
            }
            
            /// <summary>
            /// Owned by and parented to the edit control, starting hidden and in the normal state;
            /// its bounds are set later through UpdateBounds.
            /// </summary>
            public TGlyph(TEditButton AButton) : 
                    base(AButton.FEditControl) {
                this.FButton = AButton;
                this.FState = TButtonState.bsNormal;
                this.Parent = this.FButton.FEditControl;
                this.Visible = false;
            }
            
            static TGlyph() {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            }
            
            [ComVisible(false)]
            [CLSCompliant(false)]
            public partial class MetaClass : TCustomControl.MetaClass {
                
                /// <summary>
                /// Class reference for TGlyph: it records the instance type and links to
                /// TCustomControl's class reference as its parent.
                /// </summary>
                public MetaClass() : 
                        base() {
                    this.FInstanceTypeHandle = typeof(TEditButton.TGlyph).TypeHandle;
                    this.FClassParent = TCustomControl.MetaClass.Instance;
                }
                
                /// <summary>
                /// Creates the shared Instance first, then runs TGlyph's class constructor.
                /// </summary>
                static MetaClass() {
                    Instance = new TEditButton.TGlyph.MetaClass();
                    RuntimeHelpers.RunClassConstructor(typeof(TEditButton.TGlyph).TypeHandle);
                }

                /// <summary>
                /// Builds a glyph for AButton; the button's edit control must already be set.
                /// </summary>
                public override object Create(TEditButton AButton) {
                    TEditButton.TGlyph Result;
                    Result = new TEditButton.TGlyph(AButton);
                    return Result;
                }
            }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : Elrevia.Delphi.TClass {
            
            /// <summary>
            /// Class reference for TEditButton, which has no class parent set here.
            /// </summary>
            public MetaClass() : 
                    base() {
                this.FInstanceTypeHandle = typeof(TEditButton).TypeHandle;
            }
            
            static MetaClass() {
                Instance = new TEditButton.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TEditButton).TypeHandle);
            }

            /// <summary>
            /// Virtual so a subclass's class reference can build its own button type; the edit's
            /// GetEditButtonClass returns Instance of this base class.
            /// </summary>
            public virtual object Create(TCustomButtonedEdit EditControl, TButtonPosition APosition) {
                TEditButton Result;
                Result = new TEditButton(EditControl, APosition);
                return Result;
            }
        }
    }
}
