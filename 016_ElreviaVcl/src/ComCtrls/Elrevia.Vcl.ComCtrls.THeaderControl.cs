/*
 * Republishes a header control's inherited properties and events as public members so designers
 * and callers can reach them, and adapts four section events (draw, click, resize, track) whose
 * handlers expect a THeaderControl sender. For those four, each setter keeps the caller's handler
 * in a private field and hands the base control a forwarding method of this class instead; when
 * the base raises the event, the forwarder casts the sender and calls the stored handler. Every
 * other property and event passes straight through to the base. The nested nu class builds
 * THeaderControl instances from an owner component.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ComCtrls {
  public partial class THeaderControl : TCustomHeaderControl {

    /// <summary>
    /// Each of these four fields holds the caller's handler for one section event. The base control
    /// never sees these delegates; it holds a forwarding Do method of this class, which reads the
    /// field at call time.
    /// </summary>
    private TDrawSectionEvent FOnDrawSection;
    private TSectionNotifyEvent FOnSectionClick;
    private TSectionNotifyEvent FOnSectionResize;
    private TSectionTrackEvent FOnSectionTrack;

    /// <summary>
    /// RunClassConstructor makes sure the type initializer of Elrevia.Vcl.ComCtrls.Unit has run
    /// before any member of this class is used.
    /// </summary>
    static THeaderControl() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }

    /// <summary>
    /// Only passes the owner to the base. The four handler fields start null, so the base holds no
    /// forwarding delegates until a section-event setter runs.
    /// </summary>
    public THeaderControl (Component AOwner) : base(AOwner) {
    }


    /// <summary>
    /// Returns the stored caller handler, not the forwarding delegate held by the base, so a caller
    /// reads back exactly what it assigned. The other three Get methods work the same way.
    /// </summary>
    internal TDrawSectionEvent GetDrawSection () {
      return FOnDrawSection;
    }


    internal TSectionNotifyEvent GetSectionClick () {
      return FOnSectionClick;
    }


    internal TSectionNotifyEvent GetSectionResize () {
      return FOnSectionResize;
    }


    internal TSectionTrackEvent GetSectionTrack () {
      return FOnSectionTrack;
    }


    /// <summary>
    /// The field is set first, then the base gets a new TCustomDrawSectionEvent bound to
    /// DoDrawSection. Assigning null clears the base's handler too, so the base sees no handler at
    /// all rather than a forwarder that would do nothing.
    /// </summary>
    internal void SetDrawSection ([In]TDrawSectionEvent Value) {
      FOnDrawSection = Value;
      if (Value != null)
        base.set_OnDrawSection (new TCustomDrawSectionEvent(DoDrawSection));
      else
        base.set_OnDrawSection (null);
    }


    /// <summary>
    /// Same pattern as SetDrawSection: store the handler, then install DoSectionClick on the base
    /// or clear it when Value is null.
    /// </summary>
    internal void SetSectionClick ([In]TSectionNotifyEvent Value) {
      FOnSectionClick = Value;
      if (Value != null)
        base.set_OnSectionClick (new TCustomSectionNotifyEvent(DoSectionClick));
      else
        base.set_OnSectionClick (null);
    }


    /// <summary>
    /// Installs DoSectionResize on the base for a non-null handler and clears the base's handler
    /// for null.
    /// </summary>
    internal void SetSectionResize ([In]TSectionNotifyEvent Value) {
      FOnSectionResize = Value;
      if (Value != null)
        base.set_OnSectionResize (new TCustomSectionNotifyEvent(DoSectionResize));
      else
        base.set_OnSectionResize (null);
    }


    /// <summary>
    /// Installs DoSectionTrack on the base for a non-null handler and clears the base's handler for
    /// null.
    /// </summary>
    internal void SetSectionTrack ([In]TSectionTrackEvent Value) {
      FOnSectionTrack = Value;
      if (Value != null)
        base.set_OnSectionTrack (new TCustomSectionTrackEvent(DoSectionTrack));
      else
        base.set_OnSectionTrack (null);
    }


    /// <summary>
    /// The base passes a TCustomHeaderControl sender, but the stored handler takes a
    /// THeaderControl, so the sender is type-checked before the cast. If the sender is some other
    /// header-control type, or no handler is stored, the call is skipped silently rather than
    /// failing on the cast. Rect and Pressed are passed on unchanged.
    /// </summary>
    internal void DoDrawSection (TCustomHeaderControl Sender, THeaderSection Section, [In]TRect Rect, bool Pressed) {
      if (FOnDrawSection != null && Sender is THeaderControl)
        FOnDrawSection((THeaderControl) Sender, Section, Rect, Pressed);
    }


    /// <summary>
    /// Forwards a section click only when a handler is stored and the sender is a THeaderControl.
    /// </summary>
    internal void DoSectionClick (TCustomHeaderControl Sender, THeaderSection Section) {
      if (FOnSectionClick != null && Sender is THeaderControl)
        FOnSectionClick((THeaderControl) Sender, Section);
    }


    /// <summary>
    /// Forwards a section resize under the same two conditions as DoSectionClick.
    /// </summary>
    internal void DoSectionResize (TCustomHeaderControl Sender, THeaderSection Section) {
      if (FOnSectionResize != null && Sender is THeaderControl)
        FOnSectionResize((THeaderControl) Sender, Section);
    }


    /// <summary>
    /// Width and State reach the stored handler unchanged. The call is skipped when no handler is
    /// stored or the sender is not a THeaderControl.
    /// </summary>
    internal void DoSectionTrack (TCustomHeaderControl Sender, THeaderSection Section, int Width, TSectionTrackState State) {
      if (FOnSectionTrack != null && Sender is THeaderControl)
        FOnSectionTrack((THeaderControl) Sender, Section, Width, State);
    }


    /// <summary>
    /// DefaultValue tells designers and serializers which value is the default, and Browsable(true)
    /// lists the property in a property browser. Reads and writes go directly to the base property.
    /// </summary>
    [DefaultValue((short)1), Browsable(true)]
    public TAlign Align {
      get {return base.Align;}
      set {base.Align = value;}
    }


    /// <summary>
    /// Anchors is exposed as a get/set/stored trio instead of a C# property. stored_Anchors returns
    /// whatever the base reports about storing the value.
    /// </summary>
    [SpecialName]
    public TAnchors get_Anchors () { return base.Anchors; }
    [SpecialName]
    public void set_Anchors (TAnchors Value) { base.Anchors = Value; }
    public bool stored_Anchors () { return base.stored_Anchors (); }


    /// <summary>
    /// BiDiMode follows the same trio pattern as Anchors, with every call delegated to the base.
    /// </summary>
    [SpecialName]
    public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode () { return base.BiDiMode; }
    [SpecialName]
    public void set_BiDiMode (Elrevia.Vcl.Classes.TBiDiMode Value) { base.BiDiMode = Value; }
    public bool stored_BiDiMode () { return base.stored_BiDiMode (); }


    /// <summary>
    /// Republished with designer attributes; the value lives in the base.
    /// </summary>
    [DefaultValue(0), Browsable(true)]
    public TBorderWidth BorderWidth {
      get {return base.BorderWidth;}
      set {base.BorderWidth = value;}
    }


    /// <summary>
    /// Pass-through to the base DragCursor, with the default value declared for designers.
    /// </summary>
    [DefaultValue((short)(-12)), Browsable(true)]
    public TCursor DragCursor {
      get {return base.DragCursor;}
      set {base.DragCursor = value;}
    }


    [DefaultValue((short)0), Browsable(true)]
    public TDragKind DragKind {
      get {return base.DragKind;}
      set {base.DragKind = value;}
    }


    [DefaultValue((short)0), Browsable(true)]
    public TDragMode DragMode {
      get {return base.DragMode;}
      set {base.DragMode = value;}
    }


    /// <summary>
    /// The [In] on the setter's parameter only marks it as input; the value goes to the base
    /// unchanged.
    /// </summary>
    [DefaultValue((short)0), Browsable(true)]
    public bool DragReorder {
      get {return base.DragReorder;}
      [param: In]
      set {base.DragReorder = value;}
    }


    /// <summary>
    /// Enabled uses the get/set/stored trio, and stored_Enabled defers to the base.
    /// </summary>
    [SpecialName]
    public bool get_Enabled () { return base.Enabled; }
    [SpecialName]
    public void set_Enabled (bool Value) { base.Enabled = Value; }
    public bool stored_Enabled () { return base.stored_Enabled (); }


    /// <summary>
    /// The TFont reference is handed to the base setter as given.
    /// </summary>
    [SpecialName]
    public TFont get_Font () { return base.Font; }
    [SpecialName]
    public void set_Font (TFont Value) { base.Font = Value; }
    public bool stored_Font () { return base.stored_Font (); }


    [DefaultValue((short)(-1)), Browsable(true)]
    public bool FullDrag  {
      get {return base.FullDrag;}
      set {base.FullDrag = value;}
    }


    [DefaultValue((short)0), Browsable(true)]
    public bool HotTrack {
      get {return base.HotTrack;}
      set {base.HotTrack = value;}
    }


    [Browsable(true)]
    public TCustomImageList Images {
      get {return base.Images;}
      set {base.Images = value;}
    }


    /// <summary>
    /// Constraints and Sections both forward the object reference to the base setter.
    /// </summary>
    [Browsable(true)]
    public TSizeConstraints Constraints {
      get {return base.Constraints;}
      [param: In]
      set {base.Constraints = value;}
    }


    [Browsable(true)]
    public THeaderSections Sections {
      get {return base.Sections;}
      set {base.Sections = value;}
    }


    /// <summary>
    /// ShowHint, and Visible below, follow the same trio pattern, with storage decisions taken by
    /// the base.
    /// </summary>
    [SpecialName]
    public bool get_ShowHint () { return base.ShowHint; }
    [SpecialName]
    public void set_ShowHint (bool Value) { base.ShowHint = Value; }
    public bool stored_ShowHint () { return base.stored_ShowHint (); }


    [DefaultValue((short)0), Browsable(true)]
    public THeaderStyle Style  {
      get {return base.Style;}
      set {base.Style = value;}
    }


    /// <summary>
    /// ParentBiDiMode, ParentFont and ParentShowHint are plain pass-throughs to the base.
    /// </summary>
    [DefaultValue((short)(-1)), Browsable(true)]
    public bool ParentBiDiMode {
      get {return base.ParentBiDiMode;}
      set {base.ParentBiDiMode = value;}
    }


    [DefaultValue((short)(-1)), Browsable(true)]
    public bool ParentFont {
      get {return base.ParentFont;}
      set {base.ParentFont = value;}
    }


    [DefaultValue((short)(-1)), Browsable(true)]
    public bool ParentShowHint {
      get {return base.ParentShowHint;}
      set {base.ParentShowHint = value;}
    }


    /// <summary>
    /// The popup menu reference is stored by the base; this class keeps no copy.
    /// </summary>
    [Browsable(true)]
    public TPopupMenu PopupMenu {
      get {return base.PopupMenu;}
      set {base.PopupMenu = value;}
    }


    [SpecialName]
    public bool get_Visible () { return base.Visible; }
    [SpecialName]
    public void set_Visible (bool Value) { base.Visible = Value; }
    public bool stored_Visible () { return base.stored_Visible (); }


    /// <summary>
    /// Synchronized locks the instance for the call, so the getter, the setter and the event
    /// accessors of one control run one at a time across threads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup () { return base.get_OnContextPopup (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup (TContextPopupEvent Value) { base.set_OnContextPopup (Value); }
    /// <summary>
    /// The add and remove accessors apply += and -= to the base event, so handler combining follows
    /// the base's rules.
    /// </summary>
    public event TContextPopupEvent OnContextPopup {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnContextPopup += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnContextPopup -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomHCCreateSectionClassEvent get_OnCreateSectionClass () { return base.get_OnCreateSectionClass (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreateSectionClass (TCustomHCCreateSectionClassEvent Value) { base.set_OnCreateSectionClass (Value); }
    public event TCustomHCCreateSectionClassEvent OnCreateSectionClass {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnCreateSectionClass += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnCreateSectionClass -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop () { return base.get_OnDragDrop (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop (TDragDropEvent Value) { base.set_OnDragDrop (Value); }
    public event TDragDropEvent OnDragDrop {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragDrop += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragDrop -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver () { return base.get_OnDragOver (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver (TDragOverEvent Value) { base.set_OnDragOver (Value); }
    public event TDragOverEvent OnDragOver {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragOver += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragOver -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock () { return base.get_OnEndDock (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock (TEndDragEvent Value) { base.set_OnEndDock (Value); }
    public event TEndDragEvent OnEndDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDock += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDock -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag () { return base.get_OnEndDrag (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag (TEndDragEvent Value) { base.set_OnEndDrag (Value); }
    public event TEndDragEvent OnEndDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDrag += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDrag -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown () { return base.get_OnMouseDown (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown (TMouseEvent Value) { base.set_OnMouseDown (Value); }
    public event TMouseEvent OnMouseDown {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseDown += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseDown -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove () { return base.get_OnMouseMove (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove (TMouseMoveEvent Value) { base.set_OnMouseMove (Value); }
    public event TMouseMoveEvent OnMouseMove {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseMove += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseMove -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp () { return base.get_OnMouseUp (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp (TMouseEvent Value) { base.set_OnMouseUp (Value); }
    public event TMouseEvent OnMouseUp {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseUp += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseUp -= value;}
    }


    /// <summary>
    /// Unlike the other pass-through events, the getter and setter here use the base OnResize
    /// property directly instead of base get_/set_ methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResize () { return base.OnResize; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize (TNotifyEvent Value) { base.OnResize = Value; }
    public event TNotifyEvent OnResize {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnResize += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnResize -= value;}
    }


    /// <summary>
    /// Returns the stored caller handler through GetDrawSection, under the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDrawSectionEvent get_OnDrawSection () { return GetDrawSection (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawSection ([In]TDrawSectionEvent Value) { SetDrawSection (Value); }
    /// <summary>
    /// Add does not combine handlers; it replaces whatever is stored. Remove clears only when the
    /// current handler equals value. For example, add A then add B leaves only B, and a later
    /// remove of A does nothing because B is current.
    /// </summary>
    public event TDrawSectionEvent OnDrawSection {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDrawSection (value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnDrawSection () == value) set_OnDrawSection (null); }
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSectionNotifyEvent get_OnSectionClick () { return GetSectionClick (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionClick ([In]TSectionNotifyEvent Value) { SetSectionClick (Value); }
    /// <summary>
    /// Same single-handler rules as OnDrawSection: add replaces, and remove clears only a matching
    /// handler.
    /// </summary>
    public event TSectionNotifyEvent OnSectionClick {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnSectionClick (value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnSectionClick () == value) set_OnSectionClick (null); }
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSectionNotifyEvent get_OnSectionResize () { return GetSectionResize (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionResize ([In]TSectionNotifyEvent Value) { SetSectionResize (Value); }
    /// <summary>
    /// Add replaces the stored resize handler; remove clears it only if it is the one passed.
    /// </summary>
    public event TSectionNotifyEvent OnSectionResize {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnSectionResize (value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnSectionResize () == value) set_OnSectionResize (null); }
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSectionTrackEvent get_OnSectionTrack () { return GetSectionTrack (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionTrack ([In]TSectionTrackEvent Value) { SetSectionTrack (Value); }
    /// <summary>
    /// Add replaces the stored track handler; remove clears it only if it is the one passed.
    /// </summary>
    public event TSectionTrackEvent OnSectionTrack {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnSectionTrack (value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (get_OnSectionTrack () == value) set_OnSectionTrack (null); }
    }


    /// <summary>
    /// Section drag needs no sender adapter, so its handler goes straight to the base with no
    /// forwarder or local field.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSectionDragEvent get_OnSectionDrag () { return base.get_OnSectionDrag (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionDrag (TSectionDragEvent Value) { base.set_OnSectionDrag (Value); }
    public event TSectionDragEvent OnSectionDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnSectionDrag += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnSectionDrag -= value;}
    }


    /// <summary>
    /// OnSectionEndDrag uses the plain TNotifyEvent type and passes straight to the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnSectionEndDrag () { return base.get_OnSectionEndDrag (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionEndDrag (TNotifyEvent Value) { base.set_OnSectionEndDrag (Value); }
    public event TNotifyEvent OnSectionEndDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnSectionEndDrag += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnSectionEndDrag -= value;}
    }


    /// <summary>
    /// OnStartDock and OnStartDrag below are direct pass-throughs to the base events.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock () { return base.get_OnStartDock (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock (TStartDockEvent Value) { base.set_OnStartDock (Value); }
    public event TStartDockEvent OnStartDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDock += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDock -= value;}
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag () { return base.get_OnStartDrag (); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag (TStartDragEvent Value) { base.set_OnStartDrag (Value); }
    public event TStartDragEvent OnStartDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDrag += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDrag -= value;}
    }


    [CLSCompliant(false), ComVisible(false)]
    public partial class nu : TCustomHeaderControl.nt {
      /// <summary>
      /// Records THeaderControl's type handle as the instance type and copies csp into
      /// FClassParent.
      /// </summary>
      public nu() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.THeaderControl).TypeHandle;
        FClassParent = csp;
      }
      /// <summary>
      /// Stores a new nu in csq, then runs THeaderControl's type initializer, which in turn forces
      /// Elrevia.Vcl.ComCtrls.Unit's initializer.
      /// </summary>
      static nu() {
        csq = new Elrevia.Vcl.ComCtrls.THeaderControl.nu ();
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.THeaderControl).TypeHandle);
      }
      /// <summary>
      /// Creates a new THeaderControl with the given owner through the public constructor, so every
      /// instance made this way starts with no section handlers stored.
      /// </summary>
      public override object __n44d8890f883820620ec58307 (Component AOwner) { return new Elrevia.Vcl.ComCtrls.THeaderControl (AOwner); }
    }

  }
}
