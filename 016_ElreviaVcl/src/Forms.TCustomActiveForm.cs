/*
 * Adds a separate AxBorderStyle setting to a form and turns it into window style bits whenever the
 * window is created. Most members hide an inherited member with new and pass straight through to
 * it. That hiding changes behavior only through the attributes attached here, such as Browsable
 * and DefaultValue. Changing AxBorderStyle goes through SetAxBorderStyle, which may rebuild the
 * window, and CreateParams reads the stored value when the parameters are built. The nested aad
 * class builds instances through either constructor and, in its static constructor, forces this
 * class's static constructor to run, which then runs the one for Forms.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl;

[TUnitName("Elrevia.Vcl.Forms")]
public partial class TCustomActiveForm : TCustomForm
{
	/// <summary>
	/// Hidden with new and forwarded to the base property. A caller holding the object as
	/// TCustomForm reaches the base member directly and gets the same result, because nothing is
	/// added here.
	/// </summary>
	public new bool Visible
	{
		get
		{
			bool visible = base.Visible;
			
			return visible;
		}
		set
		{
			base.Visible = value;
		}
	}

	/// <summary>
	/// The stored_ methods answer whether a property value should be written out. This one, like
	/// most of its siblings, only relays the base answer.
	/// </summary>
	public new bool stored_Visible()
	{
		bool flag = base.stored_Visible();
		
		return flag;
	}

	public new TWinControl ActiveControl
	{
		get
		{
			TWinControl activeControl = base.ActiveControl;
			
			return activeControl;
		}
		set
		{
			base.ActiveControl = value;
		}
	}

	public new bool stored_ActiveControl()
	{
		bool flag = base.stored_ActiveControl();
		
		return flag;
	}

	public new TAnchors Anchors
	{
		get
		{
			TAnchors anchors = base.Anchors;
			
			return anchors;
		}
		set
		{
			base.Anchors = value;
		}
	}

	public new bool stored_Anchors()
	{
		bool flag = base.stored_Anchors();
		
		return flag;
	}

	public new bool AutoScroll
	{
		get
		{
			bool autoScroll = base.AutoScroll;
			
			return autoScroll;
		}
		set
		{
			base.AutoScroll = value;
		}
	}

	public new bool stored_AutoScroll()
	{
		bool flag = base.stored_AutoScroll();
		
		return flag;
	}

	/// <summary>
	/// Browsable(true) and DefaultValue re-expose the inherited AutoSize to designers. These are
	/// attributes only; the getter and setter add nothing to the base behavior.
	/// </summary>
	[Browsable(true)]
	[DefaultValue((short)0)]
	public new bool AutoSize
	{
		get
		{
			bool autoSize = base.AutoSize;
			
			return autoSize;
		}
		set
		{
			base.AutoSize = value;
		}
	}

	/// <summary>
	/// Backed by FAxBorderStyle rather than by a base member. Setting it goes through
	/// SetAxBorderStyle, so an unchanged value costs nothing and a changed one can rebuild the
	/// window.
	/// </summary>
	[Browsable(true)]
	[DefaultValue((short)1)]
	public TActiveFormBorderStyle AxBorderStyle
	{
		get
		{
			TActiveFormBorderStyle fAxBorderStyle = FAxBorderStyle;
			
			return fAxBorderStyle;
		}
		set
		{
			SetAxBorderStyle(value);
		}
	}

	/// <summary>
	/// DefaultValue(0) only tells designers and serializers what the default is; it does not change
	/// what the getter returns.
	/// </summary>
	[Browsable(true)]
	[DefaultValue(0)]
	public new TBorderWidth BorderWidth
	{
		get
		{
			TBorderWidth borderWidth = base.BorderWidth;
			
			return borderWidth;
		}
		set
		{
			base.BorderWidth = value;
		}
	}

	[TCaption]
	public new string Caption
	{
		get
		{
			string caption = base.Caption;
			
			return caption;
		}
		set
		{
			base.Caption = value;
		}
	}

	/// <summary>
	/// Unlike the stored_ methods that relay the base answer, this returns true unconditionally, so
	/// Caption is always reported as stored. stored_Height and stored_Width behave the same way.
	/// </summary>
	public bool stored_Caption()
	{
		bool result = true;
		
		return result;
	}

	public new TColor Color
	{
		get
		{
			TColor color = base.Color;
			
			return color;
		}
		set
		{
			base.Color = value;
		}
	}

	public new bool stored_Color()
	{
		bool flag = base.stored_Color();
		
		return flag;
	}

	/// <summary>
	/// [param: In] marks the setter's value parameter as input-only; the setter still just hands
	/// the object to the base property.
	/// </summary>
	[Browsable(true)]
	public new TSizeConstraints Constraints
	{
		get
		{
			TSizeConstraints constraints = base.Constraints;
			
			return constraints;
		}
		[param: In]
		set
		{
			base.Constraints = value;
		}
	}

	public new TFont Font
	{
		get
		{
			TFont font = base.Font;
			
			return font;
		}
		set
		{
			base.Font = value;
		}
	}

	public new bool stored_Font()
	{
		bool flag = base.stored_Font();
		
		return flag;
	}

	public new int Height
	{
		get
		{
			int height = base.Height;
			
			return height;
		}
		set
		{
			base.Height = value;
		}
	}

	public bool stored_Height()
	{
		bool result = true;
		
		return result;
	}

	public new TControlScrollBar HorzScrollBar
	{
		get
		{
			TControlScrollBar horzScrollBar = base.HorzScrollBar;
			
			return horzScrollBar;
		}
		set
		{
			base.HorzScrollBar = value;
		}
	}

	public new bool stored_HorzScrollBar()
	{
		bool flag = base.stored_HorzScrollBar();
		
		return flag;
	}

	public new bool KeyPreview
	{
		get
		{
			bool keyPreview = base.KeyPreview;
			
			return keyPreview;
		}
		set
		{
			base.KeyPreview = value;
		}
	}

	public new bool stored_KeyPreview()
	{
		bool flag = base.stored_KeyPreview();
		
		return flag;
	}

	[Browsable(true)]
	public new TPadding Padding
	{
		get
		{
			TPadding padding = base.Padding;
			
			return padding;
		}
		[param: In]
		set
		{
			base.Padding = value;
		}
	}

	public new int PixelsPerInch
	{
		get
		{
			int pixelsPerInch = base.PixelsPerInch;
			
			return pixelsPerInch;
		}
		set
		{
			base.PixelsPerInch = value;
		}
	}

	public new bool stored_PixelsPerInch()
	{
		bool flag = base.stored_PixelsPerInch();
		
		return flag;
	}

	public new TPopupMenu PopupMenu
	{
		get
		{
			TPopupMenu popupMenu = base.PopupMenu;
			
			return popupMenu;
		}
		set
		{
			base.PopupMenu = value;
		}
	}

	public new bool stored_PopupMenu()
	{
		bool flag = base.stored_PopupMenu();
		
		return flag;
	}

	public new TPrintScale PrintScale
	{
		get
		{
			TPrintScale printScale = base.PrintScale;
			
			return printScale;
		}
		set
		{
			base.PrintScale = value;
		}
	}

	public new bool stored_PrintScale()
	{
		bool flag = base.stored_PrintScale();
		
		return flag;
	}

	public new bool Scaled
	{
		get
		{
			bool scaled = base.Scaled;
			
			return scaled;
		}
		set
		{
			base.Scaled = value;
		}
	}

	public new bool stored_Scaled()
	{
		bool flag = base.stored_Scaled();
		
		return flag;
	}

	public new bool ShowHint
	{
		get
		{
			bool showHint = base.ShowHint;
			
			return showHint;
		}
		set
		{
			base.ShowHint = value;
		}
	}

	public new bool stored_ShowHint()
	{
		bool flag = base.stored_ShowHint();
		
		return flag;
	}

	public new TControlScrollBar VertScrollBar
	{
		get
		{
			TControlScrollBar vertScrollBar = base.VertScrollBar;
			
			return vertScrollBar;
		}
		set
		{
			base.VertScrollBar = value;
		}
	}

	public new bool stored_VertScrollBar()
	{
		bool flag = base.stored_VertScrollBar();
		
		return flag;
	}

	public new int Width
	{
		get
		{
			int width = base.Width;
			
			return width;
		}
		set
		{
			base.Width = value;
		}
	}

	public bool stored_Width()
	{
		bool result = true;
		
		return result;
	}

	/// <summary>
	/// Synchronized makes each of these accessors lock on the form instance while it runs. As a
	/// result, the get_, set_ and stored_ methods and the event add and remove calls marked this
	/// way run one at a time for a given form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnActivate()
	{
		TNotifyEvent onActivate = base.get_OnActivate();
		
		return onActivate;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnActivate(TNotifyEvent Value)
	{
		base.set_OnActivate(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnActivate()
	{
		bool flag = base.stored_OnActivate();
		
		return flag;
	}

	/// <summary>
	/// Add and remove forward to the base event, so a handler attached here and one attached
	/// through a base-typed reference end up in the same place.
	/// </summary>
	public new event TNotifyEvent OnActivate
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnActivate += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnActivate -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnClick()
	{
		TNotifyEvent onClick = base.get_OnClick();
		
		return onClick;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnClick(TNotifyEvent Value)
	{
		base.set_OnClick(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnClick()
	{
		bool flag = base.stored_OnClick();
		
		return flag;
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
	public new TNotifyEvent get_OnCreate()
	{
		TNotifyEvent onCreate = base.get_OnCreate();
		
		return onCreate;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnCreate(TNotifyEvent Value)
	{
		base.set_OnCreate(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnCreate()
	{
		bool flag = base.stored_OnCreate();
		
		return flag;
	}

	public new event TNotifyEvent OnCreate
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnCreate += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnCreate -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TContextPopupEvent get_OnContextPopup()
	{
		TContextPopupEvent onContextPopup = base.get_OnContextPopup();
		
		return onContextPopup;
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
		TNotifyEvent onDblClick = base.get_OnDblClick();
		
		return onDblClick;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDblClick(TNotifyEvent Value)
	{
		base.set_OnDblClick(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnDblClick()
	{
		bool flag = base.stored_OnDblClick();
		
		return flag;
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
	public new TNotifyEvent get_OnDestroy()
	{
		TNotifyEvent onDestroy = base.get_OnDestroy();
		
		return onDestroy;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDestroy(TNotifyEvent Value)
	{
		base.set_OnDestroy(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnDestroy()
	{
		bool flag = base.stored_OnDestroy();
		
		return flag;
	}

	public new event TNotifyEvent OnDestroy
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDestroy += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDestroy -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnDeactivate()
	{
		TNotifyEvent onDeactivate = base.get_OnDeactivate();
		
		return onDeactivate;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDeactivate(TNotifyEvent Value)
	{
		base.set_OnDeactivate(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnDeactivate()
	{
		bool flag = base.stored_OnDeactivate();
		
		return flag;
	}

	public new event TNotifyEvent OnDeactivate
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDeactivate += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDeactivate -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TDragDropEvent get_OnDragDrop()
	{
		TDragDropEvent onDragDrop = base.get_OnDragDrop();
		
		return onDragDrop;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDragDrop(TDragDropEvent Value)
	{
		base.set_OnDragDrop(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnDragDrop()
	{
		bool flag = base.stored_OnDragDrop();
		
		return flag;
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
		TDragOverEvent onDragOver = base.get_OnDragOver();
		
		return onDragOver;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDragOver(TDragOverEvent Value)
	{
		base.set_OnDragOver(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnDragOver()
	{
		bool flag = base.stored_OnDragOver();
		
		return flag;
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
	public new TKeyEvent get_OnKeyDown()
	{
		TKeyEvent onKeyDown = base.get_OnKeyDown();
		
		return onKeyDown;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyDown(TKeyEvent Value)
	{
		base.set_OnKeyDown(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnKeyDown()
	{
		bool flag = base.stored_OnKeyDown();
		
		return flag;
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
		TKeyPressEvent onKeyPress = base.get_OnKeyPress();
		
		return onKeyPress;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyPress(TKeyPressEvent Value)
	{
		base.set_OnKeyPress(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnKeyPress()
	{
		bool flag = base.stored_OnKeyPress();
		
		return flag;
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
		TKeyEvent onKeyUp = base.get_OnKeyUp();
		
		return onKeyUp;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnKeyUp(TKeyEvent Value)
	{
		base.set_OnKeyUp(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnKeyUp()
	{
		bool flag = base.stored_OnKeyUp();
		
		return flag;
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
	public new TMouseActivateEvent get_OnMouseActivate()
	{
		TMouseActivateEvent onMouseActivate = base.get_OnMouseActivate();
		
		return onMouseActivate;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseActivate(TMouseActivateEvent Value)
	{
		base.set_OnMouseActivate(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnMouseActivate()
	{
		bool flag = base.stored_OnMouseActivate();
		
		return flag;
	}

	public new event TMouseActivateEvent OnMouseActivate
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnMouseActivate += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnMouseActivate -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TMouseEvent get_OnMouseDown()
	{
		TMouseEvent onMouseDown = base.get_OnMouseDown();
		
		return onMouseDown;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseDown(TMouseEvent Value)
	{
		base.set_OnMouseDown(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnMouseDown()
	{
		bool flag = base.stored_OnMouseDown();
		
		return flag;
	}

	public new event TMouseEvent OnMouseDown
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
	public new TNotifyEvent get_OnMouseEnter()
	{
		TNotifyEvent onMouseEnter = base.get_OnMouseEnter();
		
		return onMouseEnter;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseEnter(TNotifyEvent Value)
	{
		base.set_OnMouseEnter(Value);
	}

	public new event TNotifyEvent OnMouseEnter
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnMouseEnter += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnMouseEnter -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnMouseLeave()
	{
		TNotifyEvent onMouseLeave = base.get_OnMouseLeave();
		
		return onMouseLeave;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseLeave(TNotifyEvent Value)
	{
		base.set_OnMouseLeave(Value);
	}

	public new event TNotifyEvent OnMouseLeave
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnMouseLeave += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnMouseLeave -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TMouseMoveEvent get_OnMouseMove()
	{
		TMouseMoveEvent onMouseMove = base.get_OnMouseMove();
		
		return onMouseMove;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseMove(TMouseMoveEvent Value)
	{
		base.set_OnMouseMove(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnMouseMove()
	{
		bool flag = base.stored_OnMouseMove();
		
		return flag;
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
	public new TMouseEvent get_OnMouseUp()
	{
		TMouseEvent onMouseUp = base.get_OnMouseUp();
		
		return onMouseUp;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnMouseUp(TMouseEvent Value)
	{
		base.set_OnMouseUp(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnMouseUp()
	{
		bool flag = base.stored_OnMouseUp();
		
		return flag;
	}

	public new event TMouseEvent OnMouseUp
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

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnPaint()
	{
		TNotifyEvent onPaint = base.get_OnPaint();
		
		return onPaint;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnPaint(TNotifyEvent Value)
	{
		base.set_OnPaint(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new bool stored_OnPaint()
	{
		bool flag = base.stored_OnPaint();
		
		return flag;
	}

	public new event TNotifyEvent OnPaint
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnPaint += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnPaint -= value;
		}
	}

	/// <summary>
	/// Forces the static constructor of Forms to run before this class is first used.
	/// RunClassConstructor does nothing if that constructor has already run, so repeated triggering
	/// is harmless.
	/// </summary>
	static TCustomActiveForm()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
	}

	/// <summary>
	/// Constructor identified as CreateNew. It passes every argument to the base constructor and
	/// does not assign FAxBorderStyle, BorderStyle, BorderIcons or TabStop, so those keep whatever
	/// the base constructor and field defaults give.
	/// </summary>
	[TIdentifier("CreateNew")]
	public TCustomActiveForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((aeh)0)] aeh Marker)
		: base(AOwner, Dummy, Marker)
	{
	}

	/// <summary>
	/// Main constructor, used by aad's one-argument factory method. The base constructor runs to
	/// completion before the assignments below.
	/// </summary>
	public TCustomActiveForm(Component AOwner)
		: base(AOwner)
	{
		// Because these assignments follow the base constructor, they override whatever it set.
		// The form starts with afbSingle, and its standard border is switched to bsNone, so the
		// border comes from AxBorderStyle through CreateParams.
		FAxBorderStyle = TActiveFormBorderStyle.afbSingle;
		BorderStyle = TFormBorderStyle.bsNone;
		// default(TBorderIcons) is the zero value of that type, which replaces any border icons
		// the base constructor may have set.
		BorderIcons = default(TBorderIcons);
		// The CreateNew constructor leaves TabStop as the base sets it; only this constructor
		// forces it to true.
		TabStop = true;
	}

	internal void SetAxBorderStyle(TActiveFormBorderStyle Value)
	{
		// Returning early on an equal value avoids a needless window rebuild.
		if (FAxBorderStyle != Value)
		{
			// The field is assigned before RecreateWnd so that CreateParams, which reads
			// FAxBorderStyle, sees the new value when a window is next built.
			FAxBorderStyle = Value;
			// When bit 0x10 of the component state is set, only the field changes and no window is
			// rebuilt. CreateParams checks the same bit and then leaves the styles untouched, so
			// the stored value does not reach the window in that state.
			if (((int)TComponentHelper.get_ComponentState(this) & 0x10) == 0)
			{
				RecreateWnd();
			}
		}
	}

	protected internal override void CreateParams([In][Out] ref TCreateParams Params)
	{
		// Base parameters are filled in first and then adjusted, so the changes below take
		// precedence over what the base produced.
		base.CreateParams(ref Params);
		if (((int)TComponentHelper.get_ComponentState(this) & 0x10) == 0)
		{
			// 0xFF3FFFFF is the complement of 0x00C00000, so the mask clears exactly the two Style
			// bits 0x00400000 and 0x00800000 that the cases below may set, and every other Style
			// bit from the base survives. Example: a base Style of 0x00CF0000 becomes 0x000F0000.
			Params.Style &= 0xFF3FFFFFu;
			// ExStyle is never cleared here, only OR-ed into, so extended bits set by the base
			// remain. A value with no matching case leaves both cleared Style bits off and ExStyle
			// exactly as the base left it.
			switch (FAxBorderStyle)
			{
			// With the example above, afbSingle turns Style 0x000F0000 into 0x008F0000.
			case TActiveFormBorderStyle.afbSingle:
				Params.Style |= 0x00800000u;
				break;
			// afbSunken adds no Style bit, so the window ends up with neither cleared bit and
			// gains only the extended bit 0x200.
			case TActiveFormBorderStyle.afbSunken:
				Params.ExStyle |= 0x00000200u;
				break;
			// afbRaised is the only case that touches both fields. With the example above, Style
			// becomes 0x004F0000 and ExStyle gains 0x100.
			case TActiveFormBorderStyle.afbRaised:
				Params.Style |= 0x00400000u;
				Params.ExStyle |= 0x00000100u;
				break;
			}
		}
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class aad : TCustomForm.my
	{
		/// <summary>
		/// Records TCustomActiveForm's type handle as the type this object creates, and takes
		/// FClassParent from TCustomForm.my.aub.
		/// </summary>
		public aad()
		{
			FInstanceTypeHandle = typeof(TCustomActiveForm).TypeHandle;
			FClassParent = TCustomForm.my.aub;
		}

		/// <summary>
		/// The aad instance stored in bgy is built first. Only then is TCustomActiveForm's static
		/// constructor forced to run, and that in turn runs the one for Forms.
		/// </summary>
		static aad()
		{
			bgy = new aad();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomActiveForm).TypeHandle);
		}

		/// <summary>
		/// Creates the form through the one-argument constructor, so the result has afbSingle,
		/// bsNone, zero border icons and TabStop set to true.
		/// </summary>
		public override object __n44d8890f883820620ec58307(Component AOwner)
		{
			object instance = new TCustomActiveForm(AOwner);
			
			return instance;
		}

		/// <summary>
		/// Creates the form through the CreateNew constructor, passing Dummy and Marker through
		/// unchanged. Unlike the other factory method, the result does not receive the border and
		/// TabStop settings that the one-argument constructor applies.
		/// </summary>
		public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((TCustomForm.aeh)0)] TCustomForm.aeh Marker)
		{
			object instance = new TCustomActiveForm(AOwner, Dummy, Marker);
			
			return instance;
		}
	}
}
