/*
 * Publishes the list-view control as a designer-facing class: every property, stored_ check and
 * event here hides the TCustomListView member of the same name with new and forwards to it through
 * base, adding no logic of its own. What it does add is attribute information:
 * BrowsableAttribute(true) and DefaultValue mark properties for component designers, while the
 * event accessors and the get_/set_ handler methods take MethodImplOptions.Synchronized. Because
 * members are hidden rather than overridden, code holding the control as a TCustomListView reaches
 * the base members directly and skips these wrappers and their locks. The static constructor makes
 * the unit's type initializer run first, and the instance constructor only hands the owner on to
 * the base.
 */
namespace Elrevia.Vcl.ComCtrls
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Dialogs;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.Graphics;
  using Elrevia.Vcl.ImgList;
  using Elrevia.Vcl.Menus;
  using Elrevia.Vcl.StdCtrls;


  // Type decls
  using ComCtrls = Elrevia.Vcl.ComCtrls;

  // Unit ComCtrls

  public partial class TListView : TCustomListView
  {

    /// <summary>
    /// Redeclared with new only to attach BrowsableAttribute(true); the getter and setter go
    /// straight to TCustomListView.Action, so any checks or side effects of assigning an action
    /// live in the base.
    /// </summary>
    [BrowsableAttribute(true)]
    new public TBasicAction Action
    {
        get
        {
            return base.Action;
        }
        set
        {
            base.Action = value;
        }
    }

    /// <summary>
    /// DefaultValue is built from the enum member cast to Int16, so the attribute holds a boxed
    /// short, not a TAlign; code comparing it with Align must convert one side first. Most enum
    /// defaults below follow the same pattern.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TAlign.alNone)]
    new public TAlign Align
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
    /// Here the default is an int 0, the same type as the property, so it compares directly with
    /// AllocBy with no conversion.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue(0)]
    new public int AllocBy
    {
        get
        {
            return base.AllocBy;
        }
        set
        {
            base.AllocBy = value;
        }
    }

    /// <summary>
    /// Carries neither BrowsableAttribute nor DefaultValue; the getter and setter are plain
    /// pass-throughs to TCustomListView.Anchors, and stored_Anchors below is its only companion
    /// member.
    /// </summary>
    new public TAnchors Anchors
    {
        get
        {
            return base.Anchors;
        }
        set
        {
            base.Anchors = value;
        }
    }

    /// <summary>
    /// Returns whatever the base stored_Anchors returns, with no extra condition, so the rule
    /// behind the answer can only be changed in TCustomListView; the same holds for every stored_
    /// method in this class.
    /// </summary>
    new public bool stored_Anchors()
    {
        return base.stored_Anchors();
    }

    /// <summary>
    /// The default 15 is stored as a boxed Int16 while the property type is TBevelEdges. The
    /// [param: In] on the setter attaches InAttribute to the value parameter, which matters only to
    /// interop marshaling and does not change a managed assignment.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)15)]
    new public TBevelEdges BevelEdges
    {
        get
        {
            return base.BevelEdges;
        }
        [param: In]
        set
        {
            base.BevelEdges = value;
        }
    }

    /// <summary>
    /// Inner and outer bevels get different defaults, bvRaised here and bvLowered on BevelOuter
    /// below, each as an Int16-cast enum member; the setter carries the same InAttribute as
    /// BevelEdges.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TBevelCut.bvRaised)]
    new public TBevelCut BevelInner
    {
        get
        {
            return base.BevelInner;
        }
        [param: In]
        set
        {
            base.BevelInner = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TBevelCut.bvLowered)]
    new public TBevelCut BevelOuter
    {
        get
        {
            return base.BevelOuter;
        }
        [param: In]
        set
        {
            base.BevelOuter = value;
        }
    }

    /// <summary>
    /// The bkNone default is recorded the same way. DefaultValue only describes a value and never
    /// assigns it, so the actual starting BevelKind is whatever the base constructor leaves.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TBevelKind.bkNone)]
    new public TBevelKind BevelKind
    {
        get
        {
            return base.BevelKind;
        }
        [param: In]
        set
        {
            base.BevelKind = value;
        }
    }

    /// <summary>
    /// The default is an int 1 while the property type is TBevelWidth, so the attribute value and
    /// the property value differ in type even when they agree in number.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((int)1)]
    new public TBevelWidth BevelWidth
    {
        get
        {
            return base.BevelWidth;
        }
        [param: In]
        set
        {
            base.BevelWidth = value;
        }
    }

    /// <summary>
    /// The property type is written as Elrevia.Vcl.Classes.TBiDiMode, which pins it to that
    /// namespace even though many namespaces are imported above.
    /// </summary>
    new public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
    {
        get
        {
            return base.BiDiMode;
        }
        set
        {
            base.BiDiMode = value;
        }
    }

    /// <summary>
    /// Because stored_BiDiMode hides rather than overrides, a caller holding the control as
    /// TCustomListView calls the base version directly; the result is the same, since this one only
    /// forwards.
    /// </summary>
    new public bool stored_BiDiMode()
    {
        return base.stored_BiDiMode();
    }

    /// <summary>
    /// bsSingle is recorded as the Int16 default; an assignment reaches the base setter unchanged.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TBorderStyle.bsSingle)]
    new public TBorderStyle BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }
        set
        {
            base.BorderStyle = value;
        }
    }

    /// <summary>
    /// TBorderWidth has an int 0 default, while BorderStyle above uses an Int16-cast enum member.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue(0)]
    new public TBorderWidth BorderWidth
    {
        get
        {
            return base.BorderWidth;
        }
        set
        {
            base.BorderWidth = value;
        }
    }

    /// <summary>
    /// Boolean properties in this class record their defaults as Int16 values, 0 or -1, rather than
    /// false or true literals; this class only carries those numbers as attributes and never reads
    /// them.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean Checkboxes
    {
        get
        {
            return base.Checkboxes;
        }
        set
        {
            base.Checkboxes = value;
        }
    }

    /// <summary>
    /// Color, like Anchors, has no attributes; its companion stored_Color follows.
    /// </summary>
    new public TColor Color
    {
        get
        {
            return base.Color;
        }
        set
        {
            base.Color = value;
        }
    }

    /// <summary>
    /// stored_Color pairs with Color, which has no DefaultValue; the true or false answer comes
    /// unchanged from the base.
    /// </summary>
    new public bool stored_Color()
    {
        return base.stored_Color();
    }

    /// <summary>
    /// Only BrowsableAttribute is added; the TListColumns object returned is the base's own, and
    /// whether assigning a collection replaces or copies it is decided by the base setter.
    /// </summary>
    [BrowsableAttribute(true)]
    new public TListColumns Columns
    {
        get
        {
            return base.Columns;
        }
        set
        {
            base.Columns = value;
        }
    }

    /// <summary>
    /// ColumnClick's default is -1, unlike the 0 on flags such as Checkboxes; HideSelection,
    /// ParentBiDiMode, ParentFont, ParentShowHint, ShowColumnHeaders and TabStop use -1 too.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean ColumnClick
    {
        get
        {
            return base.ColumnClick;
        }
        set
        {
            base.ColumnClick = value;
        }
    }

    /// <summary>
    /// Constraints has no DefaultValue, and its setter, like the bevel setters, marks the incoming
    /// TSizeConstraints with InAttribute; the object still goes to the base setter as given.
    /// </summary>
    [BrowsableAttribute(true)]
    new public TSizeConstraints Constraints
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
    /// No attributes; read and written straight through to the base, with stored_Ctl3D as its
    /// companion.
    /// </summary>
    new public Boolean Ctl3D
    {
        get
        {
            return base.Ctl3D;
        }
        set
        {
            base.Ctl3D = value;
        }
    }

    new public bool stored_Ctl3D()
    {
        return base.stored_Ctl3D();
    }

    /// <summary>
    /// The default -12 is kept as a raw Int16 number rather than a named TCursor constant.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-12))]
    new public TCursor DragCursor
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
    /// DragKind and DragMode below both record enum defaults cast to Int16; each setter forwards
    /// without validating the value.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TDragKind.dkDrag)]
    new public TDragKind DragKind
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

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TDragMode.dmManual)]
    new public TDragMode DragMode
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
    /// Enabled adds no lock or check of its own. Only the event accessors, the get_/set_ handler
    /// methods and stored_OnClick are synchronized, so reading Enabled from another thread while a
    /// handler is being added does not wait.
    /// </summary>
    new public Boolean Enabled
    {
        get
        {
            return base.Enabled;
        }
        set
        {
            base.Enabled = value;
        }
    }

    /// <summary>
    /// Returns the base answer for Enabled; there is no lock here, unlike stored_OnClick further
    /// down.
    /// </summary>
    new public bool stored_Enabled()
    {
        return base.stored_Enabled();
    }


    /// <summary>
    /// The TFont object is the base's; the setter hands the new font to base.Font, and stored_Font
    /// below answers for it.
    /// </summary>
    new public TFont Font
    {
        get
        {
            return base.Font;
        }
        set
        {
            base.Font = value;
        }
    }

    new public bool stored_Font()
    {
        return base.stored_Font();
    }

    /// <summary>
    /// FlatScrollBars, FullDrag, GridLines and HotTrack all share the Int16 0 default and forward
    /// unchanged.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean FlatScrollBars
    {
        get
        {
            return base.FlatScrollBars;
        }
        set
        {
            base.FlatScrollBars = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean FullDrag
    {
        get
        {
            return base.FullDrag;
        }
        set
        {
            base.FullDrag = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean GridLines
    {
        get
        {
            return base.GridLines;
        }
        set
        {
            base.GridLines = value;
        }
    }

    /// <summary>
    /// HideSelection uses the -1 default; 0 and -1 are the only Boolean defaults that appear in
    /// this class.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean HideSelection
    {
        get
        {
            return base.HideSelection;
        }
        set
        {
            base.HideSelection = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean HotTrack
    {
        get
        {
            return base.HotTrack;
        }
        set
        {
            base.HotTrack = value;
        }
    }

    /// <summary>
    /// Although its type is TListHotTrackStyles, the default is recorded as the number Int16 0.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public TListHotTrackStyles HotTrackStyles
    {
        get
        {
            return base.HotTrackStyles;
        }
        set
        {
            base.HotTrackStyles = value;
        }
    }

    /// <summary>
    /// HoverTime's default is an int -1, matching the property type, so no cast is involved.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((int)(-1))]
    new public int HoverTime
    {
        get
        {
            return base.HoverTime;
        }
        set
        {
            base.HoverTime = value;
        }
    }

    /// <summary>
    /// IconOptions, LargeImages, SmallImages, StateImages and PopupMenu only gain
    /// BrowsableAttribute; setting them forwards the object reference exactly as passed.
    /// </summary>
    [BrowsableAttribute(true)]
    new public TIconOptions IconOptions
    {
        get
        {
            return base.IconOptions;
        }
        set
        {
            base.IconOptions = value;
        }
    }

    /// <summary>
    /// Unlike Columns, Items carries no BrowsableAttribute; stored_Items follows it.
    /// </summary>
    new public TListItems Items
    {
        get
        {
            return base.Items;
        }
        set
        {
            base.Items = value;
        }
    }

    /// <summary>
    /// stored_Items forwards to the base; whether Items is empty or populated makes no difference
    /// to this wrapper, only to the base's rule.
    /// </summary>
    new public bool stored_Items()
    {
        return base.stored_Items();
    }

    [BrowsableAttribute(true)]
    new public TCustomImageList LargeImages
    {
        get
        {
            return base.LargeImages;
        }
        set
        {
            base.LargeImages = value;
        }
    }

    /// <summary>
    /// MultiSelect defaults to Int16 0 and is forwarded without looking at the current selection;
    /// how existing selections react is up to the base.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean MultiSelect
    {
        get
        {
            return base.MultiSelect;
        }
        set
        {
            base.MultiSelect = value;
        }
    }

    /// <summary>
    /// OwnerData is forwarded as is; the OnData, OnDataFind, OnDataHint and OnDataStateChange
    /// events further down are wrapped the same way as every other event.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean OwnerData
    {
        get
        {
            return base.OwnerData;
        }
        set
        {
            base.OwnerData = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean OwnerDraw
    {
        get
        {
            return base.OwnerDraw;
        }
        set
        {
            base.OwnerDraw = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean ReadOnly
    {
        get
        {
            return base.ReadOnly;
        }
        set
        {
            base.ReadOnly = value;
        }
    }

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean RowSelect
    {
        get
        {
            return base.RowSelect;
        }
        set
        {
            base.RowSelect = value;
        }
    }

    /// <summary>
    /// The Parent flags are listed after RowSelect rather than alphabetically; among them only
    /// ParentColor uses the 0 default.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean ParentBiDiMode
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

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean ParentColor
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

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean ParentFont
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

    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean ParentShowHint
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
    /// The PopupMenu reference, null included, is passed to the base as given; this class does not
    /// check it.
    /// </summary>
    [BrowsableAttribute(true)]
    new public TPopupMenu PopupMenu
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
    /// ShowColumnHeaders uses -1; whether headers appear in a given ViewStyle is not decided here.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean ShowColumnHeaders
    {
        get
        {
            return base.ShowColumnHeaders;
        }
        set
        {
            base.ShowColumnHeaders = value;
        }
    }

    /// <summary>
    /// ShowWorkAreas is the only Boolean here whose setter carries [param: In].
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)0)]
    new public Boolean ShowWorkAreas
    {
        get
        {
            return base.ShowWorkAreas;
        }
        [param: In]
        set
        {
            base.ShowWorkAreas = value;
        }
    }

    /// <summary>
    /// ShowHint has no attributes, while ParentShowHint above does; stored_ShowHint is its
    /// companion.
    /// </summary>
    new public Boolean ShowHint
    {
        get
        {
            return base.ShowHint;
        }
        set
        {
            base.ShowHint = value;
        }
    }

    new public bool stored_ShowHint()
    {
        return base.stored_ShowHint();
    }

    [BrowsableAttribute(true)]
    new public TCustomImageList SmallImages
    {
        get
        {
            return base.SmallImages;
        }
        set
        {
            base.SmallImages = value;
        }
    }

    /// <summary>
    /// SortType's default stNone is recorded as an Int16; no sorting happens in this class.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TSortType.stNone)]
    new public TSortType SortType
    {
        get
        {
            return base.SortType;
        }
        set
        {
            base.SortType = value;
        }
    }

    [BrowsableAttribute(true)]
    new public TCustomImageList StateImages
    {
        get
        {
            return base.StateImages;
        }
        set
        {
            base.StateImages = value;
        }
    }

    /// <summary>
    /// TabOrder's default is Int16 -1 even though the property type is TTabOrder.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public TTabOrder TabOrder
    {
        get
        {
            return base.TabOrder;
        }
        set
        {
            base.TabOrder = value;
        }
    }

    /// <summary>
    /// TabStop also defaults to -1, but it is a Boolean while TabOrder above is a TTabOrder.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)(-1))]
    new public Boolean TabStop
    {
        get
        {
            return base.TabStop;
        }
        set
        {
            base.TabStop = value;
        }
    }

    /// <summary>
    /// vsIcon is recorded as the default view style; assigning another style goes through
    /// base.ViewStyle unchanged.
    /// </summary>
    [BrowsableAttribute(true), System.ComponentModel.DefaultValue((Int16)TViewStyle.vsIcon)]
    new public TViewStyle ViewStyle
    {
        get
        {
            return base.ViewStyle;
        }
        set
        {
            base.ViewStyle = value;
        }
    }

    /// <summary>
    /// Visible, like Enabled, has no attributes and relies on stored_Visible below.
    /// </summary>
    new public Boolean Visible
    {
        get
        {
            return base.Visible;
        }
        set
        {
            base.Visible = value;
        }
    }

    new public bool stored_Visible()
    {
        return base.stored_Visible();
    }

    /// <summary>
    /// MethodImplOptions.Synchronized makes the runtime hold this instance's monitor for the whole
    /// call, so this getter, the setter below and the event's add and remove serialise on one list
    /// view while different list views never block each other. For example, while one thread is
    /// inside add for OnChange on a view, another calling this getter on that same view waits until
    /// the add returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw() { return base.get_OnAdvancedCustomDraw(); }
    /// <summary>
    /// The monitor is reentrant, so a base setter that calls back into another synchronized member
    /// on the same thread does not deadlock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnAdvancedCustomDraw(TLVAdvancedCustomDrawEvent Value) { base.set_OnAdvancedCustomDraw(Value); }
    /// <summary>
    /// add and remove pass the delegate through += and -= on the base event, whereas
    /// set_OnAdvancedCustomDraw hands one value to the base setter; how the two routes combine is
    /// decided in TCustomListView.
    /// </summary>
    new public event TLVAdvancedCustomDrawEvent OnAdvancedCustomDraw
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnAdvancedCustomDraw += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnAdvancedCustomDraw -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem() { return base.get_OnAdvancedCustomDrawItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnAdvancedCustomDrawItem(TLVAdvancedCustomDrawItemEvent Value) { base.set_OnAdvancedCustomDrawItem(Value); }
    new public event TLVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnAdvancedCustomDrawItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnAdvancedCustomDrawItem -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVAdvancedCustomDrawSubItemEvent get_OnAdvancedCustomDrawSubItem() { return base.get_OnAdvancedCustomDrawSubItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnAdvancedCustomDrawSubItem(TLVAdvancedCustomDrawSubItemEvent Value) { base.set_OnAdvancedCustomDrawSubItem(Value); }
    new public event TLVAdvancedCustomDrawSubItemEvent OnAdvancedCustomDrawSubItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnAdvancedCustomDrawSubItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnAdvancedCustomDrawSubItem -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVChangeEvent get_OnChange() { return base.get_OnChange(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnChange(TLVChangeEvent Value) { base.set_OnChange(Value); }
    /// <summary>
    /// OnChange and OnChanging use separate delegate types, TLVChangeEvent and TLVChangingEvent, so
    /// a handler for one cannot be attached to the other.
    /// </summary>
    new public event TLVChangeEvent OnChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnChange += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnChange -= value;
        }
    }

    /// <summary>
    /// A handler attached to OnChanging is never invoked by this class; it is only relayed to the
    /// base under the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVChangingEvent get_OnChanging() { return base.get_OnChanging(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnChanging(TLVChangingEvent Value) { base.set_OnChanging(Value); }
    new public event TLVChangingEvent OnChanging
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnChanging += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnChanging -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnClick() { return base.get_OnClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }
    /// <summary>
    /// stored_OnClick is the only stored_ method on an event in this class, and it is synchronized
    /// too, so it waits for any add or remove in progress on the same instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public bool stored_OnClick() { return base.stored_OnClick(); }
    new public event TNotifyEvent OnClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnClick += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnClick -= value;
        }
    }

    /// <summary>
    /// OnColumnClick and OnColumnRightClick have their own delegate types, while OnColumnDragged
    /// uses the general TNotifyEvent shared with OnClick, OnDblClick, OnEnter, OnExit and OnResize.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVColumnClickEvent get_OnColumnClick() { return base.get_OnColumnClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnColumnClick(TLVColumnClickEvent Value) { base.set_OnColumnClick(Value); }
    new public event TLVColumnClickEvent OnColumnClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnColumnClick += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnColumnClick -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnColumnDragged() { return base.get_OnColumnDragged(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnColumnDragged(TNotifyEvent Value) { base.set_OnColumnDragged(Value); }
    new public event TNotifyEvent OnColumnDragged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnColumnDragged += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnColumnDragged -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVColumnRClickEvent get_OnColumnRightClick() { return base.get_OnColumnRightClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnColumnRightClick(TLVColumnRClickEvent Value) { base.set_OnColumnRightClick(Value); }
    new public event TLVColumnRClickEvent OnColumnRightClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnColumnRightClick += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnColumnRightClick -= value;
        }
    }

    /// <summary>
    /// OnCompare is wrapped like the others; the wrapper never invokes it, so when and how often it
    /// runs is set by the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVCompareEvent get_OnCompare() { return base.get_OnCompare(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnCompare(TLVCompareEvent Value) { base.set_OnCompare(Value); }
    new public event TLVCompareEvent OnCompare
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCompare += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCompare -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
    new public event TContextPopupEvent OnContextPopup
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnContextPopup += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnContextPopup -= value;
        }
    }

    /// <summary>
    /// OnCustomDraw, OnCustomDrawItem and OnCustomDrawSubItem sit beside the three
    /// OnAdvancedCustomDraw events above, each with its own delegate type; attaching one does not
    /// attach its advanced counterpart.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVCustomDrawEvent get_OnCustomDraw() { return base.get_OnCustomDraw(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnCustomDraw(TLVCustomDrawEvent Value) { base.set_OnCustomDraw(Value); }
    new public event TLVCustomDrawEvent OnCustomDraw
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCustomDraw += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCustomDraw -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVCustomDrawItemEvent get_OnCustomDrawItem() { return base.get_OnCustomDrawItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnCustomDrawItem(TLVCustomDrawItemEvent Value) { base.set_OnCustomDrawItem(Value); }
    new public event TLVCustomDrawItemEvent OnCustomDrawItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCustomDrawItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCustomDrawItem -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVCustomDrawSubItemEvent get_OnCustomDrawSubItem() { return base.get_OnCustomDrawSubItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnCustomDrawSubItem(TLVCustomDrawSubItemEvent Value) { base.set_OnCustomDrawSubItem(Value); }
    new public event TLVCustomDrawSubItemEvent OnCustomDrawSubItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCustomDrawSubItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCustomDrawSubItem -= value;
        }
    }

    /// <summary>
    /// The four OnData events each have their own delegate type; none is raised here, and the
    /// wrapper only relays attaching and detaching to the base under the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVOwnerDataEvent get_OnData() { return base.get_OnData(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnData(TLVOwnerDataEvent Value) { base.set_OnData(Value); }
    new public event TLVOwnerDataEvent OnData
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnData += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnData -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVOwnerDataFindEvent get_OnDataFind() { return base.get_OnDataFind(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDataFind(TLVOwnerDataFindEvent Value) { base.set_OnDataFind(Value); }
    new public event TLVOwnerDataFindEvent OnDataFind
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDataFind += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDataFind -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVOwnerDataHintEvent get_OnDataHint() { return base.get_OnDataHint(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDataHint(TLVOwnerDataHintEvent Value) { base.set_OnDataHint(Value); }
    new public event TLVOwnerDataHintEvent OnDataHint
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDataHint += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDataHint -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVOwnerDataStateChangeEvent get_OnDataStateChange() { return base.get_OnDataStateChange(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDataStateChange(TLVOwnerDataStateChangeEvent Value) { base.set_OnDataStateChange(Value); }
    new public event TLVOwnerDataStateChangeEvent OnDataStateChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDataStateChange += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDataStateChange -= value;
        }
    }

    /// <summary>
    /// OnDblClick shares TNotifyEvent with OnClick but has no stored_ companion.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDblClick(TNotifyEvent Value) { base.set_OnDblClick(Value); }
    new public event TNotifyEvent OnDblClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDblClick += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDblClick -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVDeletedEvent get_OnDeletion() { return base.get_OnDeletion(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDeletion(TLVDeletedEvent Value) { base.set_OnDeletion(Value); }
    /// <summary>
    /// OnDeletion's TLVDeletedEvent is also the delegate type of OnInsert further down, so one
    /// method can be attached to both.
    /// </summary>
    new public event TLVDeletedEvent OnDeletion
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDeletion += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDeletion -= value;
        }
    }

    /// <summary>
    /// OnDrawItem is relayed without checking OwnerDraw; any link between the two lies in the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVDrawItemEvent get_OnDrawItem() { return base.get_OnDrawItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDrawItem(TLVDrawItemEvent Value) { base.set_OnDrawItem(Value); }
    new public event TLVDrawItemEvent OnDrawItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDrawItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDrawItem -= value;
        }
    }

    /// <summary>
    /// OnEdited and OnEditing have separate types, TLVEditedEvent and TLVEditingEvent; the wrapper
    /// neither blocks editing nor checks ReadOnly before relaying them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVEditedEvent get_OnEdited() { return base.get_OnEdited(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEdited(TLVEditedEvent Value) { base.set_OnEdited(Value); }
    new public event TLVEditedEvent OnEdited
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEdited += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEdited -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVEditingEvent get_OnEditing() { return base.get_OnEditing(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEditing(TLVEditingEvent Value) { base.set_OnEditing(Value); }
    new public event TLVEditingEvent OnEditing
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEditing += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEditing -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEndDock(TEndDragEvent Value) { base.set_OnEndDock(Value); }
    /// <summary>
    /// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag below, so one handler can
    /// serve both.
    /// </summary>
    new public event TEndDragEvent OnEndDock
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEndDock += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEndDock -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }
    new public event TEndDragEvent OnEndDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEndDrag += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEndDrag -= value;
        }
    }

    /// <summary>
    /// OnEnter and OnExit are plain TNotifyEvent relays under the same lock as every other event
    /// member.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }
    new public event TNotifyEvent OnEnter
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEnter += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEnter -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnExit() { return base.get_OnExit(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }
    new public event TNotifyEvent OnExit
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnExit += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnExit -= value;
        }
    }

    /// <summary>
    /// OnGetImageIndex uses TLVNotifyEvent, which is distinct from the plain TNotifyEvent of
    /// OnClick.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVNotifyEvent get_OnGetImageIndex() { return base.get_OnGetImageIndex(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetImageIndex(TLVNotifyEvent Value) { base.set_OnGetImageIndex(Value); }
    new public event TLVNotifyEvent OnGetImageIndex
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnGetImageIndex += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnGetImageIndex -= value;
        }
    }

    /// <summary>
    /// OnGetSubItemImage has its own TLVSubItemImageEvent type, separate from the item-level
    /// OnGetImageIndex above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVSubItemImageEvent get_OnGetSubItemImage() { return base.get_OnGetSubItemImage(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetSubItemImage(TLVSubItemImageEvent Value) { base.set_OnGetSubItemImage(Value); }
    new public event TLVSubItemImageEvent OnGetSubItemImage
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnGetSubItemImage += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnGetSubItemImage -= value;
        }
    }

    /// <summary>
    /// OnDragDrop and OnDragOver sit after the image events rather than beside the other drag
    /// events; their placement has no effect on behaviour.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }
    new public event TDragDropEvent OnDragDrop
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDragDrop += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDragDrop -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }
    new public event TDragOverEvent OnDragOver
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDragOver += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDragOver -= value;
        }
    }

    /// <summary>
    /// OnInfoTip is relayed under the same lock; the wrapper adds nothing to the tip handling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVInfoTipEvent get_OnInfoTip() { return base.get_OnInfoTip(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnInfoTip(TLVInfoTipEvent Value) { base.set_OnInfoTip(Value); }
    new public event TLVInfoTipEvent OnInfoTip
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnInfoTip += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnInfoTip -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVDeletedEvent get_OnInsert() { return base.get_OnInsert(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnInsert(TLVDeletedEvent Value) { base.set_OnInsert(Value); }
    new public event TLVDeletedEvent OnInsert
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnInsert += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnInsert -= value;
        }
    }

    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress has TKeyPressEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyEvent get_OnKeyDown() { return base.get_OnKeyDown(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyDown(TKeyEvent Value) { base.set_OnKeyDown(Value); }
    new public event TKeyEvent OnKeyDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyDown += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyDown -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyPressEvent get_OnKeyPress() { return base.get_OnKeyPress(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyPress(TKeyPressEvent Value) { base.set_OnKeyPress(Value); }
    new public event TKeyPressEvent OnKeyPress
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyPress += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyPress -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyEvent get_OnKeyUp() { return base.get_OnKeyUp(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyUp(TKeyEvent Value) { base.set_OnKeyUp(Value); }
    new public event TKeyEvent OnKeyUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyUp += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyUp -= value;
        }
    }

    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent; OnMouseMove uses TMouseMoveEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }
    new public event TMouseEvent OnMouseDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseDown += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseDown -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
    new public event TMouseMoveEvent OnMouseMove
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseMove += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseMove -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }
    new public event TMouseEvent OnMouseUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseUp += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseUp -= value;
        }
    }

    /// <summary>
    /// Unlike the other get_/set_ pairs, these read and assign base.OnResize itself instead of
    /// calling base get_/set_ methods; they still hold the instance lock, and the event below uses
    /// += and -= on that same base member.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnResize() { return base.OnResize; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnResize(TNotifyEvent Value) { base.OnResize = Value; }
    new public event TNotifyEvent OnResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnResize += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnResize -= value;
        }
    }

    /// <summary>
    /// OnSelectItem's TLVSelectItemEvent is used by no other event in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLVSelectItemEvent get_OnSelectItem() { return base.get_OnSelectItem(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnSelectItem(TLVSelectItemEvent Value) { base.set_OnSelectItem(Value); }
    new public event TLVSelectItemEvent OnSelectItem
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnSelectItem += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnSelectItem -= value;
        }
    }

    /// <summary>
    /// OnStartDock and OnStartDrag use separate types, TStartDockEvent and TStartDragEvent,
    /// although their ending counterparts share TEndDragEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnStartDock(TStartDockEvent Value) { base.set_OnStartDock(Value); }
    new public event TStartDockEvent OnStartDock
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnStartDock += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnStartDock -= value;
        }
    }

    /// <summary>
    /// Last event wrapper; like all of them, its set_ method and its add/remove reach the base
    /// through different members but share the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }
    new public event TStartDragEvent OnStartDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnStartDrag += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnStartDrag -= value;
        }
    }

    /// <summary>
    /// RunClassConstructor forces the static constructor of Elrevia.Vcl.ComCtrls.Unit to run while
    /// TListView is being initialised. The runtime runs a type initializer at most once, so later
    /// calls do nothing and the unit's static state is ready before TListView is used.
    /// </summary>
    static TListView()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }

    /// <summary>
    /// Only passes AOwner to the TCustomListView constructor; nothing is set afterwards, so the
    /// control's starting state comes entirely from the base.
    /// </summary>
    public TListView(Component AOwner)
        : base(AOwner)
    {
    }

}

}
