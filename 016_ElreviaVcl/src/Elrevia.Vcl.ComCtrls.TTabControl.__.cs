/*
 * Republishes the properties and events of TCustomTabControl on TTabControl so callers and the
 * component designer can reach them, and adds no behavior of its own. Every property accessor
 * reads or writes the base member of the same name, and the attributes on those properties only
 * set what the designer shows and the default it compares against. Each event has two routes to
 * the base: a get_/set_ method pair that moves a single delegate, and add/remove accessors that
 * use += and -=. All of these event members are marked Synchronized, so on one control they run
 * under a single lock held on that control. The static constructors form a chain: first use of nk
 * builds its shared csg instance, then TTabControl is initialized, and that in turn initializes
 * ComCtrls.Unit.
 */
using System;
using VCL = Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
namespace ComCtrls
{
public class TTabControl : TCustomTabControl
{
	/// <summary>
	/// Read-only here because only a getter is declared, and Browsable(false) keeps it out of the
	/// property browser. Each read returns whatever the base computes at that moment, so no value
	/// is cached in this class.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public new Elrevia.Vcl.Types.TRect DisplayRect
	{
		get	{ return base.DisplayRect; }
	}
	
	/// <summary>
	/// Each property marked new hides the base member of the same name and sends both accessors
	/// straight to it. Any validation, repaint or other side effect of an assignment therefore
	/// happens in the base setter, and changing that behavior means changing the base.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Controls.TAlign Align
	{
		get	{ return base.Align; }
		set	{ base.Align = value; }
	}
	
	/// <summary>
	/// Declared without new and with no designer attributes, and paired with stored_Anchors below.
	/// The same shape repeats for BiDiMode, Enabled, Font, ShowHint and Visible, each with its own
	/// stored_ method.
	/// </summary>
	public Elrevia.Vcl.Controls.TAnchors Anchors
	{
		get	{ return base.Anchors; }
		set	{ base.Anchors = value; }
	}
	
	/// <summary>
	/// Returns exactly what the base's stored_Anchors returns and makes no decision of its own. To
	/// change its result, change the base method. The other stored_ methods in this class work the
	/// same way.
	/// </summary>
	public bool stored_Anchors()
	{
		return base.stored_Anchors();
	}
	
	public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
	{
		get	{ return base.BiDiMode; }
		set	{ base.BiDiMode = value; }
	}
	
	public bool stored_BiDiMode()
	{
		return base.stored_BiDiMode();
	}
	
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Controls.TSizeConstraints Constraints
	{
		get	{ return base.Constraints; }
		set	{ base.Constraints = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool DockSite
	{
		get	{ return base.DockSite; }
		set	{ base.DockSite = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)(-12))]
	public new Elrevia.Vcl.Controls.TCursor DragCursor
	{
		get	{ return base.DragCursor; }
		set	{ base.DragCursor = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Controls.TDragKind DragKind
	{
		get	{ return base.DragKind; }
		set	{ base.DragKind = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Controls.TDragMode DragMode
	{
		get	{ return base.DragMode; }
		set	{ base.DragMode = value; }
	}
	
	public bool Enabled
	{
		get	{ return base.Enabled; }
		set	{ base.Enabled = value; }
	}
	
	public bool stored_Enabled()
	{
		return base.stored_Enabled();
	}
	
	/// <summary>
	/// Hands the TFont object to the base setter as given. Whether the base copies it or keeps the
	/// reference is decided there, not here.
	/// </summary>
	public Elrevia.Vcl.Graphics.TFont Font
	{
		get	{ return base.Font; }
		set	{ base.Font = value; }
	}
	
	public bool stored_Font()
	{
		return base.stored_Font();
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)0)]
	public new bool HotTrack
	{
		get	{ return base.HotTrack; }
		set	{ base.HotTrack = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.ImgList.TCustomImageList Images
	{
		get	{ return base.Images; }
		set	{ base.Images = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool MultiLine
	{
		get	{ return base.MultiLine; }
		set	{ base.MultiLine = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool MultiSelect
	{
		get	{ return base.MultiSelect; }
		set	{ base.MultiSelect = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)0)]
	public new bool OwnerDraw
	{
		get	{ return base.OwnerDraw; }
		set	{ base.OwnerDraw = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)(-1))]
	public new bool ParentBiDiMode
	{
		get	{ return base.ParentBiDiMode; }
		set	{ base.ParentBiDiMode = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool ParentFont
	{
		get	{ return base.ParentFont; }
		set	{ base.ParentFont = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool ParentShowHint
	{
		get	{ return base.ParentShowHint; }
		set	{ base.ParentShowHint = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
	{
		get	{ return base.PopupMenu; }
		set	{ base.PopupMenu = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool RaggedRight
	{
		get	{ return base.RaggedRight; }
		set	{ base.RaggedRight = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool ScrollOpposite
	{
		get	{ return base.ScrollOpposite; }
		set	{ base.ScrollOpposite = value; }
	}
	
	public bool ShowHint
	{
		get	{ return base.ShowHint; }
		set	{ base.ShowHint = value; }
	}
	
	public bool stored_ShowHint()
	{
		return base.stored_ShowHint();
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.ComCtrls.TTabStyle Style
	{
		get	{ return base.Style; }
		set	{ base.Style = value; }
	}
	
	/// <summary>
	/// TabHeight and TabWidth are typed short, so a caller holding an int has to cast before
	/// assigning. A value outside short's range cannot reach the base without such a cast.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)0)]
	public new short TabHeight
	{
		get	{ return base.TabHeight; }
		set	{ base.TabHeight = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)(-1))]
	public new Elrevia.Vcl.Controls.TTabOrder TabOrder
	{
		get	{ return base.TabOrder; }
		set	{ base.TabOrder = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)0)]
	public new Elrevia.Vcl.ComCtrls.TTabPosition TabPosition
	{
		get	{ return base.TabPosition; }
		set	{ base.TabPosition = value; }
	}
	
	/// <summary>
	/// The getter returns the object the base holds, not a copy made here, so callers who edit it
	/// act on the base's list. The setter passes the new TStrings object through unchanged.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.Classes.TStrings Tabs
	{
		get	{ return base.Tabs; }
		set	{ base.Tabs = value; }
	}
	
	/// <summary>
	/// The only DefaultValue in this class given as an int rather than a short, which matches the
	/// int type of the property. Any range check on a new index happens in the base setter.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue(-1)]
	public new int TabIndex
	{
		get	{ return base.TabIndex; }
		set	{ base.TabIndex = value; }
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool TabStop
	{
		get	{ return base.TabStop; }
		set	{ base.TabStop = value; }
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)0)]
	public new short TabWidth
	{
		get	{ return base.TabWidth; }
		set	{ base.TabWidth = value; }
	}
	
	public bool Visible
	{
		get	{ return base.Visible; }
		set	{ base.Visible = value; }
	}
	
	public bool stored_Visible()
	{
		return base.stored_Visible();
	}
	
	/// <summary>
	/// On an instance method, Synchronized locks on this control for the length of the call.
	/// Because every event getter, setter, add and remove in this class carries the same mark, they
	/// all share that one lock and cannot interleave on the same control.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
	{
		return base.get_OnChange();
	}
	
	/// <summary>
	/// Passes Value to the base's set_OnChange as a single delegate. Unlike the add accessor below,
	/// nothing here combines it with handlers already attached.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnChange(Value);
	}
	
	/// <summary>
	/// The add and remove accessors go through the base event's own accessors with += and -=. As a
	/// result, handlers attached here and handlers attached directly on the base end up in the same
	/// place.
	/// </summary>
	public new event Elrevia.Vcl.Classes.TNotifyEvent OnChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnChange += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnChange -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.ComCtrls.TTabChangingEvent get_OnChanging()
	{
		return base.get_OnChanging();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnChanging(Elrevia.Vcl.ComCtrls.TTabChangingEvent Value)
	{
		base.set_OnChanging(Value);
	}
	
	public event Elrevia.Vcl.ComCtrls.TTabChangingEvent OnChanging
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnChanging += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnChanging -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
	{
		return base.get_OnContextPopup();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
	{
		base.set_OnContextPopup(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnContextPopup += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnContextPopup -= value; }
	}
	
	/// <summary>
	/// Unlike most event getters in this class, this one reads base.OnDockDrop directly instead of
	/// calling a base get_ method, and the setter assigns to it. The same direct pattern is used
	/// for OnDockOver, OnGetSiteInfo, OnResize and OnUnDock.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDockDropEvent get_OnDockDrop()
	{
		return base.OnDockDrop;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDockDrop(Elrevia.Vcl.Controls.TDockDropEvent Value)
	{
		// Assigns Value to the base member as a whole rather than adding it. A handler attached
		// earlier through the event's add accessor is therefore not kept by this assignment
		// itself.
		base.OnDockDrop = Value;
	}
	
	/// <summary>
	/// Because base.OnDockDrop is assigned directly above, += here reads that member, combines
	/// value into it and writes the result back. A later set_OnDockDrop call then overwrites the
	/// combined delegate.
	/// </summary>
	public new event Elrevia.Vcl.Controls.TDockDropEvent OnDockDrop
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnDockDrop += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnDockDrop -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDockOverEvent get_OnDockOver()
	{
		return base.OnDockOver;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDockOver(Elrevia.Vcl.Controls.TDockOverEvent Value)
	{
		base.OnDockOver = Value;
	}
	
	public new event Elrevia.Vcl.Controls.TDockOverEvent OnDockOver
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnDockOver += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnDockOver -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
	{
		return base.get_OnDragDrop();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
	{
		base.set_OnDragDrop(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnDragDrop += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnDragDrop -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
	{
		return base.get_OnDragOver();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
	{
		base.set_OnDragOver(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnDragOver += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnDragOver -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.ComCtrls.TDrawTabEvent get_OnDrawTab()
	{
		return base.get_OnDrawTab();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDrawTab(Elrevia.Vcl.ComCtrls.TDrawTabEvent Value)
	{
		base.set_OnDrawTab(Value);
	}
	
	public event Elrevia.Vcl.ComCtrls.TDrawTabEvent OnDrawTab
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnDrawTab += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnDrawTab -= value; }
	}
	
	/// <summary>
	/// OnEndDock uses the same TEndDragEvent delegate type as OnEndDrag below, so a single handler
	/// method can be attached to both events.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
	{
		return base.get_OnEndDock();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
	{
		base.set_OnEndDock(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnEndDock += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnEndDock -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
	{
		return base.get_OnEndDrag();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
	{
		base.set_OnEndDrag(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnEndDrag += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnEndDrag -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
	{
		return base.get_OnEnter();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnEnter(Value);
	}
	
	public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnEnter += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnEnter -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
	{
		return base.get_OnExit();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		base.set_OnExit(Value);
	}
	
	public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnExit += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnExit -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.ComCtrls.TTabGetImageEvent get_OnGetImageIndex()
	{
		return base.get_OnGetImageIndex();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnGetImageIndex(Elrevia.Vcl.ComCtrls.TTabGetImageEvent Value)
	{
		base.set_OnGetImageIndex(Value);
	}
	
	public event Elrevia.Vcl.ComCtrls.TTabGetImageEvent OnGetImageIndex
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnGetImageIndex += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnGetImageIndex -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TGetSiteInfoEvent get_OnGetSiteInfo()
	{
		return base.OnGetSiteInfo;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnGetSiteInfo(Elrevia.Vcl.Controls.TGetSiteInfoEvent Value)
	{
		base.OnGetSiteInfo = Value;
	}
	
	public new event Elrevia.Vcl.Controls.TGetSiteInfoEvent OnGetSiteInfo
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnGetSiteInfo += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnGetSiteInfo -= value; }
	}
	
	/// <summary>
	/// OnMouseDown and OnMouseUp share the TMouseEvent type, while OnMouseMove uses its own
	/// delegate type, TMouseMoveEvent.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown()
	{
		return base.get_OnMouseDown();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value)
	{
		base.set_OnMouseDown(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnMouseDown += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnMouseDown -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
	{
		return base.get_OnMouseMove();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value)
	{
		base.set_OnMouseMove(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnMouseMove += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnMouseMove -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp()
	{
		return base.get_OnMouseUp();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value)
	{
		base.set_OnMouseUp(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnMouseUp += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnMouseUp -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Classes.TNotifyEvent get_OnResize()
	{
		return base.OnResize;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnResize(Elrevia.Vcl.Classes.TNotifyEvent Value)
	{
		// Same direct pattern as set_OnDockDrop: it replaces the base member's value with Value.
		// The OnResize add accessor then builds on whatever value this leaves.
		base.OnResize = Value;
	}
	
	public new event Elrevia.Vcl.Classes.TNotifyEvent OnResize
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnResize += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnResize -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
	{
		return base.get_OnStartDock();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
	{
		base.set_OnStartDock(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnStartDock += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnStartDock -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
	{
		return base.get_OnStartDrag();
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
	{
		base.set_OnStartDrag(Value);
	}
	
	public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnStartDrag += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnStartDrag -= value; }
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Elrevia.Vcl.Controls.TUnDockEvent get_OnUnDock()
	{
		return base.OnUnDock;
	}
	
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnUnDock(Elrevia.Vcl.Controls.TUnDockEvent Value)
	{
		base.OnUnDock = Value;
	}
	
	public new event Elrevia.Vcl.Controls.TUnDockEvent OnUnDock
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add	{ base.OnUnDock += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove	{ base.OnUnDock -= value; }
	}
	
	/// <summary>
	/// Makes ComCtrls.Unit's static constructor run before anything else in TTabControl is used.
	/// RunClassConstructor runs a type's static constructor at most once, so reaching this line
	/// again through nk's static constructor does not repeat that work.
	/// </summary>
	static TTabControl()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.Unit).TypeHandle);
	}
	
	/// <summary>
	/// Passes AOwner straight to the base constructor and does no setup of its own, so every
	/// initial value comes from TCustomTabControl. A null owner is not checked here and reaches the
	/// base as null.
	/// </summary>
	public TTabControl(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}
	
	[ComVisible(false)]
	[CLSCompliant(false)]
	public new partial class nk : TCustomTabControl.ni
	{
		/// <summary>
		/// Holds the single nk instance. It is assigned once by the static constructor below,
		/// before TTabControl's own static constructor is triggered.
		/// </summary>
		public static nk csg;

		/// <summary>
		/// Ties this object to TTabControl through its type handle, and names
		/// TCustomTabControl.cse as its parent entry. Lookups that walk from this object up the
		/// chain reach the base control's entry next.
		/// </summary>
		public nk() : base()
		{
			base.FInstanceTypeHandle = typeof(TTabControl).TypeHandle;
			base.FClassParent = TCustomTabControl.cse;
		}
		
		static nk()
		{
			// csg is assigned before TTabControl is initialized. If code run by TTabControl's or
			// ComCtrls.Unit's static constructor reads nk.csg on this thread, it already sees this
			// instance rather than null. The full sequence is: first use of nk, then the instance
			// constructor sets the type handle and FClassParent, then csg is stored, then
			// TTabControl initializes, then ComCtrls.Unit initializes.
			TTabControl.nk.csg = new TTabControl.nk();
			RuntimeHelpers.RunClassConstructor(typeof(TTabControl).TypeHandle);
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			// Builds a new TTabControl for the given owner on every call, so no two results share
			// a control. AOwner is passed on unchecked, with the same null behavior as the public
			// constructor.
			return new TTabControl(AOwner);
		}
		
	}
	
}
}
}
