/*
 * Provides the button controls drawn on action bars and menus. TCustomButtonControl keeps a
 * pressed/latched state in FState and FDown. Mouse down, move and up, mouse-leave and
 * enabled-change messages update that state and repaint, and Paint hands the result to DrawFrame
 * and the glyph drawing. TCustomUtilityButton adds an arrow or chevron drawn over the button and a
 * timer that calls Click while the cursor hovers, when auto-scroll is on. TCustomMenuExpandBtn is
 * a downward chevron for menu bars that draws into a shrunk rectangle, and TActionBarStyleEx is an
 * abstract style base that adds no members.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
	public class TCustomButtonControl : Elrevia.Vcl.TCustomActionControl
	{
		/// <summary>
		/// Lets SetDown release a button that is already latched down; when it is false, a down
		/// button cannot be raised through SetDown.
		/// </summary>
		internal bool FAllowAllUp;
		internal bool FDown;
		/// <summary>
		/// Set on a left press of an enabled button and cleared in MouseUp or CMMouseLeave; while
		/// set, MouseMove recomputes FState from the cursor position instead of updating hover
		/// tracking.
		/// </summary>
		internal bool FDragging;
		internal bool FMouseInControl;
		internal TMouseButton FTrackButton;
		protected internal bool FFlat;
		protected internal TButtonState FState;

		/// <summary>
		/// Ungrouped buttons are forced to false, so they never latch. A change is applied only if
		/// the button is currently up or FAllowAllUp is set; e.g. FDown true, FAllowAllUp false,
		/// Value false leaves the button down and FState untouched.
		/// </summary>
		internal void SetDown(bool Value)
		{
			if (!IsGrouped())
			{
				Value = false;
			}
			if (Value != FDown)
			{
				if (!FDown || FAllowAllUp)
				{
					FDown = Value;
					if (Value)
					{
						// Only a transition from bsUp needs a repaint request; other states
						// already draw as pressed.
						if (FState == TButtonState.bsUp)
						{
							Invalidate();
						}
						FState = TButtonState.bsExclusive;
					}
					else
					{
						FState = TButtonState.bsUp;
						Repaint();
					}
				}
			}
		}

		internal void SetAllowAllUp(bool Value)
		{
			if (FAllowAllUp != Value)
			{
				FAllowAllUp = Value;
			}
		}

		/// <summary>
		/// Does nothing while the component is being destroyed, or unless the button is flat and
		/// enabled. It reads the cursor position, compares the drag target under it with this
		/// control, stores the comparison in FMouseInControl, and sends CM_MOUSELEAVE when that
		/// flag is set, otherwise CM_MOUSEENTER, through Perform so the message handlers below run.
		/// </summary>
		internal void UpdateTracking()
		{
			if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && (FFlat && Enabled)))
			{
				TPoint p;
				Elrevia.Vcl.Units.Windows.GetCursorPos(out p);
				FMouseInControl = !Equals(Elrevia.Vcl.Units.Controls.FindDragTarget(p,true),this);
				if (MouseInControl)
				{
					base.Perform(Elrevia.Vcl.Units.Messages.CM_MOUSELEAVE, IntPtr.Zero, IntPtr.Zero);
				}
				else
				{
					base.Perform(Elrevia.Vcl.Units.Messages.CM_MOUSEENTER, IntPtr.Zero, IntPtr.Zero);
				}
			}
		}

		internal void SetFlat(bool Value)
		{
			if (FFlat != Value)
			{
				FFlat = Value;
				Invalidate();
			}
		}

		internal void SetState(TButtonState Value)
		{
			if (FState != Value)
			{
				FState = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// A checked button that is not hovered paints with a pattern bitmap built from the brush
		/// colour and a highlight derived from it, before the base fill.
		/// </summary>
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			if ((IsChecked() && !MouseInControl))
			{
				Canvas.Brush.Bitmap = Elrevia.Vcl.Units.Graphics.AllocPatternBitmap(Canvas.Brush.Color,Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(Canvas.Brush.Color,19));
			}
			base.DrawBackground(ref PaintRect);
		}

		/// <summary>
		/// Hook with no drawing of its own; Paint calls it with Down true when checked or pressed,
		/// and TCustomMenuExpandBtn overrides it to shrink the rectangle.
		/// </summary>
		protected internal virtual void DrawFrame(TRect ARect, bool Down)
		{
		}

		/// <summary>
		/// Always false, so these buttons never show shortcut text.
		/// </summary>
		protected internal override bool GetShowShortCut()
		{
			bool result = false;
			return result;
		}

		/// <summary>
		/// After streaming finishes, the assigned action is applied again so properties set during
		/// loading reflect it.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if (Action != null)
			{
				ActionChange(Action,true);
			}
		}

		/// <summary>
		/// A left press on an enabled button shows bsDown only if it is not latched; the drag flag
		/// is set either way so MouseUp will process the release.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button,Shift,X,Y);
			if ((Button == TMouseButton.mbLeft && Enabled))
			{
				if (!FDown)
				{
					State = TButtonState.bsDown;
					Invalidate();
				}
				FDragging = true;
			}
		}

		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift,X,Y);
			if (FDragging)
			{
				TButtonState newState;
				if (FDown)
				{
					newState = TButtonState.bsExclusive;
				}
				else
				{
					newState = TButtonState.bsUp;
				}
				// The right edge is exclusive and the bottom edge inclusive: with ClientWidth 20,
				// X=19 counts as inside and X=20 as outside.
				if ((X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight))
				{
					if (FDown)
					{
						newState = TButtonState.bsExclusive;
					}
					else
					{
						newState = TButtonState.bsDown;
					}
				}
				// Invalidates only on an actual change, so moving inside the button does not
				// trigger repeated repaints.
				if (newState != FState)
				{
					FState = newState;
					Invalidate();
				}
			}
			else
			{
				// Outside a drag, hover tracking is refreshed only while the control does not
				// consider the mouse inside it.
				if (!MouseInControl)
				{
					UpdateTracking();
				}
			}
		}

		/// <summary>
		/// The release counts as a click only if it falls inside the same bounds MouseMove uses.
		/// Actions with GroupIndex 0, or auto-checked actions that are checked, just return to
		/// bsUp. Other buttons toggle their latch through SetDown. For example, a grouped action
		/// with FDown false released inside becomes down with bsExclusive and is repainted, then
		/// Click runs, then UpdateTracking re-syncs hover.
		/// </summary>
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button,Shift,X,Y);
			if (FDragging)
			{
				FDragging = false;
				bool doClick;
				if ((X < 0 || X >= ClientWidth || Y < 0 || Y > ClientHeight))
				{
					doClick = false;
				}
				else
				{
					doClick = true;
				}
				if ((ActionClient != null && ActionClient.Action is TCustomAction && (((TCustomAction) ActionClient.Action).GroupIndex == 0 || ((TCustomAction) ActionClient.Action).AutoCheck && ((TCustomAction) ActionClient.Action).Checked)))
				{
					FState = TButtonState.bsUp;
					FMouseInControl = false;
					if (doClick)
					{
						if (FState != TButtonState.bsDown && FState != TButtonState.bsExclusive)
						{
							Invalidate();
						}
					}
				}
				else
				{
					if (doClick)
					{
						SetDown(!FDown);
						if (FDown)
						{
							Repaint();
						}
					}
					else
					{
						// A release outside the button restores the latched look for a down button
						// before repainting.
						if (FDown)
						{
							FState = TButtonState.bsExclusive;
						}
						Repaint();
					}
				}
				if (doClick)
				{
					Click();
				}
				UpdateTracking();
			}
		}

		/// <summary>
		/// Separators get the base painting only; other buttons draw a one-pixel frame whose
		/// pressed look follows the checked or bsDown state.
		/// </summary>
		protected internal override void Paint()
		{
			base.Paint();
			if (!Separator)
			{
				Canvas.Pen.Width = 1;
				DrawFrame(ClientRect,(IsChecked() || FState == TButtonState.bsDown));
			}
		}

		/// <summary>
		/// The button is disabled when there is no client item or it is a separator; this never
		/// re-enables a button that was already disabled.
		/// </summary>
		protected internal override void SetActionClient(TActionClientItem Value)
		{
			base.SetActionClient(Value);
			Enabled = (Enabled && Value != null && !Separator);
		}

		/// <summary>
		/// Glyph spacing is reset to 4 after every layout change, overriding any spacing set
		/// earlier.
		/// </summary>
		protected internal override void SetGlyphLayout(TButtonLayout Value)
		{
			base.SetGlyphLayout(Value);
			Spacing = 4;
		}

		/// <summary>
		/// Selecting the button clears the hover flag, so the next mouse move runs UpdateTracking
		/// again.
		/// </summary>
		protected internal override void SetSelected(bool Value)
		{
			base.SetSelected(Value);
			FMouseInControl = false;
		}

		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			// A double click raises DblClick only while the button is latched down.
			base.WMLButtonDblClk(ref  Message);
			if (FDown)
			{
				DblClick();
			}
		}

		/// <summary>
		/// The message is passed to DefaultHandler through an object variable and copied back so
		/// changes the handler makes are kept in Message.
		/// </summary>
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			Object TempMessage = Message;
			DefaultHandler(ref  TempMessage);
			Message = TempMessage as TWMKey;
		}

		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			UpdateTracking();
			Repaint();
		}

		/// <summary>
		/// Separators take a fixed thickness instead of text-based sizing: 8 pixels wide on
		/// left-to-right or right-to-left bars, otherwise, or with no bar, 6 pixels high.
		/// </summary>
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			if (Separator)
			{
				if (ActionBar != null)
				{
					TBarOrientation orientation = ActionBar.Orientation;
					if (orientation == TBarOrientation.boLeftToRight || orientation == TBarOrientation.boRightToLeft)
					{
						Width = 8;
					}
					else
					{
						Height = 6;
					}
				}
				else
				{
					Height = 6;
				}
			}
			else
			{
				base.CMTextChanged(ref  Message);
			}
		}

		/// <summary>
		/// Acts only for a flat, enabled button that thinks it is hovered; a checked button keeps
		/// its state, others return to bsUp, and any drag in progress ends.
		/// </summary>
		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			if ((FFlat && FMouseInControl && Enabled))
			{
				FMouseInControl = false;
				if (!IsChecked())
				{
					FState = TButtonState.bsUp;
				}
				FDragging = false;
				if (Enabled)
				{
					Repaint();
				}
			}
		}

		/// <summary>
		/// Outside design time, a pressed or checked glyph is drawn one pixel right and down, e.g.
		/// (10,4) becomes (11,5), to look pushed in.
		/// </summary>
		protected internal override void DrawLargeGlyph(TPoint Location)
		{
			TPoint offset = Location;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				if ((FState == TButtonState.bsDown || IsChecked()))
				{
					offset.X = offset.X + 1;
					offset.Y = offset.Y + 1;
				}
			}
			base.DrawLargeGlyph(offset);
		}

		protected internal bool MouseInControl
		{
			get
			{
				bool result = FMouseInControl;
				return result;
			}
		}

		/// <summary>
		/// Buttons start flat and up, accept double clicks, and use the parent background.
		/// </summary>
		public TCustomButtonControl(Component AOwner) : base(AOwner)
		{
			ControlStyle = Elrevia.Vcl.TControlStyle.csDoubleClicks | Elrevia.Vcl.TControlStyle.csParentBackground;
			FFlat = true;
			FState = TButtonState.bsUp;
		}

		/// <summary>
		/// One pixel is added to the width the base computes.
		/// </summary>
		public override void CalcBounds()
		{
			base.CalcBounds();
			Width = Width + 1;
		}

		/// <summary>
		/// The button is marked selected before the base click runs.
		/// </summary>
		public override void Click()
		{
			SetSelected(true);
			base.Click();
		}

		/// <summary>
		/// Layout is recalculated after every bounds change so glyph and caption follow the new
		/// size.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft,ATop,AWidth,AHeight);
			CalcLayout();
		}

		[Browsable(false)]
		public bool AllowAllUp
		{
			get
			{
				bool Result = FAllowAllUp;
				return Result;
			}
			set
			{
				SetAllowAllUp(value);
			}
		}

		[return: TCaption]
		public string get_Caption()
		{
			string Result = base.Caption;
			return Result;
		}

		public void set_Caption([TCaption] string Value)
		{
			base.Caption = Value;
		}

		public bool stored_Caption()
		{
			bool result = base.stored_Caption();
			return result;
		}

		[Browsable(false)]
		public bool Down
		{
			get
			{
				bool Result = FDown;
				return Result;
			}
			set
			{
				SetDown(value);
			}
		}

		[Browsable(false)]
		public bool Flat
		{
			get
			{
				bool Result = FFlat;
				return Result;
			}
			set
			{
				SetFlat(value);
			}
		}

		[Browsable(false)]
		public bool ShowCaption
		{
			get
			{
				bool Result = base.ShowCaption;
				return Result;
			}
		}

		[Browsable(false)]
		public bool ShowShortCut
		{
			get
			{
				bool Result = base.ShowShortCut;
				return Result;
			}
		}

		/// <summary>
		/// The setter goes through SetState, which invalidates only when the value changes.
		/// </summary>
		[Browsable(false)]
		public TButtonState State
		{
			get
			{
				TButtonState Result = FState;
				return Result;
			}
			set
			{
				SetState(value);
			}
		}

		[Browsable(false)]
		public TMouseButton TrackButton
		{
			get
			{
				TMouseButton Result = FTrackButton;
				return Result;
			}
			set
			{
				FTrackButton = value;
			}
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
	public partial class TCustomMenuExpandBtn : TCustomUtilityButton
	{
		internal TCustomActionMenuBar GetMenu()
		{
			// Direct cast: an ActionBar of another type raises InvalidCastException, while a null
			// ActionBar returns null.
			TCustomActionMenuBar result = (TCustomActionMenuBar) ActionBar;
			return result;
		}

		/// <summary>
		/// The rectangle is moved down 1 and shrunk by 2 horizontally and 4 vertically on each
		/// side, e.g. (0,0,20,20) to (2,5,18,17). A hovered button uses the menu colour map's
		/// UnusedColor, otherwise its Color.
		/// </summary>
		protected internal override void DrawBackground(ref TRect PaintRect)
		{
			Elrevia.Vcl.Units.Types.OffsetRect(ref PaintRect,0,1);
			Elrevia.Vcl.Units.Windows.InflateRect(ref PaintRect,-2,-4);
			if (MouseInControl)
			{
				Canvas.Brush.Color = Menu.ColorMap.UnusedColor;
			}
			else
			{
				Canvas.Brush.Color = Menu.ColorMap.Color;
			}
			base.DrawBackground(ref PaintRect);
		}

		/// <summary>
		/// Applies the same offset and shrink as DrawBackground so the frame surrounds the painted
		/// area.
		/// </summary>
		protected internal override void DrawFrame(TRect ARect, bool Down)
		{
			Elrevia.Vcl.Units.Types.OffsetRect(ref ARect,0,1);
			Elrevia.Vcl.Units.Windows.InflateRect(ref ARect,-2,-4);
			base.DrawFrame(ARect,Down);
		}

		/// <summary>
		/// Rejects every drag over the expand button.
		/// </summary>
		protected internal override void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			Accept = false;
		}

		protected internal TCustomActionMenuBar Menu
		{
			get
			{
				TCustomActionMenuBar result = GetMenu();
				return result;
			}
		}

		/// <summary>
		/// Auto-scroll is enabled so hovering fires the timer, and the button is hidden at design
		/// time.
		/// </summary>
		public TCustomMenuExpandBtn(Component AOwner) : base(AOwner)
		{
			Align  = Elrevia.Vcl.TAlign.alCustom;
			AutoScroll = true;
			ArrowSize = 2;
			Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SExpand");
			ArrowType = TArrowType.atChevron;
			Direction = TScrollDirection.sdDown;
			ControlStyle |= Elrevia.Vcl.TControlStyle.csNoDesignVisible;
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
	public class TCustomUtilityButton : TCustomButtonControl
	{
		internal int FArrowSize;
		internal TScrollDirection FDirection;
		/// <summary>
		/// Owned by this button and freed in Destroy; drives the repeated Click calls.
		/// </summary>
		internal Elrevia.Vcl.TTimer FScrollTimer;
		internal TNotifyEvent FOnClick;
		/// <summary>
		/// Timer interval in milliseconds used after the first delayed click.
		/// </summary>
		internal int FRepeatRate;
		internal bool FAutoScroll;
		internal TArrowType FArrowType;

		internal void SetArrowSize(int Value)
		{
			if (FArrowSize != Value)
			{
				FArrowSize = Value;
				Invalidate();
			}
		}

		internal void SetArrowType(TArrowType Value)
		{
			if (FArrowType != Value)
			{
				FArrowType = Value;
				Invalidate();
			}
		}

		internal void SetDirection(TScrollDirection Value)
		{
			if (FDirection != Value)
			{
				FDirection = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// Places the arrow near the centre: for vertical directions x = Width/2 - ArrowSize and y
		/// = Height/2 - ArrowSize/2, with the axes swapped for horizontal ones. For example, with
		/// Width 16, Height 12 and ArrowSize 2 this gives (6,5) before the Offset entries are
		/// added. The point is then drawn as an arrow or a chevron.
		/// </summary>
		protected internal virtual void DrawArrows()
		{
			TButtonState state = TButtonState.bsUp;
			bool dragDown = false;
			TPoint point = new TPoint();
			switch (FDirection)
			{
				case TScrollDirection.sdUp: case TScrollDirection.sdDown:
				{
					point = Elrevia.Vcl.Units.Types.Point(Width / 2 - FArrowSize + Elrevia.Vcl.Units.ActnCtrls.Offset[dragDown?1:0], Height / 2 - FArrowSize / 2 + Elrevia.Vcl.Units.ActnCtrls.Offset[state == TButtonState.bsDown?1:0]);
					break;
				}

				case TScrollDirection.sdLeft: case TScrollDirection.sdRight:
				{
					point = Elrevia.Vcl.Units.Types.Point(Width / 2 - FArrowSize / 2 + Elrevia.Vcl.Units.ActnCtrls.Offset[state == TButtonState.bsDown?1:0], Height / 2 - FArrowSize + Elrevia.Vcl.Units.ActnCtrls.Offset[state == TButtonState.bsDown?1:0]);
					break;
				}
			}
			switch (FArrowType)
			{
				case TArrowType.atArrow:
				{
					Elrevia.Vcl.Units.GraphUtil.DrawArrow(Canvas,FDirection,point,FArrowSize);
					break;
				}

				case TArrowType.atChevron:
				{
					Elrevia.Vcl.Units.GraphUtil.DrawChevron(Canvas,FDirection,point,FArrowSize);
					break;
				}
			}
		}

		/// <summary>
		/// A left press stops the repeat timer before normal press handling.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
			{
				FScrollTimer.Enabled = false;
			}
			base.MouseDown(Button,Shift,X,Y);
		}

		/// <summary>
		/// Timer tick: the first tick comes after the 750 ms set in the constructor. When
		/// auto-scroll is on, the timer stays enabled with its interval switched to RepeatRate;
		/// otherwise it is stopped. Click runs in both cases.
		/// </summary>
		protected internal void OnDelay(object Sender)
		{
			FScrollTimer.Enabled = FAutoScroll;
			if (FAutoScroll)
			{
				FScrollTimer.Interval = (uint) (RepeatRate);
			}
			Click();
		}

		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref  Message);
			if (FAutoScroll)
			{
				FScrollTimer.Enabled = true;
			}
		}

		[MessageMethodAttribute(Elrevia.Vcl.Units.Messages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref  Message);
			FScrollTimer.Enabled = false;
		}

		/// <summary>
		/// The pen colour comes from the action bar's colour map, so ActionBar must be assigned
		/// before painting.
		/// </summary>
		protected internal override void Paint()
		{
			base.Paint();
			Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
			DrawArrows();
		}

		[Browsable(false)]
		public bool AutoScroll
		{
			get
			{
				bool Result = FAutoScroll;
				return Result;
			}
			set
			{
				FAutoScroll = value;
			}
		}

		/// <summary>
		/// The timer starts disabled with a 750 ms first delay; CMMouseEnter enables it.
		/// </summary>
		public TCustomUtilityButton(Component AOwner) : base(AOwner)
		{
			FAutoScroll = false;
			FArrowSize = 2;
			FArrowType = TArrowType.atChevron;
			FScrollTimer = new Elrevia.Vcl.TTimer(this);
			Elrevia.Vcl.TTimer tempObj = FScrollTimer;
			tempObj.Enabled = false;
			tempObj.OnTimer = new TNotifyEvent(OnDelay);
			tempObj.Interval = 750;
		}

		/// <summary>
		/// Disposed_ makes a second call do nothing; the timer is freed before the base teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				FScrollTimer.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public int ArrowSize
		{
			get
			{
				int Result = FArrowSize;
				return Result;
			}
			set
			{
				SetArrowSize(value);
			}
		}

		[Browsable(false)]
		public TArrowType ArrowType
		{
			get
			{
				TArrowType Result = FArrowType;
				return Result;
			}
			set
			{
				SetArrowType(value);
			}
		}

		public TColor get_Color()
		{
			TColor Result = base.Color;
			return Result;
		}

		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			bool result = base.stored_Color();
			return result;
		}

		/// <summary>
		/// Replaces the inherited Click: only the stored handler is invoked, so the base class's
		/// selection step does not run.
		/// </summary>
		public override void Click()
		{
			if (FOnClick != null)
			{
				FOnClick(this);
			}
		}

		[Browsable(false)]
		public TScrollDirection Direction
		{
			get
			{
				TScrollDirection Result = FDirection;
				return Result;
			}
			set
			{
				SetDirection(value);
			}
		}

		[Browsable(false)]
		public int RepeatRate
		{
			get
			{
				int Result = FRepeatRate;
				return Result;
			}
			set
			{
				FRepeatRate = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent result =FOnClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			FOnClick = Value;
		}

		/// <summary>
		/// Holds a single handler: add replaces any previous one, and remove clears it only when
		/// the same delegate is passed.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add {set_OnClick(value);}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {if (FOnClick == value) set_OnClick(null);}
		}
	}

	[TUnitNameAttribute("Elrevia.Vcl.ActnMenus")]
	public abstract class TActionBarStyleEx : Elrevia.Vcl.TActionBarStyle
	{
		public TActionBarStyleEx()
		{
		}
	}


}
