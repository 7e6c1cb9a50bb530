/*
 * Publishes a combo box control by subclassing TCustomComboBoxEx and re-declaring many inherited
 * members with new. Each re-declared member forwards straight to the base, so behavior, storage
 * and validation stay in TCustomComboBoxEx, and this class adds only attributes such as
 * Browsable(true) and DefaultValue that designers read. Several members are exposed as explicit
 * get_/set_/stored_ methods instead of properties. Event handlers are reachable both as get_/set_
 * method pairs and as C# events, and every event accessor locks the control instance. A nested
 * MetaTComboBoxEx records TComboBoxEx's type handle and a parent, and provides an override that
 * constructs a TComboBoxEx for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.ComCtrls
{
using TBiDiMode = Elrevia.Vcl.Classes.TBiDiMode;
public class TComboBoxEx : TCustomComboBoxEx
{
	/// <summary>
	/// Browsable(true) lists the property in property grids, and DefaultValue tells designers which
	/// value counts as the default, so a value equal to it is shown and treated as unchanged. The
	/// getter and setter only forward, so any validation or side effect of changing the options
	/// happens in the base.
	/// </summary>
	[DefaultValue((short)2)]
	[Browsable(true)]
	public new TAutoCompleteOptions AutoCompleteOptions
	{
		get
		{
			return base.AutoCompleteOptions;
		}
		// InAttribute on the setter's parameter only affects interop marshaling. It does not
		// change how the value is passed between managed callers.
		[param: In]
		set
		{
			base.AutoCompleteOptions = value;
		}
	}

	/// <summary>
	/// ItemsEx is reached through explicit methods rather than a property. Whatever collection
	/// object the base holds is returned here, and any handling of an assigned collection is done
	/// by the base setter.
	/// </summary>
	public new TComboExItems get_ItemsEx()
	{
		return base.ItemsEx;
	}

	public new void set_ItemsEx([In] TComboExItems Value)
	{
		base.ItemsEx = Value;
	}

	/// <summary>
	/// This method returns the base's stored_ItemsEx result unchanged. The same get_/set_/stored_
	/// trio of forwarders appears below for Anchors, BiDiMode, Color, Ctl3D, Enabled, Font,
	/// ShowHint and Visible.
	/// </summary>
	public new bool stored_ItemsEx()
	{
		return base.stored_ItemsEx();
	}

	[Browsable(true)]
	[DefaultValue((short)0)]
	public new TComboBoxExStyle Style
	{
		get
		{
			return base.Style;
		}
		set
		{
			base.Style = value;
		}
	}

	[Browsable(true)]
	[DefaultValue((short)0)]
	public new TComboBoxExStyles StyleEx
	{
		get
		{
			return base.StyleEx;
		}
		[param: In]
		set
		{
			base.StyleEx = value;
		}
	}

	/// <summary>
	/// Action carries Browsable but no DefaultValue, so designers get no declared default for it
	/// from this class.
	/// </summary>
	[Browsable(true)]
	public new TBasicAction Action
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

	public new TAnchors get_Anchors()
	{
		return base.Anchors;
	}

	public new void set_Anchors(TAnchors Value)
	{
		base.Anchors = Value;
	}

	public new bool stored_Anchors()
	{
		return base.stored_Anchors();
	}

	/// <summary>
	/// The TBiDiMode alias declared inside the namespace makes this name resolve to
	/// Elrevia.Vcl.Classes.TBiDiMode rather than to any same-named type from the other imported
	/// namespaces.
	/// </summary>
	public new TBiDiMode get_BiDiMode()
	{
		return base.BiDiMode;
	}

	public new void set_BiDiMode(TBiDiMode Value)
	{
		base.BiDiMode = Value;
	}

	public new bool stored_BiDiMode()
	{
		return base.stored_BiDiMode();
	}

	public new TColor get_Color()
	{
		return base.Color;
	}

	public new void set_Color(TColor Value)
	{
		base.Color = Value;
	}

	public new bool stored_Color()
	{
		return base.stored_Color();
	}

	/// <summary>
	/// Constraints is re-exposed as a whole object. Any assignment goes to base.Constraints, which
	/// decides how the new value is applied.
	/// </summary>
	[Browsable(true)]
	public new TSizeConstraints Constraints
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

	public new bool get_Ctl3D()
	{
		return base.Ctl3D;
	}

	public new void set_Ctl3D(bool Value)
	{
		base.Ctl3D = Value;
	}

	public new bool stored_Ctl3D()
	{
		return base.stored_Ctl3D();
	}

	/// <summary>
	/// Designers compare DragCursor against the default declared here. Changing the attribute
	/// alters only designer and serialization behavior, not the control's initial value, which
	/// comes from the base.
	/// </summary>
	[Browsable(true)]
	[DefaultValue((short)(-12))]
	public new TCursor DragCursor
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

	[Browsable(true)]
	[DefaultValue((short)0)]
	public new TDragKind DragKind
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

	[Browsable(true)]
	[DefaultValue((short)0)]
	public new TDragMode DragMode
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

	public new bool get_Enabled()
	{
		return base.Enabled;
	}

	public new void set_Enabled(bool Value)
	{
		base.Enabled = Value;
	}

	public new bool stored_Enabled()
	{
		return base.stored_Enabled();
	}

	public new TFont get_Font()
	{
		return base.Font;
	}

	public new void set_Font(TFont Value)
	{
		base.Font = Value;
	}

	public new bool stored_Font()
	{
		return base.stored_Font();
	}

	[Browsable(true)]
	[DefaultValue((short)3)]
	public new TImeMode ImeMode
	{
		get
		{
			return base.ImeMode;
		}
		set
		{
			base.ImeMode = value;
		}
	}

	/// <summary>
	/// The TImeName attribute is placed on the property, on the getter's return value and on the
	/// setter's parameter, so reflection finds it on any of the three.
	/// </summary>
	[Browsable(true)]
	[TImeName]
	public new string ImeName
	{
		[return: TImeName]
		get
		{
			return base.ImeName;
		}
		[param: TImeName]
		set
		{
			base.ImeName = value;
		}
	}

	/// <summary>
	/// ItemHeight declares no default, so designers always treat its value as set. Any range
	/// checking of the height happens in base.ItemHeight.
	/// </summary>
	[Browsable(true)]
	public new int ItemHeight
	{
		get
		{
			return base.ItemHeight;
		}
		set
		{
			base.ItemHeight = value;
		}
	}

	[Browsable(true)]
	[DefaultValue(0)]
	public new int MaxLength
	{
		get
		{
			return base.MaxLength;
		}
		set
		{
			base.MaxLength = value;
		}
	}

	/// <summary>
	/// ParentBiDiMode, ParentColor, ParentCtl3D, ParentFont and ParentShowHint only forward to the
	/// base. How they interact with the matching BiDiMode, Color, Ctl3D, Font and ShowHint values
	/// is decided there.
	/// </summary>
	[Browsable(true)]
	[DefaultValue((short)(-1))]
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

	[DefaultValue((short)0)]
	[Browsable(true)]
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public new bool ParentCtl3D
	{
		get
		{
			return base.ParentCtl3D;
		}
		set
		{
			base.ParentCtl3D = value;
		}
	}

	[Browsable(true)]
	[DefaultValue((short)(-1))]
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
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

	[Browsable(true)]
	public new TPopupMenu PopupMenu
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

	public new bool get_ShowHint()
	{
		return base.ShowHint;
	}

	public new void set_ShowHint(bool Value)
	{
		base.ShowHint = Value;
	}

	public new bool stored_ShowHint()
	{
		return base.stored_ShowHint();
	}

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public new TTabOrder TabOrder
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

	[Browsable(true)]
	[DefaultValue((short)(-1))]
	public new bool TabStop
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
	/// The TCaption attribute is placed on the property, the getter's return value and the setter's
	/// parameter. The setter's parameter also carries InAttribute.
	/// </summary>
	[TCaption]
	[Browsable(true)]
	public new string Text
	{
		[return: TCaption]
		get
		{
			return base.Text;
		}
		[param: In]
		[param: TCaption]
		set
		{
			base.Text = value;
		}
	}

	public new bool get_Visible()
	{
		return base.Visible;
	}

	public new void set_Visible(bool Value)
	{
		base.Visible = Value;
	}

	public new bool stored_Visible()
	{
		return base.stored_Visible();
	}

	/// <summary>
	/// For an instance method, MethodImplOptions.Synchronized locks the control instance for the
	/// whole call. Every accessor marked this way on one control shares that lock, so event gets,
	/// sets, adds and removes on the same instance cannot interleave, and they also contend with
	/// any outside lock on the control.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnBeginEdit()
	{
		return base.get_OnBeginEdit();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnBeginEdit(TNotifyEvent Value)
	{
		base.set_OnBeginEdit(Value);
	}

	/// <summary>
	/// Handlers reach the base in two ways. Adding or removing through this event goes to
	/// base.OnBeginEdit, while set_OnBeginEdit calls base.set_OnBeginEdit. How handlers added by
	/// the two routes combine is decided by the base.
	/// </summary>
	public new event TNotifyEvent OnBeginEdit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnBeginEdit += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnBeginEdit -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnChange()
	{
		return base.get_OnChange();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnChange(TNotifyEvent Value)
	{
		base.set_OnChange(Value);
	}

	/// <summary>
	/// The remaining events, from OnChange through OnStartDrag, repeat the same shape. Each has a
	/// locked get_/set_ pair and a locked add/remove that forward to the base member of the same
	/// name.
	/// </summary>
	public new event TNotifyEvent OnChange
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnClick()
	{
		return base.get_OnClick();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnClick(TNotifyEvent Value)
	{
		base.set_OnClick(Value);
	}

	/// <summary>
	/// OnClick is the only event in this class with a stored_ method. It returns the base result
	/// while holding the same instance lock as the other accessors.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnClick()
	{
		return base.stored_OnClick();
	}

	public new event TNotifyEvent OnClick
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TContextPopupEvent get_OnContextPopup()
	{
		return base.get_OnContextPopup();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnContextPopup(TContextPopupEvent Value)
	{
		base.set_OnContextPopup(Value);
	}

	public new event TContextPopupEvent OnContextPopup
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnDblClick()
	{
		return base.get_OnDblClick();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDblClick(TNotifyEvent Value)
	{
		base.set_OnDblClick(Value);
	}

	public new event TNotifyEvent OnDblClick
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
	public new TDragDropEvent get_OnDragDrop()
	{
		return base.get_OnDragDrop();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDragDrop(TDragDropEvent Value)
	{
		base.set_OnDragDrop(Value);
	}

	public new event TDragDropEvent OnDragDrop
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
	public new TDragOverEvent get_OnDragOver()
	{
		return base.get_OnDragOver();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDragOver(TDragOverEvent Value)
	{
		base.set_OnDragOver(Value);
	}

	public new event TDragOverEvent OnDragOver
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnDropDown()
	{
		return base.get_OnDropDown();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDropDown(TNotifyEvent Value)
	{
		base.set_OnDropDown(Value);
	}

	public new event TNotifyEvent OnDropDown
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDropDown += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDropDown -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnEndEdit()
	{
		return base.get_OnEndEdit();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnEndEdit(TNotifyEvent Value)
	{
		base.set_OnEndEdit(Value);
	}

	public new event TNotifyEvent OnEndEdit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnEndEdit += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnEndEdit -= value;
		}
	}

	/// <summary>
	/// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag, so one handler method can
	/// be attached to both.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TEndDragEvent get_OnEndDock()
	{
		return base.get_OnEndDock();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnEndDock(TEndDragEvent Value)
	{
		base.set_OnEndDock(Value);
	}

	public new event TEndDragEvent OnEndDock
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
	public new TEndDragEvent get_OnEndDrag()
	{
		return base.get_OnEndDrag();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnEndDrag(TEndDragEvent Value)
	{
		base.set_OnEndDrag(Value);
	}

	public new event TEndDragEvent OnEndDrag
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnEnter()
	{
		return base.get_OnEnter();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnEnter(TNotifyEvent Value)
	{
		base.set_OnEnter(Value);
	}

	public new event TNotifyEvent OnEnter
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
	public new TNotifyEvent get_OnExit()
	{
		return base.get_OnExit();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnExit(TNotifyEvent Value)
	{
		base.set_OnExit(Value);
	}

	public new event TNotifyEvent OnExit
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
	/// OnKeyDown and OnKeyUp share the TKeyEvent delegate type, while OnKeyPress uses
	/// TKeyPressEvent.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TKeyEvent get_OnKeyDown()
	{
		return base.get_OnKeyDown();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyDown(TKeyEvent Value)
	{
		base.set_OnKeyDown(Value);
	}

	public new event TKeyEvent OnKeyDown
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
	public new TKeyPressEvent get_OnKeyPress()
	{
		return base.get_OnKeyPress();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyPress(TKeyPressEvent Value)
	{
		base.set_OnKeyPress(Value);
	}

	public new event TKeyPressEvent OnKeyPress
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
	public new TKeyEvent get_OnKeyUp()
	{
		return base.get_OnKeyUp();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyUp(TKeyEvent Value)
	{
		base.set_OnKeyUp(Value);
	}

	public new event TKeyEvent OnKeyUp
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TMouseMoveEvent get_OnMouseMove()
	{
		return base.get_OnMouseMove();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseMove(TMouseMoveEvent Value)
	{
		base.set_OnMouseMove(Value);
	}

	public new event TMouseMoveEvent OnMouseMove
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
	public new TNotifyEvent get_OnSelect()
	{
		return base.get_OnSelect();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnSelect(TNotifyEvent Value)
	{
		base.set_OnSelect(Value);
	}

	public new event TNotifyEvent OnSelect
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnSelect += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnSelect -= value;
		}
	}

	/// <summary>
	/// OnStartDock and OnStartDrag take different delegate types, TStartDockEvent and
	/// TStartDragEvent, so one handler cannot serve both.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TStartDockEvent get_OnStartDock()
	{
		return base.get_OnStartDock();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnStartDock(TStartDockEvent Value)
	{
		base.set_OnStartDock(Value);
	}

	public new event TStartDockEvent OnStartDock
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TStartDragEvent get_OnStartDrag()
	{
		return base.get_OnStartDrag();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnStartDrag(TStartDragEvent Value)
	{
		base.set_OnStartDrag(Value);
	}

	public new event TStartDragEvent OnStartDrag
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
	/// Images is assigned straight to the base, which decides how the control reacts to a new image
	/// list or to null.
	/// </summary>
	[Browsable(true)]
	public new TCustomImageList Images
	{
		get
		{
			return base.Images;
		}
		[param: In]
		set
		{
			base.Images = value;
		}
	}

	/// <summary>
	/// DropDownCount declares no DefaultValue, so designers always treat it as set. Any limit on
	/// the count is enforced by base.DropDownCount.
	/// </summary>
	[Browsable(true)]
	public new int DropDownCount
	{
		get
		{
			return base.DropDownCount;
		}
		[param: In]
		set
		{
			base.DropDownCount = value;
		}
	}

	/// <summary>
	/// All construction work happens in the base constructor, which receives the owner unchanged.
	/// This class adds no instance state of its own.
	/// </summary>
	public TComboBoxEx(Component AOwner)
		: base(AOwner)
	{
	}

	/// <summary>
	/// RuntimeHelpers.RunClassConstructor makes sure Unit's static constructor has completed before
	/// TComboBoxEx's static initialization finishes. A type's static constructor runs at most once,
	/// so repeated calls do nothing more.
	/// </summary>
	static TComboBoxEx()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	/// <summary>
	/// This nested class describes TComboBoxEx at run time through the fields it sets and the
	/// factory it overrides.
	/// </summary>
	[ComVisible(false)]
	[CLSCompliant(false)]
	public class MetaTComboBoxEx : TCustomComboBoxEx.mn
	{
		/// <summary>
		/// The static constructor sets this once to the instance it creates, and nothing else in
		/// this class assigns it.
		/// </summary>
		public static MetaTComboBoxEx cua;

		/// <summary>
		/// FInstanceTypeHandle records the concrete control type that this object stands for.
		/// FClassParent is set from TCustomComboBoxEx.mn.crj.
		/// </summary>
		public MetaTComboBoxEx()
		{
			FInstanceTypeHandle = typeof(TComboBoxEx).TypeHandle;
			FClassParent = TCustomComboBoxEx.mn.crj;
		}

		static MetaTComboBoxEx()
		{
			// cua is assigned before TComboBoxEx's class constructor is forced, so it is already
			// non-null while that constructor, and the Unit initialization it triggers, run.
			cua = new TComboBoxEx.MetaTComboBoxEx();
			RuntimeHelpers.RunClassConstructor(typeof(TComboBoxEx).TypeHandle);
		}

		/// <summary>
		/// Each call returns a new TComboBoxEx built with the given owner. Code holding only this
		/// describing object can therefore create the concrete control without naming its type.
		/// </summary>
		public override object __n44d8890f883820620ec58307(Component AOwner)
		{
			return new TComboBoxEx(AOwner);
		}
	}
}
}
