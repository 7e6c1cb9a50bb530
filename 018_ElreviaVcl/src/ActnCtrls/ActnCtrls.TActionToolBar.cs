/*
 * Exposes a concrete action toolbar whose every member forwards unchanged to TCustomActionToolBar,
 * so all behavior and state stay in the base class and this class declares no fields. The `new`
 * property re-declarations add System.ComponentModel metadata: Browsable decides whether a
 * property shows in a property grid, and DefaultValue gives designers and serializers the value
 * they compare a setting against to tell whether it was changed. The get_/set_ method pairs and
 * the stored_ checks pass through to the base in the same way. Every event accessor method is
 * marked Synchronized, so each call holds the lock on this toolbar instance while it runs.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnMan;
using Controls = Elrevia.Vcl.Controls;
using Classes = Elrevia.Vcl.Classes;
using ActnMan = Elrevia.Vcl.ActnMan;
using ToolWin = Elrevia.Vcl.ToolWin;
using Menus = Elrevia.Vcl.Menus;
using Graphics = Elrevia.Vcl.Graphics;
using Types = Elrevia.Vcl.Types;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnCtrls
{
  /// <summary>
  /// Each body below only reads or writes the matching base member, so changing how any member
  /// behaves means changing the base class.
  /// </summary>
  public class TActionToolBar : TCustomActionToolBar
  {

    #region Constructors

    /// <summary>
    /// The owner goes straight to the base constructor, and all starting values are set there. A
    /// DefaultValue attribute never assigns a value; it only describes one.
    /// </summary>
    public TActionToolBar( Component AOwner )
      : base( AOwner )
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// This redeclaration offers only a getter, and Browsable(false) hides it from the property
    /// grid.
    /// </summary>
    [Browsable( false )]
    public new Graphics.TCanvas Canvas
    {
      get
      {
        return base.Canvas;
      }
    }

    /// <summary>
    /// Shown in the property grid. With no DefaultValue, a designer has no declared default to
    /// compare this reference against.
    /// </summary>
    [Browsable( true )]
    public new TCustomActionManager ActionManager
    {
      get
      {
        return base.ActionManager;
      }
      // The In attribute only marks the direction of the setter's parameter; the body is a plain
      // assignment to the base property.
      [param: In]
      set
      {
        base.ActionManager = value;
      }
    }

    /// <summary>
    /// alTop is designer metadata for comparing and resetting. The toolbar's real starting
    /// alignment is whatever the base assigns, so the two must agree or a designer will misjudge
    /// which value is the default.
    /// </summary>
    [DefaultValue( Controls.TAlign.alTop )]
    [Browsable( true )]
    public new Controls.TAlign Align
    {
      get
      {
        return base.Align;
      }
      set
      {
        base.Align = value;
      }
    }

    /// <summary>
    /// The designer treats true as the default even if the base starts AllowHiding otherwise, so
    /// this attribute and the base must be kept in step.
    /// </summary>
    [DefaultValue( true )]
    [Browsable( true )]
    public new bool AllowHiding
    {
      get
      {
        return base.AllowHiding;
      }
      set
      {
        base.AllowHiding = value;
      }
    }

    /// <summary>
    /// Anchors is exposed as an explicit get_/set_ method pair instead of a property, and both
    /// methods use the base Anchors property.
    /// </summary>
    [SpecialName]
    public new Controls.TAnchors get_Anchors()
    {
      return base.Anchors;
    }

    [SpecialName]
    public new void set_Anchors( Controls.TAnchors Value )
    {
      base.Anchors = Value;
    }

    /// <summary>
    /// Returns the base's decision on whether Anchors is stored, unchanged; none of the stored_
    /// methods here alter that decision.
    /// </summary>
    public new bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    [SpecialName]
    public new Classes.TBiDiMode get_BiDiMode()
    {
      return base.BiDiMode;
    }

    [SpecialName]
    public new void set_BiDiMode( Classes.TBiDiMode Value )
    {
      base.BiDiMode = Value;
    }

    public new bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }

    /// <summary>
    /// The TCaption attribute tags this return value and the parameter of set_Caption in the same
    /// way.
    /// </summary>
    [SpecialName]
    [return: Controls.TCaption]
    public new string get_Caption()
    {
      return base.Caption;
    }

    [SpecialName]
    public new void set_Caption( [In] [Controls.TCaption] string Value )
    {
      base.Caption = Value;
    }

    public new bool stored_Caption()
    {
      return base.stored_Caption();
    }

    /// <summary>
    /// Color follows the same get_/set_/stored_ pattern as Anchors and has no DefaultValue, so
    /// whether it is stored rests on stored_Color alone.
    /// </summary>
    [SpecialName]
    public new Graphics.TColor get_Color()
    {
      return base.Color;
    }

    [SpecialName]
    public new void set_Color( Graphics.TColor Value )
    {
      base.Color = Value;
    }

    public new bool stored_Color()
    {
      return base.stored_Color();
    }

    /// <summary>
    /// The setter makes no check of its own, so a null color map reaches the base as given.
    /// </summary>
    [Browsable( true )]
    public new ActnMan.TCustomActionBarColorMap ColorMap
    {
      get
      {
        return base.ColorMap;
      }
      [param: In]
      set
      {
        base.ColorMap = value;
      }
    }

    /// <summary>
    /// Constraints has no DefaultValue, so a designer cannot compare it against a declared default.
    /// </summary>
    [Browsable( true )]
    public new Controls.TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }
      [param: In]
      set
      {
        base.Constraints = value;
      }
    }

    /// <summary>
    /// crDefault here and crDrag below are the cursor values a designer treats as unchanged; they
    /// must match what the base assigns.
    /// </summary>
    [DefaultValue( Controls.TCursor.crDefault )]
    [Browsable( true )]
    public new Controls.TCursor Cursor
    {
      get
      {
        return base.Cursor;
      }
      set
      {
        base.Cursor = value;
      }
    }

    [DefaultValue( Controls.TCursor.crDrag )]
    [Browsable( true )]
    public new Controls.TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }
      set
      {
        base.DragCursor = value;
      }
    }

    /// <summary>
    /// DragKind's designer default is dkDock and DragMode's is dmManual. Both setters write
    /// straight to the base.
    /// </summary>
    [DefaultValue( Controls.TDragKind.dkDock )]
    [Browsable( true )]
    public new Controls.TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }
      set
      {
        base.DragKind = value;
      }
    }

    [DefaultValue( Controls.TDragMode.dmManual )]
    [Browsable( true )]
    public new Controls.TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }
      set
      {
        base.DragMode = value;
      }
    }

    /// <summary>
    /// The default is the TEdgeBorders value cast from 0, so a designer treats any other
    /// EdgeBorders value as changed.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( (ToolWin.TEdgeBorders) 0 )]
    public new ToolWin.TEdgeBorders EdgeBorders
    {
      get
      {
        return base.EdgeBorders;
      }
      set
      {
        base.EdgeBorders = value;
      }
    }

    /// <summary>
    /// EdgeInner's designer default is esRaised and EdgeOuter's is esNone. The two are set and
    /// forwarded separately.
    /// </summary>
    [DefaultValue( ToolWin.TEdgeStyle.esRaised )]
    [Browsable( true )]
    public new ToolWin.TEdgeStyle EdgeInner
    {
      get
      {
        return base.EdgeInner;
      }
      set
      {
        base.EdgeInner = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( ToolWin.TEdgeStyle.esNone )]
    public new ToolWin.TEdgeStyle EdgeOuter
    {
      get
      {
        return base.EdgeOuter;
      }
      set
      {
        base.EdgeOuter = value;
      }
    }

    /// <summary>
    /// Enabled uses the method-pair form, and set_Enabled writes the base Enabled property
    /// directly.
    /// </summary>
    [SpecialName]
    public new bool get_Enabled()
    {
      return base.Enabled;
    }

    [SpecialName]
    public new void set_Enabled( bool Value )
    {
      base.Enabled = Value;
    }

    public new bool stored_Enabled()
    {
      return base.stored_Enabled();
    }

    /// <summary>
    /// The font reference goes to the base as given; this class makes no copy of its own.
    /// </summary>
    [SpecialName]
    public new Graphics.TFont get_Font()
    {
      return base.Font;
    }

    [SpecialName]
    public new void set_Font( Graphics.TFont Value )
    {
      base.Font = Value;
    }

    public new bool stored_Font()
    {
      return base.stored_Font();
    }

    /// <summary>
    /// HorzMargin and VertMargin both have a designer default of 1. Neither setter checks the
    /// range, so negative or very large values reach the base unchanged.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( 1 )]
    public new int HorzMargin
    {
      get
      {
        return base.HorzMargin;
      }
      [param: In]
      set
      {
        base.HorzMargin = value;
      }
    }

    /// <summary>
    /// Defaults to true in metadata. The setter is a direct assignment with no other effect in this
    /// class.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( true )]
    public new bool HorzSeparator
    {
      get
      {
        return base.HorzSeparator;
      }
      [param: In]
      set
      {
        base.HorzSeparator = value;
      }
    }

    /// <summary>
    /// boLeftToRight is the orientation a designer treats as unchanged; any other TBarOrientation
    /// value is written to the base as given.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( ActnMan.TBarOrientation.boLeftToRight )]
    public new ActnMan.TBarOrientation Orientation
    {
      get
      {
        return base.Orientation;
      }
      [param: In]
      set
      {
        base.Orientation = value;
      }
    }

    /// <summary>
    /// The Parent flags have designer defaults of true for ParentBiDiMode, ParentFont and
    /// ParentShowHint, and false for ParentBackground and ParentColor. Each one is forwarded
    /// without looking at the others.
    /// </summary>
    [DefaultValue( true )]
    [Browsable( true )]
    public new bool ParentBiDiMode
    {
      get
      {
        return base.ParentBiDiMode;
      }
      set
      {
        base.ParentBiDiMode = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( false )]
    public new bool ParentBackground
    {
      get
      {
        return base.ParentBackground;
      }
      set
      {
        base.ParentBackground = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( false )]
    public new bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }
      set
      {
        base.ParentColor = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( true )]
    public new bool ParentFont
    {
      get
      {
        return base.ParentFont;
      }
      set
      {
        base.ParentFont = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( true )]
    public new bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }
      set
      {
        base.ParentShowHint = value;
      }
    }

    /// <summary>
    /// Has a designer default of false and forwards like the margin properties.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( false )]
    public new bool PersistentHotKeys
    {
      get
      {
        return base.PersistentHotKeys;
      }
      [param: In]
      set
      {
        base.PersistentHotKeys = value;
      }
    }

    /// <summary>
    /// PopupMenu has no DefaultValue, and the setter passes any reference, including null, straight
    /// to the base.
    /// </summary>
    [Browsable( true )]
    public new Menus.TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }
      set
      {
        base.PopupMenu = value;
      }
    }

    /// <summary>
    /// ShowHint follows the get_/set_/stored_ pattern, and whether it is saved rests on
    /// stored_ShowHint.
    /// </summary>
    [SpecialName]
    public new bool get_ShowHint()
    {
      return base.ShowHint;
    }

    [SpecialName]
    public new void set_ShowHint( bool Value )
    {
      base.ShowHint = Value;
    }

    public new bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    /// <summary>
    /// Spacing is the only integer property here without a DefaultValue attribute, so a designer
    /// has no declared default for it.
    /// </summary>
    [Browsable( true )]
    public new int Spacing
    {
      get
      {
        return base.Spacing;
      }
      set
      {
        base.Spacing = value;
      }
    }

    [Browsable( true )]
    [DefaultValue( 1 )]
    public new int VertMargin
    {
      get
      {
        return base.VertMargin;
      }
      [param: In]
      set
      {
        base.VertMargin = value;
      }
    }

    /// <summary>
    /// set_Visible writes the base Visible property, and this class adds no reaction to visibility
    /// changes.
    /// </summary>
    [SpecialName]
    public new bool get_Visible()
    {
      return base.Visible;
    }

    [SpecialName]
    public new void set_Visible( bool Value )
    {
      base.Visible = Value;
    }

    public new bool stored_Visible()
    {
      return base.stored_Visible();
    }

    /// <summary>
    /// From here on every accessor is Synchronized, so each get_ or set_ call locks this toolbar
    /// instance. A thread already holding that lock makes these calls wait until it releases it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TAlignInsertBeforeEvent get_OnAlignInsertBefore()
    {
      return base.OnAlignInsertBefore;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnAlignInsertBefore( Controls.TAlignInsertBeforeEvent Value )
    {
      base.OnAlignInsertBefore = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TAlignPositionEvent get_OnAlignPosition()
    {
      return base.OnAlignPosition;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnAlignPosition( Controls.TAlignPositionEvent Value )
    {
      base.OnAlignPosition = Value;
    }
    
    /// <summary>
    /// OnControlCreated can be reached both through this get_/set_ pair and through the event
    /// declared below. The pair calls the base get_/set_ methods, and the event uses the base add
    /// and remove.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new ActnMan.TControlCreatedEvent get_OnControlCreated()
    {
      return base.get_OnControlCreated();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnControlCreated( ActnMan.TControlCreatedEvent Value )
    {
      base.set_OnControlCreated( Value );
    }

    /// <summary>
    /// The add and remove accessors are also Synchronized, so subscribing here subscribes on the
    /// base event while holding the instance lock.
    /// </summary>
    public new event ActnMan.TControlCreatedEvent OnControlCreated
    {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add { base.OnControlCreated += value; }
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove { base.OnControlCreated -= value; }
    }

    /// <summary>
    /// OnCanResize is forwarded through the base property, while handlers such as OnClick call the
    /// base's get_/set_ methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TCanResizeEvent get_OnCanResize()
    {
      return base.OnCanResize;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnCanResize( Controls.TCanResizeEvent Value )
    {
      base.OnCanResize = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnClick()
    {
      return base.get_OnClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnClick( Classes.TNotifyEvent Value )
    {
      base.set_OnClick( Value );
    }

    /// <summary>
    /// stored_OnClick is the only stored_ method marked Synchronized. It returns the base's storage
    /// decision for the click handler unchanged.
    /// </summary>
    [MethodImpl( MethodImplOptions.Synchronized )]
    public new bool stored_OnClick()
    {
      return base.stored_OnClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TConstrainedResizeEvent get_OnConstrainedResize()
    {
      return base.OnConstrainedResize;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnConstrainedResize( Controls.TConstrainedResizeEvent Value )
    {
      base.OnConstrainedResize = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TContextPopupEvent get_OnContextPopup()
    {
      return base.get_OnContextPopup();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnContextPopup( Controls.TContextPopupEvent Value )
    {
      base.set_OnContextPopup( Value );
    }
    
    /// <summary>
    /// OnDockDrop and OnDockOver use the base properties directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TDockDropEvent get_OnDockDrop()
    {
      return base.OnDockDrop;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDockDrop( Controls.TDockDropEvent Value )
    {
      base.OnDockDrop = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TDockOverEvent get_OnDockOver()
    {
      return base.OnDockOver;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDockOver( Controls.TDockOverEvent Value )
    {
      base.OnDockOver = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnDblClick()
    {
      return base.get_OnDblClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDblClick( Classes.TNotifyEvent Value )
    {
      base.set_OnDblClick( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragDrop( Controls.TDragDropEvent Value )
    {
      base.set_OnDragDrop( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragOver( Controls.TDragOverEvent Value )
    {
      base.set_OnDragOver( Value );
    }
    
    /// <summary>
    /// get_OnEndDock and get_OnEndDrag share the TEndDragEvent type but call separate base methods.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDock( Controls.TEndDragEvent Value )
    {
      base.set_OnEndDock( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDrag( Controls.TEndDragEvent Value )
    {
      base.set_OnEndDrag( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnEnter()
    {
      return base.get_OnEnter();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEnter( Classes.TNotifyEvent Value )
    {
      base.set_OnEnter( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnExit()
    {
      return base.get_OnExit();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnExit( Classes.TNotifyEvent Value )
    {
      base.set_OnExit( Value );
    }
    
    /// <summary>
    /// Like OnControlCreated, OnGetControlClass has both an accessor pair and an event declaration,
    /// and each forwards to the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new ActnMan.TGetControlClassEvent get_OnGetControlClass()
    {
      return base.get_OnGetControlClass();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnGetControlClass( ActnMan.TGetControlClassEvent Value )
    {
      base.set_OnGetControlClass( Value );
    }

    public new event ActnMan.TGetControlClassEvent OnGetControlClass
    {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add { base.OnGetControlClass += value; }
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove { base.OnGetControlClass -= value; }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TGetSiteInfoEvent get_OnGetSiteInfo()
    {
      return base.OnGetSiteInfo;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnGetSiteInfo( Controls.TGetSiteInfoEvent Value )
    {
      base.OnGetSiteInfo = Value;
    }
    
    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent, while OnMouseMove uses TMouseMoveEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TMouseEvent get_OnMouseDown()
    {
      return base.get_OnMouseDown();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseDown( Controls.TMouseEvent Value )
    {
      base.set_OnMouseDown( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TMouseMoveEvent get_OnMouseMove()
    {
      return base.get_OnMouseMove();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseMove( Controls.TMouseMoveEvent Value )
    {
      base.set_OnMouseMove( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TMouseEvent get_OnMouseUp()
    {
      return base.get_OnMouseUp();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseUp( Controls.TMouseEvent Value )
    {
      base.set_OnMouseUp( Value );
    }
    
    /// <summary>
    /// OnPaint is the third member with both an accessor pair and an event declaration.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnPaint()
    {
      return base.get_OnPaint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnPaint( Classes.TNotifyEvent Value )
    {
      base.set_OnPaint( Value );
    }

    public new event Classes.TNotifyEvent OnPaint
    {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add { base.OnPaint += value; }
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove { base.OnPaint -= value; }
    }
    
    /// <summary>
    /// OnResize is forwarded through the base property, like OnCanResize.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnResize()
    {
      return base.OnResize;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnResize( Classes.TNotifyEvent Value )
    {
      base.OnResize = Value;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStartDock( Controls.TStartDockEvent Value )
    {
      base.set_OnStartDock( Value );
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStartDrag( Controls.TStartDragEvent Value )
    {
      base.set_OnStartDrag( Value );
    }
    
    /// <summary>
    /// OnUnDock, like most handlers here, is offered only as an accessor pair, with no event
    /// declaration.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Controls.TUnDockEvent get_OnUnDock()
    {
      return base.OnUnDock;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnUnDock( Controls.TUnDockEvent Value )
    {
      base.OnUnDock = Value;
    }

    #endregion

  }

}
