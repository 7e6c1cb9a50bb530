/*
 * Keeps a set of colors for action bars and passes changes on to each bar registered with it. Bars
 * join through Add, which stores them in FActionBarList and asks for free notification, so
 * Notification can drop a bar when that bar is removed; Remove undoes both steps. Setting Color or
 * FontColor stores the value and fills in derived disabled and unused shades while their fields
 * still hold the marker value 536870912. It then walks the list through UpdateActionBars with a
 * callback for each bar. Most of the remaining members forward to TComponentHelper,
 * TPersistentHelper or TObjectHelper.
 */
namespace Elrevia.Vcl.ActnMan {
    [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    public partial class TCustomActionBarColorMap : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper {
        /// <summary>
        /// Returns the stored disabled color, except at run time when the field still holds
        /// 536870911; then it returns the current Color. Example: FDisabledColor = 536870911, Color
        /// = C and the map not in design mode gives C. In design mode the same field comes back
        /// unchanged, marker included.
        /// </summary>
        internal Elrevia.Vcl.Graphics.TColor GetDisabledColor() {
            Elrevia.Vcl.Graphics.TColor @result = this.FDisabledColor;
            // Both tests are needed: the design flag alone keeps the raw value, and any value
            // other than 536870911 is returned as stored.
            if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0 && this.FDisabledColor == (Elrevia.Vcl.Graphics.TColor) 536870911) {
                @result = this.Color;
            }
            return @result;
        } /* GetDisabledColor */
        
        /// <summary>
        /// While FUnusedColor holds the marker 536870912, the value is computed on each read from
        /// Color with GetHighLightColor and 19, and the field is not written. Any other stored
        /// value is returned as it is. SetColor replaces the marker with a concrete shade, after
        /// which this getter returns that stored shade.
        /// </summary>
        internal Elrevia.Vcl.Graphics.TColor GetUnusedColor() {
            if (this.FUnusedColor == (Elrevia.Vcl.Graphics.TColor) 536870912) {
                return Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Color, 19);
            } else {
                return this.FUnusedColor;
            }
        } /* GetUnusedColor */
        
        /// <summary>
        /// Registers a bar only once: a null bar, or one already in the list, is ignored, so a
        /// repeated Add has no effect. FreeNotification makes this map receive Notification with
        /// opRemove when the bar goes away, which keeps FActionBarList free of dead entries. The
        /// bar and this map are then passed to Unit.a and then Unit.b. These are the same callbacks
        /// that SetColor and SetFontColor send to all bars, so a new bar gets both right after it
        /// joins.
        /// </summary>
        protected internal void Add(TCustomActionBar ActionBar) {
            if ((System.Object) ActionBar != null && this.FActionBarList.IndexOf(ActionBar) == -1) {
                this.FActionBarList.Add(ActionBar);
                this.FreeNotification(ActionBar);
                Unit.a(ActionBar, this);
                Unit.b(ActionBar, this);
            }
        } /* Add */
        
        /// <summary>
        /// Runs the base component notification first. Then, on opRemove of an action bar, it
        /// deletes that bar from FActionBarList if it is present, so UpdateActionBars does not
        /// reach a removed bar. Insert operations, and removals of other component types, only go
        /// through the base handler.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
            Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
            if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove && AComponent is TCustomActionBar) {
                // IndexOf returns -1 for a bar that was never added, for example one removed
                // earlier through Remove.
                System.Int32 Index = this.FActionBarList.IndexOf(AComponent);
                if (Index != -1) {
                    this.FActionBarList.Delete(Index);
                }
            }
        } /* Notification */
        
        /// <summary>
        /// The explicit interface member forwards to the virtual method, so callers that hold the
        /// interface still reach a subclass override.
        /// </summary>
        void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
              this.Notification(AComponent, Operation);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.Notification */
        
        /// <summary>
        /// Unregisters a bar; a null bar, or one that is not in the list, is ignored. Only a bar
        /// that was found has its free notification removed, which pairs with the FreeNotification
        /// call in Add.
        /// </summary>
        protected internal void Remove(TCustomActionBar ActionBar) {
            if ((System.Object) ActionBar != null) {
                System.Int32 Index = this.FActionBarList.IndexOf(ActionBar);
                if (Index != -1) {
                    this.FActionBarList.Delete(Index);
                    this.RemoveFreeNotification(ActionBar);
                }
            }
        } /* Remove */
        
        /// <summary>
        /// Does nothing when the value is unchanged, so assigning the same color twice updates no
        /// bars and raises no OnColorChange. The field is stored first, so Unit.a and the derived
        /// shades below work from the new Color. Then each derived field that still holds 536870912
        /// is filled in, and finally OnColorChange is raised with this map as sender.
        /// </summary>
        protected internal virtual void SetColor(Elrevia.Vcl.Graphics.TColor Value) {
            if (this.FColor != Value) {
                this.FColor = Value;
                // Each registered bar is passed, with this map, to Unit.a, in list order.
                this.UpdateActionBars(new TColorMapUpdateProc(Unit.a), Value);
                // Once written, the field no longer holds 536870912, so later Color changes keep
                // this first derived shade. Assigning 536870912 through UnusedColor turns the
                // derivation back on.
                if (this.FUnusedColor == (Elrevia.Vcl.Graphics.TColor) 536870912) {
                    this.FUnusedColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Color, 19);
                }
                // The disabled font color is set to GetShadowColor(Color, -50), and only while it
                // is unset.
                if (this.FDisabledFontColor == (Elrevia.Vcl.Graphics.TColor) 536870912) {
                    this.FDisabledFontColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(this.Color, -50);
                }
                // Raised last, after the bars were updated and the derived fields filled, so a
                // handler sees the final state. The map holds one handler at most; see
                // OnColorChange.
                if (this.FOnColorChange != null) {
                    FOnColorChange(this);
                }
            }
        } /* SetColor */
        
        /// <summary>
        /// Uses the same unchanged-value guard as SetColor. It stores the font color and fills in
        /// DisabledFontColor and DisabledFontShadow while they hold 536870912; both shades are
        /// computed from Color. Then it passes each bar to Unit.b. OnColorChange is not raised
        /// here.
        /// </summary>
        protected internal virtual void SetFontColor(Elrevia.Vcl.Graphics.TColor Value) {
            if (this.FFontColor != Value) {
                this.FFontColor = Value;
                if (this.FDisabledFontColor == (Elrevia.Vcl.Graphics.TColor) 536870912) {
                    this.FDisabledFontColor = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(this.Color, -50);
                }
                if (this.FDisabledFontShadow == (Elrevia.Vcl.Graphics.TColor) 536870912) {
                    this.FDisabledFontShadow = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(this.Color, 19);
                }
                // The bars are updated after the derived font fields are filled, so Unit.b works
                // from the final values.
                this.UpdateActionBars(new TColorMapUpdateProc(Unit.b), Value);
            }
        } /* SetFontColor */
        
        /// <summary>
        /// Calls UpdateProc once for each registered bar, in list order, passing the bar and this
        /// map. With an empty list nothing is called. The upper bound is taken once before the
        /// loop, so a callback must not add bars to this map or remove bars from it while the loop
        /// runs.
        /// </summary>
        protected internal void UpdateActionBars(TColorMapUpdateProc UpdateProc, Elrevia.Vcl.Graphics.TColor Color) {
            for (System.Int32 I = 0, _stop2 = this.FActionBarList.Count - 1; I <= _stop2; I++) {
                // Add only ever stores TCustomActionBar instances, so the as-cast yields the bar
                // itself.
                UpdateProc(this.FActionBarList[I] as TCustomActionBar, this);
            }
        } /* UpdateActionBars */
        
        /// <summary>
        /// Runs the framework component setup with the owner before the list is created. The list
        /// must exist before any Add, Color or FontColor call, because those read it.
        /// </summary>
        public TCustomActionBarColorMap(System.ComponentModel.Component AOwner) : base() {
            Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
            this.FActionBarList = new Elrevia.Vcl.Classes.TList();
            // UpdateColors is virtual, so a subclass override runs here, before the subclass
            // constructor body.
            this.UpdateColors();
        } /* Create */
        
        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. The list is released through
        /// FreeAndNil, then base.Dispose runs, and only then is the object marked disposed.
        /// </summary>
        public virtual void Dispose() {
            if (!this.Disposed_) {
                // FreeAndNil takes a ref object, so the list goes through a local of that type and
                // the result is copied back into FActionBarList.
                System.Object List = (System.Object) this.FActionBarList;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref List);
                this.FActionBarList = List as Elrevia.Vcl.Classes.TList;
                base.Dispose();
                this.Disposed_ = true;
            }
        } /* Destroy */
        
        /// <summary>
        /// Copies each TColor property and the change handler from another color map through the
        /// public accessors. Any other source type is ignored without error. Color and FontColor go
        /// through SetColor and SetFontColor, so the copy can update the bars and raise
        /// OnColorChange along the way.
        /// </summary>
        public virtual void Assign(System.MarshalByRefObject Source) {
            if (Source is TCustomActionBarColorMap) {
                this.BtnSelectedColor = ((TCustomActionBarColorMap) Source).BtnSelectedColor;
                this.BtnFrameColor = ((TCustomActionBarColorMap) Source).BtnFrameColor;
                this.BtnSelectedFont = ((TCustomActionBarColorMap) Source).BtnSelectedFont;
                // Color is copied before DisabledColor, DisabledFontColor and UnusedColor. Any
                // shade that SetColor derives here is then overwritten by the source's own value.
                this.Color = ((TCustomActionBarColorMap) Source).Color;
                this.DesignFocus = ((TCustomActionBarColorMap) Source).DesignFocus;
                // This reads through the source getter, so a run-time source set to 536870911
                // passes on its current Color rather than the marker.
                this.DisabledColor = ((TCustomActionBarColorMap) Source).DisabledColor;
                this.DisabledFontColor = ((TCustomActionBarColorMap) Source).DisabledFontColor;
                this.DisabledFontShadow = ((TCustomActionBarColorMap) Source).DisabledFontShadow;
                // FontColor comes after the disabled font fields, which are no longer markers if
                // the source had set them, so SetFontColor leaves them as copied.
                this.FontColor = ((TCustomActionBarColorMap) Source).FontColor;
                this.FrameTopLeftInner = ((TCustomActionBarColorMap) Source).FrameTopLeftInner;
                this.FrameTopLeftOuter = ((TCustomActionBarColorMap) Source).FrameTopLeftOuter;
                this.FrameBottomRightInner = ((TCustomActionBarColorMap) Source).FrameBottomRightInner;
                this.FrameBottomRightOuter = ((TCustomActionBarColorMap) Source).FrameBottomRightOuter;
                this.HighlightColor = ((TCustomActionBarColorMap) Source).HighlightColor;
                this.HotColor = ((TCustomActionBarColorMap) Source).HotColor;
                this.HotFontColor = ((TCustomActionBarColorMap) Source).HotFontColor;
                this.MenuColor = ((TCustomActionBarColorMap) Source).MenuColor;
                this.SelectedColor = ((TCustomActionBarColorMap) Source).SelectedColor;
                this.SelectedFontColor = ((TCustomActionBarColorMap) Source).SelectedFontColor;
                this.ShadowColor = ((TCustomActionBarColorMap) Source).ShadowColor;
                // This reads through GetUnusedColor on the source, so a source with an unset field
                // passes on the computed highlight shade, not 536870912.
                this.UnusedColor = ((TCustomActionBarColorMap) Source).UnusedColor;
                // The handler is copied last, so any OnColorChange raised by the Color assignment
                // above still goes to this map's previous handler.
                this.set_OnColorChange(((TCustomActionBarColorMap) Source).get_OnColorChange());
            }
        } /* Assign */
        
        /// <summary>
        /// The base version only resets DesignFocus to 0. The constructor calls it, and subclasses
        /// may override it to set up the palette.
        /// </summary>
        public virtual void UpdateColors() {
            this.FDesignFocus = 0;
        } /* UpdateColors */
        
        /// <summary>
        /// Plain stored value with no side effects; changing it does not update bars or raise an
        /// event.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor BtnFrameColor {
            get {
                return this.FBtnFrameColor;
            }
            set {
                this.FBtnFrameColor = value;
            }
        } /* BtnFrameColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor BtnSelectedColor {
            get {
                return this.FBtnSelectedColor;
            }
            set {
                this.FBtnSelectedColor = value;
            }
        } /* BtnSelectedColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor BtnSelectedFont {
            get {
                return this.FBtnSelectedFont;
            }
            set {
                this.FBtnSelectedFont = value;
            }
        } /* BtnSelectedFont */
        
        /// <summary>
        /// Color is the base for the derived unused and disabled-font shades and for the disabled
        /// fallback at run time.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor Color {
            get {
                return this.FColor;
            }
            // Goes through SetColor, so the bars are updated and OnColorChange is raised only on a
            // real change.
            set {
                this.SetColor(value);
            }
        } /* Color */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor DesignFocus {
            get {
                return this.FDesignFocus;
            }
            // Stored directly. UpdateColors sets it back to 0.
            set {
                this.FDesignFocus = value;
            }
        } /* DesignFocus */
        
        /// <summary>
        /// The getter applies the run-time fallback to Color, while the setter stores the raw
        /// value, marker included.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor DisabledColor {
            get {
                return this.GetDisabledColor();
            }
            set {
                this.FDisabledColor = value;
            }
        } /* DisabledColor */
        
        /// <summary>
        /// Filled in by SetColor or SetFontColor while it holds 536870912; an explicit value
        /// assigned here stays.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor DisabledFontColor {
            get {
                return this.FDisabledFontColor;
            }
            set {
                this.FDisabledFontColor = value;
            }
        } /* DisabledFontColor */
        
        /// <summary>
        /// Filled in only by SetFontColor, and only while it holds 536870912.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor DisabledFontShadow {
            get {
                return this.FDisabledFontShadow;
            }
            set {
                this.FDisabledFontShadow = value;
            }
        } /* DisabledFontShadow */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor FontColor {
            get {
                return this.FFontColor;
            }
            // Goes through SetFontColor, so unset disabled font fields are derived and the bars
            // receive Unit.b.
            set {
                this.SetFontColor(value);
            }
        } /* FontColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor FrameTopLeftInner {
            get {
                return this.FFrameTopLeftInner;
            }
            set {
                this.FFrameTopLeftInner = value;
            }
        } /* FrameTopLeftInner */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor FrameTopLeftOuter {
            get {
                return this.FFrameTopLeftOuter;
            }
            set {
                this.FFrameTopLeftOuter = value;
            }
        } /* FrameTopLeftOuter */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor FrameBottomRightInner {
            get {
                return this.FFrameBottomRightInner;
            }
            set {
                this.FFrameBottomRightInner = value;
            }
        } /* FrameBottomRightInner */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor FrameBottomRightOuter {
            get {
                return this.FFrameBottomRightOuter;
            }
            set {
                this.FFrameBottomRightOuter = value;
            }
        } /* FrameBottomRightOuter */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor HighlightColor {
            get {
                return this.FHighlightColor;
            }
            set {
                this.FHighlightColor = value;
            }
        } /* HighlightColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor HotColor {
            get {
                return this.FHotColor;
            }
            set {
                this.FHotColor = value;
            }
        } /* HotColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor HotFontColor {
            get {
                return this.FHotFontColor;
            }
            set {
                this.FHotFontColor = value;
            }
        } /* HotFontColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor MenuColor {
            get {
                return this.FMenuColor;
            }
            set {
                this.FMenuColor = value;
            }
        } /* MenuColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor SelectedColor {
            get {
                return this.FSelectedColor;
            }
            set {
                this.FSelectedColor = value;
            }
        } /* SelectedColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor SelectedFontColor {
            get {
                return this.FSelectedFontColor;
            }
            set {
                this.FSelectedFontColor = value;
            }
        } /* SelectedFontColor */
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor ShadowColor {
            get {
                return this.FShadowColor;
            }
            set {
                this.FShadowColor = value;
            }
        } /* ShadowColor */
        
        /// <summary>
        /// Reading returns the computed highlight shade while the field holds 536870912; assigning
        /// stores the raw value, and assigning 536870912 turns derivation back on.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Vcl.Graphics.TColor UnusedColor {
            get {
                return this.GetUnusedColor();
            }
            set {
                this.FUnusedColor = value;
            }
        } /* UnusedColor */
        
        /// <summary>
        /// Synchronized instance methods lock on this map, so reads and writes of the handler do
        /// not interleave with the event accessors below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnColorChange() {
            return FOnColorChange;
        } /* get__OnColorChange */
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnColorChange(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            this.FOnColorChange = Value;
        } /* set__OnColorChange */
        
        /// <summary>
        /// The event holds a single handler. Add replaces any existing handler instead of combining
        /// them, and remove clears it only when the given delegate equals the current one;
        /// otherwise remove does nothing.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event Elrevia.Vcl.Classes.TNotifyEvent OnColorChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnColorChange(value);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Equality compares the delegates, so removing a handler that was already replaced
                // leaves the newer handler in place.
                if (get_OnColorChange() == value) {
                    set_OnColorChange(null);
                }
            }
            
        } /* OnColorChange */
        
        /// <summary>
        /// The name accessors below all go through TComponentHelper, so renaming follows the
        /// framework rules for component names.
        /// </summary>
        [return: Elrevia.Vcl.Classes.TComponentName()]
        protected internal string GetName() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
        } /* GetName */
        
        [System.Runtime.CompilerServices.SpecialName]
        [return: Elrevia.Vcl.Classes.TComponentName()]
        public string get_Name() {
            return this.GetName();
        } /* get__Name */
        
        /// <summary>
        /// Virtual, so a subclass can intercept renames; the interface member and set_Name both
        /// route through it.
        /// </summary>
        protected internal virtual void SetName([Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
        } /* SetName */
        
        void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName) {
              this.SetName(NewName);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.SetName */
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            this.SetName(NewName);
        } /* set__Name */
        
        /// <summary>
        /// Tells the streaming code whether Name is written, as decided by TComponentHelper.
        /// </summary>
        public bool stored_Name() {
            return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
        } /* stored_Name */
        
        /// <summary>
        /// Tag is held by TComponentHelper, not in a field of this class.
        /// </summary>
        [return: Elrevia.Vcl.Variant()]
        protected internal object GetTag() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
        } /* GetTag */
        
        [Elrevia.Vcl.Variant()]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag {
            [return: Elrevia.Vcl.Variant()]
            get {
                return this.GetTag();
            }
            [param: Elrevia.Vcl.Variant()]
            set {
                this.SetTag(value);
            }
        } /* Tag */
        
        protected internal void SetTag([Elrevia.Vcl.Variant()] object Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
        } /* SetTag */
        
        /// <summary>
        /// Sets the name through TComponentHelper.ChangeName; SetName is the other route to a
        /// rename.
        /// </summary>
        protected internal void ChangeName([Elrevia.Vcl.Classes.TComponentName()] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
        } /* ChangeName */
        
        /// <summary>
        /// Adds no extra streamed properties beyond what TComponentHelper defines.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
            Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
        } /* DefineProperties */
        
        void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer) {
              this.DefineProperties(Filer);
              
        } /* Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties */
        
        /// <summary>
        /// Child enumeration for streaming is left to the helper; the registered bars are not
        /// reported as children here.
        /// </summary>
        protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) {
            Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
        } /* GetChildren */
        
        void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) {
              this.GetChildren(Proc, Root);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.GetChildren */
        
        protected internal virtual System.ComponentModel.Component GetChildOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
        } /* GetChildOwner */
        
        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner() {
            return this.GetChildOwner();
        } /* Elrevia.Vcl.Classes.IVclComponent.GetChildOwner */
        
        protected internal virtual System.ComponentModel.Component GetChildParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
        } /* GetChildParent */
        
        System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent() {
            return this.GetChildParent();
        } /* Elrevia.Vcl.Classes.IVclComponent.GetChildParent */
        
        /// <summary>
        /// GetOwner is reached through IPersistentHelper as well, by way of the explicit member
        /// below.
        /// </summary>
        protected internal virtual System.MarshalByRefObject GetOwner() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
        } /* GetOwner */
        
        System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner() {
            return this.GetOwner();
        } /* Elrevia.Vcl.Classes.IPersistentHelper.GetOwner */
        
        protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
        } /* GetSiteObject */
        
        /// <summary>
        /// Forwards the framework's disposal event handling to TComponentHelper for this instance.
        /// </summary>
        protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args) {
            Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
        } /* HandleDisposed */
        
        /// <summary>
        /// Called after streaming has finished; the base version adds no color work of its own.
        /// </summary>
        protected internal virtual void Loaded() {
            Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
        } /* Loaded */
        
        void Elrevia.Vcl.Classes.IVclComponent.Loaded() {
              this.Loaded();
              
        } /* Elrevia.Vcl.Classes.IVclComponent.Loaded */
        
        protected internal virtual void PaletteCreated() {
            Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
        } /* PaletteCreated */
        
        void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated() {
              this.PaletteCreated();
              
        } /* Elrevia.Vcl.Classes.IVclComponent.PaletteCreated */
        
        /// <summary>
        /// Reading state goes through the helper; the color fields are set through their accessors
        /// while properties are read.
        /// </summary>
        protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader) {
            Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
        } /* ReadState */
        
        void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader) {
              this.ReadState(Reader);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.ReadState */
        
        /// <summary>
        /// These flag setters change component state held by TComponentHelper. The design flag is
        /// what GetDisabledColor checks through get_ComponentState.
        /// </summary>
        protected internal void SetAncestor(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
        } /* SetAncestor */
        
        /// <summary>
        /// SetChildren defaults to true, so the design flag is also passed on to owned components
        /// unless the caller passes false.
        /// </summary>
        protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue((System.Boolean) true)] bool SetChildren) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
        } /* SetDesigning */
        
        protected internal void SetInline(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
        } /* SetInline */
        
        protected internal void SetDesignInstance(bool Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
        } /* SetDesignInstance */
        
        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order) {
            Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
        } /* SetChildOrder */
        
        void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order) {
              this.SetChildOrder(Child, Order);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.SetChildOrder */
        
        /// <summary>
        /// Updating and Updated bracket a property update by the framework; both are virtual and
        /// reachable through IVclComponent.
        /// </summary>
        protected internal virtual void Updating() {
            Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
        } /* Updating */
        
        void Elrevia.Vcl.Classes.IVclComponent.Updating() {
              this.Updating();
              
        } /* Elrevia.Vcl.Classes.IVclComponent.Updating */
        
        protected internal virtual void Updated() {
            Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
        } /* Updated */
        
        void Elrevia.Vcl.Classes.IVclComponent.Updated() {
              this.Updated();
              
        } /* Elrevia.Vcl.Classes.IVclComponent.Updated */
        
        /// <summary>
        /// The current and new names are passed as read-only to the helper, which decides whether
        /// the rename is allowed.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        } /* ValidateRename */
        
        void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
              this.ValidateRename(AComponent, CurName, NewName);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.ValidateRename */
        
        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
        } /* ValidateContainer */
        
        void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
              this.ValidateContainer(AComponent);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.ValidateContainer */
        
        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
        } /* ValidateInsert */
        
        void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
              this.ValidateInsert(AComponent);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.ValidateInsert */
        
        protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
            Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
        } /* WriteState */
        
        void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer) {
              this.WriteState(Writer);
              
        } /* Elrevia.Vcl.Classes.IVclComponent.WriteState */
        
        /// <summary>
        /// Destroys the components this map owns, through the helper; the registered bars are
        /// separate and are not touched here.
        /// </summary>
        public void DestroyComponents() {
            Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
        } /* DestroyComponents */
        
        public void Destroying() {
            Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
        } /* Destroying */
        
        public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
        } /* ExecuteAction */
        
        public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName) {
            return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
        } /* FindComponent */
        
        /// <summary>
        /// Add calls this for each new bar, so that the bar's removal reaches Notification.
        /// </summary>
        public void FreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
        } /* FreeNotification */
        
        /// <summary>
        /// Remove calls this after deleting a bar from the list, undoing the request made in Add.
        /// </summary>
        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
        } /* RemoveFreeNotification */
        
        public virtual System.ComponentModel.Component GetParentComponent() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
        } /* GetParentComponent */
        
        public virtual string GetNamePath() {
            return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
        } /* GetNamePath */
        
        public virtual bool HasParent() {
            return Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
        } /* HasParent */
        
        public void InsertComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
        } /* InsertComponent */
        
        public void RemoveComponent(System.ComponentModel.Component AComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
        } /* RemoveComponent */
        
        public virtual void SetParentComponent(System.ComponentModel.Component Value) {
            Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
        } /* SetParentComponent */
        
        public void SetSubComponent(bool IsSubComponent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
        } /* SetSubComponent */
        
        public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action) {
            return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
        } /* UpdateAction */
        
        public bool IsImplementorOf([System.Runtime.InteropServices.In] object I) {
            return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
        } /* IsImplementorOf */
        
        public bool ReferenceInterface([System.Runtime.InteropServices.In] object I, Elrevia.Vcl.Classes.TOperation Operation) {
            return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
        } /* ReferenceInterface */
        
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName) {
            Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
        } /* ChangeComponentName */
        
        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) {
            Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
        } /* SetComponentParent */
        
        /// <summary>
        /// Used when another object is assigned from this map; Assign above handles the opposite
        /// direction.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
            Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
        } /* AssignTo */
        
        void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest) {
               this.AssignTo(Dest);
               
        } /* Elrevia.Vcl.Classes.IPersistentHelper.AssignTo */
        
        public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
            return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
        } /* GetRootDesigner */
        
        /// <summary>
        /// Frees the object through TObjectHelper.Free; Dispose above holds the cleanup specific to
        /// this map.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        } /* Free */
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        } /* ClassType */
        
        /// <summary>
        /// These static class-level queries take the bd class reference instead of an instance and
        /// forward it to TObjectHelper.
        /// </summary>
        public static string ClassName(TCustomActionBarColorMap.bd Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        } /* ClassName */
        
        public static bool ClassNameIs(TCustomActionBarColorMap.bd Self, [System.Runtime.InteropServices.In] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        } /* ClassNameIs */
        
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(TCustomActionBarColorMap.bd Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        } /* ClassParent */
        
        public static System.Type ClassInfo(TCustomActionBarColorMap.bd Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        } /* ClassInfo */
        
        public static bool InheritsFrom(TCustomActionBarColorMap.bd Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        } /* InheritsFrom */
        
        public static System.Reflection.MemberInfo MethodAddress(TCustomActionBarColorMap.bd Self, [System.Runtime.InteropServices.In] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        } /* MethodAddress */
        
        public static string MethodName(TCustomActionBarColorMap.bd Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        } /* MethodName */
        
        /// <summary>
        /// Field and message lookups by name work on this instance through TObjectHelper.
        /// </summary>
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        } /* FieldAddress */
        
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        } /* Dispatch */
        
        /// <summary>
        /// Runs the class constructor of the ActnMan Unit before this type is first used, so its
        /// static setup is finished before Unit.a and Unit.b are called.
        /// </summary>
        static TCustomActionBarColorMap() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.ActnMan.Unit).TypeHandle);
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class bd : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Stores the type handle of TCustomActionBarColorMap in FInstanceTypeHandle.
            /// </summary>
            public bd() : base() {
                this.FInstanceTypeHandle = typeof (TCustomActionBarColorMap).TypeHandle;
            } /* Create */
            
            /// <summary>
            /// Assigns a new bd to kp, then forces the class constructor of
            /// TCustomActionBarColorMap. RuntimeHelpers does not run a class constructor again once
            /// it has run.
            /// </summary>
            static bd() {
                kp = new TCustomActionBarColorMap.bd();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TCustomActionBarColorMap).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new color map with the given owner, so the instance goes through the
            /// normal constructor, UpdateColors included.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TCustomActionBarColorMap(AOwner);
            } /* Create */
            
            /// <summary>
            /// Forwards registry updates for this class reference to TComponentHelper; Register
            /// chooses between adding and removing the entry.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID) {
                  Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
                  
            } /* UpdateRegistry */
        }
    }
}
