/*
 * A label subclass that re-exposes inherited label properties and events with Browsable(true) so
 * they show in design-time property browsing, and keeps itself placed beside the
 * TCustomLabeledEdit that owns it. Almost every member forwards to the base label, so behaviour
 * stays the base label's. Top and Left are read-only here, and Height and Width writes go through
 * SetBounds. After the base label resizes itself in AdjustBounds, the owning edit re-places it at
 * its LabelPosition. The constructor names the label, marks it as a sub-component and copies the
 * owner's name into Caption. A nested factory builds instances for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ExtCtrls
{
	// TBoundLabel
	public class TBoundLabel : TCustomLabel
	{
		#region Properties

		/// <summary>
		/// BiDiMode and the properties after it hide an inherited member with `new` only to add
		/// Browsable(true). The getter and setter forward straight to base, so reading and writing
		/// act exactly as on the base label.
		/// </summary>
		[
		Browsable(true)]
		public new Elrevia.Vcl.Classes.TBiDiMode BiDiMode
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
		/// Forwards to the base label's stored_BiDiMode, so this re-exposed property keeps whatever
		/// answer the base gives.
		/// </summary>
		public bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		[
		Browsable(true)]
		public new string Caption
		{
			get
			{
				return base.Caption;
			}
			set
			{
				base.Caption = value;
			}
		}
		public bool stored_Caption()
		{
			return base.stored_Caption();
		}

		[
		Browsable(true)]
		public new TColor Color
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
		public bool stored_Color()
		{
			return base.stored_Color();
		}

		/// <summary>
		/// DefaultValue here and on later properties is only an annotation (System.ComponentModel).
		/// The setter never applies it, so the real starting value comes from the base label.
		/// </summary>
		[
		Browsable(true),
		DefaultValue((short)(-12))]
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

		[
		Browsable(true),
		DefaultValue(TDragKind.dkDrag)]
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

		[
		Browsable(true),
		DefaultValue(TDragMode.dmManual)]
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

		[
		Browsable(true)]
		public new TFont Font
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
		public bool stored_Font()
		{
			return base.stored_Font();
		}

		/// <summary>
		/// Height reads and writes through GetHeight/SetHeight instead of base.Height, so a write
		/// passes through SetBounds like any other bounds change.
		/// </summary>
		[
		Browsable(true)]
		public new int Height
		{
			get
			{
				return GetHeight();
			}
			set
			{
				SetHeight(value);
			}
		}
		/// <summary>
		/// These read the base members that the `new` Top, Left, Width and Height hide; the hiding
		/// properties need them to reach those values.
		/// </summary>
		internal int GetTop() => base.Top;
		internal int GetLeft() => base.Left;
		internal int GetWidth() => base.Width;
		internal int GetHeight() => base.Height;
		/// <summary>
		/// Keeps the other three bounds and swaps only the height. Example: a label at Left 10, Top
		/// 34, Width 40 given SetHeight(20) calls SetBounds(10, 34, 40, 20).
		/// </summary>
		internal void SetHeight([In] int u) => SetBounds(Left, Top, Width, u);
		internal void SetWidth([In] int u) => SetBounds(Left, Top, u, Height);

		/// <summary>
		/// Left has no setter here, so the label is moved only through SetBounds, for example by
		/// the owning edit's SetLabelPosition.
		/// </summary>
		[
		Browsable(true)]
		public new int Left
		{
			get
			{
				return GetLeft();
			}
		}

		/// <summary>
		/// ParentBiDiMode and the other Parent* properties below carry DefaultValue(true) but
		/// otherwise forward to base unchanged.
		/// </summary>
		[
		Browsable(true),
		DefaultValue(true)]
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

		[
		Browsable(true),
		DefaultValue(true)]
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

		[
		Browsable(true),
		DefaultValue(true)]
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

		[
		Browsable(true),
		DefaultValue(true)]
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

		[
		Browsable(true)]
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

		[
		Browsable(true),
		DefaultValue(true)]
		public new bool ShowAccelChar
		{
			get
			{
				return base.ShowAccelChar;
			}
			set
			{
				base.ShowAccelChar = value;
			}
		}

		[
		Browsable(true)]
		public new bool ShowHint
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
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		/// <summary>
		/// Top is read-only for the same reason as Left: position comes from SetBounds.
		/// </summary>
		[
		Browsable(true)]
		public new int Top
		{
			get
			{
				return GetTop();
			}
		}

		[
		Browsable(true)]
		public new bool Transparent
		{
			get
			{
				return base.Transparent;
			}
			set
			{
				base.Transparent = value;
			}
		}
		public bool stored_Transparent()
		{
			return base.stored_Transparent();
		}
		[
		Browsable(true),
		DefaultValue(TTextLayout.tlTop)]
		public new TTextLayout Layout
		{
			get
			{
				return base.Layout;
			}
			set
			{
				base.Layout = value;
			}
		}

		[
		Browsable(true),
		DefaultValue(false)]
		public new bool WordWrap
		{
			get
			{
				return base.WordWrap;
			}
			set
			{
				base.WordWrap = value;
			}
		}

		/// <summary>
		/// Setting Width keeps the current Left, Top and Height. Example: Width = 60 on a
		/// 10/34/40/13 label calls SetBounds(10, 34, 60, 13).
		/// </summary>
		[
		Browsable(true)]
		public new int Width
		{
			get
			{
				return GetWidth();
			}
			set
			{
				SetWidth(value);
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Every event accessor here forwards to base and is marked MethodImplOptions.Synchronized.
		/// For instance members that attribute locks the instance, so on one label these calls run
		/// one at a time.
		/// </summary>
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
		/// Forwards to the base label's answer for OnClick; OnClick is the only event here given a
		/// stored_ method.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		/// <summary>
		/// The add and remove accessors combine on the base event, so a handler attached through
		/// either TBoundLabel or its base type lands in the same invocation list.
		/// </summary>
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
		/// <summary>
		/// Uses the same forwarding pattern as OnClick, with no stored_ method.
		/// </summary>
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
		public new TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		/// <summary>
		/// OnEndDock takes the same TEndDragEvent delegate type as OnEndDrag.
		/// </summary>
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
		public new TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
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
		public new TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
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
			return base.get_OnStartDock();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		/// <summary>
		/// The dock and drag start events follow the same synchronized forwarding pattern as the
		/// mouse events above.
		/// </summary>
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

		#endregion

		#region Methods

		/// <summary>
		/// The base sizing runs first so that the owner reads the label's new Width and Height when
		/// it re-places it. Example: a caption change widens the label from 40 to 60 under lpLeft,
		/// with the edit's Left at 10 and spacing 3. The label's X then goes from -33 to 10 - 60 -
		/// 3 = -53. With any other owner, or none, only the base sizing happens.
		/// </summary>
		protected internal override void AdjustBounds()
		{
			base.AdjustBounds();
			// The owner is checked with `is` before the cast, so the cast below cannot fail.
			if (TComponentHelper.get_Owner(this) is TCustomLabeledEdit)
			{
				TCustomLabeledEdit LabeledEdit = (TCustomLabeledEdit) TComponentHelper.get_Owner(this);
				LabeledEdit.SetLabelPosition(LabeledEdit.LabelPosition);
			}
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Forces the ExtCtrls.Unit class constructor to run before TBoundLabel is first used.
		/// </summary>
		static TBoundLabel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls.Unit).TypeHandle);
		}
		/// <summary>
		/// If AOwner is null, the Caption assignment is skipped and Caption keeps whatever the base
		/// constructor set.
		/// </summary>
		public TBoundLabel(Component AOwner)
			: base(AOwner)
		{
			Name = "SubLabel";
			TComponentHelper.SetSubComponent(this, true);
			if (AOwner != null)
				Caption = TComponentHelper.get_Name(AOwner);
		}
		#endregion


		/// <summary>
		/// Holds one shared Instance, created in the static constructor. Its creation method
		/// returns a new TBoundLabel for the owner it is given.
		/// </summary>
		[
		CLSCompliant(false),
		ComVisible(false)]
		public class TBoundLabelFactory : TCustomLabel.km
		{
			public static TBoundLabelFactory Instance;

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TBoundLabel(AOwner);
			}

			/// <summary>
			/// Instance is assigned first, and then TBoundLabel's class constructor is forced,
			/// which in turn forces ExtCtrls.Unit's.
			/// </summary>
			static TBoundLabelFactory()
			{
				Instance = new TBoundLabel.TBoundLabelFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoundLabel).TypeHandle);
			}
			/// <summary>
			/// Records TBoundLabel's type handle and takes FClassParent from TCustomLabel.km.cpj.
			/// </summary>
			public TBoundLabelFactory() : base()
			{
				FInstanceTypeHandle = typeof(TBoundLabel).TypeHandle;
				FClassParent = TCustomLabel.km.cpj;
			}
		}
	}
}
