/*
 * Republishes the inherited check-box members as public and browsable, and each one forwards
 * straight to the TCustomCheckBox base without adding logic. Properties forward through get and
 * set; the other members come as get_, set_ and stored_ methods that call the base accessors and
 * the base stored_ checks. Event accessors and the event-handler getter and setter methods run
 * under MethodImplOptions.Synchronized, so each call holds a lock on the instance while it reaches
 * the base. The class also adds a static constructor that runs Unit's class constructor first, an
 * owner-taking constructor, and a nested pl class that records TCheckBox's type handle and builds
 * TCheckBox instances for an owner.
 */
#pragma warning disable 109
namespace Elrevia.Vcl.StdCtrls
{
	using System;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Menus;
	
	/// <summary>
	/// This class declares no fields and is not partial, so all check-box state lives in
	/// TCustomCheckBox; changes to checking behaviour belong there.
	/// </summary>
	public class TCheckBox : TCustomCheckBox
	{
		/// <summary>
		/// Re-declared with new so this type can carry Browsable(true); reads and writes go to
		/// base.Action unchanged.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Classes.TBasicAction Action
		{
			get => base.Action;
			set => base.Action = value;
		}
		
		/// <summary>
		/// Writing this reaches SetAlignment in the base, which acts only when the value differs
		/// and then recreates the window; assigning the current value therefore costs nothing.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short) 1), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Classes.TLeftRight Alignment
		{
			get => base.Alignment;
			set => base.Alignment = value;
		}
		
		/// <summary>
		/// This only stores the flag, and it takes effect at the next Toggle: with it set, an
		/// unchecked box moves to cbGrayed instead of cbChecked.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
		public new bool AllowGrayed
		{
			get => base.AllowGrayed;
			set => base.AllowGrayed = value;
		}
		
		/// <summary>
		/// Each get_, set_ and stored_ group forwards to the matching base member, and stored_
		/// passes the base's answer back unchanged.
		/// </summary>
		public new Elrevia.Vcl.Controls.TAnchors get_Anchors() => base.Anchors;
		
		public new void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value) => base.Anchors = Value;
		
		public new bool stored_Anchors() => base.stored_Anchors();
		
		public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() => base.BiDiMode;
		
		public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) => base.BiDiMode = Value;
		
		public new bool stored_BiDiMode() => base.stored_BiDiMode();
		
		/// <summary>
		/// The TCaption attribute sits on both the return value and the setter parameter, so both
		/// sides of Caption are marked the same way.
		/// </summary>
		[return: Elrevia.Vcl.Controls.TCaption]
		public new string get_Caption() => base.Caption;
		
		public new void set_Caption([System.Runtime.InteropServices.In][Elrevia.Vcl.Controls.TCaption()] string Value) => base.Caption = Value;
		
		public new bool stored_Caption() => base.stored_Caption();
		
		/// <summary>
		/// These forward to the base accessor methods rather than to a property; TCustomCheckBox
		/// overrides GetChecked and SetChecked, which map true to cbChecked and false to
		/// cbUnchecked.
		/// </summary>
		public new bool get_Checked() => base.get_Checked();
		
		public new void set_Checked(bool Value) => base.set_Checked(Value);
		
		public new bool stored_Checked() => base.stored_Checked();
		
		public new Elrevia.Vcl.Graphics.TColor get_Color() => base.Color;
		
		public new void set_Color(Elrevia.Vcl.Graphics.TColor Value) => base.Color = Value;
		
		public new bool stored_Color() => base.stored_Color();
		
		/// <summary>
		/// The setter's parameter carries the In attribute, and the value is handed to
		/// base.Constraints as is.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get => base.Constraints;
			[param: System.Runtime.InteropServices.In]
			set => base.Constraints = value;
		}
		
		public new bool get_Ctl3D() => base.Ctl3D;
		
		public new void set_Ctl3D(bool Value) => base.Ctl3D = Value;
		
		public new bool stored_Ctl3D() => base.stored_Ctl3D();
		
		/// <summary>
		/// DefaultValueAttribute only describes a value for tools that read it and assigns nothing;
		/// the starting values come from the base constructors.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short) (-12)), System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get => base.DragCursor;
			set => base.DragCursor = value;
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
		public new Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get => base.DragKind;
			set => base.DragKind = value;
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
		public new Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get => base.DragMode;
			set => base.DragMode = value;
		}
		
		public new bool get_Enabled() => base.Enabled;
		
		public new void set_Enabled(bool Value) => base.Enabled = Value;
		
		public new bool stored_Enabled() => base.stored_Enabled();
		
		public new Elrevia.Vcl.Graphics.TFont get_Font() => base.Font;
		
		public new void set_Font(Elrevia.Vcl.Graphics.TFont Value) => base.Font = Value;
		
		public new bool stored_Font() => base.stored_Font();
		
		/// <summary>
		/// Each Parent flag below forwards to the base property of the same name, with no local
		/// storage.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short) (-1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentBiDiMode
		{
			get => base.ParentBiDiMode;
			set => base.ParentBiDiMode = value;
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentColor
		{
			get => base.ParentColor;
			set => base.ParentColor = value;
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentCtl3D
		{
			get => base.ParentCtl3D;
			set => base.ParentCtl3D = value;
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentFont
		{
			get => base.ParentFont;
			set => base.ParentFont = value;
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1)), System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentShowHint
		{
			get => base.ParentShowHint;
			set => base.ParentShowHint = value;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get => base.PopupMenu;
			set => base.PopupMenu = value;
		}
		
		public new bool get_ShowHint() => base.ShowHint;
		
		public new void set_ShowHint(bool Value) => base.ShowHint = Value;
		
		public new bool stored_ShowHint() => base.stored_ShowHint();
		
		/// <summary>
		/// Setting State reaches SetState, which ignores an unchanged value; otherwise it updates
		/// the native control if a window exists and calls Click unless clicks are disabled. For
		/// example, setting cbGrayed on an unchecked box fires Click once, and setting cbGrayed
		/// again fires nothing.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) 0)]
		public new TCheckBoxState State
		{
			get => base.State;
			set => base.State = value;
		}
		
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) (-1))]
		public new Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}
		
		/// <summary>
		/// This forwards to TCustomCheckBox.TabStop, which forwards again to its own base; the
		/// TCustomCheckBox constructor sets it to true.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short) (-1))]
		public new bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}
		
		public new bool get_Visible() => base.Visible;
		
		public new void set_Visible(bool Value) => base.Visible = Value;
		
		public new bool stored_Visible() => base.stored_Visible();
		
		/// <summary>
		/// The setter's parameter carries the In attribute; the value goes to base.WordWrap
		/// unchanged.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short) 0), System.ComponentModel.BrowsableAttribute(true)]
		public new bool WordWrap
		{
			get => base.WordWrap;
			[param: System.Runtime.InteropServices.In]
			set => base.WordWrap = value;
		}
		
		/// <summary>
		/// Synchronized makes each of these accessors lock this instance for the length of the
		/// call, so concurrent calls on the same check box run one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() => base.get_OnClick();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnClick(Value);
		
		/// <summary>
		/// OnClick is the only event here that also has a stored_ method, and it too runs under the
		/// instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick() => base.stored_OnClick();
		
		/// <summary>
		/// Adding or removing a handler changes the base event; TCustomCheckBox.Click calls Changed
		/// before passing on to its base Click.
		/// </summary>
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick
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
		public new Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) => base.set_OnContextPopup(Value);
		
		/// <summary>
		/// The add and remove accessors lock the instance, just like the get_ and set_ methods
		/// above.
		/// </summary>
		public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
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
		public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) => base.set_OnDragDrop(Value);
		
		public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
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
		public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() => base.get_OnDragOver();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) => base.set_OnDragOver(Value);
		
		public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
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
		/// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag, so one handler method
		/// fits both events.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() => base.get_OnEndDock();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) => base.set_OnEndDock(Value);
		
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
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
		public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() => base.get_OnEndDrag();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) => base.set_OnEndDrag(Value);
		
		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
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
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() => base.get_OnEnter();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnEnter(Value);
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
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
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() => base.get_OnExit();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnExit(Value);
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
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
		/// OnKeyDown and OnKeyUp share TKeyEvent, while OnKeyPress uses the separate TKeyPressEvent
		/// type.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown() => base.get_OnKeyDown();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value) => base.set_OnKeyDown(Value);
		
		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown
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
		public new Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress() => base.get_OnKeyPress();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value) => base.set_OnKeyPress(Value);
		
		public new event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress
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
		public new Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp() => base.get_OnKeyUp();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value) => base.set_OnKeyUp(Value);
		
		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp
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
		/// OnMouseDown and OnMouseUp share TMouseEvent, while OnMouseMove uses TMouseMoveEvent.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() => base.get_OnMouseDown();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseDown(Value);
		
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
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
		public new Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() => base.get_OnMouseMove();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) => base.set_OnMouseMove(Value);
		
		public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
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
		public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() => base.get_OnMouseUp();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) => base.set_OnMouseUp(Value);
		
		public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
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
		public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() => base.get_OnStartDock();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) => base.set_OnStartDock(Value);
		
		/// <summary>
		/// Handler changes go straight to the base OnStartDock event under the instance lock.
		/// </summary>
		public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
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
		public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() => base.get_OnStartDrag();
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) => base.set_OnStartDrag(Value);
		
		/// <summary>
		/// Handler changes go straight to the base OnStartDrag event under the instance lock.
		/// </summary>
		public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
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
		/// This makes Unit's static setup run before TCheckBox is first used; RunClassConstructor
		/// does nothing if that constructor has already run.
		/// </summary>
		static TCheckBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// All size, tab-stop and style defaults come from the TCustomCheckBox constructor, and
		/// AOwner is passed up unchanged.
		/// </summary>
		public TCheckBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// The constructor records TCheckBox's type handle and links FClassParent to
		/// TCustomCheckBox.pk.cue. The static constructor keeps one shared instance in cuf, and the
		/// override builds TCheckBox objects for a given owner.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public new class pl : TCustomCheckBox.pk
		{
			public pl () : base()
			{
				// This replaces the TCustomCheckBox handle set by the pk constructor, so a pl
				// instance refers to TCheckBox.
				FInstanceTypeHandle = typeof(Elrevia.Vcl.StdCtrls.TCheckBox).TypeHandle;
				// This chains pl to the single pk instance, which in turn chains to
				// TButtonControl.ko.cpl.
				FClassParent = TCustomCheckBox.pk.cue;
			}
			
			public static TCheckBox.pl cuf;
			static pl ()
			{
				// cuf is created before TCheckBox's static constructor runs, so it exists by the
				// time that constructor starts.
				cuf = new TCheckBox.pl();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.TCheckBox).TypeHandle);
			}
			
			/// <summary>
			/// This returns a new TCheckBox typed as object, built with the given owner through the
			/// public constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307 (System.ComponentModel.Component AOwner) => new TCheckBox(AOwner);
		}
	}
}
