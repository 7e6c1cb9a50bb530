/*
 * Republishes the members that TCategoryPanelGroup inherits from TCustomCategoryPanelGroup as
 * public members, each a pass-through to the base member of the same name with no logic of its
 * own. Properties carry Browsable and DefaultValue attributes, so a designer or serializer can
 * list them and compare each value with the default given. Other settings are exposed as get_,
 * set_ and stored_ method trios, and handlers as events plus get_/set_ methods that lock the
 * instance. The static constructor runs the Elrevia.Vcl.Units.ExtCtrls type initializer before
 * this class is used. The nested class ub stores one instance of itself in baw and can build a new
 * control for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.ExtCtrls {
    /// <summary>
    /// Tags the class with the unit string Elrevia.Vcl.ExtCtrls. The class declares no fields, so
    /// every value read or written through it is held by TCustomCategoryPanelGroup, and any change
    /// in behaviour has to be made there.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
    public class TCategoryPanelGroup : TCustomCategoryPanelGroup {
        /// <summary>
        /// Hides the inherited Align with new, so only a variable typed as TCategoryPanelGroup goes
        /// through this wrapper. Through a base-typed reference the base member is called directly,
        /// with the same result, because the wrapper only forwards. The designer compares the value
        /// with the Int16 default given here.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((Int16)3)]
        public new TAlign Align { get { return base.Align; } set { base.Align = value; } }
        /// <summary>
        /// Synchronized makes the call lock on this instance. It therefore runs one at a time with
        /// the other Synchronized handler accessors of the same object when several threads use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TCanResizeEvent get_OnCanResize() { return base.get_OnCanResize(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnCanResize(TCanResizeEvent Value) { base.set_OnCanResize(Value); }
        /// <summary>
        /// The add and remove accessors forward the delegate to base.OnCanResize under the same
        /// instance lock as get_ and set_. A subscription made here and a set_OnCanResize call from
        /// another thread therefore do not interleave inside this class.
        /// </summary>
        public new event TCanResizeEvent OnCanResize { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnCanResize += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnCanResize -= value; } }
        /// <summary>
        /// Anchors is exposed as a get_/set_/stored_ trio instead of a property. set_Anchors writes
        /// base.Anchors, so any check or layout work a new value causes happens in the base setter.
        /// </summary>
        public new TAnchors get_Anchors() { return base.Anchors; }
        public new void set_Anchors(TAnchors Value) { base.Anchors = Value; }
        /// <summary>
        /// Returns exactly what base.stored_Anchors returns. This class adds no rule of its own, so
        /// any change to when Anchors counts as stored belongs in the base.
        /// </summary>
        public bool stored_Anchors() { return base.stored_Anchors(); }
        /// <summary>
        /// [param: In] on the setter's value only marks it as an input parameter for interop
        /// marshalling. In a managed call the value is handed straight to the base setter.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((Int16)15)]
        public new TBevelEdges BevelEdges { get { return base.BevelEdges; } [param: In] set { base.BevelEdges = value; } }
        [DefaultValue((Int16)2)]
        [Browsable(true)]
        public new TBevelCut BevelInner { get { return base.BevelInner; } [param: In] set { base.BevelInner = value; } }
        [Browsable(true)]
        [DefaultValue((Int16)1)]
        public new TBevelCut BevelOuter { get { return base.BevelOuter; } [param: In] set { base.BevelOuter = value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new TBevelKind BevelKind { get { return base.BevelKind; } [param: In] set { base.BevelKind = value; } }
        /// <summary>
        /// This default is an int literal, while most enumerated settings here use Int16 casts. If
        /// the base constructor sets a different width, the designer treats a freshly created
        /// group's BevelWidth as changed.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public new TBevelWidth BevelWidth { get { return base.BevelWidth; } [param: In] set { base.BevelWidth = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value) { base.set_OnDblClick(Value); }
        public new event TNotifyEvent OnDblClick { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDblClick += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDblClick -= value; } }
        /// <summary>
        /// The BiDiMode trio reads and writes base.BiDiMode. stored_BiDiMode gives the base answer
        /// unchanged, so how this value relates to ParentBiDiMode is decided in the base.
        /// </summary>
        public new TBiDiMode get_BiDiMode() { return base.BiDiMode; }
        public new void set_BiDiMode(TBiDiMode Value) { base.BiDiMode = Value; }
        public bool stored_BiDiMode() { return base.stored_BiDiMode(); }
        [Browsable(true)]
        [DefaultValue((Int16)0)]
        public new TAlignment ChevronAlignment { get { return base.ChevronAlignment; } [param: In] set { base.ChevronAlignment = value; } }
        [DefaultValue(0)]
        [Browsable(true)]
        public new TColor ChevronColor { get { return base.ChevronColor; } [param: In] set { base.ChevronColor = value; } }
        /// <summary>
        /// The default is given as a plain integer colour value. Keep it equal to the base's
        /// initial ChevronHotColor, or a new group is reported as modified.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(8421504)]
        public new TColor ChevronHotColor { get { return base.ChevronHotColor; } [param: In] set { base.ChevronHotColor = value; } }
        /// <summary>
        /// Browsable but with no DefaultValue, so a designer has no listed default to compare
        /// against. The setter passes the TSizeConstraints reference to the base setter, and this
        /// wrapper makes no copy of its own.
        /// </summary>
        [Browsable(true)]
        public new TSizeConstraints Constraints { get { return base.Constraints; } [param: In] set { base.Constraints = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
        public new event TContextPopupEvent OnContextPopup { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnContextPopup += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnContextPopup -= value; } }
        [Browsable(true)]
        [DefaultValue((Int16)0)]
        public new bool DockSite { get { return base.DockSite; } set { base.DockSite = value; } }
        /// <summary>
        /// The DoubleBuffered trio forwards to base.DoubleBuffered. Whether the value is stored is
        /// answered only by base.stored_DoubleBuffered, since ParentDoubleBuffered is a separate
        /// property below.
        /// </summary>
        public new bool get_DoubleBuffered() { return base.DoubleBuffered; }
        public new void set_DoubleBuffered(bool Value) { base.DoubleBuffered = Value; }
        public bool stored_DoubleBuffered() { return base.stored_DoubleBuffered(); }
        [DefaultValue((Int16)(-12))]
        [Browsable(true)]
        public new TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }
        [Browsable(true)]
        [DefaultValue((Int16)0)]
        public new TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }
        /// <summary>
        /// set_Enabled writes base.Enabled directly. Any effect on child panels or painting comes
        /// from the base setter, not from this wrapper.
        /// </summary>
        public new bool get_Enabled() { return base.Enabled; }
        public new void set_Enabled(bool Value) { base.Enabled = Value; }
        public bool stored_Enabled() { return base.stored_Enabled(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick() { return base.get_OnClick(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick() { return base.stored_OnClick(); }
        public new event TNotifyEvent OnClick { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnClick += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnClick -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }
        public new event TNotifyEvent OnEnter { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEnter += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEnter -= value; } }
        /// <summary>
        /// Color and Ctl3D are trios without a DefaultValue. A caller has to use stored_Color or
        /// stored_Ctl3D to learn what the base reports about them.
        /// </summary>
        public new TColor get_Color() { return base.Color; }
        public new void set_Color(TColor Value) { base.Color = Value; }
        public bool stored_Color() { return base.stored_Color(); }
        public new bool get_Ctl3D() { return base.Ctl3D; }
        public new void set_Ctl3D(bool Value) { base.Ctl3D = Value; }
        public bool stored_Ctl3D() { return base.stored_Ctl3D(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit() { return base.get_OnExit(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }
        public new event TNotifyEvent OnExit { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnExit += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnExit -= value; } }
        /// <summary>
        /// get_Font returns the object that base.Font gives back, and no copy is made here.
        /// Changing that object's members changes it for the control as well.
        /// </summary>
        public new TFont get_Font() { return base.Font; }
        public new void set_Font(TFont Value) { base.Font = Value; }
        public bool stored_Font() { return base.stored_Font(); }
        /// <summary>
        /// Both gradient colours have integer defaults. A new group whose base initial colours
        /// match these values is shown by the designer as unchanged.
        /// </summary>
        [DefaultValue(15790320)]
        [Browsable(true)]
        public new TColor GradientBaseColor { get { return base.GradientBaseColor; } [param: In] set { base.GradientBaseColor = value; } }
        [DefaultValue(12632256)]
        [Browsable(true)]
        public new TColor GradientColor { get { return base.GradientColor; } [param: In] set { base.GradientColor = value; } }
        [DefaultValue((Int16)1)]
        [Browsable(true)]
        public new TGradientDirection GradientDirection { get { return base.GradientDirection; } [param: In] set { base.GradientDirection = value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new TAlignment HeaderAlignment { get { return base.HeaderAlignment; } [param: In] set { base.HeaderAlignment = value; } }
        /// <summary>
        /// HeaderFont and HeaderImage have no DefaultValue. Their setters pass the object reference
        /// to the base setter, which decides how it is taken over.
        /// </summary>
        [Browsable(true)]
        public new TFont HeaderFont { get { return base.HeaderFont; } [param: In] set { base.HeaderFont = value; } }
        [Browsable(true)]
        [DefaultValue(24)]
        public new Int32 HeaderHeight { get { return base.HeaderHeight; } [param: In] set { base.HeaderHeight = value; } }
        [Browsable(true)]
        public new TPicture HeaderImage { get { return base.HeaderImage; } [param: In] set { base.HeaderImage = value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new TCustomCategoryPanelGroup.THeaderStyle HeaderStyle { get { return base.HeaderStyle; } [param: In] set { base.HeaderStyle = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetSiteInfoEvent get_OnGetSiteInfo() { return base.get_OnGetSiteInfo(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value) { base.set_OnGetSiteInfo(Value); }
        public new event TGetSiteInfoEvent OnGetSiteInfo { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnGetSiteInfo += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnGetSiteInfo -= value; } }
        [Browsable(true)]
        [DefaultValue(350)]
        public new Int32 Height { get { return base.Height; } set { base.Height = value; } }
        [Browsable(true)]
        public new TImageList Images { get { return base.Images; } [param: In] set { base.Images = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate() { return base.get_OnMouseActivate(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value) { base.set_OnMouseActivate(Value); }
        public new event TMouseActivateEvent OnMouseActivate { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseActivate += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseActivate -= value; } }
        [Browsable(true)]
        public new TPadding Padding { get { return base.Padding; } [param: In] set { base.Padding = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }
        public new event TMouseEvent OnMouseDown { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseDown += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseDown -= value; } }
        [DefaultValue((Int16)(-1))]
        [Browsable(true)]
        public new bool ParentBiDiMode { get { return base.ParentBiDiMode; } set { base.ParentBiDiMode = value; } }
        [Browsable(true)]
        [DefaultValue((Int16)0)]
        public new bool ParentBackground { get { return base.ParentBackground; } set { base.ParentBackground = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter() { return base.get_OnMouseEnter(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value) { base.set_OnMouseEnter(Value); }
        public new event TNotifyEvent OnMouseEnter { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseEnter += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseEnter -= value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new bool ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }
        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public new bool ParentCtl3D { get { return base.ParentCtl3D; } set { base.ParentCtl3D = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave() { return base.get_OnMouseLeave(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value) { base.set_OnMouseLeave(Value); }
        public new event TNotifyEvent OnMouseLeave { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseLeave += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseLeave -= value; } }
        [DefaultValue((Int16)(-1))]
        [Browsable(true)]
        public new bool ParentDoubleBuffered { get { return base.ParentDoubleBuffered; } set { base.ParentDoubleBuffered = value; } }
        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public new bool ParentFont { get { return base.ParentFont; } set { base.ParentFont = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
        public new event TMouseMoveEvent OnMouseMove { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseMove += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseMove -= value; } }
        [DefaultValue((Int16)(-1))]
        [Browsable(true)]
        public new bool ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }
        [Browsable(true)]
        public new TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }
        public new event TMouseEvent OnMouseUp { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseUp += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseUp -= value; } }
        public new bool get_ShowHint() { return base.ShowHint; }
        public new void set_ShowHint(bool Value) { base.ShowHint = Value; }
        public bool stored_ShowHint() { return base.stored_ShowHint(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelEvent get_OnMouseWheel() { return base.get_OnMouseWheel(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheel(TMouseWheelEvent Value) { base.set_OnMouseWheel(Value); }
        public new event TMouseWheelEvent OnMouseWheel { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheel += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheel -= value; } }
        [Browsable(true)]
        [DefaultValue((Int16)(-1))]
        public new TTabOrder TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelDown() { return base.get_OnMouseWheelDown(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value) { base.set_OnMouseWheelDown(Value); }
        public new event TMouseWheelUpDownEvent OnMouseWheelDown { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelDown += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelDown -= value; } }
        [DefaultValue((Int16)0)]
        [Browsable(true)]
        public new bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
        /// <summary>
        /// The Visible trio reads and writes base.Visible, and stored_Visible adds nothing to the
        /// base answer.
        /// </summary>
        public new bool get_Visible() { return base.Visible; }
        public new void set_Visible(bool Value) { base.Visible = Value; }
        public bool stored_Visible() { return base.stored_Visible(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelUp() { return base.get_OnMouseWheelUp(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value) { base.set_OnMouseWheelUp(Value); }
        public new event TMouseWheelUpDownEvent OnMouseWheelUp { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelUp += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelUp -= value; } }
        [Browsable(true)]
        [DefaultValue(200)]
        public new Int32 Width { get { return base.Width; } set { base.Width = value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnResize() { return base.get_OnResize(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnResize(TNotifyEvent Value) { base.set_OnResize(Value); }
        public new event TNotifyEvent OnResize { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnResize += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnResize -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TConstrainedResizeEvent get_OnConstrainedResize() { return base.get_OnConstrainedResize(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnConstrainedResize(TConstrainedResizeEvent Value) { base.set_OnConstrainedResize(Value); }
        public new event TConstrainedResizeEvent OnConstrainedResize { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnConstrainedResize += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnConstrainedResize -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockDropEvent get_OnDockDrop() { return base.get_OnDockDrop(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(TDockDropEvent Value) { base.set_OnDockDrop(Value); }
        public new event TDockDropEvent OnDockDrop { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDockDrop += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDockDrop -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockOverEvent get_OnDockOver() { return base.get_OnDockOver(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(TDockOverEvent Value) { base.set_OnDockOver(Value); }
        public new event TDockOverEvent OnDockOver { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDockOver += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDockOver -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }
        public new event TDragDropEvent OnDragDrop { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragDrop += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragDrop -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }
        public new event TDragOverEvent OnDragOver { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragOver += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragOver -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value) { base.set_OnEndDock(Value); }
        public new event TEndDragEvent OnEndDock { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDock += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDock -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }
        public new event TEndDragEvent OnEndDrag { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDrag += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDrag -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value) { base.set_OnStartDock(Value); }
        public new event TStartDockEvent OnStartDock { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDock += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDock -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }
        public new event TStartDragEvent OnStartDrag { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDrag += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDrag -= value; } }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUnDockEvent get_OnUnDock() { return base.get_OnUnDock(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUnDock(TUnDockEvent Value) { base.set_OnUnDock(Value); }
        public new event TUnDockEvent OnUnDock { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnUnDock += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnUnDock -= value; } }
        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs the type initializer of
        /// Elrevia.Vcl.Units.ExtCtrls if it has not yet run, and does nothing if it already has.
        /// The unit's static setup is therefore in place before any member of this class runs.
        /// </summary>
        static TCategoryPanelGroup() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }
        /// <summary>
        /// Passes the owner straight to the base constructor and does nothing else. All initial
        /// values, including those the DefaultValue attributes must match, come from the base.
        /// </summary>
        public TCategoryPanelGroup(Component AOwner) : base(AOwner) { }

        /// <summary>
        /// ub extends TCustomCategoryPanelGroup.tz. Its instance constructor fills the inherited
        /// FInstanceTypeHandle and FClassParent fields, and its override builds new controls on
        /// request.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ub : TCustomCategoryPanelGroup.tz {
            /// <summary>
            /// FInstanceTypeHandle is set to the handle of Elrevia.Vcl.TCategoryPanelGroup exactly
            /// as written. FClassParent takes the value held in the static tz.bau.
            /// </summary>
            public ub() {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TCategoryPanelGroup).TypeHandle;
                FClassParent = TCustomCategoryPanelGroup.tz.bau;
            }
            /// <summary>
            /// Order matters here. The single ub instance is created and stored in the inherited
            /// static baw first, and then the TCategoryPanelGroup initializer runs, which in turn
            /// runs the ExtCtrls unit initializer. Creating the instance reads tz.bau, and by
            /// language rule that runs tz's type initializer first if it has one.
            /// </summary>
            static ub() {
                baw = new Elrevia.Vcl.TCategoryPanelGroup.ub();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCategoryPanelGroup).TypeHandle);
            }
            /// <summary>
            /// Returns a new Elrevia.Vcl.TCategoryPanelGroup built with AOwner, typed as Object.
            /// Code holding only this ub instance can therefore create the control without naming
            /// its type. Each call makes a fresh control, and AOwner is passed on unchanged.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(Component AOwner) {
                return new Elrevia.Vcl.TCategoryPanelGroup(AOwner);
            }
        }
    }
}
