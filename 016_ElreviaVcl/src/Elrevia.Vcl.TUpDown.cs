/*
 * Publishes the members of TCustomUpDown. Each property or event is redeclared with new and
 * forwards straight to the base member, adding Browsable and DefaultValue attributes. The class
 * keeps no state of its own, so any range checks, defaults and window handling live in
 * TCustomUpDown. Some members are exposed only as get_, set_ and stored_ method groups instead of
 * properties. The nested metaclass creates instances for an owner, and the static constructor
 * makes sure ComCtrls is initialised first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TUpDown : TCustomUpDown
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TUpDownMetaClass : wm
		{
			public TUpDownMetaClass()
			{
				FInstanceTypeHandle = typeof (TUpDown).TypeHandle;
				FClassParent = wm.bdh;
			}

			/// <summary>
			/// Creates the single metaclass instance kept in bdi and then runs TUpDown's class
			/// constructor, which in turn initialises ComCtrls.
			/// </summary>
			static TUpDownMetaClass()
			{
				bdi = new TUpDownMetaClass();
				RuntimeHelpers.RunClassConstructor(typeof (TUpDown).TypeHandle);
			}

			/// <summary>
			/// Builds a TUpDown for the given owner when the control is created through its
			/// metaclass.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TUpDown(AOwner);
			}
		}

		/// <summary>
		/// DefaultValue only records the default for designers and serializers. The actual starting
		/// value comes from TCustomUpDown, so the two have to be kept in step by hand.
		/// </summary>
		[DefaultValue((short) 1)]
		[Browsable(true)]
		public new TUDAlignButton AlignButton
		{
			get { return base.AlignButton;
			}
			set { base.AlignButton = value; }
		}

		/// <summary>
		/// Synchronized takes the lock on this instance for the call, as every event accessor in
		/// this class does, and then delegates to the base accessor.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUDChangingEvent get_OnChanging()
		{
			return base.get_OnChanging();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChanging(TUDChangingEvent Value)
		{
			base.set_OnChanging(Value);
		}

		/// <summary>
		/// Add and remove forward to the base event, so subscribing through a TUpDown reference or
		/// a TCustomUpDown reference reaches the same handler.
		/// </summary>
		public new event TUDChangingEvent OnChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnChanging += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnChanging -= value; }
		}

		/// <summary>
		/// The extended changing event is forwarded in the same way as OnChanging.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUDChangingEventEx get_OnChangingEx()
		{
			return base.get_OnChangingEx();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChangingEx(TUDChangingEventEx Value)
		{
			base.set_OnChangingEx(Value);
		}

		public new event TUDChangingEventEx OnChangingEx
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnChangingEx += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnChangingEx -= value; }
		}

		/// <summary>
		/// Anchors is exposed as a get/set/stored method group instead of a property. Each method
		/// reads or writes the inherited Anchors.
		/// </summary>
		public new TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		/// <summary>
		/// Returns the base class's stored_Anchors answer unchanged.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[Browsable(true)]
		public new TWinControl Associate
		{
			get { return base.Associate;
			}
			set { base.Associate = value; }
		}

		/// <summary>
		/// The default is recorded as the short value -1 rather than as a bool.
		/// ParentDoubleBuffered, ParentShowHint and Thousands below are declared the same way.
		/// </summary>
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public new bool ArrowKeys
		{
			get { return base.ArrowKeys;
			}
			set { base.ArrowKeys = value; }
		}

		/// <summary>
		/// Uses the same method-group pattern as Anchors, over the inherited DoubleBuffered.
		/// </summary>
		public new bool get_DoubleBuffered()
		{
			return base.DoubleBuffered;
		}

		public new void set_DoubleBuffered(bool Value)
		{
			base.DoubleBuffered = Value;
		}

		public new bool stored_DoubleBuffered()
		{
			return base.stored_DoubleBuffered();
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
		/// Context popup handlers are passed to the base event unchanged.
		/// </summary>
		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnContextPopup += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUDClickEvent get_OnClick()
		{
			return base.get_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TUDClickEvent Value)
		{
			base.set_OnClick(Value);
		}

		/// <summary>
		/// Click uses the up-down's own TUDClickEvent type, and add and remove forward to the base
		/// event.
		/// </summary>
		public new event TUDClickEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}

		/// <summary>
		/// Enabled, Hint, ShowHint and Visible below follow the same get/set/stored pattern, and
		/// each touches only the inherited member.
		/// </summary>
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
			add { base.OnEnter += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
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
			add { base.OnExit += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		}

		public new string get_Hint()
		{
			return base.Hint;
		}

		public new void set_Hint(string Value)
		{
			base.Hint = Value;
		}

		public new bool stored_Hint()
		{
			return base.stored_Hint();
		}

		/// <summary>
		/// Min, Max and Position are 16-bit, so values outside -32768..32767 cannot be passed
		/// through these properties. The defaults of 0, 100 and 0 are only attribute metadata.
		/// </summary>
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new short Min
		{
			get { return base.Min;
			}
			set { base.Min = value; }
		}

		[DefaultValue((short) 100)]
		[Browsable(true)]
		public new short Max
		{
			get { return base.Max;
			}
			set { base.Max = value; }
		}

		/// <summary>
		/// Increment is an int while Min and Max are short, so a step wider than the short range
		/// can be passed in. The base setter decides what happens to it.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		public new int Increment
		{
			get { return base.Increment;
			}
			set { base.Increment = value; }
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get { return base.Constraints;
			}
			// In on the setter's value parameter is marshalling metadata only. The value goes to
			// the base Constraints unchanged.
			[param: In]
			set { base.Constraints = value; }
		}

		[DefaultValue((short) 1)]
		[Browsable(true)]
		public new TUDOrientation Orientation
		{
			get { return base.Orientation;
			}
			set { base.Orientation = value; }
		}

		/// <summary>
		/// The mouse events from here through OnMouseUp all forward to the base events while
		/// holding the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseActivateEvent get_OnMouseActivate()
		{
			return base.get_OnMouseActivate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public new event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseActivate += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseActivate -= value; }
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
			add { base.OnMouseDown += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter()
		{
			return base.get_OnMouseEnter();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public new event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseEnter += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseEnter -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave()
		{
			return base.get_OnMouseLeave();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public new event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseLeave += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseLeave -= value; }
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
			add { base.OnMouseMove += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseMove -= value; }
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
			add { base.OnMouseUp += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseUp -= value; }
		}

		/// <summary>
		/// Forwards to the base property and carries the same short -1 default as ArrowKeys.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public new bool ParentDoubleBuffered
		{
			get { return base.ParentDoubleBuffered;
			}
			set { base.ParentDoubleBuffered = value; }
		}

		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public new bool ParentShowHint
		{
			get { return base.ParentShowHint;
			}
			set { base.ParentShowHint = value; }
		}

		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get { return base.PopupMenu;
			}
			set { base.PopupMenu = value; }
		}

		/// <summary>
		/// Position is read and written through the base property, with no check here against Min
		/// or Max.
		/// </summary>
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new short Position
		{
			get { return base.Position;
			}
			set { base.Position = value; }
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

		/// <summary>
		/// The recorded default for TabOrder is -1.
		/// </summary>
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public new TTabOrder TabOrder
		{
			get { return base.TabOrder;
			}
			set { base.TabOrder = value; }
		}

		/// <summary>
		/// TabStop has a recorded default of short 0 and forwards to the base property.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short) 0)]
		public new bool TabStop
		{
			get { return base.TabStop;
			}
			set { base.TabStop = value; }
		}

		/// <summary>
		/// Forwards to the base property and carries the short -1 default.
		/// </summary>
		[DefaultValue((short) (-1))]
		[Browsable(true)]
		public new bool Thousands
		{
			get { return base.Thousands;
			}
			set { base.Thousands = value; }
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
		/// Wrap has a recorded default of short 0.
		/// </summary>
		[DefaultValue((short) 0)]
		[Browsable(true)]
		public new bool Wrap
		{
			get { return base.Wrap;
			}
			set { base.Wrap = value; }
		}

		/// <summary>
		/// Makes sure the ComCtrls class constructor has run before any TUpDown member is used.
		/// </summary>
		static TUpDown()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Units.ComCtrls).TypeHandle);
		}

		/// <summary>
		/// Adds no setup of its own, so every starting value comes from the TCustomUpDown
		/// constructor.
		/// </summary>
		public TUpDown(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
