/*
 * Publishes TCustomHotKey as a ready-to-use component and adds no logic of its own. Each member
 * re-exposes an inherited property or event. It is either a property redeclared with new, marked
 * Browsable(true) and often given a DefaultValue, or a set of get_, set_ and stored_ methods and
 * event accessors forwarding to base. Pushing values to the window, height handling and the single
 * OnChange handler therefore all come from TCustomHotKey. The nested oq class lets a THotKey be
 * created from its class object.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.ComCtrls;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Windows;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	public class THotKey : TCustomHotKey
	{
		[CLSCompliant(false), ComVisible(false)]
		public class oq : TCustomHotKey.op
		{
			/// <summary>
			/// Overrides the factory so the inherited creation path yields a THotKey rather than a
			/// TCustomHotKey.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new THotKey(AOwner);
			}

			public oq()
			{
				// Sets TCustomHotKey.op.ctk as the parent, chaining this class object to
				// TCustomHotKey's and from there to TWinControl.ga.cla.
				FInstanceTypeHandle = typeof(THotKey).TypeHandle;
				FClassParent = TCustomHotKey.op.ctk;
			}

            /// <summary>
            /// ctl is built once, by the static initializer, and is shared by every caller.
            /// </summary>
            public static readonly THotKey.oq ctl = new THotKey.oq();
		}

		/// <summary>
		/// Anchors, BiDiMode, Enabled, Hint, ShowHint and Visible share one shape. get_ and set_
		/// pass straight to the base property, and stored_ returns the base's stored_ result, so
		/// the base class decides whether the value counts as stored.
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

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		/// <summary>
		/// This bool default is given as the short -1, the same form used for ParentBiDiMode,
		/// ParentShowHint and TabStop. The setter reaches TCustomHotKey.SetAutoSize, which only
		/// acts on a change and then sets or clears csFixedHeight.
		/// </summary>
		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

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
		/// Only browsability changes, and both accessors forward to base.Constraints.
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

		[SpecialName]
		public string get_Hint()
		{
			return base.Hint;
		}

		[SpecialName]
		public void set_Hint(string Value)
		{
			base.Hint = Value;
		}

		public bool stored_Hint()
		{
            return base.stored_Hint();
		}

		[Browsable(true)]
		[DefaultValue((short)65)]
		public new TShortCut HotKey
		{
			get
			{
				return base.HotKey;
			}
			set
			{
				base.HotKey = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)3)]
		public new THKInvalidKeys InvalidKeys
		{
			get
			{
				return base.InvalidKeys;
			}
			set
			{
				base.InvalidKeys = value;
			}
		}

		[DefaultValue((short)4)]
		[Browsable(true)]
		public new THKModifiers Modifiers
		{
			get
			{
				return base.Modifiers;
			}
			set
			{
				base.Modifiers = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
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
        /// Forwards to TCustomHotKey.OnChange, which keeps only one handler. Adding a second
        /// handler replaces the first, and removing a handler other than the current one leaves the
        /// current one in place.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnChange
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnChange -= value;
			}
		}

		/// <summary>
		/// get_OnChange and set_OnChange lock on the instance, like the base methods they call, and
		/// set_OnChange(null) drops any handler.
		/// </summary>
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
        /// OnContextPopup, OnEnter, OnExit, OnMouseDown, OnMouseMove and OnMouseUp all follow the
        /// same shape. add and remove forward to the base event, and get_ and set_ forward to the
        /// base accessors, each synchronized on the instance.
        /// </summary>
        public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnContextPopup += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnContextPopup -= value;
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

        public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnEnter -= value;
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

        public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnExit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnExit -= value;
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

        public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnMouseDown -= value;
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

        public new event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnMouseMove -= value;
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

        public new event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
        {
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{
				base.OnMouseUp -= value;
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

		/// <summary>
		/// Adds nothing to construction. Size, TabStop, AutoSize, key, modifiers and InvalidKeys
		/// all come from the TCustomHotKey constructor, which also sets the initial height from the
		/// font.
		/// </summary>
		public THotKey(Component AOwner) : base((Component)AOwner)
		{
		}
	}
}
