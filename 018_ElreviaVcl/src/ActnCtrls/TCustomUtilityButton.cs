/*
 * Draws a small button showing a solid arrow or a chevron pointing in one scroll direction, and
 * can raise its click handler repeatedly while the mouse hovers over it. The timer created in the
 * constructor is started on mouse enter when AutoScroll is set and waits 750 ms for its first
 * tick. Each tick goes to OnDelay, which rearms the timer at RepeatRate and raises Click. Mouse
 * leave or a left-button press stops the timer. Changing arrow size, type or direction repaints
 * the control.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.ActnCtrls
{
	public class TCustomUtilityButton : TCustomButtonControl
	{
		private const int CM_MOUSEENTER = 0xB013;
		private const int CM_MOUSELEAVE = 0xB014;
		#region Fields
		internal int FArrowSize;
		internal TScrollDirection FDirection;
		/// <summary>
		/// Owned by this control and released in Dispose. Its interval starts at 750 and is
		/// replaced by RepeatRate on the first tick, and nothing here sets it back, so later hovers
		/// repeat at RepeatRate from the start.
		/// </summary>
		internal TTimer FTimer;
		internal TNotifyEvent FOnClick;
		/// <summary>
		/// Milliseconds between repeated clicks, cast to uint when copied to the timer; the
		/// constructor leaves it at 0.
		/// </summary>
		internal int FRepeatRate;
		internal bool FAutoScroll;
		internal TArrowType FArrowType;
		#endregion
		#region Events
		[Browsable(false)]
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Only one handler is kept: adding a handler replaces whatever was stored instead
				// of combining delegates.
				set_OnClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal clears the handler only when the given delegate equals the stored one;
				// any other value leaves it untouched.
				if (object.Equals(get_OnClick(), value))
					set_OnClick(null);
			}
		}
		#endregion
		#region Methods
		internal void SetArrowSize([In] int e)
		{
			// Repaints only on an actual change, so assigning the same size again does nothing.
			if (this.FArrowSize != e)
			{
				this.FArrowSize = e;
				this.Invalidate();
			}
		}
		internal void SetArrowType([In] TArrowType e)
		{
			if (this.FArrowType != e)
			{
				this.FArrowType = e;
				this.Invalidate();
			}
		}
		internal void SetDirection([In] TScrollDirection e)
		{
			if (this.FDirection != e)
			{
				this.FDirection = e;
				this.Invalidate();
			}
		}
		protected internal virtual void DrawArrows()
		{
			TButtonState e = default(TButtonState);
			bool f = false;
			TPoint g = default(TPoint);
			switch (this.FDirection)
			{
				case Elrevia.Vcl.GraphUtil.TScrollDirection.sdLeft:
				case Elrevia.Vcl.GraphUtil.TScrollDirection.sdRight:
					// Left and right arrows are offset by half the arrow size horizontally and by
					// the full size vertically, plus a cOrdinalValues entry picked by whether e is
					// bsDown; with Width 20, Height 16 and ArrowSize 2 the base point is (9, 6)
					// before that entry is added.
					g = Types.Unit.Point(base.Width / 2 - this.FArrowSize / 2 + ActnCtrls.Unit.cOrdinalValues[(e == TButtonState.bsDown) ? 1 : 0], base.Height / 2 - this.FArrowSize + ActnCtrls.Unit.cOrdinalValues[(e == TButtonState.bsDown) ? 1 : 0]);
					break;
				case Elrevia.Vcl.GraphUtil.TScrollDirection.sdUp:
				case Elrevia.Vcl.GraphUtil.TScrollDirection.sdDown:
					// Up and down arrows swap the two offsets: the full size comes off
					// horizontally and half the size vertically.
					g = Types.Unit.Point(base.Width / 2 - this.FArrowSize + ActnCtrls.Unit.cOrdinalValues[f ? 1 : 0], base.Height / 2 - this.FArrowSize / 2 + ActnCtrls.Unit.cOrdinalValues[(e == TButtonState.bsDown) ? 1 : 0]);
					break;
			}
			// An arrow type other than these two draws nothing.
			switch (this.FArrowType)
			{
				case TArrowType.atSolid:
					GraphUtil.Unit.DrawArrow(base.Canvas, this.FDirection, g, this.FArrowSize);
					break;
				case TArrowType.atArrows:
					GraphUtil.Unit.DrawChevron(base.Canvas, this.FDirection, g, this.FArrowSize);
					break;
			}
		}
		protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			// A left press stops the repeat timer; it starts again only on the next mouse enter.
			if (Button == TMouseButton.mbLeft)
				this.FTimer.Enabled = false;
			base.MouseDown(Button, Shift, X, Y);
		}
		protected internal void OnDelay(object Sender)
		{
			// The timer keeps running only while AutoScroll is set, so turning AutoScroll off
			// stops repeating after the next tick.
			this.FTimer.Enabled = this.FAutoScroll;
			if (this.FAutoScroll)
				this.FTimer.Interval = (uint)this.RepeatRate;
			Click();
		}
		protected override void Paint()
		{
			 base.Paint();
			// Sets the pen colour on the same canvas that DrawArrows then draws onto.
			base.Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
			DrawArrows();
		}
		[MessageMethod(CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			// Entering only starts the timer in AutoScroll mode; the first click comes from a
			// tick, not from the enter itself.
			if (this.FAutoScroll)
				this.FTimer.Enabled = true;
		}
		[MessageMethod(CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			this.FTimer.Enabled = false;
		}
		public TCustomUtilityButton(Component AOwner) : base(AOwner)
		{
			this.FAutoScroll = false;
			this.FArrowSize = 2;
			this.FArrowType = TArrowType.atArrows;
			this.FTimer = new TTimer(this);
			this.FTimer.Enabled = false;
			// Every tick is routed to OnDelay.
			this.FTimer.set_OnTimer(new TNotifyEvent(OnDelay));
			this.FTimer.Interval = (uint) 750;
		}
		public override void Dispose()
		{
			// Disposed_ keeps the teardown from running twice.
			if (!Disposed_)
				{
					// FreeAndNil takes its argument by reference as an object, so the timer goes
					// through a local and the result is cast back into FTimer.
					object obj = this.FTimer;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref obj);
					this.FTimer = obj as TTimer;
					base.Dispose();
					Disposed_ = true;
				}
		}
		public override void Click()
		{
			// With no handler assigned, a click, including one raised by the timer, does nothing.
			if (this.FOnClick != null)
				this.FOnClick(this);
		}
		[Browsable(false)]
		public bool AutoScroll
		{
			get
			{
				return this.FAutoScroll;
			}
			set
			{
				this.FAutoScroll = value;
			}
		}
		[Browsable(false)]
		public int ArrowSize
		{
			get
			{
				return this.FArrowSize;
			}
			[param: In]
			set
			{
				this.SetArrowSize(value);
			}
		}
		[Browsable(false)]
		public TArrowType ArrowType
		{
			get
			{
				return this.FArrowType;
			}
			[param: In]
			set
			{
				this.SetArrowType(value);
			}
		}
		[SpecialName]
		public TColor get_Color()
		{
			return base.Color;
		}
		[SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		public bool stored_Color()
		{
			return base.stored_Color();
		}
		[Browsable(false)]
		public TScrollDirection Direction
		{
			get
			{
				return this.FDirection;
			}
			[param: In]
			set
			{
				this.SetDirection(value);
			}
		}
		[Browsable(false)]
		public int RepeatRate
		{
			get
			{
				return this.FRepeatRate;
			}
			set
			{
				this.FRepeatRate = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return this.FOnClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			this.FOnClick = Value;
		}
		#endregion
		static TCustomUtilityButton()
		{
			// Forces the ActnCtrls unit's static initialization before any instance uses its
			// tables such as cOrdinalValues.
			RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
		}
	}
}
