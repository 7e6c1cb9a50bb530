/*
 * Defines two action-bar colour maps that differ only in palette. Each republishes the base colour
 * properties as browsable with designer DefaultValue attributes, and every accessor simply
 * forwards to the base. Each overrides UpdateColors to call the base version and then overwrite
 * the colours with fixed values. A nested descriptor class per map keeps a static instance of
 * itself and builds a new map for an owner on request. Touching a descriptor runs a
 * static-initialisation chain: first the descriptor, then its colour map class, then the
 * ActnColorMaps unit.
 */
namespace Elrevia.Vcl.ActnColorMaps {
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.ActnMan;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnColorMaps")]
    public partial class TXPColorMap : TCustomActionBarColorMap {
        
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class cg : TCustomActionBarColorMap.bd {
            /// <summary>
            /// Set by the static constructor below before TXPColorMap's static setup runs. Reading
            /// it through cg triggers that constructor if it has not run yet.
            /// </summary>
            public static cg hj;
            
            /// <summary>
            /// Creating the singleton descriptor here and then running the TXPColorMap class
            /// constructor ensures the descriptor exists before the component type's own static
            /// setup can look it up.
            /// </summary>
            static cg() {
                hj = new TXPColorMap.cg();
                // RunClassConstructor returns at once if TXPColorMap's static constructor has
                // already run, so reaching this line again repeats no initialisation.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXPColorMap).TypeHandle);
            }
            
            /// <summary>
            /// Public, so more cg objects can be made, but hj keeps only the one created by the
            /// static constructor.
            /// </summary>
            public cg() {
                // The descriptor records which concrete type it builds, and its parent descriptor,
                // so the runtime can walk the class hierarchy the same way it walks the component
                // types.
                FInstanceTypeHandle = typeof(TXPColorMap).TypeHandle;
                FClassParent = TCustomActionBarColorMap.bd.kp;
            }
            
            /// <summary>
            /// Factory entry point used by the runtime to build a TXPColorMap for a given owner; it
            /// always returns a new instance and never caches one.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                // AOwner is passed to the constructor unchanged; no check is made here.
                object Result = new TXPColorMap(AOwner);
                return Result;
            }
        }

        /// <summary>
        /// The DefaultValue attributes on these overrides must match what UpdateColors assigns, or
        /// the designer will treat default colours as changed and stream them out.
        /// </summary>
        [System.ComponentModel.DefaultValue(-16777195)]
        [System.ComponentModel.Browsable(true)]
        public TColor ShadowColor {
            // Declared without override, this property hides the base one. Reads and writes
            // through either name end in the base accessors, so the two never disagree.
            get {
                TColor Result = base.ShadowColor;
                return Result;
            }
            // Nothing is validated or raised here; a change has exactly the effects of the base
            // setter.
            set {
                base.ShadowColor = value;
            }
        }
        
        /// <summary>
        /// Each property only forwards to the base implementation; the override exists so this
        /// class can publish its own default value and make the property browsable.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-16777201)]
        public TColor Color {
            // Returns base.Color as it stands, so right after UpdateColors this is -16777201 until
            // something sets it again.
            get {
                TColor Result = base.Color;
                return Result;
            }
            // The In attribute on the value parameter is interop marshalling metadata. Ordinary
            // managed calls, such as those in UpdateColors, pass the value as with any other
            // setter.
            [param: System.Runtime.InteropServices.In]
            set {
                base.Color = value;
            }
        }
        
        /// <summary>
        /// UpdateColors writes 8421504 here too, so a freshly updated map holds exactly this
        /// default.
        /// </summary>
        [System.ComponentModel.DefaultValue(8421504)]
        [System.ComponentModel.Browsable(true)]
        public TColor DisabledColor {
            get {
                TColor Result = base.DisabledColor;
                return Result;
            }
            set {
                base.DisabledColor = value;
            }
        }
        
        /// <summary>
        /// Only DisabledFontColor (-16777199), HotColor (536870912) and SelectedFontColor (0) hold
        /// the same default in both maps.
        /// </summary>
        [System.ComponentModel.DefaultValue(-16777199)]
        [System.ComponentModel.Browsable(true)]
        public TColor DisabledFontColor {
            get {
                TColor Result = base.DisabledFontColor;
                return Result;
            }
            set {
                base.DisabledFontColor = value;
            }
        }
        
        /// <summary>
        /// DisabledFontShadow is -16777196, one below ShadowColor's -16777195. The two are separate
        /// values, so setting one here leaves the other as it is.
        /// </summary>
        [System.ComponentModel.DefaultValue(-16777196)]
        [System.ComponentModel.Browsable(true)]
        public TColor DisabledFontShadow {
            get {
                TColor Result = base.DisabledFontShadow;
                return Result;
            }
            set {
                base.DisabledFontShadow = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-16777208)]
        public TColor FontColor {
            // FontColor and BtnSelectedFont both default to -16777208, and UpdateColors sets both
            // to that value.
            get {
                TColor Result = base.FontColor;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set {
                base.FontColor = value;
            }
        }
        
        /// <summary>
        /// HighlightColor has no DefaultValue because UpdateColors derives it at runtime with
        /// GetHighLightColor, so no fixed constant can describe it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TColor HighlightColor {
            // Holds whatever GetHighLightColor returned when UpdateColors last ran, unless it has
            // been set since.
            get {
                TColor Result = base.HighlightColor;
                return Result;
            }
            set {
                base.HighlightColor = value;
            }
        }
        
        /// <summary>
        /// HotColor and HotFontColor both default to the same value, 536870912, and UpdateColors
        /// assigns that same value to each of them.
        /// </summary>
        [System.ComponentModel.DefaultValue(536870912)]
        [System.ComponentModel.Browsable(true)]
        public TColor HotColor {
            get {
                TColor Result = base.HotColor;
                return Result;
            }
            set {
                base.HotColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(536870912)]
        [System.ComponentModel.Browsable(true)]
        public TColor HotFontColor {
            get {
                TColor Result = base.HotFontColor;
                return Result;
            }
            set {
                base.HotFontColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777211)]
        [System.ComponentModel.Browsable(true)]
        public TColor MenuColor {
            // MenuColor defaults to -16777211, ten more than Color's -16777201, and UpdateColors
            // sets each of them separately.
            get {
                TColor Result = base.MenuColor;
                return Result;
            }
            set {
                base.MenuColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(16777215)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameTopLeftInner {
            // The two inner frame edges and BtnSelectedColor all use 16777215, and both outer
            // edges use 8029834, so the top-left and bottom-right frames match by default.
            get {
                TColor Result = base.FrameTopLeftInner;
                return Result;
            }
            set {
                base.FrameTopLeftInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(8029834)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameTopLeftOuter {
            get {
                TColor Result = base.FrameTopLeftOuter;
                return Result;
            }
            set {
                base.FrameTopLeftOuter = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(16777215)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameBottomRightInner {
            get {
                TColor Result = base.FrameBottomRightInner;
                return Result;
            }
            set {
                base.FrameBottomRightInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(8029834)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameBottomRightOuter {
            get {
                TColor Result = base.FrameBottomRightOuter;
                return Result;
            }
            set {
                base.FrameBottomRightOuter = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(13003057)]
        [System.ComponentModel.Browsable(true)]
        public TColor BtnFrameColor {
            // UpdateColors writes 13003057 as a literal; it is not derived from any other colour.
            get {
                TColor Result = base.BtnFrameColor;
                return Result;
            }
            set {
                base.BtnFrameColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(16777215)]
        [System.ComponentModel.Browsable(true)]
        public TColor BtnSelectedColor {
            get {
                TColor Result = base.BtnSelectedColor;
                return Result;
            }
            set {
                base.BtnSelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777208)]
        [System.ComponentModel.Browsable(true)]
        public TColor BtnSelectedFont {
            get {
                TColor Result = base.BtnSelectedFont;
                return Result;
            }
            set {
                base.BtnSelectedFont = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(15717318)]
        [System.ComponentModel.Browsable(true)]
        public TColor SelectedColor {
            // SelectedColor 15717318 and SelectedFontColor 0 are also fixed literals in
            // UpdateColors. SelectedFontColor is the only XP default that is 0.
            get {
                TColor Result = base.SelectedColor;
                return Result;
            }
            set {
                base.SelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TColor SelectedFontColor {
            get {
                TColor Result = base.SelectedFontColor;
                return Result;
            }
            set {
                base.SelectedFontColor = value;
            }
        }
        
        /// <summary>
        /// UnusedColor is derived the same way as HighlightColor, so it also carries no fixed
        /// DefaultValue.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TColor UnusedColor {
            get {
                // UnusedColor equals HighlightColor right after UpdateColors, but this setter
                // writes only base.UnusedColor, so later changes to one do not carry over to the
                // other.
                TColor Result = base.UnusedColor;
                return Result;
            }
            set {
                base.UnusedColor = value;
            }
        }
        
        /// <summary>
        /// The accessors and the event are synchronized so that handler reads, writes, adds and
        /// removes on one instance do not interleave.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnColorChange() {
            // Synchronized on an instance method locks this object, the same lock the setter and
            // both event accessors take. Other code that locks the colour map blocks these calls
            // too.
            TNotifyEvent Result = base.get_OnColorChange();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnColorChange(TNotifyEvent Value) {
            // Passes the handler, including null, to the base setter unchanged.
            base.set_OnColorChange(Value);
        }
        
        public event TNotifyEvent OnColorChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The add and remove accessors forward to the base event under the same instance
                // lock as the methods above.
                base.OnColorChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnColorChange -= value;
            }
        }
        
        /// <summary>
        /// Running the unit's class constructor first guarantees that unit-level initialisation is
        /// complete before any TXPColorMap member is used.
        /// </summary>
        static TXPColorMap() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnColorMaps.Unit).TypeHandle);
        }
        
        /// <summary>
        /// Adds nothing to the base constructor; this class sets its palette only in UpdateColors.
        /// </summary>
        public TXPColorMap(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// The base call runs first, so every assignment below overrides whatever the base class
        /// set; the order of the assignments after it does not matter.
        /// </summary>
        public override void UpdateColors() {
            base.UpdateColors();
            // Each assignment goes through this class's property and on to the base setter, so
            // whatever the base setter does runs once per line, twenty times in all.
            this.Color = ((TColor)(-16777201));
            this.MenuColor = ((TColor)(-16777211));
            this.BtnFrameColor = ((TColor)(13003057));
            this.BtnSelectedColor = ((TColor)(16777215));
            this.BtnSelectedFont = ((TColor)(-16777208));
            this.DisabledFontColor = ((TColor)(-16777199));
            this.DisabledFontShadow = ((TColor)(-16777196));
            this.DisabledColor = ((TColor)(8421504));
            this.FontColor = ((TColor)(-16777208));
            this.FrameTopLeftInner = ((TColor)(16777215));
            this.FrameTopLeftOuter = ((TColor)(8029834));
            this.FrameBottomRightInner = ((TColor)(16777215));
            this.FrameBottomRightOuter = ((TColor)(8029834));
            // The highlight is computed from the same base colour as Color, -16777201, with 15
            // passed to GetHighLightColor.
            this.HighlightColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(((TColor)(-16777201)), ((System.Byte)(15)));
            this.HotColor = ((TColor)(536870912));
            this.HotFontColor = ((TColor)(536870912));
            this.SelectedColor = ((TColor)(15717318));
            this.SelectedFontColor = ((TColor)(0));
            this.ShadowColor = ((TColor)(-16777195));
            // UnusedColor repeats the HighlightColor computation, so the two start out equal.
            this.UnusedColor = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(((TColor)(-16777201)), ((System.Byte)(15)));
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnColorMaps")]
    public partial class TTwilightColorMap : TCustomActionBarColorMap {
        
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class cu : TCustomActionBarColorMap.bd {
            /// <summary>
            /// Set by cu's static constructor before TTwilightColorMap's static setup runs, in the
            /// same order as the XP descriptor's field.
            /// </summary>
            public static cu hx;
            
            /// <summary>
            /// As with the XP map, the descriptor singleton is stored before the component's class
            /// constructor runs.
            /// </summary>
            static cu() {
                hx = new TTwilightColorMap.cu();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTwilightColorMap).TypeHandle);
            }
            
            /// <summary>
            /// Records TTwilightColorMap as the built type, under the same FClassParent value that
            /// cg uses.
            /// </summary>
            public cu() {
                FInstanceTypeHandle = typeof(TTwilightColorMap).TypeHandle;
                FClassParent = TCustomActionBarColorMap.bd.kp;
            }
            
            /// <summary>
            /// Factory entry point for the dark palette; it returns a new TTwilightColorMap bound
            /// to the owner it is given.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TTwilightColorMap(AOwner);
                return Result;
            }
        }

        /// <summary>
        /// Defaults in this class follow the dark palette and have to stay in step with
        /// TTwilightColorMap.UpdateColors.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TColor Color {
            // Color and MenuColor both default to 0 here, whereas the XP map gives them different
            // values.
            get {
                TColor Result = base.Color;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set {
                base.Color = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777199)]
        [System.ComponentModel.Browsable(true)]
        public TColor DisabledFontColor {
            get {
                TColor Result = base.DisabledFontColor;
                return Result;
            }
            set {
                base.DisabledFontColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TColor DisabledFontShadow {
            // Here DisabledFontShadow and ShadowColor both default to 0, whereas the XP map keeps
            // them one apart.
            get {
                TColor Result = base.DisabledFontShadow;
                return Result;
            }
            set {
                base.DisabledFontShadow = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(16777215)]
        public TColor FontColor {
            // FontColor and HotFontColor share 16777215, both as defaults and in UpdateColors.
            get {
                TColor Result = base.FontColor;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set {
                base.FontColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public TColor HighlightColor {
            get {
                TColor Result = base.HighlightColor;
                return Result;
            }
            set {
                base.HighlightColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(536870912)]
        [System.ComponentModel.Browsable(true)]
        public TColor HotColor {
            // HotColor keeps the XP map's 536870912, but HotFontColor here is 16777215 rather than
            // matching it.
            get {
                TColor Result = base.HotColor;
                return Result;
            }
            set {
                base.HotColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(16777215)]
        [System.ComponentModel.Browsable(true)]
        public TColor HotFontColor {
            get {
                TColor Result = base.HotFontColor;
                return Result;
            }
            set {
                base.HotFontColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TColor FrameTopLeftInner {
            // Both inner frame edges default to 0 and both outer edges to -16777195, so top-left
            // matches bottom-right as in the XP map.
            get {
                TColor Result = base.FrameTopLeftInner;
                return Result;
            }
            set {
                base.FrameTopLeftInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777195)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameTopLeftOuter {
            get {
                TColor Result = base.FrameTopLeftOuter;
                return Result;
            }
            set {
                base.FrameTopLeftOuter = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TColor FrameBottomRightInner {
            get {
                TColor Result = base.FrameBottomRightInner;
                return Result;
            }
            set {
                base.FrameBottomRightInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777195)]
        [System.ComponentModel.Browsable(true)]
        public TColor FrameBottomRightOuter {
            get {
                TColor Result = base.FrameBottomRightOuter;
                return Result;
            }
            set {
                base.FrameBottomRightOuter = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-16777195)]
        public TColor BtnFrameColor {
            get {
                TColor Result = base.BtnFrameColor;
                return Result;
            }
            set {
                base.BtnFrameColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-16777195)]
        public TColor BtnSelectedColor {
            // Six defaults here are -16777195: both outer frame edges, BtnFrameColor,
            // BtnSelectedColor, DisabledColor and SelectedColor.
            get {
                TColor Result = base.BtnSelectedColor;
                return Result;
            }
            set {
                base.BtnSelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TColor BtnSelectedFont {
            get {
                TColor Result = base.BtnSelectedFont;
                return Result;
            }
            set {
                base.BtnSelectedFont = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TColor MenuColor {
            get {
                TColor Result = base.MenuColor;
                return Result;
            }
            set {
                base.MenuColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777195)]
        [System.ComponentModel.Browsable(true)]
        public TColor DisabledColor {
            get {
                TColor Result = base.DisabledColor;
                return Result;
            }
            set {
                base.DisabledColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(-16777195)]
        [System.ComponentModel.Browsable(true)]
        public TColor SelectedColor {
            get {
                TColor Result = base.SelectedColor;
                return Result;
            }
            set {
                base.SelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TColor SelectedFontColor {
            get {
                TColor Result = base.SelectedFontColor;
                return Result;
            }
            set {
                base.SelectedFontColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TColor ShadowColor {
            // Nine defaults in this map are 0, including ShadowColor, SelectedFontColor and
            // UnusedColor.
            get {
                TColor Result = base.ShadowColor;
                return Result;
            }
            set {
                base.ShadowColor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TColor UnusedColor {
            get {
                TColor Result = base.UnusedColor;
                return Result;
            }
            set {
                base.UnusedColor = value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnColorChange() {
            TNotifyEvent Result = base.get_OnColorChange();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnColorChange(TNotifyEvent Value) {
            base.set_OnColorChange(Value);
        }
        
        public event TNotifyEvent OnColorChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnColorChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnColorChange -= value;
            }
        }
        
        static TTwilightColorMap() {
            // Runs the same unit static constructor that the XP map's static constructor runs.
            // Whichever map is touched first triggers it, and the other map's call then returns at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnColorMaps.Unit).TypeHandle);
        }
        
        public TTwilightColorMap(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Unlike the XP map, this palette assigns HighlightColor and UnusedColor as fixed
        /// constants, and it never assigns BtnFrameColor, which keeps whatever value the base class
        /// set.
        /// </summary>
        public override void UpdateColors() {
            // Nineteen assignments follow the base call, one fewer than the XP map's twenty,
            // because BtnFrameColor is left out.
            base.UpdateColors();
            this.Color = ((TColor)(0));
            this.MenuColor = ((TColor)(0));
            this.DisabledFontColor = ((TColor)(-16777199));
            this.DisabledFontShadow = ((TColor)(0));
            this.DisabledColor = ((TColor)(-16777195));
            this.FontColor = ((TColor)(16777215));
            this.FrameTopLeftInner = ((TColor)(0));
            this.FrameTopLeftOuter = ((TColor)(-16777195));
            this.FrameBottomRightInner = ((TColor)(0));
            this.FrameBottomRightOuter = ((TColor)(-16777195));
            this.HighlightColor = ((TColor)(0));
            this.HotColor = ((TColor)(536870912));
            this.HotFontColor = ((TColor)(16777215));
            this.BtnSelectedColor = ((TColor)(-16777195));
            this.BtnSelectedFont = ((TColor)(0));
            this.SelectedColor = ((TColor)(-16777195));
            this.SelectedFontColor = ((TColor)(0));
            this.ShadowColor = ((TColor)(0));
            this.UnusedColor = ((TColor)(0));
        }
    }
}
