/*
 * Publishes the members of TCustomActionMainMenuBar under a concrete class. Every property,
 * stored_ method and handler accessor here hides the base member with new and forwards straight to
 * base. The only additions are component-model attributes, interop parameter attributes and, on
 * the handler accessors, MethodImpl synchronization. No field or other state is added, so all of
 * the bar's behaviour stays in the base class. A static constructor runs the Unit type's class
 * constructor before this class is first used, and three small TAliasTypeBase subclasses each
 * report one fixed nested Type through GetOriginalType.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnMenus
{
	using AlignInsertBeforeEventHandler = Elrevia.Vcl.Controls.TAlignInsertBeforeEvent;
	using AlignPositionEventHandler = Elrevia.Vcl.Controls.TAlignPositionEvent;
	using CanResizeEventHandler = Elrevia.Vcl.Controls.TCanResizeEvent;
	using ConstrainedResizeEventHandler = Elrevia.Vcl.Controls.TConstrainedResizeEvent;
	using ContextPopupEventHandler = Elrevia.Vcl.Controls.TContextPopupEvent;
	using ControlCreatedEventHandler = Elrevia.Vcl.ActnMan.TControlCreatedEvent;
	using DockDropEventHandler = Elrevia.Vcl.Controls.TDockDropEvent;
	using DockOverEventHandler = Elrevia.Vcl.Controls.TDockOverEvent;
	using DragDropEventHandler = Elrevia.Vcl.Controls.TDragDropEvent;
	using DragOverEventHandler = Elrevia.Vcl.Controls.TDragOverEvent;
	using EndDragEventHandler = Elrevia.Vcl.Controls.TEndDragEvent;
	using EventHandler = Elrevia.Vcl.Classes.TNotifyEvent;
	using GetControlClassEventHandler = Elrevia.Vcl.ActnMan.TGetControlClassEvent;
	using MouseEventHandler = Elrevia.Vcl.Controls.TMouseEvent;
	using MouseMoveEventHandler = Elrevia.Vcl.Controls.TMouseMoveEvent;
	using StartDockEventHandler = Elrevia.Vcl.Controls.TStartDockEvent;
	using StartDragEventHandler = Elrevia.Vcl.Controls.TStartDragEvent;
	using UnDockEventHandler = Elrevia.Vcl.Controls.TUnDockEvent;

	/// <summary>
	/// The members below use new rather than override, so their forwarding and attributes apply
	/// only when the bar is reached through a TActionMainMenuBar reference. Code that holds the
	/// same object as TCustomActionMainMenuBar calls the base members directly and skips the
	/// MethodImpl locks. Logic added to one of these wrappers therefore has no effect on callers
	/// typed as the base class.
	/// </summary>
	public class TActionMainMenuBar : TCustomActionMainMenuBar
	{
		#region Published properties
		/// <summary>
		/// Read-only at this level and hidden from the property browser by Browsable(false). It
		/// hands back whatever base.Canvas returns, so drawing on it draws on the base's canvas
		/// object.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new Elrevia.Vcl.Graphics.TCanvas Canvas
		{
			get { return base.Canvas; }
		}
		/// <summary>
		/// DefaultValueAttribute only tells designers and serializers which value counts as
		/// unchanged. The initial value is whatever the base class sets, so editing the attribute's
		/// argument here or on any property below does not change runtime behaviour.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool UseSystemFont
		{
			get { return base.UseSystemFont; }
			// [param: In] attaches InAttribute to the setter's value parameter; it describes
			// marshaling direction and leaves the assignment itself as a plain forward. The same
			// holds for every setter below that carries it.
			[param: In]
			set { base.UseSystemFont = value; }
		}
		/// <summary>
		/// The manager reference passes through both ways. This wrapper neither copies nor checks
		/// it, so null or any other reference reaches the base setter exactly as given.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new Elrevia.Vcl.ActnMan.TCustomActionManager ActionManager
		{
			get { return base.ActionManager; }
			[param: In]
			set { base.ActionManager = value; }
		}
		/// <summary>
		/// EdgeBorders, EdgeInner and EdgeOuter are forwarded separately, so a change to one goes
		/// to its own base property and does not touch the other two here.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new Elrevia.Vcl.ToolWin.TEdgeBorders EdgeBorders
		{
			get { return base.EdgeBorders; }
			set { base.EdgeBorders = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)1)]
		public new Elrevia.Vcl.Controls.TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new bool AllowHiding
		{
			get { return base.AllowHiding; }
			set { base.AllowHiding = value; }
		}
		/// <summary>
		/// Anchors has no DefaultValue attribute; the stored_Anchors method below goes with it
		/// instead. The same pairing appears for BiDiMode, Caption, Color, Enabled, Font, ShowHint
		/// and Visible.
		/// </summary>
		public new Elrevia.Vcl.Controls.TAnchors Anchors
		{
			get { return base.Anchors; }
			set { base.Anchors = value; }
		}
		/// <summary>
		/// Returns the base class's answer unchanged. To alter that answer, change the base method,
		/// because a caller holding a base-typed reference never reaches this new method.
		/// </summary>
		public new System.Boolean stored_Anchors()
		{
			return base.stored_Anchors();
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(150)]
		public new int AnimateDuration
		{
			get { return base.AnimateDuration; }
			[param: In]
			set { base.AnimateDuration = value; }
		}
		/// <summary>
		/// Only the default shown to designers is declared here. The animation itself, and how
		/// AnimateDuration above applies to it, are handled entirely by the base class.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)1)]
		public new TAnimationStyle AnimationStyle
		{
			get { return base.AnimationStyle; }
			set { base.AnimationStyle = value; }
		}
		public new Elrevia.Vcl.Classes.TBiDiMode BiDiMode
		{
			get { return base.BiDiMode; }
			set { base.BiDiMode = value; }
		}
		public new System.Boolean stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		/// <summary>
		/// The TCaption attribute is attached to both the getter's return value and the setter's
		/// parameter. The string itself passes through to base.Caption untouched, including a null
		/// or empty value.
		/// </summary>
		public new string Caption
		{
			[return: Elrevia.Vcl.Controls.TCaption]
			get { return base.Caption; }
			[param: In, Elrevia.Vcl.Controls.TCaption]
			set { base.Caption = value; }
		}
		public new System.Boolean stored_Caption()
		{
			return base.stored_Caption();
		}
		public new Elrevia.Vcl.Graphics.TColor Color
		{
			get { return base.Color; }
			set { base.Color = value; }
		}
		public new System.Boolean stored_Color()
		{
			return base.stored_Color();
		}
		/// <summary>
		/// The setter passes the color map reference through as given. Whether the base keeps that
		/// object or copies its settings is decided there, not in this wrapper.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new Elrevia.Vcl.ActnMan.TCustomActionBarColorMap ColorMap
		{
			get { return base.ColorMap; }
			[param: In]
			set { base.ColorMap = value; }
		}
		/// <summary>
		/// As with ColorMap, only the Constraints object reference is forwarded; no size limits are
		/// checked or applied at this level.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			[param: In]
			set { base.Constraints = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-12))]
		public new Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		/// <summary>
		/// DragKind and DragMode are independent wrappers. Setting one here does not update the
		/// other, and any interaction between them happens in the base class.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)1)]
		public new Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)1)]
		public new Elrevia.Vcl.ToolWin.TEdgeStyle EdgeInner
		{
			get { return base.EdgeInner; }
			set { base.EdgeInner = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)2)]
		public new Elrevia.Vcl.ToolWin.TEdgeStyle EdgeOuter
		{
			get { return base.EdgeOuter; }
			set { base.EdgeOuter = value; }
		}
		/// <summary>
		/// Enabled and Visible come without a DefaultValue attribute but with stored_ companions,
		/// so their storage answer comes from the base methods, not from an attribute on this
		/// class.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		public new System.Boolean stored_Enabled()
		{
			return base.stored_Enabled();
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(4000)]
		public new System.Int32 ExpandDelay
		{
			get { return base.ExpandDelay; }
			set { base.ExpandDelay = value; }
		}
		public new Elrevia.Vcl.Graphics.TFont Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		public new System.Boolean stored_Font()
		{
			return base.stored_Font();
		}


		/// <summary>
		/// HorzMargin and VertMargin declare the same designer default and forward in the same way.
		/// Neither setter checks the range of its value before passing it on.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(1)]
		public new System.Int32 HorzMargin
		{
			get { return base.HorzMargin; }
			[param: In]
			set { base.HorzMargin = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool ParentBiDiMode
		{
			get { return base.ParentBiDiMode; }
			set { base.ParentBiDiMode = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new bool ParentBackground
		{
			get { return base.ParentBackground; }
			set { base.ParentBackground = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		public new bool PersistentHotKeys
		{
			get { return base.PersistentHotKeys; }
			[param: In]
			set { base.PersistentHotKeys = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Shadows
		{
			get { return base.Shadows; }
			[param: In]
			set { base.Shadows = value; }
		}
		public new bool ShowHint
		{
			get { return base.ShowHint; }
			set { base.ShowHint = value; }
		}
		public new System.Boolean stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		/// <summary>
		/// Spacing is browsable but has neither a DefaultValue attribute nor a stored_ companion in
		/// this class, so designers receive no default for it from this type.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new int Spacing
		{
			get { return base.Spacing; }
			set { base.Spacing = value; }
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(1)]
		public new int VertMargin
		{
			get { return base.VertMargin; }
			[param: In]
			set { base.VertMargin = value; }
		}
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		public new System.Boolean stored_Visible()
		{
			return base.stored_Visible();
		}
		[System.ComponentModel.Browsable(true)]
		public new string WindowMenu
		{
			get { return base.WindowMenu; }
			[param: In]
			set { base.WindowMenu = value; }
		}
		public new AlignInsertBeforeEventHandler OnAlignInsertBefore
		{
			// MethodImplOptions.Synchronized makes each accessor hold this instance's monitor for
			// the length of the call. All synchronized wrappers on one bar therefore serialize
			// against each other and against any lock(this) elsewhere. The lock covers only the
			// forwarding call, not any later invocation of the stored handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnAlignInsertBefore; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnAlignInsertBefore = value; }
		}
		public new AlignPositionEventHandler OnAlignPosition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnAlignPosition; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnAlignPosition = value; }
		}
		public new CanResizeEventHandler OnCanResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnCanResize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnCanResize = value; }
		}
		/// <summary>
		/// EventHandler here is the file's alias for TNotifyEvent, not System.EventHandler, because
		/// an alias declared inside the namespace takes precedence over a type imported by using
		/// System. Unlike the plain property wrappers, this one reaches the base through
		/// get_OnClick and set_OnClick method calls instead of property syntax.
		/// </summary>
		public new EventHandler OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnClick(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnClick(value); }
		}
		/// <summary>
		/// The only stored_ method in the class marked Synchronized, matching the handler accessors
		/// around it rather than the other stored_ methods.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new System.Boolean stored_OnClick()
		{
			return base.stored_OnClick();
		}
		/// <summary>
		/// OnControlCreated is exposed three ways. This getter and the setter below forward a whole
		/// handler value, while the event's add and remove forward += and -=, so a handler given
		/// through any of these paths is handled by the base class. The same three-way form appears
		/// for OnEnterMenuLoop, OnExitMenuLoop, OnGetControlClass, OnGetPopupClass, OnPaint and
		/// OnPopup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new ControlCreatedEventHandler get_OnControlCreated()
		{
			return base.get_OnControlCreated();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnControlCreated(ControlCreatedEventHandler Value)
		{
			base.set_OnControlCreated(Value);
		}
		/// <summary>
		/// The add and remove bodies run under this instance's monitor. Concurrent subscribe and
		/// unsubscribe calls on one bar are therefore serialized before they reach the base event.
		/// </summary>
		public new event ControlCreatedEventHandler OnControlCreated
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnControlCreated += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnControlCreated -= value; }
		}
		public new ConstrainedResizeEventHandler OnConstrainedResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnConstrainedResize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnConstrainedResize = value; }
		}
		public new ContextPopupEventHandler OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnContextPopup(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnContextPopup(value); }
		}
		public new DockDropEventHandler OnDockDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnDockDrop; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnDockDrop = value; }
		}
		public new DockOverEventHandler OnDockOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnDockOver; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnDockOver = value; }
		}
		public new EventHandler OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnDblClick(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnDblClick(value); }
		}
		public new DragDropEventHandler OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnDragDrop(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnDragDrop(value); }
		}
		public new DragOverEventHandler OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnDragOver(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnDragOver(value); }
		}
		/// <summary>
		/// OnEndDock uses the EndDragEventHandler alias, the same delegate type as OnEndDrag below,
		/// so a single handler method can be assigned to both.
		/// </summary>
		public new EndDragEventHandler OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnEndDock(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnEndDock(value); }
		}
		public new EndDragEventHandler OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnEndDrag(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnEndDrag(value); }
		}
		public new EventHandler OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnEnter(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnEnter(value); }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new EventHandler get_OnEnterMenuLoop()
		{
			return base.get_OnEnterMenuLoop();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEnterMenuLoop(EventHandler Value)
		{
			base.set_OnEnterMenuLoop(Value);
		}
		/// <summary>
		/// Subscribing through this event and assigning through set_OnEnterMenuLoop both end in
		/// base-class members of the same name. Mixing the two forms on one bar depends on how the
		/// base relates them.
		/// </summary>
		public new event EventHandler OnEnterMenuLoop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEnterMenuLoop += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEnterMenuLoop -= value; }
		}
		public new EventHandler OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnExit(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnExit(value); }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TExitMenuEvent get_OnExitMenuLoop()
		{
			return base.get_OnExitMenuLoop();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExitMenuLoop(TExitMenuEvent Value)
		{
			base.set_OnExitMenuLoop(Value);
		}
		/// <summary>
		/// The exit-menu-loop handler uses TExitMenuEvent, while the enter-loop handler above uses
		/// the TNotifyEvent alias. A single method therefore cannot serve both unless the two
		/// delegate types match.
		/// </summary>
		public new event TExitMenuEvent OnExitMenuLoop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnExitMenuLoop += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnExitMenuLoop -= value; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new GetControlClassEventHandler get_OnGetControlClass()
		{
			return base.get_OnGetControlClass();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnGetControlClass(GetControlClassEventHandler Value)
		{
			base.set_OnGetControlClass(Value);
		}
		public new event GetControlClassEventHandler OnGetControlClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnGetControlClass += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnGetControlClass -= value; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TGetPopupClassEvent get_OnGetPopupClass()
		{
			return base.get_OnGetPopupClass();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnGetPopupClass(TGetPopupClassEvent Value)
		{
			base.set_OnGetPopupClass(Value);
		}
		public new event TGetPopupClassEvent OnGetPopupClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnGetPopupClass += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnGetPopupClass -= value; }
		}
		public new Elrevia.Vcl.Controls.TGetSiteInfoEvent OnGetSiteInfo
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnGetSiteInfo; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnGetSiteInfo = value; }
		}
		/// <summary>
		/// OnMouseDown and OnMouseUp share the MouseEventHandler delegate type, while OnMouseMove
		/// below uses MouseMoveEventHandler, so a move handler needs its own signature.
		/// </summary>
		public new MouseEventHandler OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnMouseDown(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnMouseDown(value); }
		}
		public new MouseMoveEventHandler OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnMouseMove(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnMouseMove(value); }
		}
		public new MouseEventHandler OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnMouseUp(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnMouseUp(value); }
		}
		/// <summary>
		/// OnPaint has the same delegate type as OnClick and the other TNotifyEvent-based handlers,
		/// so one method can be attached to any of them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new EventHandler get_OnPaint()
		{
			return base.get_OnPaint();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnPaint(EventHandler Value)
		{
			base.set_OnPaint(Value);
		}
		public new event EventHandler OnPaint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnPaint += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnPaint -= value; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMenuPopupEvent get_OnPopup()
		{
			return base.get_OnPopup();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnPopup(TMenuPopupEvent Value)
		{
			base.set_OnPopup(Value);
		}
		public new event TMenuPopupEvent OnPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnPopup += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnPopup -= value; }
		}
		/// <summary>
		/// Like OnAlignInsertBefore and OnCanResize, this handler is reached through base property
		/// syntax rather than through get_ and set_ calls.
		/// </summary>
		public new EventHandler OnResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnResize; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnResize = value; }
		}
		public new StartDockEventHandler OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnStartDock(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnStartDock(value); }
		}
		public new StartDragEventHandler OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.get_OnStartDrag(); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.set_OnStartDrag(value); }
		}
		public new UnDockEventHandler OnUnDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get { return base.OnUnDock; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { base.OnUnDock = value; }
		}
		#endregion

		/// <summary>
		/// RunClassConstructor runs the Unit type's static constructor if it has not run yet and
		/// does nothing if it already has. Placing the call here makes that setup happen before the
		/// first TActionMainMenuBar is created or any of its static members is used. Without it,
		/// Unit's initialization would wait until other code first touches Unit.
		/// </summary>
		static TActionMainMenuBar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Adds no initialization of its own. AOwner goes straight to the base constructor, which
		/// decides how a null owner is handled, and the static constructor above has already run by
		/// the time this body executes.
		/// </summary>
		public TActionMainMenuBar(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}	// TActionMainMenuBar

	/// <summary>
	/// A stateless TAliasTypeBase subclass whose only behaviour is reporting one fixed type. Every
	/// instance returns the same Type object, so instances are interchangeable.
	/// </summary>
	public class TMenuItemControlClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TMenuItemControlClass() {}

		/// <summary>
		/// typeof is resolved at compile time and yields the Type without creating an instance or
		/// running the nested type's static constructor.
		/// </summary>
		public System.Type GetOriginalType()
		{
			return typeof(TCustomMenuItem.be);
		}

	}	// TMenuItemControlClass

	/// <summary>
	/// Built the same way as TMenuItemControlClass, but GetOriginalType points at a type nested
	/// inside TCustomAddRemoveItem.
	/// </summary>
	public class TAddRemoveItemClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TAddRemoveItemClass() {}

		public System.Type GetOriginalType()
		{
			return typeof(TCustomAddRemoveItem.bp);
		}

	}	// TAddRemoveItemClass

	/// <summary>
	/// Same stateless form again. Its GetOriginalType result is the nested type declared inside
	/// TCustomMenuButton, fixed for every instance.
	/// </summary>
	public class TMenuButtonControlClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TMenuButtonControlClass() {}

		public System.Type GetOriginalType()
		{
			return typeof(TCustomMenuButton.bk);
		}

	}	// TMenuButtonControlClass
}
