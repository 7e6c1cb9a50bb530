/*
 * Exposes the category panel control TCategoryPanel, which adds no behaviour of its own. Almost
 * every member re-declares an inherited one with new and passes straight through to
 * TCustomCategoryPanel, so the reads, writes and event subscriptions made through a TCategoryPanel
 * reference end up in the base. The exceptions are stored_Left and stored_Width, which answer
 * false without asking the base. A nested meta class links the type to its base's meta object and
 * can create panels for an owner without naming the type. Static constructors chain so that
 * touching the meta class initializes the panel type, and the panel type in turn initializes the
 * ExtCtrls unit type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Debug = System.Diagnostics.Debug;

namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	/// Because the members below hide base members with new rather than overriding them, code
	/// holding a TCustomCategoryPanel reference reaches the base members directly, while a
	/// TCategoryPanel reference reaches these forwarders. The forwarders return and store the same
	/// values but carry the attributes declared here, such as Browsable and DefaultValue.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public class TCategoryPanel : TCustomCategoryPanel
	{
		/// <summary>
		/// Meta class object for TCategoryPanel, derived from the base panel's meta class. It
		/// records which runtime type it describes and which meta object is its parent, and it
		/// builds panels on request through its override below.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class MetaTCategoryPanel : TCustomCategoryPanel.ty
		{
			/// <summary>
			/// Runs once, on first use of the meta class. It stores a new instance in bav and only
			/// then forces TCategoryPanel's type initializer, so bav is already set while that
			/// initializer, and the ExtCtrls unit initializer it chains to, are running.
			/// RunClassConstructor does nothing if that initializer has already run.
			/// </summary>
			static MetaTCategoryPanel()
			{
				bav = new MetaTCategoryPanel();
				RuntimeHelpers.RunClassConstructor(typeof(TCategoryPanel).TypeHandle);
			}

			/// <summary>
			/// Fills the two fields inherited from the base meta class: the handle of
			/// TCategoryPanel and the parent meta object read from TCustomCategoryPanel.ty.bat.
			/// Reading that static member ensures the base meta type is initialized before the
			/// value is taken.
			/// </summary>
			public MetaTCategoryPanel()
			{
				FInstanceTypeHandle = typeof(TCategoryPanel).TypeHandle;
				FClassParent = TCustomCategoryPanel.ty.bat;
			}

			/// <summary>
			/// Creates a TCategoryPanel for the given owner and returns it typed as object, so a
			/// caller holding only the meta object can produce panels. AOwner is passed to the
			/// public constructor unchanged, with no check made here.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				TCategoryPanel tCategoryPanel;
				tCategoryPanel = new TCategoryPanel(AOwner);
				return tCategoryPanel;
			}
		}

		/// <summary>
		/// Forces the ExtCtrls unit type's initializer to run before any TCategoryPanel is
		/// constructed or any of its statics is used, so unit-level setup always comes first. The
		/// call is a no-op once that initializer has run.
		/// </summary>
		static TCategoryPanel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.ExtCtrls).TypeHandle);
		}

		/// <summary>
		/// Adds no setup of its own; all construction happens in the TCustomCategoryPanel
		/// constructor, which receives AOwner unchanged.
		/// </summary>
		public TCategoryPanel(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The get_/set_/stored_ trios, starting here with BiDiMode, read and write through the
		/// base property and take their stored_ answer from the base's matching stored_ method.
		/// Values and stored_ results therefore match the base exactly.
		/// </summary>
		public new TBiDiMode get_BiDiMode()
		{
			TBiDiMode tBiDiMode;
			tBiDiMode = base.BiDiMode;
			return tBiDiMode;
		}

		public new void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		public new bool stored_BiDiMode()
		{
			bool result;
			result = base.stored_BiDiMode();
			return result;
		}

		/// <summary>
		/// The TCaption attributes mark the return value and the parameter. The string itself
		/// passes to and from the base property unmodified, whether it is empty or not.
		/// </summary>
		[return: TCaption]
		public new string get_Caption()
		{
			string result;
			result = base.Caption;
			return result;
		}

		public new void set_Caption([In, TCaption] string Value)
		{
			base.Caption = Value;
		}

		public new bool stored_Caption()
		{
			bool result;
			result = base.stored_Caption();
			return result;
		}

		public new TColor get_Color()
		{
			TColor tColor;
			tColor = base.Color;
			return tColor;
		}

		public new void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public new bool stored_Color()
		{
			bool result;
			result = base.stored_Color();
			return result;
		}

		/// <summary>
		/// Plain properties like this one, unlike the trios, pair forwarding with Browsable(true)
		/// and a DefaultValue. Here the default is the short literal 0, a form repeated on several
		/// bool properties below, with -1 used on others.
		/// </summary>
		[Browsable(true), DefaultValue((short)0)]
		public new bool Collapsed
		{
			get
			{
				bool result;
				result = base.Collapsed;
				return result;
			}
			[param: In]
			set
			{
				base.Collapsed = value;
			}
		}

		/// <summary>
		/// Six image-index properties (collapsed and expanded, each in plain, hot and pressed form)
		/// share this shape: TImageIndex on the property, the getter result and the setter
		/// parameter, and a DefaultValue of -1. No range check is made here, so any int, negative
		/// or not, reaches the base setter as given.
		/// </summary>
		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int CollapsedHotImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.CollapsedHotImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.CollapsedHotImageIndex = value;
			}
		}

		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int CollapsedImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.CollapsedImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.CollapsedImageIndex = value;
			}
		}

		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int CollapsedPressedImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.CollapsedPressedImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.CollapsedPressedImageIndex = value;
			}
		}

		/// <summary>
		/// Ctl3D follows the same trio pattern as BiDiMode, with the base deciding both the value
		/// and the stored_ answer.
		/// </summary>
		public new bool get_Ctl3D()
		{
			bool result;
			result = base.Ctl3D;
			return result;
		}

		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			bool result;
			result = base.stored_Ctl3D();
			return result;
		}

		/// <summary>
		/// A bool property whose DefaultValue is the short -1, while DockSite just below uses the
		/// short 0. Both forward to the base without change.
		/// </summary>
		[Browsable(true), DefaultValue((short)(-1))]
		public new bool UseDockManager
		{
			get
			{
				bool result;
				result = base.UseDockManager;
				return result;
			}
			set
			{
				base.UseDockManager = value;
			}
		}

		[Browsable(true), DefaultValue((short)0)]
		public new bool DockSite
		{
			get
			{
				bool result;
				result = base.DockSite;
				return result;
			}
			set
			{
				base.DockSite = value;
			}
		}

		/// <summary>
		/// DoubleBuffered is another trio. Its stored_ result comes from the base, which keeps it
		/// consistent with ParentDoubleBuffered further down, since that property also lives in the
		/// base.
		/// </summary>
		public new bool get_DoubleBuffered()
		{
			bool result;
			result = base.DoubleBuffered;
			return result;
		}

		public new void set_DoubleBuffered(bool Value)
		{
			base.DoubleBuffered = Value;
		}

		public new bool stored_DoubleBuffered()
		{
			bool result;
			result = base.stored_DoubleBuffered();
			return result;
		}

		/// <summary>
		/// The TCursor value is forwarded unchanged, and the DefaultValue attribute holds the short
		/// -12 as given.
		/// </summary>
		[Browsable(true), DefaultValue((short)(-12))]
		public new TCursor DragCursor
		{
			get
			{
				TCursor tCursor;
				tCursor = base.DragCursor;
				return tCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		/// <summary>
		/// DragKind and DragMode are enum properties whose DefaultValue is the short 0; both
		/// forward directly to the base.
		/// </summary>
		[Browsable(true), DefaultValue((short)0)]
		public new TDragKind DragKind
		{
			get
			{
				TDragKind tDragKind;
				tDragKind = base.DragKind;
				return tDragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[Browsable(true), DefaultValue((short)0)]
		public new TDragMode DragMode
		{
			get
			{
				TDragMode tDragMode;
				tDragMode = base.DragMode;
				return tDragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}

		/// <summary>
		/// Enabled is a trio. Writing through set_Enabled reaches the base property, so any side
		/// effects the base attaches to Enabled still apply.
		/// </summary>
		public new bool get_Enabled()
		{
			bool result;
			result = base.Enabled;
			return result;
		}

		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			bool result;
			result = base.stored_Enabled();
			return result;
		}

		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int ExpandedHotImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.ExpandedHotImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.ExpandedHotImageIndex = value;
			}
		}

		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int ExpandedImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.ExpandedImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.ExpandedImageIndex = value;
			}
		}

		[TImageIndex, Browsable(true), DefaultValue(-1)]
		public new int ExpandedPressedImageIndex
		{
			[return: TImageIndex]
			get
			{
				int result;
				result = base.ExpandedPressedImageIndex;
				return result;
			}
			[param: In, TImageIndex]
			set
			{
				base.ExpandedPressedImageIndex = value;
			}
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public new bool FullRepaint
		{
			get
			{
				bool result;
				result = base.FullRepaint;
				return result;
			}
			set
			{
				base.FullRepaint = value;
			}
		}

		/// <summary>
		/// The TFont object is handed to the base setter as is, and the getter returns whatever
		/// object the base property yields.
		/// </summary>
		public new TFont get_Font()
		{
			TFont tFont;
			tFont = base.Font;
			return tFont;
		}

		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			bool result;
			result = base.stored_Font();
			return result;
		}

		/// <summary>
		/// Height carries a DefaultValue of 200 and, unlike Left and Width, has no stored_ method
		/// of its own.
		/// </summary>
		[Browsable(true), DefaultValue(200)]
		public new int Height
		{
			get
			{
				int result;
				result = base.Height;
				return result;
			}
			set
			{
				base.Height = value;
			}
		}

		/// <summary>
		/// Left and Width are exposed only as get_/set_ methods, and their stored_ partners return
		/// a constant false instead of delegating.
		/// </summary>
		public new int get_Left()
		{
			int result;
			result = base.Left;
			return result;
		}

		public new void set_Left(int Value)
		{
			base.Left = Value;
		}

		/// <summary>
		/// Always returns false without consulting the base, so Left is reported as not stored
		/// whatever its value; stored_Width below does the same. Making it delegate would let the
		/// base's answer apply instead.
		/// </summary>
		public new bool stored_Left()
		{
			return false;
		}

		/// <summary>
		/// Locked has a DefaultValue of the short 0 and a single-line setter that forwards
		/// directly.
		/// </summary>
		[Browsable(true), DefaultValue((short)0)]
		public new bool Locked
		{
			get
			{
				bool result;
				result = base.Locked;
				return result;
			}
			set { base.Locked = value; }
		}

		/// <summary>
		/// Browsable but without a DefaultValue; the TPadding object passes to and from the base
		/// property as is.
		/// </summary>
		[Browsable(true)]
		public new TPadding Padding
		{
			get
			{
				TPadding tPadding;
				tPadding = base.Padding;
				return tPadding;
			}
			[param: In]
			set
			{
				base.Padding = value;
			}
		}

		/// <summary>
		/// ParentBiDiMode, ParentCtl3D, ParentDoubleBuffered, ParentFont and ParentShowHint use the
		/// short -1 default, and ParentColor uses 0. ParentBackground is the only Parent-prefixed
		/// member exposed as a get_/set_/stored_ trio.
		/// </summary>
		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentBiDiMode
		{
			get
			{
				bool result;
				result = base.ParentBiDiMode;
				return result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}

		public new bool get_ParentBackground()
		{
			bool result;
			result = base.ParentBackground;
			return result;
		}

		public new void set_ParentBackground(bool Value)
		{
			base.ParentBackground = Value;
		}

		public new bool stored_ParentBackground()
		{
			bool result;
			result = base.stored_ParentBackground();
			return result;
		}

		[Browsable(true), DefaultValue((short)0)]
		public new bool ParentColor
		{
			get
			{
				bool result;
				result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentCtl3D
		{
			get
			{
				bool result;
				result = base.ParentCtl3D;
				return result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentDoubleBuffered
		{
			get
			{
				bool result;
				result = base.ParentDoubleBuffered;
				return result;
			}
			set
			{
				base.ParentDoubleBuffered = value;
			}
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				bool result;
				result = base.ParentFont;
				return result;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentShowHint
		{
			get
			{
				bool result;
				result = base.ParentShowHint;
				return result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		/// <summary>
		/// Browsable with no DefaultValue; a null menu is forwarded to the base just like any other
		/// value.
		/// </summary>
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu tPopupMenu;
				tPopupMenu = base.PopupMenu;
				return tPopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		public new bool get_ShowHint()
		{
			bool result;
			result = base.ShowHint;
			return result;
		}

		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			bool result;
			result = base.stored_ShowHint();
			return result;
		}

		/// <summary>
		/// The TTabOrder value goes to the base unchanged, with no check here against negative
		/// values or clashes with sibling controls.
		/// </summary>
		[Browsable(true), DefaultValue((short)(-1))]
		public new TTabOrder TabOrder
		{
			get
			{
				TTabOrder tTabOrder;
				tTabOrder = base.TabOrder;
				return tTabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[Browsable(true), DefaultValue((short)0)]
		public new bool TabStop
		{
			get
			{
				bool result;
				result = base.TabStop;
				return result;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Visible is a trio like Enabled and ShowHint, so its stored_ answer is whatever the
		/// base's stored_Visible returns.
		/// </summary>
		public new bool get_Visible()
		{
			bool result;
			result = base.Visible;
			return result;
		}

		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			bool result;
			result = base.stored_Visible();
			return result;
		}

		public new int get_Width()
		{
			int result;
			result = base.Width;
			return result;
		}

		public new void set_Width(int Value)
		{
			base.Width = Value;
		}

		/// <summary>
		/// Like stored_Left, this returns false unconditionally, so Width never reports itself as
		/// stored through this class.
		/// </summary>
		public new bool stored_Width()
		{
			return false;
		}

		/// <summary>
		/// Synchronized on an instance method locks the panel object itself for the length of the
		/// call. This getter, the setter, the add/remove accessors below, and those of every other
		/// event on the same panel therefore run one at a time per panel. The non-event property
		/// accessors above take no such lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCollapse()
		{
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnCollapse();
			return tNotifyEvent;
		}

		/// <summary>
		/// Hands a single handler value to base.set_OnCollapse, while the event accessors below go
		/// through the base event's add and remove accessors instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCollapse(TNotifyEvent Value)
		{
			base.set_OnCollapse(Value);
		}

		/// <summary>
		/// OnCollapse and OnExpand have no stored_ method here. OnClick is the only event in this
		/// class that has one.
		/// </summary>
		public new event TNotifyEvent OnCollapse
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCollapse += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCollapse -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnClick();
			return tNotifyEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		/// <summary>
		/// Unlike the property stored_ methods, this one is Synchronized, so it waits for the panel
		/// lock if an event accessor on the same panel is running.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool result;
			result = base.stored_OnClick();
			return result;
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

		/// <summary>
		/// OnContextPopup follows the same get_/set_/event pattern with TContextPopupEvent, and all
		/// three paths take the panel lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent tContextPopupEvent;
			tContextPopupEvent = base.get_OnContextPopup();
			return tContextPopupEvent;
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

		/// <summary>
		/// The docking events (OnDockDrop, OnDockOver, OnGetSiteInfo, OnStartDock, OnEndDock and
		/// OnUnDock) all follow this pattern. None of them checks the handler, so a null value is
		/// forwarded to the base as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockDropEvent get_OnDockDrop()
		{
			TDockDropEvent tDockDropEvent;
			tDockDropEvent = base.get_OnDockDrop();
			return tDockDropEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		}

		public new event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockOverEvent get_OnDockOver()
		{
			TDockOverEvent tDockOverEvent;
			tDockOverEvent = base.get_OnDockOver();
			return tDockOverEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		}

		public new event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnDblClick();
			return tNotifyEvent;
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
			TDragDropEvent tDragDropEvent;
			tDragDropEvent = base.get_OnDragDrop();
			return tDragDropEvent;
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
			TDragOverEvent tDragOverEvent;
			tDragOverEvent = base.get_OnDragOver();
			return tDragOverEvent;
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

		/// <summary>
		/// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag below. They remain
		/// distinct because each forwards to its own base member.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent tEndDragEvent;
			tEndDragEvent = base.get_OnEndDock();
			return tEndDragEvent;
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
			TEndDragEvent tEndDragEvent;
			tEndDragEvent = base.get_OnEndDrag();
			return tEndDragEvent;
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
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnEnter();
			return tNotifyEvent;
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
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnExit();
			return tNotifyEvent;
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
		/// OnExpand mirrors OnCollapse: the same TNotifyEvent type, the same locking, and no
		/// stored_ method.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExpand()
		{
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnExpand();
			return tNotifyEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExpand(TNotifyEvent Value)
		{
			base.set_OnExpand(Value);
		}

		public new event TNotifyEvent OnExpand
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnExpand += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExpand -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			TGetSiteInfoEvent tGetSiteInfoEvent;
			tGetSiteInfoEvent = base.get_OnGetSiteInfo();
			return tGetSiteInfoEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.set_OnGetSiteInfo(Value);
		}

		public new event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetSiteInfo += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetSiteInfo -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent tMouseActivateEvent;
			tMouseActivateEvent = base.get_OnMouseActivate();
			return tMouseActivateEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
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

		/// <summary>
		/// OnMouseDown and OnMouseUp share TMouseEvent, OnMouseMove uses TMouseMoveEvent, and
		/// OnMouseEnter and OnMouseLeave use plain TNotifyEvent. All five forward unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent tMouseEvent;
			tMouseEvent = base.get_OnMouseDown();
			return tMouseEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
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
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnMouseEnter();
			return tNotifyEvent;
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
			TNotifyEvent tNotifyEvent;
			tNotifyEvent = base.get_OnMouseLeave();
			return tNotifyEvent;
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
			TMouseMoveEvent tMouseMoveEvent;
			tMouseMoveEvent = base.get_OnMouseMove();
			return tMouseMoveEvent;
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
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent tMouseEvent;
			tMouseEvent = base.get_OnMouseUp();
			return tMouseEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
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
		public new TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent tStartDockEvent;
			tStartDockEvent = base.get_OnStartDock();
			return tStartDockEvent;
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
			TStartDragEvent tStartDragEvent;
			tStartDragEvent = base.get_OnStartDrag();
			return tStartDragEvent;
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
		/// The last forwarded event. Like the others, it holds the panel lock only while the base
		/// accessor runs, and because that lock is a Monitor lock, it can be re-entered on the same
		/// thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUnDockEvent get_OnUnDock()
		{
			TUnDockEvent tUnDockEvent;
			tUnDockEvent = base.get_OnUnDock();
			return tUnDockEvent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUnDock(TUnDockEvent Value)
		{
			base.set_OnUnDock(Value);
		}

		public new event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUnDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUnDock -= value;
			}
		}
	}
}
