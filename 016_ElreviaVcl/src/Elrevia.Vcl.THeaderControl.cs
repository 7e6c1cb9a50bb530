/*
 * Exposes a header control whose draw, click, resize and track section events take handlers typed
 * for THeaderControl, while the base class raises events typed for TCustomHeaderControl. For each
 * of those four events, a Set method keeps the caller's handler in a field and registers a
 * matching OnCustom adapter on the base. When the base fires, the adapter checks the sender type,
 * casts it and calls the stored handler. Every other property and event is a `new` member that
 * reads and writes the base member unchanged, and those event accessors combine delegates through
 * paired get_ and set_ methods. Static constructors force the ComCtrls unit type and this class to
 * initialize, and the nested vu class records the instance type and creates controls from an
 * owner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl {
  /// <summary>
  /// Every member below either forwards to TCustomHeaderControl or wraps one of four section events
  /// so that their handlers receive the sender as THeaderControl.
  /// </summary>
  [TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
  public class THeaderControl : TCustomHeaderControl {
    /// <summary>
    /// Adapter that SetOnDrawSection registers on the base. It does nothing when no draw handler is
    /// stored or when the sender is another TCustomHeaderControl type that is not a THeaderControl.
    /// Otherwise it casts the sender and passes the section, rectangle and pressed flag through
    /// unchanged.
    /// </summary>
    internal void OnCustomDrawSection(TCustomHeaderControl HeaderControl, THeaderSection Section, [In] TRect Rect, bool Pressed) {
      if (FOnDrawSection != null && HeaderControl is THeaderControl)
        FOnDrawSection((THeaderControl) HeaderControl, Section, Rect, Pressed);
    }
    
    /// <summary>
    /// Same adapter pattern for section clicks: forwards only when FOnSectionClick is set and the
    /// sender is a THeaderControl.
    /// </summary>
    internal void OnCustomSectionClick(TCustomHeaderControl HeaderControl, THeaderSection Section) {
      if (FOnSectionClick != null && HeaderControl is THeaderControl)
        FOnSectionClick((THeaderControl) HeaderControl, Section);
    }
    
    /// <summary>
    /// Resize adapter: the same guard on the stored handler and sender type, then forwards the
    /// section as given.
    /// </summary>
    internal void OnCustomSectionResize(TCustomHeaderControl HeaderControl, THeaderSection Section) {
      if (FOnSectionResize != null && HeaderControl is THeaderControl)
        FOnSectionResize((THeaderControl) HeaderControl, Section);
    }
    
    /// <summary>
    /// Forwards Width and State unchanged, so the stored handler sees exactly the values the base
    /// reported for this tracking step.
    /// </summary>
    internal void OnCustomSectionTrack(TCustomHeaderControl HeaderControl, THeaderSection Section, int Width,
                                      TSectionTrackState State) {
      if (FOnSectionTrack != null && HeaderControl is THeaderControl)
        FOnSectionTrack((THeaderControl) HeaderControl, Section, Width, State);
    }
    
    /// <summary>
    /// Returns the handler last stored by SetOnDrawSection, not the adapter registered on the base.
    /// The result is null when none is set or after it was cleared.
    /// </summary>
    internal TDrawSectionEvent GetOnDrawSection() {
      TDrawSectionEvent result = (TDrawSectionEvent) FOnDrawSection;
      return result;
    }
    
    /// <summary>
    /// Returns the caller's click handler from the field; the base only ever holds the
    /// OnCustomSectionClick adapter or null.
    /// </summary>
    internal TSectionNotifyEvent GetOnSectionClick() {
      TSectionNotifyEvent result = (TSectionNotifyEvent) FOnSectionClick;
      return result;
    }
    
    /// <summary>
    /// Returns the stored resize handler, null if none was set.
    /// </summary>
    internal TSectionNotifyEvent GetOnSectionResize() {
      TSectionNotifyEvent result = (TSectionNotifyEvent) FOnSectionResize;
      return result;
    }
    
    /// <summary>
    /// Returns the stored track handler, null if none was set.
    /// </summary>
    internal TSectionTrackEvent GetOnSectionTrack() {
      TSectionTrackEvent result = (TSectionTrackEvent) FOnSectionTrack;
      return result;
    }
    
    /// <summary>
    /// Stores the handler before registering the adapter, so an event raised by the base during
    /// registration already finds the new handler. A null Value clears both the field and the base
    /// registration, which leaves the base with no draw handler at all. Each non-null call passes a
    /// fresh adapter bound to this instance to the base setter.
    /// </summary>
    internal void SetOnDrawSection([In] TDrawSectionEvent Value) {
      FOnDrawSection = (TDrawSectionEvent) Value;
      if (Value != null)
        base.set_OnDrawSection(new TCustomDrawSectionEvent(OnCustomDrawSection));
      else
        base.set_OnDrawSection(null);
    }
    
    /// <summary>
    /// Same two steps as SetOnDrawSection: store the click handler first, then hand the base either
    /// the adapter or null.
    /// </summary>
    internal void SetOnSectionClick([In] TSectionNotifyEvent Value) {
      FOnSectionClick = (TSectionNotifyEvent) Value;
      if (Value != null)
        base.set_OnSectionClick(new TCustomSectionNotifyEvent(OnCustomSectionClick));
      else
        base.set_OnSectionClick(null);
    }
    
    /// <summary>
    /// Store-then-register for resize. Clearing with null also removes the adapter from the base.
    /// </summary>
    internal void SetOnSectionResize([In] TSectionNotifyEvent Value) {
      FOnSectionResize = (TSectionNotifyEvent) Value;
      if (Value != null)
        base.set_OnSectionResize(new TCustomSectionNotifyEvent(OnCustomSectionResize));
      else
        base.set_OnSectionResize(null);
    }
    
    /// <summary>
    /// Store-then-register for tracking. The adapter forwards width and state, so nothing is lost
    /// between the base event and the stored handler.
    /// </summary>
    internal void SetOnSectionTrack([In] TSectionTrackEvent Value) {
      FOnSectionTrack = (TSectionTrackEvent) Value;
      if (Value != null)
        base.set_OnSectionTrack(new TCustomSectionTrackEvent(OnCustomSectionTrack));
      else
        base.set_OnSectionTrack(null);
    }

    /// <summary>
    /// Runs the class constructor of Elrevia.Vcl.Units.ComCtrls before this class is first used, so
    /// static state set up there exists before a THeaderControl is created. RunClassConstructor
    /// does nothing if that constructor has already run.
    /// </summary>
    static THeaderControl() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }

    /// <summary>
    /// Passes the owner straight to the base constructor; this class adds no construction steps of
    /// its own.
    /// </summary>
    public THeaderControl(Component AOwner)
      : base(AOwner) {
    }

    /// <summary>
    /// Nested vu derives from TCustomHeaderControl.vt. ComVisible(false) keeps it out of COM type
    /// information, and CLSCompliant(false) marks it as not CLS compliant.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public new class vu : TCustomHeaderControl.vt {
      
      /// <summary>
      /// Assigns bcp a new vu when this type initializes, then forces THeaderControl's static
      /// constructor, which in turn initializes the ComCtrls unit type. So bcp is set before that
      /// chain runs.
      /// </summary>
      static vu() {
        bcp = new vu();
        RuntimeHelpers.RunClassConstructor(typeof(THeaderControl).TypeHandle);
      }
      
      /// <summary>
      /// Records THeaderControl as the instance type and TCustomHeaderControl.vt.bco as the class
      /// parent. Reading bco ensures that base type has been initialized first.
      /// </summary>
      public vu()
        : base() {
        FInstanceTypeHandle = typeof(THeaderControl).TypeHandle;
        FClassParent = TCustomHeaderControl.vt.bco;
      }
      
      /// <summary>
      /// Overrides the base member to build a THeaderControl for the given owner. Code holding only
      /// a vu instance can therefore create this concrete control type.
      /// </summary>
      public override  object __n44d8890f883820620ec58307(Component AOwner) {
        THeaderControl Result = new THeaderControl(AOwner);
        return Result;
      }
      
    }
    
    
    #region Mirroring Properties
    /// <summary>
    /// Republishes Align with Browsable(true) and a DefaultValue of alTop for property tools. Get
    /// and set pass straight to the base property, so any layout effect of assignment is the
    /// base's.
    /// </summary>
    [DefaultValue(TAlign.alTop)]
    [Browsable(true)]
    public new TAlign Align {
      get {
        TAlign result = (TAlign) base.Align;
        return result;
      }
      set {
        base.Align = (TAlign) value;
      }
    }
    
    /// <summary>
    /// Anchors, BiDiMode, DoubleBuffered, Enabled, Font, ShowHint and Visible are mirrored as get_,
    /// set_ and stored_ method triples rather than properties. Each of these forwards to the base
    /// property or to its stored_ check.
    /// </summary>
    public new TAnchors get_Anchors() {
      TAnchors result = (TAnchors) base.Anchors;
      return result;
    }
    
    public new void set_Anchors(TAnchors Value) {
      base.Anchors = Value;
    }
    
    /// <summary>
    /// Returns whatever base.stored_Anchors decides, so the rule for whether Anchors counts as
    /// stored stays in the base class.
    /// </summary>
    public new bool stored_Anchors() {
      bool result = (bool) base.stored_Anchors();
      return result;
    }
    
    public new TBiDiMode get_BiDiMode() {
      TBiDiMode result = (TBiDiMode) base.BiDiMode;
      return result;
    }
    
    public new void set_BiDiMode(TBiDiMode Value) {
      base.BiDiMode = Value;
    }
    
    /// <summary>
    /// Forwards the stored check for BiDiMode to the base unchanged.
    /// </summary>
    public new bool stored_BiDiMode() {
      bool result = (bool) base.stored_BiDiMode();
      return result;
    }
    
    /// <summary>
    /// Mirrored with DefaultValue 0 and Browsable(true); reads and writes go to base.BorderWidth.
    /// </summary>
    [DefaultValue(0)]
    [Browsable(true)]
    public new TBorderWidth BorderWidth {
      get {
        TBorderWidth result = (TBorderWidth) base.BorderWidth;
        return result;
      }
      set {
        base.BorderWidth = (TBorderWidth) value;
      }
    }
    
    public new bool get_DoubleBuffered() {
      bool result = (bool) base.DoubleBuffered;
      return result;
    }
    
    public new void set_DoubleBuffered(bool Value) {
      base.DoubleBuffered = Value;
    }
    
    public new bool stored_DoubleBuffered() {
      bool result = (bool) base.stored_DoubleBuffered();
      return result;
    }
    
    /// <summary>
    /// DragCursor, DragKind and DragMode are republished with defaults crDrag, dkDrag and dmManual.
    /// Each accessor only forwards to the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TCursor.crDrag)]
    public new TCursor DragCursor {
      get {
        TCursor result = (TCursor) base.DragCursor;
        return result;
      }
      set {
        base.DragCursor = (TCursor) value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue(TDragKind.dkDrag)]
    public new TDragKind DragKind {
      get {
        TDragKind result = (TDragKind) base.DragKind;
        return result;
      }
      set {
        base.DragKind = (TDragKind) value;
      }
    }
    
    [DefaultValue(TDragMode.dmManual)]
    [Browsable(true)]
    public new TDragMode DragMode {
      get {
        TDragMode result = (TDragMode) base.DragMode;
        return result;
      }
      set {
        base.DragMode = (TDragMode) value;
      }
    }
    
    /// <summary>
    /// The [param: In] on the setter only marks the value parameter. The new flag still reaches
    /// base.DragReorder unchanged, with false as the declared default.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    public new bool DragReorder {
      get {
        bool result = (bool) base.DragReorder;
        return result;
      }
      [param: In]
      set {
        base.DragReorder = (bool) value;
      }
    }
    
    public new bool get_Enabled() {
      bool result = (bool) base.Enabled;
      return result;
    }
    
    public new void set_Enabled(bool Value) {
      base.Enabled = Value;
    }
    
    /// <summary>
    /// Forwards the stored check for Enabled to the base.
    /// </summary>
    public new bool stored_Enabled() {
      bool result = (bool) base.stored_Enabled();
      return result;
    }
    
    public new TFont get_Font() {
      TFont result = (TFont) base.Font;
      return result;
    }
    
    /// <summary>
    /// Hands the same TFont reference to base.Font. Whether the base copies it or keeps it is
    /// decided there.
    /// </summary>
    public new void set_Font(TFont Value) {
      base.Font = (TFont) Value;
    }
    
    public new bool stored_Font() {
      bool result = (bool) base.stored_Font();
      return result;
    }
    
    /// <summary>
    /// FullDrag and HotTrack are republished with defaults true and false and forward directly to
    /// the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(true)]
    public new bool FullDrag {
      get {
        bool result = (bool) base.FullDrag;
        return result;
      }
      set {
        base.FullDrag = (bool) value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue(false)]
    public new bool HotTrack {
      get {
        bool result = (bool) base.HotTrack;
        return result;
      }
      set {
        base.HotTrack = (bool) value;
      }
    }
    
    /// <summary>
    /// Images, Constraints, Sections and PopupMenu carry only Browsable(true) and no DefaultValue.
    /// Each reads the base value with a cast to the same type and writes it back unchanged.
    /// </summary>
    [Browsable(true)]
    public new TCustomImageList Images {
      get {
        TCustomImageList result = (TCustomImageList) base.Images;
        return result;
      }
      set {
        base.Images = (TCustomImageList) value;
      }
    }
    
    [Browsable(true)]
    public new TSizeConstraints Constraints {
      get {
        TSizeConstraints result = (TSizeConstraints) base.Constraints;
        return result;
      }
      [param: In]
      set {
        base.Constraints = (TSizeConstraints) value;
      }
    }
    
    /// <summary>
    /// Assigning Sections passes the collection to the base setter, and reads return the base
    /// collection cast to THeaderSections.
    /// </summary>
    [Browsable(true)]
    public new THeaderSections Sections {
      get {
        THeaderSections result = (THeaderSections) base.Sections;
        return result;
      }
      set {
        base.Sections = (THeaderSections) value;
      }
    }
    
    public new bool get_ShowHint() {
      bool result = (bool) base.ShowHint;
      return result;
    }
    
    public new void set_ShowHint(bool Value) {
      base.ShowHint = Value;
    }
    
    public new bool stored_ShowHint() {
      bool result = (bool) base.stored_ShowHint();
      return result;
    }
    
    /// <summary>
    /// Style defaults to hsButtons for property tools; the value itself lives in the base.
    /// </summary>
    [DefaultValue(THeaderStyle.hsButtons)]
    [Browsable(true)]
    public new THeaderStyle Style {
      get {
        THeaderStyle result = (THeaderStyle) base.Style;
        return result;
      }
      set {
        base.Style = (THeaderStyle) value;
      }
    }
    
    /// <summary>
    /// The four Parent flags below all declare true as their default. Each one reads and writes the
    /// base flag of the same name.
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    public new bool ParentBiDiMode {
      get {
        bool result = (bool) base.ParentBiDiMode;
        return result;
      }
      set {
        base.ParentBiDiMode = (bool) value;
      }
    }
    
    [DefaultValue(true)]
    [Browsable(true)]
    public new bool ParentDoubleBuffered {
      get {
        bool result = (bool) base.ParentDoubleBuffered;
        return result;
      }
      set {
        base.ParentDoubleBuffered = (bool) value;
      }
    }
    
    [DefaultValue(true)]
    [Browsable(true)]
    public new bool ParentFont {
      get {
        bool result = (bool) base.ParentFont;
        return result;
      }
      set {
        base.ParentFont = (bool) value;
      }
    }
    
    [DefaultValue(true)]
    [Browsable(true)]
    public new bool ParentShowHint {
      get {
        bool result = (bool) base.ParentShowHint;
        return result;
      }
      set {
        base.ParentShowHint = (bool) value;
      }
    }
    
    [Browsable(true)]
    public new TPopupMenu PopupMenu {
      get {
        TPopupMenu result = (TPopupMenu) base.PopupMenu;
        return result;
      }
      set {
        base.PopupMenu = (TPopupMenu) value;
      }
    }
    
    /// <summary>
    /// Visible follows the same get_, set_ and stored_ triple as the other non-property members
    /// above.
    /// </summary>
    public new bool get_Visible() {
      bool result = (bool) base.Visible;
      return result;
    }
    
    public new void set_Visible(bool Value) {
      base.Visible = Value;
    }
    
    public new bool stored_Visible() {
      bool result = (bool) base.stored_Visible();
      return result;
    }

    /// <summary>
    /// For each event from here on, a synchronized get_ and set_ pair forwards to the base, and an
    /// event declaration adds or removes delegates through that pair.
    /// MethodImplOptions.Synchronized on an instance method holds a lock on the instance for the
    /// whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TContextPopupEvent get_OnContextPopup() {
      return base.get_OnContextPopup();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnContextPopup(TContextPopupEvent Value) {
      base.set_OnContextPopup(Value);
    }
    
    /// <summary>
    /// Add reads the current handler, combines it with value and writes the result back. The
    /// accessor already holds the instance lock, and monitor locks are reentrant, so the nested
    /// get_ and set_ calls run under that same lock and two adds made through these accessors
    /// cannot interleave. Combining with a null current value yields value itself. Removing the
    /// last handler leaves null, which is then passed to set_OnContextPopup.
    /// </summary>
    public event TContextPopupEvent OnContextPopup {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnContextPopup((TContextPopupEvent) System.Delegate.Combine(get_OnContextPopup(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnContextPopup((TContextPopupEvent) System.Delegate.Remove(get_OnContextPopup(), value));
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TCustomHCCreateSectionClassEvent get_OnCreateSectionClass() {
      return base.get_OnCreateSectionClass();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnCreateSectionClass(TCustomHCCreateSectionClassEvent Value) {
      base.set_OnCreateSectionClass(Value);
    }
    
    /// <summary>
    /// Same combine-under-lock pattern for the section-class creation event; removing a handler
    /// that was never added leaves the base value as it was.
    /// </summary>
    public event TCustomHCCreateSectionClassEvent OnCreateSectionClass {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnCreateSectionClass((TCustomHCCreateSectionClassEvent) System.Delegate.Combine(get_OnCreateSectionClass(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnCreateSectionClass((TCustomHCCreateSectionClassEvent) System.Delegate.Remove(get_OnCreateSectionClass(), value));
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
    
    /// <summary>
    /// Drag-drop handlers combine and remove through the synchronized get_ and set_ pair, as with
    /// OnContextPopup.
    /// </summary>
    public event TDragDropEvent OnDragDrop {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnDragDrop((TDragDropEvent) System.Delegate.Combine(get_OnDragDrop(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnDragDrop((TDragDropEvent) System.Delegate.Remove(get_OnDragDrop(), value));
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
    
    /// <summary>
    /// Drag-over uses the same pattern. Each add or remove does one read and one write of the base
    /// value under the instance lock.
    /// </summary>
    public event TDragOverEvent OnDragOver {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnDragOver((TDragOverEvent) System.Delegate.Combine(get_OnDragOver(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnDragOver((TDragOverEvent) System.Delegate.Remove(get_OnDragOver(), value));
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDock() {
      return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDock(TEndDragEvent Value) {
      base.set_OnEndDock(Value);
    }
    
    /// <summary>
    /// OnEndDock uses the TEndDragEvent delegate type, the same type as OnEndDrag below, but it is
    /// stored through its own base get_ and set_ pair.
    /// </summary>
    public event TEndDragEvent OnEndDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnEndDock((TEndDragEvent) System.Delegate.Combine(get_OnEndDock(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnEndDock((TEndDragEvent) System.Delegate.Remove(get_OnEndDock(), value));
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
    
    public event TEndDragEvent OnEndDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnEndDrag((TEndDragEvent) System.Delegate.Combine(get_OnEndDrag(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnEndDrag((TEndDragEvent) System.Delegate.Remove(get_OnEndDrag(), value));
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
    
    /// <summary>
    /// Mouse-activate handlers combine through the base pair like the other forwarded events.
    /// </summary>
    public event TMouseActivateEvent OnMouseActivate {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseActivate((TMouseActivateEvent) System.Delegate.Combine(get_OnMouseActivate(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseActivate((TMouseActivateEvent) System.Delegate.Remove(get_OnMouseActivate(), value));
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseDown() {
      return base.get_OnMouseDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseDown(TMouseEvent Value) {
      base.set_OnMouseDown(Value);
    }
    
    /// <summary>
    /// OnMouseDown and OnMouseUp share the TMouseEvent type but keep separate handler lists in the
    /// base.
    /// </summary>
    public event TMouseEvent OnMouseDown {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseDown((TMouseEvent) System.Delegate.Combine(get_OnMouseDown(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseDown((TMouseEvent) System.Delegate.Remove(get_OnMouseDown(), value));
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
    
    /// <summary>
    /// Enter and leave use TNotifyEvent and follow the same read-combine-write sequence under the
    /// instance lock.
    /// </summary>
    public event TNotifyEvent OnMouseEnter {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseEnter((TNotifyEvent) System.Delegate.Combine(get_OnMouseEnter(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseEnter((TNotifyEvent) System.Delegate.Remove(get_OnMouseEnter(), value));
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
    
    public event TNotifyEvent OnMouseLeave {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseLeave((TNotifyEvent) System.Delegate.Combine(get_OnMouseLeave(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseLeave((TNotifyEvent) System.Delegate.Remove(get_OnMouseLeave(), value));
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
    
    /// <summary>
    /// Mouse-move handlers combine through the base pair; removing one that was added twice removes
    /// only its last occurrence.
    /// </summary>
    public event TMouseMoveEvent OnMouseMove {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseMove((TMouseMoveEvent) System.Delegate.Combine(get_OnMouseMove(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseMove((TMouseMoveEvent) System.Delegate.Remove(get_OnMouseMove(), value));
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
    
    public event TMouseEvent OnMouseUp {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnMouseUp((TMouseEvent) System.Delegate.Combine(get_OnMouseUp(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnMouseUp((TMouseEvent) System.Delegate.Remove(get_OnMouseUp(), value));
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnResize() {
      return base.get_OnResize();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnResize(TNotifyEvent Value) {
      base.set_OnResize(Value);
    }
    
    /// <summary>
    /// Resize forwards through the base pair. This event is separate from OnSectionResize, which
    /// reports section width changes.
    /// </summary>
    public event TNotifyEvent OnResize {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnResize((TNotifyEvent) System.Delegate.Combine(get_OnResize(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnResize((TNotifyEvent) System.Delegate.Remove(get_OnResize(), value));
      }
    }

    /// <summary>
    /// Returns the handler stored in this class rather than the base's adapter, so callers get back
    /// the same delegate they set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDrawSectionEvent get_OnDrawSection() {
      return GetOnDrawSection();
    }

    /// <summary>
    /// Delegates to SetOnDrawSection, which stores the handler and then registers or clears the
    /// adapter on the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDrawSection([In] TDrawSectionEvent Value) {
      SetOnDrawSection(Value);
    }
    
    /// <summary>
    /// Add passes value to set_OnDrawSection, which stores it as the only handler. A second add
    /// therefore replaces the first instead of combining with it, and adding null clears the base
    /// registration.
    /// </summary>
    public event TDrawSectionEvent OnDrawSection {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnDrawSection( value );
      }
      remove {
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TSectionNotifyEvent get_OnSectionClick() {
      return GetOnSectionClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSectionClick([In] TSectionNotifyEvent Value) {
      SetOnSectionClick(Value);
    }
    
    /// <summary>
    /// Add stores value through SetOnSectionClick, so only the most recently added click handler is
    /// called.
    /// </summary>
    public event TSectionNotifyEvent OnSectionClick {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSectionClick( value );
      }
      remove {
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TSectionNotifyEvent get_OnSectionResize() {
      return GetOnSectionResize();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSectionResize([In] TSectionNotifyEvent Value) {
      SetOnSectionResize(Value);
    }
    
    /// <summary>
    /// Add stores value through SetOnSectionResize, replacing any resize handler stored before.
    /// </summary>
    public event TSectionNotifyEvent OnSectionResize {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSectionResize( value );
      }
      remove {
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TSectionTrackEvent get_OnSectionTrack() {
      return GetOnSectionTrack();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSectionTrack([In] TSectionTrackEvent Value) {
      SetOnSectionTrack(Value);
    }
    
    /// <summary>
    /// Add stores value through SetOnSectionTrack; the adapter then forwards each width and state
    /// to that single handler.
    /// </summary>
    public event TSectionTrackEvent OnSectionTrack {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSectionTrack( value );
      }
      remove {
      }
    }

    /// <summary>
    /// Unlike the four section events above, section drag and section end-drag go straight to the
    /// base. Their handlers get the base's sender type, and repeated adds combine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TSectionDragEvent get_OnSectionDrag() {
      return base.get_OnSectionDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSectionDrag(TSectionDragEvent Value) {
      base.set_OnSectionDrag(Value);
    }
    
    public event TSectionDragEvent OnSectionDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSectionDrag((TSectionDragEvent) System.Delegate.Combine(get_OnSectionDrag(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnSectionDrag((TSectionDragEvent) System.Delegate.Remove(get_OnSectionDrag(), value));
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnSectionEndDrag() {
      return base.get_OnSectionEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSectionEndDrag(TNotifyEvent Value) {
      base.set_OnSectionEndDrag(Value);
    }
    
    /// <summary>
    /// End-drag uses TNotifyEvent with the same combine-and-remove pattern as section drag.
    /// </summary>
    public event TNotifyEvent OnSectionEndDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSectionEndDrag((TNotifyEvent) System.Delegate.Combine(get_OnSectionEndDrag(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnSectionEndDrag((TNotifyEvent) System.Delegate.Remove(get_OnSectionEndDrag(), value));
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
    
    /// <summary>
    /// Start-dock and start-drag handlers combine and remove through their base get_ and set_ pairs
    /// under the instance lock, like the other forwarded events.
    /// </summary>
    public event TStartDockEvent OnStartDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnStartDock((TStartDockEvent) System.Delegate.Combine(get_OnStartDock(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnStartDock((TStartDockEvent) System.Delegate.Remove(get_OnStartDock(), value));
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
    
    public event TStartDragEvent OnStartDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnStartDrag((TStartDragEvent) System.Delegate.Combine(get_OnStartDrag(), value));
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        set_OnStartDrag((TStartDragEvent) System.Delegate.Remove(get_OnStartDrag(), value));
      }
    }
    #endregion Mirroring Properties
  }
}
