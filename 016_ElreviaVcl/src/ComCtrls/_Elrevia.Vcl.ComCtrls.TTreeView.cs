/*
 * Publishes a tree view control by redeclaring, with the new modifier, many properties and events
 * that TCustomTreeView already has. Each one forwards straight to the base member, so every read,
 * write, add and remove lands on base state. Properties carry Browsable and DefaultValue metadata
 * for designer tools. Some members appear instead as get_, set_ and stored_ methods, and each
 * event is offered both as an event and as Synchronized get_ and set_ methods. A nested class oc
 * stores one instance of itself in csy when it is statically initialized, and it builds TTreeView
 * objects for a given owner through __n44d8890f883820620ec58307.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Vcl.Menus;

	public partial class TTreeView : TCustomTreeView
	{
		/// <summary>
		/// Align forwards both ways to base.Align, so code holding a TCustomTreeView reference
		/// reaches the same value through the base property. The new modifier only decides which
		/// declaration a compile-time TTreeView reference binds to. DefaultValue and Browsable are
		/// metadata read through System.ComponentModel and never set the starting value.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TAlign Align
		{
			// Nothing is cached here, so a change made through base.Align shows up in this getter
			// at once.
			get { return base.Align; }
			// This setter does no check of its own, so any range rule or layout side effect comes
			// from the base setter.
			set { base.Align = value; }
		}
		/// <summary>
		/// Returns base.Anchors unchanged. With set_Anchors and stored_Anchors it forms a set of
		/// three members that read, write and report on the same base state.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Controls.TAnchors get_Anchors() { return base.Anchors; }
		/// <summary>
		/// Value is handed to base.Anchors as is, so a later get_Anchors returns whatever the base
		/// setter kept, which may not be the exact value passed in.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value) { base.Anchors = Value; }
		/// <summary>
		/// Returns exactly what base.stored_Anchors reports, so the rule for when Anchors counts as
		/// stored is decided in the base class. Unlike stored_OnClick further down, it takes no
		/// lock.
		/// </summary>
		public new bool stored_Anchors() { return  base.stored_Anchors(); }
		/// <summary>
		/// The default is given as the short 0 for a bool property. This is attribute metadata only
		/// and has no bearing on what the getter returns for a newly built control.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool AutoExpand
		{
			get { return base.AutoExpand; }
			set { base.AutoExpand = value; }
		}
		/// <summary>
		/// The default metadata is the short 15 for a TBevelEdges value. Like the other bevel
		/// setters, its value parameter carries InAttribute.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)15), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TBevelEdges BevelEdges
		{
			get { return base.BevelEdges; }
			// InAttribute is an interop marshaling hint. Between ordinary managed callers, this
			// setter forwards the value to base.BevelEdges exactly as an unmarked setter would.
			[param: System.Runtime.InteropServices.In]
			set { base.BevelEdges = value; }
		}
		/// <summary>
		/// BevelInner and BevelOuter share the TBevelCut type but have different default metadata:
		/// the short 2 here and the short 1 on BevelOuter. A block copied from one to make another
		/// must have its attribute changed too.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)2)]
		public new Elrevia.Vcl.Controls.TBevelCut BevelInner
		{
			get { return base.BevelInner; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelInner = value; }
		}
		/// <summary>
		/// The attribute order is DefaultValue first, then Browsable, the reverse of BevelInner.
		/// Order inside an attribute list carries no meaning, so either form gives the same
		/// metadata.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)1), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TBevelCut BevelOuter
		{
			get { return base.BevelOuter; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelOuter = value; }
		}
		/// <summary>
		/// The default metadata is the short 0. The setter passes any TBevelKind on to the base
		/// without checking it here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new Elrevia.Vcl.Controls.TBevelKind BevelKind
		{
			get { return base.BevelKind; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelKind = value; }
		}
		/// <summary>
		/// Unlike the bevel members above, the default here is the int 1 rather than a short.
		/// Designer tools reading DefaultValue see that int, while the property type stays
		/// TBevelWidth.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(1), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TBevelWidth BevelWidth
		{
			get { return base.BevelWidth; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelWidth = value; }
		}
		/// <summary>
		/// BiDiMode, like Anchors, appears as a get_, set_ and stored_ trio instead of a property
		/// declaration with attributes, so it carries no Browsable or DefaultValue metadata in this
		/// class.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() { return base.BiDiMode; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) { base.BiDiMode = Value; }
		/// <summary>
		/// The answer comes straight from base.stored_BiDiMode. ParentBiDiMode below is a separate
		/// forwarded property, and any link between the two is handled by the base.
		/// </summary>
		public new bool stored_BiDiMode() { return  base.stored_BiDiMode(); }
		/// <summary>
		/// The default metadata is the short 1 for a TBorderStyle. The getter and setter both go to
		/// base.BorderStyle, so no border state is kept here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
		public new Elrevia.Vcl.Forms.TBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		/// <summary>
		/// The default here is the int 0, not a short. BorderWidth values of any size go to
		/// base.BorderWidth unchecked by this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(0)]
		public new Elrevia.Vcl.Controls.TBorderWidth BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}
		/// <summary>
		/// ChangeDelay accepts any int, zero and negative values included, and hands it to the
		/// base. What the number means and any limit on it live in the base property.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(0)]
		public new int ChangeDelay
		{
			get { return base.ChangeDelay; }
			set { base.ChangeDelay = value; }
		}
		/// <summary>
		/// Returns base.Color as is. ParentColor below forwards separately, so the two can be read
		/// and written in either order through this class.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Graphics.TColor get_Color() { return base.Color; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Color(Elrevia.Vcl.Graphics.TColor Value) { base.Color = Value; }
		/// <summary>
		/// stored_Color only relays base.stored_Color, so its result can change whenever the base's
		/// Color or ParentColor state changes.
		/// </summary>
		public new bool stored_Color() { return  base.stored_Color(); }
		/// <summary>
		/// get_Ctl3D and set_Ctl3D form a trio with stored_Ctl3D. ParentCtl3D is a separate
		/// forwarded property with its own default metadata.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Ctl3D() { return base.Ctl3D; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Ctl3D(bool Value) { base.Ctl3D = Value; }
		/// <summary>
		/// The boolean comes straight from base.stored_Ctl3D, with no lock and no extra condition
		/// added here.
		/// </summary>
		public new bool stored_Ctl3D() { return  base.stored_Ctl3D(); }
		/// <summary>
		/// Constraints has Browsable but no DefaultValue, so designer metadata offers no default to
		/// compare against. The setter hands the TSizeConstraints reference to the base, and what
		/// the base does with that object is up to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			// The value parameter carries InAttribute, as on the bevel setters. Null or non-null,
			// it reaches base.Constraints unchanged.
			[param: System.Runtime.InteropServices.In]
			set { base.Constraints = value; }
		}
		/// <summary>
		/// The default metadata is the short 0. DragKind, DragCursor and DragMode are independent
		/// forwards, so setting one never touches the others here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}
		/// <summary>
		/// The default metadata is the negative short -12. This class passes that number to the
		/// attribute as is and attaches no meaning to it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 12))]
		public new Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}
		/// <summary>
		/// DragMode forwards to base.DragMode. The OnStartDrag, OnDragOver, OnDragDrop and
		/// OnEndDrag events further down also go to the base, so the drag state lives there.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}
		/// <summary>
		/// get_Enabled, set_Enabled and stored_Enabled all reach the base's Enabled members, so
		/// disabling the control through any path gives the same result.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Enabled() { return base.Enabled; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Enabled(bool Value) { base.Enabled = Value; }
		/// <summary>
		/// The result is base.stored_Enabled, passed through without change.
		/// </summary>
		public new bool stored_Enabled() { return  base.stored_Enabled(); }
		/// <summary>
		/// Returns whatever object base.Font returns. No copy is made in this method, and a later
		/// set_Font replaces what the base holds.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new Elrevia.Vcl.Graphics.TFont get_Font() { return base.Font; }
		/// <summary>
		/// Value, which may be null, goes straight to base.Font. Any copying of the font's settings
		/// happens inside the base setter.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Font(Elrevia.Vcl.Graphics.TFont Value) { base.Font = Value; }
		/// <summary>
		/// The stored check comes from the base, which also knows the ParentFont state forwarded
		/// below.
		/// </summary>
		public new bool stored_Font() { return  base.stored_Font(); }
		/// <summary>
		/// The default metadata is the short -1 on a bool property. The same form appears on
		/// ShowButtons, ShowLines, ShowRoot, TabStop, ToolTips and the Parent* properties set to
		/// -1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool HideSelection
		{
			get { return base.HideSelection; }
			set { base.HideSelection = value; }
		}
		/// <summary>
		/// The default metadata is the short 0. HotTrack reads and writes base.HotTrack with no
		/// extra behavior.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool HotTrack
		{
			get { return base.HotTrack; }
			set { base.HotTrack = value; }
		}
		/// <summary>
		/// Images has no DefaultValue. Null and non-null image lists are both handed to base.Images
		/// without a check here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.ImgList.TCustomImageList Images
		{
			get { return base.Images; }
			set { base.Images = value; }
		}
		/// <summary>
		/// Indent accepts any int and has no default metadata. Any clamping of negative or large
		/// values is left to the base setter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new int Indent
		{
			get { return base.Indent; }
			set { base.Indent = value; }
		}
		/// <summary>
		/// The MultiSelect setter carries InAttribute on its parameter, like MultiSelectStyle
		/// below. For managed callers this changes nothing about how the bool is passed.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool MultiSelect
		{
			get { return base.MultiSelect; }
			[param: System.Runtime.InteropServices.In]
			set { base.MultiSelect = value; }
		}
		/// <summary>
		/// The default metadata is the short 1 for TMultiSelectStyle. This value is kept by the
		/// base whether or not MultiSelect is on.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
		public new Elrevia.Vcl.ComCtrls.TMultiSelectStyle MultiSelectStyle
		{
			get { return base.MultiSelectStyle; }
			[param: System.Runtime.InteropServices.In]
			set { base.MultiSelectStyle = value; }
		}
		/// <summary>
		/// Each Parent* property here forwards to its base twin. How it interacts with BiDiMode,
		/// Color, Ctl3D, Font and ShowHint is settled entirely by the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ParentBiDiMode
		{
			get { return base.ParentBiDiMode; }
			set { base.ParentBiDiMode = value; }
		}
		/// <summary>
		/// ParentColor's default metadata is the short 0, while most other Parent* properties here
		/// use -1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		/// <summary>
		/// The default metadata is the short -1. Reads and writes go straight to base.ParentCtl3D.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}
		/// <summary>
		/// ParentFont forwards both ways. set_Font and ParentFont may affect each other inside the
		/// base, but not in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}
		/// <summary>
		/// The default metadata is the short -1. ShowHint's trio below reaches the same base
		/// object.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		/// <summary>
		/// The type is written fully qualified even though Elrevia.Vcl.Menus is imported, so the
		/// using directive is not needed for this member to compile.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}
		/// <summary>
		/// ReadOnly forwards to base.ReadOnly. The OnEditing and OnEdited events below also go to
		/// the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool ReadOnly
		{
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}
		/// <summary>
		/// The default metadata is the short 0. The value is stored only by the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool RightClickSelect
		{
			get { return base.RightClickSelect; }
			set { base.RightClickSelect = value; }
		}
		/// <summary>
		/// RowSelect reads and writes base.RowSelect, with default metadata of the short 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)0)]
		public new bool RowSelect
		{
			get { return base.RowSelect; }
			set { base.RowSelect = value; }
		}
		/// <summary>
		/// Here the attribute order is DefaultValue then Browsable. The metadata is the same as if
		/// the order were reversed.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(- 1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ShowButtons
		{
			get { return base.ShowButtons; }
			set { base.ShowButtons = value; }
		}
		/// <summary>
		/// get_ShowHint returns base.ShowHint. ShowHint uses the method trio form rather than a
		/// property with attributes.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_ShowHint() { return base.ShowHint; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_ShowHint(bool Value) { base.ShowHint = Value; }
		/// <summary>
		/// Relays base.stored_ShowHint, so the answer depends on base state that ParentShowHint may
		/// also change.
		/// </summary>
		public new bool stored_ShowHint() { return  base.stored_ShowHint(); }
		/// <summary>
		/// The default metadata is the short -1. ShowLines is forwarded like ShowButtons and
		/// ShowRoot, with no combined logic here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ShowLines
		{
			get { return base.ShowLines; }
			set { base.ShowLines = value; }
		}
		/// <summary>
		/// ShowRoot reads and writes only base.ShowRoot.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ShowRoot
		{
			get { return base.ShowRoot; }
			set { base.ShowRoot = value; }
		}
		/// <summary>
		/// The default metadata is the short 0 for TSortType. Any ordering that depends on it, and
		/// on OnCompare below, is done in the base.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.ComCtrls.TSortType SortType
		{
			get { return base.SortType; }
			set { base.SortType = value; }
		}
		/// <summary>
		/// StateImages has no DefaultValue and takes null or a list. It is independent of Images
		/// here, though both are TCustomImageList.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.ImgList.TCustomImageList StateImages
		{
			get { return base.StateImages; }
			set { base.StateImages = value; }
		}
		/// <summary>
		/// The default metadata is the short -1 for TTabOrder. TabOrder and TabStop forward
		/// separately to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}
		/// <summary>
		/// TabStop forwards both ways, with default metadata of the short -1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		/// <summary>
		/// ToolTips forwards to base.ToolTips. It is separate from the ShowHint trio in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(- 1))]
		public new bool ToolTips
		{
			get { return base.ToolTips; }
			set { base.ToolTips = value; }
		}
		/// <summary>
		/// get_Visible, set_Visible and stored_Visible follow the same trio form as Enabled, each
		/// reaching the matching base member.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Visible() { return base.Visible; }
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Visible(bool Value) { base.Visible = Value; }
		/// <summary>
		/// Returns base.stored_Visible without a lock, unlike the event accessors that follow.
		/// </summary>
		public new bool stored_Visible() { return  base.stored_Visible(); }
		/// <summary>
		/// MethodImplOptions.Synchronized on an instance method makes the runtime hold this
		/// object's lock for the call. This getter, its setter, and the event's add and remove
		/// therefore run one at a time for each tree view. The lock is reentrant, so the nested
		/// base call cannot deadlock on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnAddition() { return base.get_OnAddition(); }
		/// <summary>
		/// set_OnAddition passes the delegate to base.set_OnAddition, and null is passed on as is.
		/// Any thread that has done lock on this tree view blocks the call until it releases the
		/// lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAddition(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnAddition(Value); }
		/// <summary>
		/// add and remove go to the base event's accessors, which are separate from
		/// base.set_OnAddition. A handler added with += and a delegate given to set_OnAddition both
		/// end in base code, and the base decides how the two combine.
		/// </summary>
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnAddition
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnAddition += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnAddition -= value; }
		}
		/// <summary>
		/// The advanced custom-draw getter and setter follow the same Synchronized forwarding,
		/// returning or storing exactly what the base holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw() { return base.get_OnAdvancedCustomDraw(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAdvancedCustomDraw(Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawEvent Value) { base.set_OnAdvancedCustomDraw(Value); }
		/// <summary>
		/// Removing a delegate that was never added still goes through to the base remove accessor.
		/// The result of that case is whatever the base event does.
		/// </summary>
		public new event Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawEvent OnAdvancedCustomDraw
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnAdvancedCustomDraw += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnAdvancedCustomDraw -= value; }
		}
		/// <summary>
		/// OnAdvancedCustomDrawItem uses its own delegate type, TTVAdvancedCustomDrawItemEvent. A
		/// handler written for OnAdvancedCustomDraw cannot be attached here unless its signature
		/// matches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem() { return base.get_OnAdvancedCustomDrawItem(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAdvancedCustomDrawItem(Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawItemEvent Value) { base.set_OnAdvancedCustomDrawItem(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnAdvancedCustomDrawItem += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnAdvancedCustomDrawItem -= value; }
		}
		/// <summary>
		/// OnChange uses TTVChangedEvent and OnChanging uses TTVChangingEvent, so each needs a
		/// handler with its own delegate type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVChangedEvent get_OnChange() { return base.get_OnChange(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnChange(Elrevia.Vcl.ComCtrls.TTVChangedEvent Value) { base.set_OnChange(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVChangedEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnChange += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnChange -= value; }
		}
		/// <summary>
		/// get_OnChanging returns base.get_OnChanging() under this object's lock, so a concurrent
		/// set_OnChanging on the same tree view waits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVChangingEvent get_OnChanging() { return base.get_OnChanging(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnChanging(Elrevia.Vcl.ComCtrls.TTVChangingEvent Value) { base.set_OnChanging(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVChangingEvent OnChanging
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnChanging += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnChanging -= value; }
		}
		/// <summary>
		/// OnClick, OnDblClick, OnEnter and OnExit all use TNotifyEvent, so one handler method can
		/// be attached to any of them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() { return base.get_OnClick(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnClick(Value); }
		/// <summary>
		/// Unlike stored_Anchors, stored_Color and the other property stored_ methods above, this
		/// one is Synchronized, so it takes this object's lock just as the OnClick accessors do.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick() { return  base.stored_OnClick(); }
		/// <summary>
		/// OnClick is the only event in this class with a stored_ method beside its get_ and set_
		/// pair.
		/// </summary>
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}
		/// <summary>
		/// OnAddition, OnCollapsed, OnDeletion, OnExpanded, OnGetImageIndex and OnGetSelectedIndex
		/// share the TTVExpandedEvent type, so a single compatible method can serve all six.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnCollapsed() { return base.get_OnCollapsed(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCollapsed(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnCollapsed(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnCollapsed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCollapsed += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCollapsed -= value; }
		}
		/// <summary>
		/// OnCollapsing uses TTVCollapsingEvent, a different type from OnCollapsed. The two events
		/// need handlers with their own signatures.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVCollapsingEvent get_OnCollapsing() { return base.get_OnCollapsing(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCollapsing(Elrevia.Vcl.ComCtrls.TTVCollapsingEvent Value) { base.set_OnCollapsing(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVCollapsingEvent OnCollapsing
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCollapsing += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCollapsing -= value; }
		}
		/// <summary>
		/// OnCompare forwards under the lock like the rest. SortType above is a separate property
		/// and is not consulted here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVCompareEvent get_OnCompare() { return base.get_OnCompare(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCompare(Elrevia.Vcl.ComCtrls.TTVCompareEvent Value) { base.set_OnCompare(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVCompareEvent OnCompare
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCompare += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCompare -= value; }
		}
		/// <summary>
		/// TContextPopupEvent comes from the Controls namespace, not ComCtrls. This event is
		/// forwarded unchanged together with the PopupMenu property above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
		public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnContextPopup += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
		}
		/// <summary>
		/// OnCreateNodeClass is forwarded like the others, so nothing in this class affects which
		/// node class the base creates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVCreateNodeClassEvent get_OnCreateNodeClass() { return base.get_OnCreateNodeClass(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCreateNodeClass(Elrevia.Vcl.ComCtrls.TTVCreateNodeClassEvent Value) { base.set_OnCreateNodeClass(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVCreateNodeClassEvent OnCreateNodeClass
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCreateNodeClass += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCreateNodeClass -= value; }
		}
		/// <summary>
		/// OnCustomDraw and OnCustomDrawItem are separate from the advanced draw events above, and
		/// each has its own base storage.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVCustomDrawEvent get_OnCustomDraw() { return base.get_OnCustomDraw(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCustomDraw(Elrevia.Vcl.ComCtrls.TTVCustomDrawEvent Value) { base.set_OnCustomDraw(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVCustomDrawEvent OnCustomDraw
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCustomDraw += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCustomDraw -= value; }
		}
		/// <summary>
		/// Reads the item custom-draw handler from the base while holding this object's lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVCustomDrawItemEvent get_OnCustomDrawItem() { return base.get_OnCustomDrawItem(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCustomDrawItem(Elrevia.Vcl.ComCtrls.TTVCustomDrawItemEvent Value) { base.set_OnCustomDrawItem(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVCustomDrawItemEvent OnCustomDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnCustomDrawItem += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnCustomDrawItem -= value; }
		}
		/// <summary>
		/// Returns base.get_OnDblClick(). There is no stored_OnDblClick, unlike OnClick.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnDblClick(Value); }
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDblClick += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDblClick -= value; }
		}
		/// <summary>
		/// OnDeletion has the same TTVExpandedEvent type as OnAddition, so the same handler method
		/// can be attached to both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnDeletion() { return base.get_OnDeletion(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDeletion(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnDeletion(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnDeletion
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDeletion += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDeletion -= value; }
		}
		/// <summary>
		/// OnDragDrop and OnDragOver use Controls delegate types and forward under the lock to the
		/// base drag events.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) { base.set_OnDragDrop(Value); }
		public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		}
		/// <summary>
		/// get_OnDragOver returns the base value unchanged. The lock only orders accessor calls and
		/// is not held while handlers run later.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) { base.set_OnDragOver(Value); }
		public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		}
		/// <summary>
		/// OnEdited uses TTVEditedEvent and OnEditing uses TTVEditingEvent, forwarded separately.
		/// ReadOnly above is not checked here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVEditedEvent get_OnEdited() { return base.get_OnEdited(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEdited(Elrevia.Vcl.ComCtrls.TTVEditedEvent Value) { base.set_OnEdited(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVEditedEvent OnEdited
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEdited += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEdited -= value; }
		}
		/// <summary>
		/// set_OnEditing stores through base.set_OnEditing under this object's lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVEditingEvent get_OnEditing() { return base.get_OnEditing(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEditing(Elrevia.Vcl.ComCtrls.TTVEditingEvent Value) { base.set_OnEditing(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVEditingEvent OnEditing
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEditing += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEditing -= value; }
		}
		/// <summary>
		/// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag, so one handler method
		/// fits both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDock(Value); }
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		}
		/// <summary>
		/// OnEndDrag forwards exactly like OnEndDock but to its own base members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDrag(Value); }
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		}
		/// <summary>
		/// OnEnter forwards unchanged. Its TNotifyEvent type matches OnClick.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnEnter(Value); }
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEnter += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
		}
		/// <summary>
		/// OnExit forwards under the same lock as OnEnter, so the two cannot be set at the same
		/// moment on one tree view.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() { return base.get_OnExit(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnExit(Value); }
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnExit += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		}
		/// <summary>
		/// OnExpanding uses TTVExpandingEvent, while OnExpanded below uses TTVExpandedEvent, so the
		/// two need handlers with different signatures.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandingEvent get_OnExpanding() { return base.get_OnExpanding(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExpanding(Elrevia.Vcl.ComCtrls.TTVExpandingEvent Value) { base.set_OnExpanding(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandingEvent OnExpanding
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnExpanding += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnExpanding -= value; }
		}
		/// <summary>
		/// get_OnExpanded returns base.get_OnExpanded() under this object's lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnExpanded() { return base.get_OnExpanded(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExpanded(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnExpanded(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnExpanded
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnExpanded += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnExpanded -= value; }
		}
		/// <summary>
		/// OnGetImageIndex and OnGetSelectedIndex are both TTVExpandedEvent and are forwarded to
		/// separate base members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnGetImageIndex() { return base.get_OnGetImageIndex(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnGetImageIndex(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnGetImageIndex(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnGetImageIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnGetImageIndex += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnGetImageIndex -= value; }
		}
		/// <summary>
		/// set_OnGetSelectedIndex hands null or a delegate to the base unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.ComCtrls.TTVExpandedEvent get_OnGetSelectedIndex() { return base.get_OnGetSelectedIndex(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnGetSelectedIndex(Elrevia.Vcl.ComCtrls.TTVExpandedEvent Value) { base.set_OnGetSelectedIndex(Value); }
		public new event Elrevia.Vcl.ComCtrls.TTVExpandedEvent OnGetSelectedIndex
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnGetSelectedIndex += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnGetSelectedIndex -= value; }
		}
		/// <summary>
		/// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses TKeyPressEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown() { return base.get_OnKeyDown(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value) { base.set_OnKeyDown(Value); }
		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyDown += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyDown -= value; }
		}
		/// <summary>
		/// get_OnKeyPress forwards under the lock, so it waits on any code holding this tree view's
		/// monitor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress() { return base.get_OnKeyPress(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value) { base.set_OnKeyPress(Value); }
		public new event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyPress += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyPress -= value; }
		}
		/// <summary>
		/// OnKeyUp forwards to base.get_OnKeyUp and base.set_OnKeyUp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp() { return base.get_OnKeyUp(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value) { base.set_OnKeyUp(Value); }
		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyUp += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyUp -= value; }
		}
		/// <summary>
		/// OnMouseDown and OnMouseUp share TMouseEvent, while OnMouseMove uses TMouseMoveEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseDown(Value); }
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnMouseDown += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnMouseDown -= value; }
		}
		/// <summary>
		/// get_OnMouseMove returns the base value under this object's lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
		public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnMouseMove += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnMouseMove -= value; }
		}
		/// <summary>
		/// OnMouseUp forwards like OnMouseDown to its own base members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseUp(Value); }
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnMouseUp += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnMouseUp -= value; }
		}
		/// <summary>
		/// OnStartDock uses TStartDockEvent and OnStartDrag uses TStartDragEvent, each forwarded
		/// separately.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) { base.set_OnStartDock(Value); }
		public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		}
		/// <summary>
		/// Last of the Synchronized event forwards; it returns base.get_OnStartDrag() as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) { base.set_OnStartDrag(Value); }
		public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}
		/// <summary>
		/// Items has no DefaultValue and no lock. Reads and writes go to base.Items, so the
		/// TTreeNodes object is the one the base holds.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.ComCtrls.TTreeNodes Items
		{
			get { return base.Items; }
			set { base.Items = value; }
		}
		/// <summary>
		/// Forces the class constructor of Elrevia.Vcl.ComCtrls.Unit to run before anything in
		/// this type is used, so state that unit sets up exists before the first tree view is built
		/// or any static member here is read.
		/// </summary>
		static TTreeView() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle); }
		/// <summary>
		/// Adds nothing beyond passing AOwner to the TCustomTreeView constructor. Every starting
		/// value the properties report comes from base initialization, and the DefaultValue numbers
		/// are not applied here.
		/// </summary>
		public TTreeView(System.ComponentModel.Component AOwner) : base (AOwner)
		{
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliant(false)]
		public partial class oc : TCustomTreeView.nx
		{
			/// <summary>
			/// base() runs before the two assignments below, so anything the base constructor sets
			/// in FInstanceTypeHandle or FClassParent is overwritten here.
			/// </summary>
			public oc() : base()
			{
				// Records TTreeView's type handle rather than oc's own, which matches the type the
				// factory method below creates. Taking typeof(...).TypeHandle does not run
				// TTreeView's static constructor.
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TTreeView).TypeHandle;
				// Reads the static field cst of TCustomTreeView.nx. The runtime finishes nx's type
				// initialization before the read, and whatever value is found, null included, is
				// stored without a check.
				this.FClassParent = Elrevia.Vcl.ComCtrls.TCustomTreeView.nx.cst;
			}
			/// <summary>
			/// The runtime runs this static constructor once for oc, so csy is assigned once and
			/// TTreeView's initialization is forced at that point.
			/// </summary>
			static oc()
			{
				// The instance is created before TTreeView's static constructor is forced, so the
				// instance constructor above may run while TTreeView is not yet initialized.
				Elrevia.Vcl.ComCtrls.TTreeView.oc.csy = new Elrevia.Vcl.ComCtrls.TTreeView.oc();
				// This explicit call makes TTreeView, and through it Elrevia.Vcl.ComCtrls.Unit,
				// finish static initialization before oc's setup ends. If TTreeView is already
				// initialized, the call does nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TTreeView).TypeHandle);
			}
			/// <summary>
			/// Each call builds a new TTreeView for AOwner and passes the owner through unchanged.
			/// Creating the object runs TTreeView's static constructor first if it has not yet run.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new Elrevia.Vcl.ComCtrls.TTreeView(AOwner);
			}
		}
	}

}
