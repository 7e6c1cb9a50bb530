/*
 * Publishes a list box control, TListBox, whose properties, accessor methods and events here each
 * forward to the same-named member of TCustomListBox through base, so the inherited class keeps
 * all state and behaviour. The redeclarations add Browsable(true) and, for most properties,
 * DefaultValue attributes, which designers built on System.ComponentModel read to decide what to
 * show and what counts as unchanged. Every event accessor and handler get/set method is marked
 * Synchronized, so each call holds the lock of the list box instance. A static constructor makes
 * the Elrevia.Vcl.StdCtrls.Unit type initializer run before TListBox is used. The nested pm class
 * records TListBox's type handle and creates TListBox instances through an overridden method.
 */
namespace Elrevia.Vcl.StdCtrls
{
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TListBox : TCustomListBox
    {
        /// <summary>
        /// Style and the properties after it follow one pattern: a public property of the same name
        /// whose get and set go straight to the inherited member, with no validation, conversion or
        /// caching here. Browsable(true) lets property grids list it. DefaultValue gives the value
        /// a designer compares against to mark the property as changed or to offer a reset.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public TListBoxStyle Style
        {
            // The base qualifier is what stops this accessor from calling itself. Written as plain
            // Style or this.Style, the getter and setter would re-enter this property until the
            // stack overflows. The same holds for every forwarding member below.
            get { return base.Style; }
            set { base.Style = value; }
        }

        [DefaultValue((short)(-1)), Browsable(true)]
        public bool AutoComplete
        {
            get { return base.AutoComplete; }
            set { base.AutoComplete = value; }
        }

        /// <summary>
        /// The setter hands any int to the inherited AutoCompleteDelay unchecked, so zero, negative
        /// or very large values are left for the base class to accept or reject. 500 is only the
        /// designer default and is not enforced here.
        /// </summary>
        [Browsable(true), DefaultValue(500)]
        public int AutoCompleteDelay
        {
            get { return base.AutoCompleteDelay; }
            set { base.AutoCompleteDelay = value; }
        }

        /// <summary>
        /// Setting Align here has exactly the effect of setting it through a TCustomListBox
        /// reference, since nothing runs before or after the base setter.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }

        /// <summary>
        /// Anchors is exposed as a get_/set_ method pair marked SpecialName rather than as a C#
        /// property declared here, and each method only forwards to base.Anchors. BiDiMode, Color,
        /// Ctl3D, Enabled, Font, ShowHint and Visible below use the same layout.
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
        /// stored_Anchors returns the inherited stored_Anchors result unchanged, so any rule about
        /// when Anchors counts as stored lives in the base. Each stored_ method below is built the
        /// same way.
        /// </summary>
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        /// <summary>
        /// BevelEdges and the three bevel properties after it mark the setter's value parameter
        /// with In through the param: target. For a value passed to a managed setter this only adds
        /// interop metadata and does not change what the setter does.
        /// </summary>
        [DefaultValue((short)15), Browsable(true)]
        public TBevelEdges BevelEdges
        {
            get { return base.BevelEdges; }
            [param: In]
            set { base.BevelEdges = value; }
        }

        [Browsable(true), DefaultValue((short)2)]
        public TBevelCut BevelInner
        {
            get { return base.BevelInner; }
            [param: In]
            set { base.BevelInner = value; }
        }

        [DefaultValue((short)0), Browsable(true)]
        public TBevelKind BevelKind
        {
            get { return base.BevelKind; }
            [param: In]
            set { base.BevelKind = value; }
        }

        [DefaultValue((short)1), Browsable(true)]
        public TBevelCut BevelOuter
        {
            get { return base.BevelOuter; }
            [param: In]
            set { base.BevelOuter = value; }
        }

        /// <summary>
        /// get_BiDiMode and set_BiDiMode follow the Anchors layout. set_BiDiMode writes through
        /// base.BiDiMode, so a change behaves as it would through a TCustomListBox reference.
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
        /// The property type is spelled Elrevia.Vcl.Forms.TBorderStyle in full, so it binds to the
        /// Forms type even if another imported namespace also declared TBorderStyle. The getter and
        /// setter still just forward.
        /// </summary>
        [Browsable(true), DefaultValue((short)1)]
        public Elrevia.Vcl.Forms.TBorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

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

        /// <summary>
        /// stored_Color defers entirely to base.stored_Color(). ParentColor, further down, is a
        /// separate forwarded property and is not consulted here.
        /// </summary>
        public bool stored_Color()
        {
            return base.stored_Color();
        }

        /// <summary>
        /// Columns takes any int. DefaultValue(0) makes zero the designer's unchanged value, and no
        /// check here rejects negative counts.
        /// </summary>
        [DefaultValue(0), Browsable(true)]
        public int Columns
        {
            get { return base.Columns; }
            set { base.Columns = value; }
        }

        /// <summary>
        /// Constraints, like ItemHeight, Items and PopupMenu, carries no DefaultValue, so designers
        /// get no default to compare with. The setter hands the given object to the base property,
        /// which decides whether it is kept or copied.
        /// </summary>
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            [param: In]
            set { base.Constraints = value; }
        }

        /// <summary>
        /// Ctl3D exposes the same trio as Anchors: a getter, a setter and a stored_ query, each a
        /// one-line forward.
        /// </summary>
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
        /// DragCursor, DragKind and DragMode forward to the inherited drag settings. Their
        /// DefaultValue numbers are only what designers compare against, and this class never
        /// applies them itself.
        /// </summary>
        [DefaultValue((short)(-12)), Browsable(true)]
        public TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }

        [DefaultValue((short)0), Browsable(true)]
        public TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }

        /// <summary>
        /// Enabled forwards in both directions. Changing it here has exactly the effect of setting
        /// it through a TCustomListBox reference to the same object.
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
        /// ExtendedSelect is a plain bool forward. How it combines with MultiSelect, declared
        /// further down, is left to the base.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public bool ExtendedSelect
        {
            get { return base.ExtendedSelect; }
            set { base.ExtendedSelect = value; }
        }

        [SpecialName]
        public TFont get_Font()
        {
            return base.Font;
        }

        /// <summary>
        /// set_Font passes the TFont argument to the base setter untouched. Any copying, ownership
        /// or null handling of the font is decided there.
        /// </summary>
        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [DefaultValue((short)3), Browsable(true)]
        public TImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }

        /// <summary>
        /// TImeName is applied to the property, to the getter's return value and to the setter's
        /// value parameter, so tools that look for it find it in each of those three places. The
        /// string passes through with no null or empty check here.
        /// </summary>
        [Browsable(true), TImeName]
        public string ImeName
        {
            [return: TImeName]
            get { return base.ImeName; }
            [param: TImeName]
            set { base.ImeName = value; }
        }

        [DefaultValue((short)0), Browsable(true)]
        public bool IntegralHeight
        {
            get { return base.IntegralHeight; }
            set { base.IntegralHeight = value; }
        }

        /// <summary>
        /// ItemHeight forwards any int, zero or negative included, with no check and no
        /// DefaultValue.
        /// </summary>
        [Browsable(true)]
        public int ItemHeight
        {
            get { return base.ItemHeight; }
            set { base.ItemHeight = value; }
        }

        /// <summary>
        /// Items hands the TStrings argument to the inherited setter as is. Whether the list is
        /// replaced or its contents copied depends on that setter, so callers should not assume the
        /// object they pass is the one the getter later returns.
        /// </summary>
        [Browsable(true)]
        public TStrings Items
        {
            get { return base.Items; }
            set { base.Items = value; }
        }

        /// <summary>
        /// MultiSelect only forwards. Designers treat it as false by default, and all selection
        /// handling is in the base.
        /// </summary>
        [DefaultValue((short)0), Browsable(true)]
        public bool MultiSelect
        {
            get { return base.MultiSelect; }
            set { base.MultiSelect = value; }
        }

        /// <summary>
        /// ParentBiDiMode, ParentColor, ParentCtl3D, ParentFont and ParentShowHint each forward one
        /// bool to the base. This class keeps no link between them and BiDiMode, Color, Ctl3D, Font
        /// or ShowHint, whose stored_ methods also defer to the base.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public bool ParentBiDiMode
        {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }

        [DefaultValue((short)0), Browsable(true)]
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

        [DefaultValue((short)(-1)), Browsable(true)]
        public bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        /// <summary>
        /// PopupMenu forwards the menu reference. Nothing here subscribes to or releases the menu,
        /// so any lifetime tracking lives in the base.
        /// </summary>
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }

        /// <summary>
        /// ScrollWidth, like the bevel properties, marks the setter parameter with In, and the int
        /// goes to the base as given.
        /// </summary>
        [DefaultValue(0), Browsable(true)]
        public int ScrollWidth
        {
            get { return base.ScrollWidth; }
            [param: In]
            set { base.ScrollWidth = value; }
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
        /// Sorted forwards the flag. Any reordering of Items when it changes is work done by the
        /// base setter.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public bool Sorted
        {
            get { return base.Sorted; }
            set { base.Sorted = value; }
        }

        /// <summary>
        /// TabOrder, TabStop and TabWidth forward to the base. TabWidth takes any int unchecked.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public TTabOrder TabOrder
        {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        [DefaultValue(0), Browsable(true)]
        public int TabWidth
        {
            get { return base.TabWidth; }
            set { base.TabWidth = value; }
        }

        /// <summary>
        /// Visible ends the get_/set_/stored_ method groups, and the event members follow.
        /// </summary>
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
        /// Synchronized on an instance method makes the runtime lock this TListBox object for the
        /// call. Two threads reading or replacing the OnClick handler are therefore serialized, and
        /// any other code that locks on the same instance waits for them.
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
        /// stored_OnClick is also synchronized and returns the base answer unchanged. OnClick is
        /// the only event in this class with a stored_ method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        /// <summary>
        /// The add and remove accessors attach a handler to, or detach it from, the inherited
        /// OnClick while holding the same instance lock. The handlers are kept by the base, not
        /// here.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        /// <summary>
        /// OnContextPopup repeats the OnClick layout without the stored_ query: a get_ method, a
        /// set_ method and an event, all forwarding under the instance lock.
        /// </summary>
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

        public event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        /// <summary>
        /// OnData, OnDataFind and OnDataObject forward handlers of types TLBGetDataEvent,
        /// TLBFindDataEvent and TLBGetDataObjectEvent. The base decides when they are raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLBGetDataEvent get_OnData()
        {
            return base.get_OnData();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnData(TLBGetDataEvent Value)
        {
            base.set_OnData(Value);
        }

        public event TLBGetDataEvent OnData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnData += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnData -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLBFindDataEvent get_OnDataFind()
        {
            return base.get_OnDataFind();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDataFind(TLBFindDataEvent Value)
        {
            base.set_OnDataFind(Value);
        }

        public event TLBFindDataEvent OnDataFind
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDataFind += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDataFind -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLBGetDataObjectEvent get_OnDataObject()
        {
            return base.get_OnDataObject();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDataObject(TLBGetDataObjectEvent Value)
        {
            base.set_OnDataObject(Value);
        }

        public event TLBGetDataObjectEvent OnDataObject
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDataObject += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDataObject -= value; }
        }

        /// <summary>
        /// OnDblClick uses TNotifyEvent, the same delegate type as OnClick, so one handler method
        /// can be attached to both.
        /// </summary>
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

        /// <summary>
        /// OnDragDrop and OnDragOver forward drag handlers, and each access locks the instance like
        /// the other event members.
        /// </summary>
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
        /// OnDrawItem and, further down, OnMeasureItem forward handlers to the base. Whether they
        /// are raised for a given Style value is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDrawItemEvent get_OnDrawItem()
        {
            return base.get_OnDrawItem();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawItem(TDrawItemEvent Value)
        {
            base.set_OnDrawItem(Value);
        }

        public event TDrawItemEvent OnDrawItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDrawItem += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDrawItem -= value; }
        }

        /// <summary>
        /// OnEndDock is declared with TEndDragEvent, the same delegate type as OnEndDrag below, so
        /// a handler with that signature can serve either event.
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

        /// <summary>
        /// OnEnter and OnExit both use TNotifyEvent and forward under the instance lock.
        /// </summary>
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
        /// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses TKeyPressEvent. All three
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMeasureItemEvent get_OnMeasureItem()
        {
            return base.get_OnMeasureItem();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMeasureItem(TMeasureItemEvent Value)
        {
            base.set_OnMeasureItem(Value);
        }

        public event TMeasureItemEvent OnMeasureItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMeasureItem += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMeasureItem -= value; }
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp share TMouseEvent, and OnMouseMove uses TMouseMoveEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        /// <summary>
        /// OnStartDock and OnStartDrag are the last forwarded events. Removing a handler that was
        /// never added goes to the base remove accessor, which decides the outcome.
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
        /// The class constructor forces the unit-level class constructor of
        /// Elrevia.Vcl.StdCtrls.Unit to run first. Any unit-wide setup is therefore done before
        /// the first TListBox is created or any of its static members is touched.
        /// </summary>
        static TListBox()
        {
            // If Unit's type initializer has already run, this call returns at once. If that
            // initializer throws, the runtime reports a TypeInitializationException, which then
            // also fails TListBox's own type initialization.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
        }

        /// <summary>
        /// The constructor passes AOwner straight to TCustomListBox and adds nothing. Every initial
        /// value therefore comes from the base constructor, not from the DefaultValue attributes
        /// above.
        /// </summary>
        public TListBox(Component AOwner) : base(AOwner)
        {
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class pm : TCustomListBox.ma
        {
            /// <summary>
            /// pm's type initializer builds one pm and stores it in pm.cug, and only then runs
            /// TListBox's type initializer, which in turn runs Unit's. By the time those two run,
            /// pm.cug already holds that instance. Creating a pm or first touching a static member
            /// declared in pm runs this chain once, in that order.
            /// </summary>
            static pm()
            {
                pm.cug = new TListBox.pm();
                RuntimeHelpers.RunClassConstructor(typeof(TListBox).TypeHandle);
            }

            /// <summary>
            /// Each pm stores TListBox's type handle in FInstanceTypeHandle and takes FClassParent
            /// from TCustomListBox.ma.cqx. Evaluating typeof only yields the handle and does not
            /// run TListBox's type initializer.
            /// </summary>
            public pm()
            {
                this.FInstanceTypeHandle = typeof(TListBox).TypeHandle;
                this.FClassParent = TCustomListBox.ma.cqx;
            }

            /// <summary>
            /// The override uses no state of this pm and returns a new TListBox for the given
            /// owner. Code calling this method through a TCustomListBox.ma reference that holds a
            /// pm therefore gets a TListBox, and AOwner goes unchecked to the TListBox constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TListBox(AOwner);
            }
        }
    }
}
