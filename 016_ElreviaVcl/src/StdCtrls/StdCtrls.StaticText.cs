/*
 * Implements a static-text control. TCustomStaticText holds alignment, border style, accelerator
 * display, auto-size, transparency and a focus target, and turns them into window style bits in
 * CreateParams. When the caption or font changes, AdjustBounds measures the caption and resizes
 * the control. Window messages are handled for themed transparent backgrounds and for accelerator
 * keys that move focus to FocusControl. TStaticText re-exposes the inherited properties and events
 * with designer attributes. CustomStaticTextClass and StaticTextClass are class-reference objects
 * that record the instance type and its parent and build new instances for an owner.
 */
namespace Elrevia.Vcl.StdCtrls {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

public partial class TCustomStaticText : Elrevia.Vcl.Controls.TWinControl {
  /// <summary>
  /// Resizes the control to fit its caption, and only when AutoSize is on and the component is not
  /// being streamed in (csReading). Callers include the constructor, Loaded, SetAutoSize and the
  /// font and text change handlers, so any change that affects the text size should end up calling
  /// it. Left and Top are kept and only Width and Height are recomputed.
  /// </summary>
  internal void AdjustBounds() {
    // The csReading test postpones sizing while properties are being read in, when the font and
    // caption may not have their final values yet. Loaded calls this method again afterwards.
    if ((((int)(Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this))) & ((int)(TComponentState.csReading))) == 0 && FAutoSize) {
      // Measures against a screen device context, so the window handle does not have to exist yet.
      // This lets the constructor and Loaded size the control before the window is created.
      uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
      uint SaveFont = Elrevia.Vcl.Windows.Unit.SelectObject(DC, Font.Handle);
      TSize TextSize;
      // A null caption is passed with length 0 rather than dereferenced, so an empty control is
      // measured without throwing.
      Elrevia.Vcl.Windows.Unit.GetTextExtentPoint32(DC, this.Caption, (this.Caption == null) ? (  0) : ( this.Caption.Length), out TextSize);
      // The previous font is selected back before the shared DC is released, leaving the DC as it
      // was found.
      Elrevia.Vcl.Windows.Unit.SelectObject(DC, SaveFont);
      Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
      // Adds four times a system metric to each dimension as padding around the text. For example,
      // text 40×13 with both metrics equal to 1 gives bounds of 44×17.
      SetBounds(Left, Top, TextSize.cx + (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(5) << 2), TextSize.cy + (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6) << 2));
    }
  }
  
  /// <summary>
  /// Alignment is built into the window style in CreateParams, so a change only takes effect by
  /// recreating the window. Setting the same value again does nothing and avoids a needless
  /// recreate.
  /// </summary>
  internal void SetAlignment(TAlignment Value) {
    if (this.FAlignment != Value) {
      this.FAlignment = Value;
      RecreateWnd();
    }
  }
  
  /// <summary>
  /// The border style picks a MemoStyles entry in CreateParams, so the window is recreated when the
  /// value actually changes.
  /// </summary>
  internal void SetBorderStyle(TStaticBorderStyle Value) {
    if (this.FBorderStyle != Value) {
      this.FBorderStyle = Value;
      RecreateWnd();
    }
  }
  
  /// <summary>
  /// Stores the control that receives focus when the caption's accelerator is pressed.
  /// FreeNotification makes this control receive a Notification when that target is removed, and
  /// Notification then clears the field. A null value just clears the link.
  /// </summary>
  internal void SetFocusControl(TWinControl Value) {
    FFocusControl = Value;
    if (Value != null)  Value.FreeNotification(this);
  }
  
  internal void SetShowAccelChar(bool Value) {
    if (this.FShowAccelChar != Value) {
      this.FShowAccelChar = Value;
      RecreateWnd();
    }
  }
  
  /// <summary>
  /// Transparency is kept in ControlStyle as the absence of csOpaque, not in a field of its own.
  /// Changing it needs only a repaint, not a new window.
  /// </summary>
  internal void SetTransparent([In] bool Value) {
    if (Transparent != Value) {
      // Transparent means clearing csOpaque; opaque means setting it.
      if (Value)  ControlStyle = ((Elrevia.Vcl.Controls.TControlStyle)(((uint)(ControlStyle)) & ~((uint)(TControlStyle.csOpaque))));
      else  ControlStyle = ControlStyle | (Elrevia.Vcl.Controls.TControlStyle.csOpaque);
      // Repaints so that CNCtlColorStatic and the default painting pick up the new mode.
      Invalidate();
    }
  }
  
  /// <summary>
  /// Reports true exactly when csOpaque is absent from ControlStyle. The constructor's style set
  /// leaves csOpaque out, so a new control starts transparent.
  /// </summary>
  internal bool GetTransparent() { return !((ControlStyle & (Elrevia.Vcl.Controls.TControlStyle.csOpaque)) != (Elrevia.Vcl.Controls.TControlStyle)(0)); }
  
  /// <summary>
  /// Answers the colour request for the static window. With themes enabled and Transparent on, it
  /// paints the parent's background into the child DC, sets the background mode to 1, stores a
  /// stock object handle in Result and returns without default handling. Otherwise the message goes
  /// to DefaultHandler.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(48440)]
  public virtual void CNCtlColorStatic(ref Elrevia.Vcl.Messages.TWMCtlColor Message) {
    Elrevia.Vcl.Themes.TThemeServices ThemeServices = Elrevia.Vcl.Themes.Unit.ThemeServices();
    if (ThemeServices.ThemesEnabled && Transparent) {
      Elrevia.Vcl.Windows.Unit.SetBkMode(Message.ChildDC, 1);
      ThemeServices.DrawParentBackground(Handle, Message.ChildDC, System.IntPtr.Zero, false);
      Message.Result = (int)(Elrevia.Vcl.Windows.Unit.GetStockObject(5));
      return;
    }
    // DefaultHandler takes its message as a ref object, so the message is passed through an object
    // variable and copied back afterwards. This way any replacement the handler makes is seen by
    // the caller.
    object __tmpMessage = (object)(Message);
    DefaultHandler(ref __tmpMessage);
    Message = (__tmpMessage as Elrevia.Vcl.Messages.TWMCtlColor);
  }
  
  /// <summary>
  /// Handles a dialog character. All four conditions must hold: a focus target exists, the control
  /// is enabled, accelerator display is on, and IsAccel matches the char code against the caption.
  /// If any fails, or the target cannot take focus, Result is left alone so other controls may
  /// still claim the key.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(45062)]
  public virtual void CMDialogChar(ref Elrevia.Vcl.Messages.TWMKey Message) {
    if (FocusControl != null && Enabled && ShowAccelChar && Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, Caption)) {
      TWinControl Control = this.FocusControl;
      if (Control.CanFocus()) {
        Control.SetFocus();
        // A result of 1 marks the key as consumed, and it is set only after focus was actually
        // moved.
        Message.Result = 1;
      }
    }
  }
  
  /// <summary>
  /// Lets the base class apply the new font first, so AdjustBounds measures with that font.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(45070)]
  public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
    base.CMFontChanged(ref Message);
    AdjustBounds();
  }
  
  /// <summary>
  /// The base handler runs before AdjustBounds so the new caption is in place when it is measured.
  /// </summary>
  [Elrevia.Delphi.MessageMethod(45074)]
  public virtual void CMTextChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
    base.CMTextChanged(ref Message);
    AdjustBounds();
    // Repaints even when the size did not change or AutoSize is off, because the old text may
    // still be on screen.
    Invalidate();
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class CustomStaticTextClass : TWinControl.ga {
    /// <summary>
    /// Records TCustomStaticText as the instance type, and the inherited class reference as the
    /// parent, for this class-reference object.
    /// </summary>
    public CustomStaticTextClass() {
      FInstanceTypeHandle = typeof(TCustomStaticText).TypeHandle;
      FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
    }
    /// <summary>
    /// Creates the single CustomStaticTextInstance on first use of the class, then makes sure
    /// TCustomStaticText's own static constructor has run.
    /// </summary>
    static CustomStaticTextClass() {
      CustomStaticTextInstance = new TCustomStaticText.CustomStaticTextClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomStaticText).TypeHandle);
    }
    
    /// <summary>
    /// Builds a new TCustomStaticText for the given owner. StaticTextClass overrides it to build
    /// TStaticText instead, so a class-reference object yields its own type.
    /// </summary>
    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
      return (object)(new TCustomStaticText(AOwner));
    }
  }
  
  /// <summary>
  /// Builds the window's creation parameters from the current fields. This is why the alignment,
  /// border and accelerator setters recreate the window.
  /// </summary>
  protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
    base.CreateParams(ref Params);
    // Subclasses the predefined STATIC window class, so the control is a native static window.
    CreateSubClass(ref Params, "STATIC");
    // ORs in bit 256 and a text-alignment entry from TextAlignments. The table's row is 1 when
    // right-to-left alignment is in use and 0 otherwise, and its column is the FAlignment ordinal.
    // The MemoStyles entry for the border style is also ORed in. Bit 128 is added only when
    // ShowAccelChar is false, so turning accelerators off changes the style.
    Params.Style = (((Params.Style | 256) | Unit.TextAlignments[(UseRightToLeftAlignment() ? 1 : 0), (int)((byte)(FAlignment))]) | Unit.MemoStyles[(int)((byte)(FBorderStyle))]) | (FShowAccelChar ? 0u : 128u);
    // Clears bit 1 of the window class style, leaving the other class style bits as the base set
    // them.
    Params.WindowClass.style = Params.WindowClass.style & ~(1u);
  }
  
  /// <summary>
  /// Runs after streaming has finished, and re-runs AdjustBounds, which skipped its work while
  /// csReading was set.
  /// </summary>
  protected internal override void Loaded() {
    base.Loaded();
    AdjustBounds();
  }
  
  /// <summary>
  /// Together with the FreeNotification in SetFocusControl, this drops the focus target when it is
  /// removed. CMDialogChar then cannot call into a removed control.
  /// </summary>
  protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
    base.Notification(AComponent, Operation);
    if (Operation == (TOperation.opRemove) && System.Object.Equals(AComponent, FFocusControl))  FFocusControl = null;
  }
  
  /// <summary>
  /// Switching AutoSize on fits the control to its text at once. Switching it off keeps the current
  /// size and only stops further fitting.
  /// </summary>
  protected internal override void SetAutoSize(bool Value) {
    if (FAutoSize != Value) {
      FAutoSize = Value;
      if (Value)  AdjustBounds();
    }
  }
  
  /// <summary>
  /// These protected properties route writes through the setters, so every change gets the same
  /// recreate, repaint or resize handling. TStaticText re-exposes them publicly.
  /// </summary>
  protected internal TAlignment Alignment { get { return FAlignment; } set { SetAlignment(value); } }
  protected internal bool AutoSize { get { return FAutoSize; } set { this.SetAutoSize(value); } }
  protected internal TStaticBorderStyle BorderStyle { get { return FBorderStyle; } set { SetBorderStyle(value); } }
  protected internal TWinControl FocusControl { get { return FFocusControl; } set { SetFocusControl(value); } }
  protected internal bool ShowAccelChar { get { return FShowAccelChar; } set { SetShowAccelChar(value); } }
  protected internal bool Transparent { get { return GetTransparent(); } [param: In] set { SetTransparent(value); } }
  /// <summary>
  /// Sets the starting styles, size and flags, then sizes to the caption.
  /// </summary>
  public TCustomStaticText(System.ComponentModel.Component AOwner) : base(AOwner) {
    // csOpaque is deliberately left out of this style set, so GetTransparent reports true for a
    // new control.
    ControlStyle = ((((Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse | TControlStyle.csClickEvents) | TControlStyle.csSetCaption) | TControlStyle.csDoubleClicks) | TControlStyle.csReplicatable);
    Width = 65;
    Height = 17;
    FAutoSize = true;
    FShowAccelChar = true;
    // Must come after FAutoSize is set to true, since AdjustBounds does nothing while AutoSize is
    // off. If it runs, it replaces the 65×17 starting size.
    AdjustBounds();
  }
  /// <summary>
  /// Forces the static constructor of Unit to run before this class is used, because CreateParams
  /// reads the TextAlignments and MemoStyles tables from it.
  /// </summary>
  static TCustomStaticText() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
}

public partial class TStaticText : Elrevia.Vcl.StdCtrls.TCustomStaticText {
  
  /// <summary>
  /// The DefaultValue attributes give the values a designer serializer compares against to decide
  /// whether a property needs storing. Keep them in step with the constructor's defaults. Every
  /// property below reads and writes the inherited member unchanged.
  /// </summary>
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public Elrevia.Vcl.Controls.TAlign Align { get { return base.Align; } set { base.Align = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public Elrevia.Vcl.Classes.TAlignment Alignment { get { return base.Alignment; } set { base.Alignment = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public Elrevia.Vcl.Controls.TAnchors get_Anchors() { return base.Anchors; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value) { base.Anchors = Value; }
  public bool stored_Anchors() { return base.stored_Anchors(); }
  
  /// <summary>
  /// AutoSize goes through the base setter, so setting it to true here resizes the control at once.
  /// </summary>
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public bool AutoSize { get { return base.AutoSize; } set { base.AutoSize = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)15)]
  public new Elrevia.Vcl.Controls.TBevelEdges BevelEdges { get { return base.BevelEdges; } [param: In] set { base.BevelEdges = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)2)]
  public new Elrevia.Vcl.Controls.TBevelCut BevelInner { get { return base.BevelInner; } [param: In] set { base.BevelInner = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public new Elrevia.Vcl.Controls.TBevelKind BevelKind { get { return base.BevelKind; } [param: In] set { base.BevelKind = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)1)]
  public new Elrevia.Vcl.Controls.TBevelCut BevelOuter { get { return base.BevelOuter; } [param: In] set { base.BevelOuter = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() { return base.BiDiMode; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) { base.BiDiMode = Value; }
  public bool stored_BiDiMode() { return base.stored_BiDiMode(); }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public new TStaticBorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; } }
  
  /// <summary>
  /// The get_, set_ and stored_ method triples forward to the base property and to its storage
  /// decision without changing either.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  [return: Elrevia.Vcl.Controls.TCaption]
  public string get_Caption() { return base.Caption; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Caption([In] [Elrevia.Vcl.Controls.TCaption] string Value) { base.Caption = Value; }
  public bool stored_Caption() { return base.stored_Caption(); }
  
  [System.Runtime.CompilerServices.SpecialName]
  public Elrevia.Vcl.Graphics.TColor get_Color() { return base.Color; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Color(Elrevia.Vcl.Graphics.TColor Value) { base.Color = Value; }
  public bool stored_Color() { return base.stored_Color(); }
  
  [System.ComponentModel.Browsable(true)]
  public Elrevia.Vcl.Controls.TSizeConstraints Constraints { get { return base.Constraints; } [param: In] set { base.Constraints = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-12)]
  public Elrevia.Vcl.Controls.TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public Elrevia.Vcl.Controls.TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)0)]
  public Elrevia.Vcl.Controls.TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public new bool get_Enabled() { return base.Enabled; }
  [System.Runtime.CompilerServices.SpecialName]
  public new void set_Enabled(bool Value) { base.Enabled = Value; }
  public new bool stored_Enabled() { return base.stored_Enabled(); }
  
  [System.ComponentModel.Browsable(true)]
  public new Elrevia.Vcl.Controls.TWinControl FocusControl { get { return base.FocusControl; } set { base.FocusControl = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public Elrevia.Vcl.Graphics.TFont get_Font() { return base.Font; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Font(Elrevia.Vcl.Graphics.TFont Value) { base.Font = Value; }
  public bool stored_Font() { return base.stored_Font(); }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public bool ParentBiDiMode { get { return base.ParentBiDiMode; } set { base.ParentBiDiMode = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public bool ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((System.Int16)(-1))]
  public bool ParentFont { get { return base.ParentFont; } set { base.ParentFont = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public bool ParentShowHint { get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }
  
  [System.ComponentModel.Browsable(true)]
  public Elrevia.Vcl.Menus.TPopupMenu PopupMenu { get { return base.PopupMenu; } set { base.PopupMenu = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public new bool ShowAccelChar { get { return base.ShowAccelChar; } set { base.ShowAccelChar = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public bool get_ShowHint() { return base.ShowHint; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_ShowHint(bool Value) { base.ShowHint = Value; }
  public bool stored_ShowHint() { return base.stored_ShowHint(); }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public Elrevia.Vcl.Controls.TTabOrder TabOrder { get { return base.TabOrder; } set { base.TabOrder = value; } }
  
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)0)]
  public bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
  
  /// <summary>
  /// Setting this flips csOpaque through the base setter and repaints; there is no field behind it.
  /// </summary>
  [System.ComponentModel.Browsable(true),System.ComponentModel.DefaultValue((short)-1)]
  public new bool Transparent { get { return base.Transparent; } [param: In] set { base.Transparent = value; } }
  
  [System.Runtime.CompilerServices.SpecialName]
  public bool get_Visible() { return base.Visible; }
  [System.Runtime.CompilerServices.SpecialName]
  public void set_Visible(bool Value) { base.Visible = Value; }
  public new bool stored_Visible() { return base.stored_Visible(); }
  
  /// <summary>
  /// The event accessor methods and add/remove blocks forward to the base event. Synchronized makes
  /// each call hold the instance's lock while it runs.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() { return base.get_OnClick(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnClick(Value); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new bool stored_OnClick() { return base.stored_OnClick(); }
  /// <summary>
  /// Handlers added here are attached to the inherited OnClick, so they fire exactly as if added on
  /// the base class.
  /// </summary>
  public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnClick += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnClick -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
  public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnContextPopup += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnContextPopup -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnDblClick(Value); }
  public new event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnDblClick += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnDblClick -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) { base.set_OnDragDrop(Value); }
  public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnDragDrop += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnDragDrop -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) { base.set_OnDragOver(Value); }
  public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnDragOver += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnDragOver -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDock(Value); }
  public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnEndDock += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnEndDock -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDrag(Value); }
  public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnEndDrag += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnEndDrag -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseDown(Value); }
  public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnMouseDown += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnMouseDown -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
  public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnMouseMove += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnMouseMove -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseUp(Value); }
  public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnMouseUp += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnMouseUp -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) { base.set_OnStartDock(Value); }
  public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnStartDock += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnStartDock -= value; }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) { base.set_OnStartDrag(Value); }
  public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add { base.OnStartDrag += value; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove { base.OnStartDrag -= value; }
  }
  /// <summary>
  /// Like TCustomStaticText, makes sure Unit's static constructor has run before this class is
  /// used.
  /// </summary>
  static TStaticText() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class StaticTextClass : TCustomStaticText.CustomStaticTextClass {
    /// <summary>
    /// Records TStaticText as the instance type. Its parent is CustomStaticTextInstance, so the
    /// chain of class references follows the type hierarchy.
    /// </summary>
    public StaticTextClass() {
      FInstanceTypeHandle = typeof(TStaticText).TypeHandle;
      FClassParent = Elrevia.Vcl.StdCtrls.TCustomStaticText.CustomStaticTextClass.CustomStaticTextInstance;
    }
    /// <summary>
    /// Creates the single StaticTextInstance on first use, then runs TStaticText's static
    /// constructor.
    /// </summary>
    static StaticTextClass() {
      StaticTextInstance = new TStaticText.StaticTextClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStaticText).TypeHandle);
    }
    
    /// <summary>
    /// Builds a TStaticText rather than the base type, so creating through this class reference
    /// yields the published control.
    /// </summary>
    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
      return (object)(new TStaticText(AOwner));
    }
  }
  
  /// <summary>
  /// Adds nothing to construction: styles, size, flags and the initial AdjustBounds all come from
  /// TCustomStaticText.
  /// </summary>
  public TStaticText(System.ComponentModel.Component AOwner) : base(AOwner) {
  }
}
}
