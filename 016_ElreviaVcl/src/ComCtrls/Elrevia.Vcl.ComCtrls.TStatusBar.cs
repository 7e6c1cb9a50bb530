/*
 * Exposes a status bar control whose inherited properties and events are republished for designers
 * and callers, nearly all by forwarding to the base class. Properties appear either as new
 * Browsable properties carrying designer default values or as get_/set_/stored_ method triples
 * that read, write and report persistence of the base value. The event accessor methods and
 * add/remove blocks are marked Synchronized, so each call locks on the instance. The panel-drawing
 * event is the exception: it keeps its own single handler and registers an adapter with the base
 * class that narrows the sender to TStatusBar before calling it. The nested nq class creates
 * instances from an owner and links this type to its parent class entry.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using System;
using System.ComponentModel;

using System.Runtime.InteropServices;
namespace Elrevia.Vcl.ComCtrls {
  
  /// <summary>
  /// Holds no state of its own beyond the draw-panel handler; every other member reads or writes
  /// the matching member of TCustomStatusBar, so behaviour and storage live there.
  /// </summary>
  public class TStatusBar : TCustomStatusBar {
    /// <summary>
    /// The new modifier hides the base property only for callers typed as TStatusBar; reads and
    /// writes still reach the same base value, while Browsable(true) shows it in designers.
    /// </summary>
    [Browsable(true)]
    public new TBasicAction Action {
      get { return base.Action; }
      set { base.Action = value; }
    }

    /// <summary>
    /// DefaultValue only tells designers and serializers which value need not be saved; it does not
    /// set the property, so the base class must start with the same value for the two to agree.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool AutoHint {
      get { return base.AutoHint; }
      set { base.AutoHint = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)TAlign.alBottom)]
    public new TAlign Align {
      get { return base.Align; }
      set { base.Align = value; }
    }

    /// <summary>
    /// Anchors, BiDiMode, Color, Enabled, Font, ShowHint and Visible are exposed as accessor
    /// methods instead of properties; each getter and setter passes straight to the base property.
    /// </summary>
    public TAnchors get_Anchors() {
      return base.Anchors;
    }

    public void set_Anchors(TAnchors Value) {
      base.Anchors = Value;
    }

    /// <summary>
    /// Reports whether the current value should be persisted by deferring to the base class's own
    /// rule.
    /// </summary>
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

    [Browsable(true)]
    [DefaultValue(0)]
    public new TBorderWidth BorderWidth {
      get { return base.BorderWidth; }
      set { base.BorderWidth = value; }
    }

    public TColor get_Color() {
      return base.Color;
    }

    public void set_Color(TColor Value) {
      base.Color = Value;
    }

    public bool stored_Color() {
      return base.stored_Color();
    }

    [Browsable(true)]
    [DefaultValue((short)(-12))]
    public new TCursor DragCursor {
      get { return base.DragCursor; }
      set { base.DragCursor = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)TDragKind.dkDrag)]
    public new TDragKind DragKind {
      get { return base.DragKind; }
      set { base.DragKind = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)TDragMode.dmManual)]
    public new TDragMode DragMode {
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

    public TFont get_Font() {
      return base.Font;
    }

    public void set_Font(TFont Value) {
      base.Font = Value;
    }

    /// <summary>
    /// Unlike the other stored_ methods, this asks IsFontStored rather than a base stored_Font, so
    /// the font's persistence follows that check.
    /// </summary>
    public bool stored_Font() {
      return this.IsFontStored();
    }

    [Browsable(true)]
    public new TSizeConstraints Constraints {
      get { return base.Constraints; }
      set { base.Constraints = value; }
    }

    /// <summary>
    /// Reads and assignments both go to the base Panels property, which holds the panel collection.
    /// </summary>
    [Browsable(true)]
    public new TStatusPanels Panels {
      get { return base.Panels; }
      set { base.Panels = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentBiDiMode {
      get { return base.ParentBiDiMode; }
      set { base.ParentBiDiMode = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool ParentColor {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool ParentFont {
      get { return base.ParentFont; }
      set { base.ParentFont = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentShowHint {
      get { return base.ParentShowHint; }
      set { base.ParentShowHint = value; }
    }

    [Browsable(true)]
    public new TPopupMenu PopupMenu {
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

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool SimplePanel {
      get { return base.SimplePanel; }
      set { base.SimplePanel = value; }
    }

    [Browsable(true)]
    public new string SimpleText {
      get { return base.SimpleText; }
      set { base.SimpleText = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool SizeGrip {
      get { return base.SizeGrip; }
      set { base.SizeGrip = value; }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool UseSystemFont {
      get { return base.UseSystemFont; }
      set { base.UseSystemFont = value; }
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
    /// Synchronized makes the method lock on this instance, so concurrent calls on the same status
    /// bar run one at a time; the base call itself is unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick() {
      return base.get_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value) {
      base.set_OnClick(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick() {
      return base.stored_OnClick();
    }

    /// <summary>
    /// Add and remove combine with and detach from the base delegate, so several handlers can be
    /// attached; this differs from OnDrawPanel below.
    /// </summary>
    public new event TNotifyEvent OnClick {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnClick -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup() {
      return base.get_OnContextPopup();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value) {
      base.set_OnContextPopup(Value);
    }

    public new event TContextPopupEvent OnContextPopup {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnContextPopup += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnContextPopup -= value; }
    }

    /// <summary>
    /// Forwarded like the other events; the handler is kept only in the base class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSBCreatePanelClassEvent get_OnCreatePanelClass() {
      return base.get_OnCreatePanelClass();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreatePanelClass(TSBCreatePanelClassEvent Value) {
      base.set_OnCreatePanelClass(Value);
    }

    public new event TSBCreatePanelClassEvent OnCreatePanelClass {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnCreatePanelClass += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnCreatePanelClass -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick() {
      return base.get_OnDblClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value) {
      base.set_OnDblClick(Value);
    }

    public new event TNotifyEvent OnDblClick {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDblClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDblClick -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop() {
      return base.get_OnDragDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value) {
      base.set_OnDragDrop(Value);
    }

    public new event TDragDropEvent OnDragDrop {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragDrop -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver() {
      return base.get_OnDragOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value) {
      base.set_OnDragOver(Value);
    }

    public new event TDragOverEvent OnDragOver {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragOver -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock() {
      return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value) {
      base.set_OnEndDock(Value);
    }

    public new event TEndDragEvent OnEndDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag() {
      return base.get_OnEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value) {
      base.set_OnEndDrag(Value);
    }

    public new event TEndDragEvent OnEndDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDrag -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnHint() {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(TNotifyEvent Value) {
      base.set_OnHint(Value);
    }

    public new event TNotifyEvent OnHint {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnHint += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnHint -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown() {
      return base.get_OnMouseDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value) {
      base.set_OnMouseDown(Value);
    }

    public new event TMouseEvent OnMouseDown {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove() {
      return base.get_OnMouseMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value) {
      base.set_OnMouseMove(Value);
    }

    public new event TMouseMoveEvent OnMouseMove {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseMove += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseMove -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp() {
      return base.get_OnMouseUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value) {
      base.set_OnMouseUp(Value);
    }

    public new event TMouseEvent OnMouseUp {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseUp -= value; }
    }

    /// <summary>
    /// The handler callers see for OnDrawPanel, typed with TStatusBar as sender; the base class
    /// holds only the adapter that points back to DoDrawPanel.
    /// </summary>
    private TDrawPanelEvent FOnDrawPanel;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDrawPanelEvent get_OnDrawPanel() {
      return GetDrawPanel();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawPanel(TDrawPanelEvent Value) {
      SetDrawPanel(Value);
    }

    /// <summary>
    /// Adding replaces any earlier handler rather than combining, so only the last one added is
    /// kept; attaching two handlers leaves just the second.
    /// </summary>
    public new event TDrawPanelEvent OnDrawPanel {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDrawPanel(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        // Detaches only when the given delegate is the one currently held; the object casts make
        // this a reference comparison, so an equal but distinct delegate leaves the handler in
        // place.
        if ((object)get_OnDrawPanel() == (object)value)
          set_OnDrawPanel(null);
      }
    }

    internal TDrawPanelEvent GetDrawPanel() {
      return FOnDrawPanel;
    }

    /// <summary>
    /// Stores the handler here and keeps the base registration in step: a non-null handler installs
    /// a fresh DoDrawPanel adapter, while null clears the base event so the base sees no handler at
    /// all.
    /// </summary>
    internal void SetDrawPanel([In]TDrawPanelEvent u) {
      FOnDrawPanel = u;
      if (u != null)
        base.set_OnDrawPanel(new TCustomDrawPanelEvent(DoDrawPanel));
      else
        base.set_OnDrawPanel(null);
    }

    /// <summary>
    /// Called by the base class through the adapter; it passes panel and rectangle through
    /// unchanged and only narrows the sender type.
    /// </summary>
    internal void DoDrawPanel(TCustomStatusBar u, TStatusPanel v, [In]TRect w) {
      if (FOnDrawPanel != null) {
        // If no handler is set, or the sender is not a TStatusBar, the call does nothing.
        if (u is TStatusBar) {
          FOnDrawPanel(u as TStatusBar, v, w);
        }
      }
    }



    /// <summary>
    /// These go through the base OnResize property instead of get_/set_ methods, but reach the same
    /// handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResize() {
      return base.OnResize;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize(TNotifyEvent Value) {
      base.OnResize = Value;
    }

    public new event TNotifyEvent OnResize {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnResize += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnResize -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock() {
      return base.get_OnStartDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value) {
      base.set_OnStartDock(Value);
    }

    public new event TStartDockEvent OnStartDock {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag() {
      return base.get_OnStartDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value) {
      base.set_OnStartDrag(Value);
    }

    public new event TStartDragEvent OnStartDrag {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDrag -= value; }
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class nq : TCustomStatusBar.np {
      public static nq csm;

      /// <summary>
      /// Overrides the parent entry's factory so that creating through this entry yields a
      /// TStatusBar with the given owner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        return (object)new TStatusBar(AOwner);
      }

      public nq() {
        FInstanceTypeHandle = typeof(TStatusBar).TypeHandle;
        FClassParent = TCustomStatusBar.np.csl;
      }

      static nq() {
        // csm is assigned before TStatusBar's class constructor is forced to run.
        csm = new TStatusBar.nq();
        RuntimeHelpers.RunClassConstructor(typeof(TStatusBar).TypeHandle);
      }
    }

    /// <summary>
    /// All setup is left to the base constructor with the same owner; the draw-panel handler starts
    /// null.
    /// </summary>
    public TStatusBar(System.ComponentModel.Component AOwner)
      : base(AOwner) {
    }





    // Static constructor
    static TStatusBar() {
      // Forces the ComCtrls Unit class constructor to run before TStatusBar's own static setup
      // completes.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }

  }  // ComCtrls.TStatusBar
}  // ComCtrls
