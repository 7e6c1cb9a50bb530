/*
 * Publishes the properties and events of the custom color list box so they show in the property
 * browser, adding no behaviour of its own. Every property, accessor method, stored_ query and
 * event here forwards straight to the TCustomColorListBox base, so reading, writing and any side
 * effects happen there. Event accessors and their get_/set_ methods are marked synchronized, so
 * each call holds the lock on the instance while forwarding. The nested metaclass md creates
 * instances from an owner and, when first touched, registers a singleton and forces this class's
 * static setup.
 */
using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ListActns;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Elrevia.Vcl.ExtCtrls 
{
  using TBiDiMode = Elrevia.Vcl.Classes.TBiDiMode;
  public partial class TColorListBox : TCustomColorListBox
  {
    /// <summary>
    /// Passes the owner to the base constructor with no extra setup, so every starting value comes
    /// from TCustomColorListBox.
    /// </summary>
    public TColorListBox(Component AOwner) : base(AOwner) {}

    /// <summary>
    /// Re-exposed only to make it browsable with a declared default; the getter and setter hand the
    /// value to the base property unchanged.
    /// </summary>
    [Browsable(true), DefaultValue((short)(-1))]
    public bool AutoComplete
    {
      get { return base.AutoComplete; }
      set { base.AutoComplete = value; }
    }

    /// <summary>
    /// Same pass-through as the other browsable properties; DefaultValue(0) only informs designers
    /// and serializers, it does not set the starting color.
    /// </summary>
    [Browsable(true), DefaultValue(0)]
    public TColor Selected
    {
      get { return base.Selected; }
      set { base.Selected = value; }
    }

    /// <summary>
    /// SpecialName flags the name as special to tools; the get_Anchors/set_Anchors pair stands in
    /// for a property, reading and writing base.Anchors directly.
    /// </summary>
    [SpecialName]
    public TAnchors get_Anchors()
    {
      return base.Anchors;
    }

    [SpecialName]
    public void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }
  
    /// <summary>
    /// Returns the base class's stored_Anchors answer unchanged, so any rule about when Anchors
    /// counts as stored stays in the base.
    /// </summary>
    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    /// <summary>
    /// The bevel properties below are plain pass-throughs; the short numbers in DefaultValue are
    /// only declared defaults and are not applied at construction.
    /// </summary>
    [Browsable(true), DefaultValue((short)15)]
    public TBevelEdges BevelEdges
    {
      get { return base.BevelEdges; }
      set { base.BevelEdges = value; }
    }

    [Browsable(true), DefaultValue((short)2)]
    public TBevelCut BevelInner
    {
      get { return base.BevelInner; }
      set { base.BevelInner = value; }
    }

    [Browsable(true), DefaultValue((short)0)]
    public TBevelKind BevelKind
    {
      get { return base.BevelKind; }
      set { base.BevelKind = value; }
    }

    [Browsable(true), DefaultValue((short)1)]
    public TBevelCut BevelOuter
    {
      get { return base.BevelOuter; }
      set { base.BevelOuter = value; }
    }

    /// <summary>
    /// DefaultColorColor and NoneColorColor below are forwarded like the rest, so everything they
    /// do is defined in TCustomColorListBox.
    /// </summary>
    [Browsable(true), DefaultValue(0)]
    public TColor DefaultColorColor
    {
      get { return base.DefaultColorColor; }
      set { base.DefaultColorColor = value; }
    }

    /// <summary>
    /// BiDiMode follows the same get_/set_/stored_ triplet as Anchors; TBiDiMode here resolves to
    /// the Elrevia.Vcl.Classes type through the alias declared at the top of the namespace.
    /// </summary>
    [SpecialName]
    public TBiDiMode get_BiDiMode()
    {
      return base.BiDiMode;
    }

    [SpecialName]
    public void set_BiDiMode(TBiDiMode Value)
    {
      base.BiDiMode = Value;
    }
  
    public bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }

    /// <summary>
    /// Color uses the triplet form too; set_Color writes base.Color with no check or conversion of
    /// its own.
    /// </summary>
    [SpecialName]
    public TColor get_Color()
    {
      return base.Color;
    }

    [SpecialName]
    public void set_Color(TColor Value)
    {
      base.Color = Value;
    }
  
    public bool stored_Color()
    {
      return base.stored_Color();
    }

    /// <summary>
    /// Constraints has no DefaultValue, so designers get no declared default to compare against;
    /// the object is read and assigned through the base.
    /// </summary>
    [Browsable(true)]
    public TSizeConstraints Constraints
    {
      get { return base.Constraints; }
      set { base.Constraints = value; }
    }

    [Browsable(true), DefaultValue(0)]
    public TColor NoneColorColor
    {
      get { return base.NoneColorColor; }
      set { base.NoneColorColor = value; }
    }

    [SpecialName]
    public bool get_Ctl3D()
    {
      return base.Ctl3D;
    }

    [SpecialName]
    public void set_Ctl3D(bool Value)
    {
      base.Ctl3D = Value;
    }
  
    public bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }

    /// <summary>
    /// Enabled is forwarded like the other triplets; nothing here reacts to the change, so enabling
    /// or disabling is left entirely to the base.
    /// </summary>
    [SpecialName]
    public bool get_Enabled()
    {
      return base.Enabled;
    }

    [SpecialName]
    public void set_Enabled(bool Value)
    {
      base.Enabled = Value;
    }
  
    public bool stored_Enabled()
    {
      return base.stored_Enabled();
    }

    /// <summary>
    /// get_Font returns the base's font object itself, with no copy made here; set_Font hands the
    /// new object straight to the base setter.
    /// </summary>
    [SpecialName]
    public TFont get_Font()
    {
      return base.Font;
    }

    [SpecialName]
    public void set_Font(TFont Value)
    {
      base.Font = Value;
    }
  
    public bool stored_Font()
    {
      return base.stored_Font();
    }

    /// <summary>
    /// new hides an inherited ItemHeight; code holding a base-typed reference still reaches the
    /// base member, and this one forwards to it anyway, so both routes end at the same value.
    /// </summary>
    [Browsable(true)]
    public new int ItemHeight
    {
      get { return base.ItemHeight; }
      set { base.ItemHeight = value; }
    }

    /// <summary>
    /// The Parent* flags below only forward to the base properties of the same name.
    /// </summary>
    [Browsable(true), DefaultValue((short)(-1))]
    public bool ParentBiDiMode
    {
      get { return base.ParentBiDiMode; }
      set { base.ParentBiDiMode = value; }
    }

    [Browsable(true), DefaultValue((short)0)]
    public bool ParentColor
    {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public bool ParentCtl3D
    {
      get { return base.ParentCtl3D; }
      set { base.ParentCtl3D = value; }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public bool ParentFont
    {
      get { return base.ParentFont; }
      set { base.ParentFont = value; }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public bool ParentShowHint
    {
      get { return base.ParentShowHint; }
      set { base.ParentShowHint = value; }
    }

    /// <summary>
    /// PopupMenu forwards the menu reference as given, null included.
    /// </summary>
    [Browsable(true)]
    public TPopupMenu PopupMenu
    {
      get { return base.PopupMenu; }
      set { base.PopupMenu = value; }
    }

    /// <summary>
    /// Style forwards the TColorBoxStyle value; its declared default is the short 7, not a value
    /// assigned here.
    /// </summary>
    [Browsable(true), DefaultValue((short)7)]
    public TColorBoxStyle Style
    {
      get { return base.Style; }
      set { base.Style = value; }
    }

    [SpecialName]
    public bool get_ShowHint()
    {
      return base.ShowHint;
    }

    [SpecialName]
    public void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }
  
    public bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    /// <summary>
    /// TabOrder and TabStop below also use new to hide inherited members of the same name while
    /// forwarding to them.
    /// </summary>
    [Browsable(true), DefaultValue((short)(-1))]
    public new TTabOrder TabOrder
    {
      get { return base.TabOrder; }
      set { base.TabOrder = value; }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public new bool TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }

    [SpecialName]
    public bool get_Visible()
    {
      return base.Visible;
    }

    [SpecialName]
    public void set_Visible(bool Value)
    {
      base.Visible = Value;
    }
  
    public bool stored_Visible()
    {
      return base.stored_Visible();
    }

    /// <summary>
    /// Synchronized makes each call lock the instance for its whole run, so concurrent get_/set_
    /// calls on one list box wait for each other; the same holds for every event accessor below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
      return base.get_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }

    /// <summary>
    /// Only OnClick gets a stored_ query among the events in this class; it returns the base answer
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      return base.stored_OnClick();
    }

    /// <summary>
    /// Re-exposes the base event; adding or removing a handler runs the base accessor while holding
    /// this instance's lock.
    /// </summary>
    public event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnClick -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup()
    {
      return base.get_OnContextPopup();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }

    /// <summary>
    /// OnContextPopup and the events after it repeat the same three pieces: a get_ and set_ pair
    /// forwarding to the base methods and a locked event wrapper.
    /// </summary>
    public event TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnContextPopup += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnContextPopup -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick()
    {
      return base.get_OnDblClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value)
    {
      base.set_OnDblClick(Value);
    }

    public event TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDblClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDblClick -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }

    public event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragDrop -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }

    public event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragOver -= value; }
    }

    /// <summary>
    /// OnEndDock uses the TEndDragEvent delegate type, the same as OnEndDrag, matching what the
    /// base getter and setter take.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }

    public event TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }

    public event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDrag -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
      return base.get_OnEnter();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }

    public event TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEnter += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEnter -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
      return base.get_OnExit();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }

    public event TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnExit += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnExit -= value; }
    }

    /// <summary>
    /// OnGetColors takes TLBGetColorsEvent handlers and forwards them to the base like the rest;
    /// when it is raised is not decided here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLBGetColorsEvent get_OnGetColors()
    {
      return base.get_OnGetColors();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetColors(TLBGetColorsEvent Value)
    {
      base.set_OnGetColors(Value);
    }

    public event TLBGetColorsEvent OnGetColors
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnGetColors += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnGetColors -= value; }
    }

    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress takes TKeyPressEvent; all three
    /// forward to the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
      return base.get_OnKeyDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }

    public event TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
      return base.get_OnKeyPress();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }

    public event TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyPress += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyPress -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
      return base.get_OnKeyUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }

    public event TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyUp -= value; }
    }

    /// <summary>
    /// OnStartDock and OnStartDrag are forwarded the same way with their own delegate types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }

    public event TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }

    public event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDrag -= value; }
    }

    /// <summary>
    /// Running Unit's class constructor first makes its static setup happen before this class's
    /// statics are used.
    /// </summary>
    static TColorListBox() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    [ComVisible(false), CLSCompliant(false)]
    public partial class md : TCustomColorListBoxMeta
    {
      /// <summary>
      /// Factory entry point: builds a new TColorListBox for the given owner with a direct
      /// constructor call.
      /// </summary>
      public override Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TColorListBox(AOwner);
      }
      public md()
      {
        FInstanceTypeHandle = typeof(TColorListBox).TypeHandle;
        // FClassParent points at cqw, and the type handle ties md to TColorListBox.
        FClassParent = cqw;
      }
      /// <summary>
      /// On first use, stores one md instance in cra, then forces TColorListBox's class
      /// constructor, which in turn runs Unit's, so both are set up before the metaclass is used.
      /// </summary>
      static md()
      {
        cra = new Elrevia.Vcl.ExtCtrls.TColorListBox.md();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColorListBox).TypeHandle);
      }
    } // md
  } // TColorListBox
}
