/*
 * Implements a draggable splitter bar that resizes the neighbouring control on the side given by
 * its alignment. A left-button press picks the target control, computes the allowed size range,
 * opens a drawing context on the parent and temporarily hooks the focused control's key-down
 * handler. Mouse moves recompute the proposed size, ask CanResize/OnCanResize for approval, and
 * either redraw the tracking line or resize live, depending on ResizeStyle. Release or StopSizing
 * applies the final size, erases the line, releases the drawing context and unhooks the key
 * handler. FControl being non-null is the shared marker that a drag is in progress.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysInit;
using System.ComponentModel;
using IController = Elrevia.Vcl.IController;
using IInvokable = Elrevia.Vcl.IInvokable;
using IControl = Elrevia.Vcl.IControl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	public partial class TSplitter : TGraphicControl
	{
		
		/// <summary>
		/// Called at drag start from MouseDown. For the pattern style the brush is created once and
		/// reused by later drags. The previously selected object is kept in FPrevBrush.
		/// </summary>
		internal void AllocateLineDC()
		{
			FLineDC = Units.Windows.GetDCEx(Parent.Handle, IntPtr.Zero, 1042u);
			if (ResizeStyle == TResizeStyle.rsPattern)
			{
				if (FBrush == null)
				{
					FBrush = new TBrush();
					FBrush.Bitmap = Units.Graphics.AllocPatternBitmap(TColor.Black, TColor.White);
				}
				FPrevBrush = Units.Windows.SelectObject(FLineDC, FBrush.Handle);
			}
		}

		/// <summary>
		/// Converts a mouse position into the proposed control size and the line offset, clamped to
		/// [MinSize, FMaxSize]. When clamping changes the size, Split is adjusted to match.
		/// Example, alLeft, FDownPos.X=1, X=-50, width 60, MinSize 30: Split=-51, num=9,
		/// NewSize=30, num=30-9=21, Split=-30, so 60+(-30)=30.
		/// </summary>
		internal void CalcSplitSize(int X, int Y, ref int NewSize, ref int Split)
		{
			int num = 0;
			TAlign align = Align;
			if (align == TAlign.alLeft || align == TAlign.alRight)
			{
				Split = X - FDownPos.X;
			}
			else
			{
				Split = Y - FDownPos.Y;
			}
			// Right and bottom splitters grow the control when dragged toward it, so the split is
			// subtracted there.
			switch (Align)
			{
			case TAlign.alLeft:
				num = FControl.Width + Split;
				break;
			case TAlign.alRight:
				num = FControl.Width - Split;
				break;
			case TAlign.alTop:
				num = FControl.Height + Split;
				break;
			case TAlign.alBottom:
				num = FControl.Height - Split;
				break;
			}
			NewSize = num;
			if (num < (int)(uint)FMinSize)
			{
				NewSize = (int)(uint)FMinSize;
			}
			else if (num > FMaxSize)
			{
				NewSize = FMaxSize;
			}
			// Example alRight, down 1, X=50, width 60: Split=49, num=11, NewSize=30,
			// num=11-30=-19, Split=30, and 60-30 gives the clamped 30.
			if (num != NewSize)
			{
				align = Align;
				if (align == TAlign.alRight || align == TAlign.alBottom)
				{
					num -= NewSize;
				}
				else
				{
					num = NewSize - num;
				}
				Split += num;
			}
		}

		/// <summary>
		/// Each call flips FLineVisible. Callers draw once to erase the old line and once to draw
		/// the new one, so a visible line must get exactly one more call before the context is
		/// released.
		/// </summary>
		internal void DrawLine()
		{
			FLineVisible = !FLineVisible;
			TPoint p = Units.Types.Point(Left, Top);
			TAlign align = Align;
			if (align == TAlign.alLeft || align == TAlign.alRight)
			{
				p.X = Left + FSplit;
			}
			else
			{
				p.Y = Top + FSplit;
			}
			Units.Windows.PatBlt(FLineDC, p.X, p.Y, Width, Height, 0x005A0049u);
		}

		/// <summary>
		/// Probes a point just outside the splitter on its aligned side: one pixel left/above for
		/// alLeft/alTop, at Left+Width or Top+Height for alRight/alBottom. It returns the first
		/// visible, enabled child of Parent whose bounds contain that point. Any other alignment
		/// yields null, which disables dragging.
		/// </summary>
		internal TControl FindControl()
		{
			TControl tControl = null;
			TPoint p = Units.Types.Point(Left, Top);
			switch (Align)
			{
			case TAlign.alLeft:
				p.X--;
				break;
			case TAlign.alRight:
				p.X += Width;
				break;
			case TAlign.alTop:
				p.Y--;
				break;
			case TAlign.alBottom:
				p.Y += Height;
				break;
			default:
				return null;
			}
			int controlCount = Parent.ControlCount;
			for (int i = 0; i < controlCount; i++)
			{
				tControl = Parent.get_Controls(i);
				if (tControl.Visible && tControl.Enabled)
				{
					TRect boundsRect = tControl.BoundsRect;
					// A zero-width or zero-height rectangle cannot contain any point, so it is
					// widened by one pixel toward the probe side. This lets a collapsed (snapped
					// to 0) control still be found and dragged back open.
					if (boundsRect.Right == boundsRect.Left)
					{
						TAlign align = Align;
						if (align == TAlign.alTop || align == TAlign.alLeft)
						{
							boundsRect.Left--;
						}
						else
						{
							boundsRect.Right++;
						}
					}
					if (boundsRect.Bottom == boundsRect.Top)
					{
						TAlign align2 = Align;
						if (align2 == TAlign.alTop || align2 == TAlign.alLeft)
						{
							boundsRect.Top--;
						}
						else
						{
							boundsRect.Bottom++;
						}
					}
					if (Units.Types.PtInRect(boundsRect, p))
					{
						return tControl;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Hooked onto the active control's OnKeyDown during a drag; a key code of 27 cancels the
		/// drag without applying the pending size.
		/// </summary>
		internal void FocusKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 27)
			{
				StopSizing();
			}
		}

		internal void SetBeveled(bool Value)
		{
			FBeveled = Value;
			Repaint();
		}

		/// <summary>
		/// Applies FNewSize to the target control only when it differs from FOldSize; FOldSize
		/// starts at -1, so the first call always applies. OnMoved fires after each applied change.
		/// </summary>
		internal void UpdateControlSize()
		{
			if (FNewSize != FOldSize)
			{
				switch (Align)
				{
				case TAlign.alLeft:
					FControl.Width = FNewSize;
					break;
				case TAlign.alTop:
					FControl.Height = FNewSize;
					break;
				// For right/bottom targets the far edge is held fixed. Example: Left 300, Width
				// 100, new size 80 gives Left 320. Alignment is suspended so the Left and Width
				// changes are not realigned separately, and the finally block re-enables it even
				// if a setter throws.
				case TAlign.alRight:
					Parent.DisableAlign();
					try
					{
						FControl.Left += FControl.Width - FNewSize;
						FControl.Width = FNewSize;
					}
					finally
					{
						Parent.EnableAlign();
					}
					break;
				case TAlign.alBottom:
					Parent.DisableAlign();
					try
					{
						FControl.Top += FControl.Height - FNewSize;
						FControl.Height = FNewSize;
					}
					finally
					{
						Parent.EnableAlign();
					}
					break;
				}
				Update();
				TNotifyEvent onMoved = FOnMoved;
				if (onMoved != null)
				{
					onMoved(this);
				}
				FOldSize = FNewSize;
			}
		}
		
		/// <summary>
		/// Stores the computed size and split directly into the drag state fields.
		/// </summary>
		internal void UpdateSize(int X, int Y)
		{
			CalcSplitSize(X, Y, ref FNewSize, ref FSplit);
		}

		/// <summary>
		/// OnCanResize may change NewSize and veto the resize by clearing the flag; with no handler
		/// the resize is allowed.
		/// </summary>
		protected internal virtual bool CanResize(ref int NewSize)
		{
			bool flag = true;
			if (FOnCanResize != null)
			{
				FOnCanResize(this, ref NewSize, ref flag);
			}
			return flag;
		}

		protected internal virtual bool DoCanResize(ref int NewSize)
		{
			bool flag = CanResize(ref NewSize);
			// Because CalcSplitSize clamps to at least MinSize, AutoSnap turns a drag down to the
			// minimum into a size of 0, collapsing the control.
			if (flag && NewSize <= (int) (uint) MinSize && FAutoSnap)
			{
				NewSize = 0;
			}
			return flag;
		}
		
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button != TMouseButton.mbLeft)
			{
				return;
			}
			// FDownPos is recorded even when no target is found, but every later drag step checks
			// FControl first.
			FControl = FindControl();
			FDownPos = Units.Types.Point(X, Y);
			if (FControl == null)
			{
				return;
			}
			TAlign align = Align;
			if (align == TAlign.alLeft || align == TAlign.alRight)
			{
				// Maximum width = parent client width - MinSize - widths of all visible
				// left/right-aligned controls (including this splitter and the target) + the
				// target's own width. Example: 400-30-(100+3+50)+100 = 317, leaving 30 for the
				// remaining area.
				FMaxSize = Parent.ClientWidth - (int) (uint) FMinSize;
				int controlCount = Parent.ControlCount;
				for (int i = 0; i < controlCount; i++)
				{
					TControl tControl = Parent.get_Controls(i);
					if (tControl.Visible)
					{
						TAlign align2 = tControl.Align;
						if (align2 == TAlign.alLeft || align2 == TAlign.alRight)
						{
							FMaxSize -= tControl.Width;
						}
					}
				}
				FMaxSize += FControl.Width;
			}
			else
			{
				FMaxSize = Parent.ClientHeight - (int) (uint) FMinSize;
				int controlCount = Parent.ControlCount;
				for (int i = 0; i < controlCount; i++)
				{
					TControl tControl = Parent.get_Controls(i);
					TAlign align3 = tControl.Align;
					if (align3 == TAlign.alTop || align3 == TAlign.alBottom)
					{
						FMaxSize -= tControl.Height;
					}
				}
				FMaxSize += FControl.Height;
			}
			UpdateSize(X, Y);
			AllocateLineDC();
			// The key handler is hooked only when the form has an active control; StopSizing
			// unhooks it using the same stored delegate.
			TCustomForm tCustomForm = Forms.ValidParentForm(this, true);
			if (tCustomForm.ActiveControl != null)
			{
				FActiveControl = tCustomForm.ActiveControl;
				FOldKeyDown = FocusKeyDown;
				((IControl) FActiveControl).HookDelegate("OnKeyDown", FOldKeyDown as MulticastDelegate);
			}
			switch (ResizeStyle)
			{
			case TResizeStyle.rsLine:
			case TResizeStyle.rsPattern:
				DrawLine();
				break;
			}
		}

		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			int NewSize = 0;
			int Split = 0;
			base.MouseMove(Shift, X, Y);
			// Tracks only while bit 8 of Shift is set and a drag target exists.
			if (((int)Shift & 8) != 0 && FControl != null)
			{
				CalcSplitSize(X, Y, ref NewSize, ref Split);
				// Rejected sizes leave the line and state unchanged, so the previous valid
				// position stays shown.
				if (DoCanResize(ref NewSize))
				{
					switch (ResizeStyle)
					{
					case TResizeStyle.rsLine:
					case TResizeStyle.rsPattern:
						DrawLine();
						break;
					}
					FNewSize = NewSize;
					FSplit = Split;
					if (ResizeStyle == TResizeStyle.rsUpdate)
					{
						UpdateControlSize();
					}
					switch (ResizeStyle)
					{
					case TResizeStyle.rsLine:
					case TResizeStyle.rsPattern:
						DrawLine();
						break;
					}
				}
			}
		}
		
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			// Erases the tracking line before resizing so the line is not left drawn over the
			// newly laid-out controls.
			if (FControl != null)
			{
				switch (ResizeStyle)
				{
				case TResizeStyle.rsLine:
				case TResizeStyle.rsPattern:
					DrawLine();
					break;
				}
				UpdateControlSize();
				StopSizing();
			}
		}

		/// <summary>
		/// The bevel draws a highlight frame offset one pixel down-right and a shadow frame offset
		/// one pixel up-left of a rectangle shrunk across the bar. Each solid brush is deleted
		/// immediately after use.
		/// </summary>
		protected internal override void Paint()
		{
			TRect clientRect = ClientRect;
			Canvas.Brush.Color = Color;
			Canvas.FillRect(ClientRect);
			if (Beveled)
			{
				TAlign align = Align;
				if (align == TAlign.alLeft || align == TAlign.alRight)
				{
					Units.Windows.InflateRect(ref clientRect, -1, 2);
				}
				else
				{
					Units.Windows.InflateRect(ref clientRect, 2, -1);
				}
				Units.Types.OffsetRect(ref clientRect, 1, 1);
				IntPtr intPtr = Units.Windows.CreateSolidBrush((uint) Units.Graphics.ColorToRGB(TColor.BtnHighlight));
				Units.Windows.FrameRect(Canvas.Handle, ref clientRect, intPtr);
				Units.Windows.DeleteObject(intPtr);
				Units.Types.OffsetRect(ref clientRect, -2, -2);
				intPtr = Units.Windows.CreateSolidBrush((uint) Units.Graphics.ColorToRGB(TColor.BtnShadow));
				Units.Windows.FrameRect(Canvas.Handle, ref clientRect, intPtr);
				Units.Windows.DeleteObject(intPtr);
			}
			// When component state bit 16 is set, a dotted outline is drawn over the whole client
			// area.
			if (((int)TComponentHelper.get_ComponentState(this) & 16) != 0)
			{
				TCanvas canvas = Canvas;
				canvas.Pen.Style = TPenStyle.psDot;
				canvas.Pen.Mode = TPenMode.pmXor;
				canvas.Pen.Color = (TColor)0x00FFD8CE;
				canvas.Brush.Style = TBrushStyle.bsClear;
				canvas.Rectangle(0, 0, ClientWidth, ClientHeight);
			}
			TNotifyEvent onPaint = FOnPaint;
			if (onPaint != null)
			{
				onPaint(this);
			}
		}

		protected internal override void RequestAlign()
		{
			base.RequestAlign();
			// The cursor follows the alignment only when it is one of the two split cursors, so a
			// custom cursor set by the user is kept.
			if (Cursor == TCursor.crVSplit || Cursor == TCursor.crHSplit)
			{
				TAlign align = Align;
				Cursor = ((align == TAlign.alTop || align == TAlign.alBottom) ? TCursor.crVSplit : TCursor.crHSplit);
			}
		}

		/// <summary>
		/// Safe to call when no drag is active; OnMoved still fires in that case. During a drag it
		/// erases a visible line before the drawing context is released.
		/// </summary>
		protected internal virtual void StopSizing()
		{
			if (FControl != null)
			{
				if (FLineVisible)
				{
					DrawLine();
				}
				FControl = null;
				ReleaseLineDC();
				if (FActiveControl != null && FOldKeyDown != null)
				{
					((IControl) FActiveControl).UnhookDelegate("OnKeyDown", FOldKeyDown as MulticastDelegate);
					FActiveControl = null;
					FOldKeyDown = null;
				}
			}
			TNotifyEvent onMoved = FOnMoved;
			if (onMoved != null)
			{
				onMoved(this);
			}
		}
		
		/// <summary>
		/// Defaults: left-aligned, 3 pixels wide, minimum size 30, pattern tracking and auto-snap
		/// on. FOldSize = -1 forces the first UpdateControlSize to apply.
		/// </summary>
		public TSplitter(Component AOwner) : base(AOwner)
		{
			FAutoSnap = true;
			Height = 100;
			Align = TAlign.alLeft;
			Width = 3;
			Cursor = TCursor.crHSplit;
			FMinSize = (NaturalNumber)30u;
			FResizeStyle = TResizeStyle.rsPattern;
			FOldSize = -1;
		}
		
		/// <summary>
		/// The Disposed_ flag makes repeated Dispose calls do nothing after the first.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FBrush.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				return base.Canvas;
			}
		}

		[Browsable(true), DefaultValue(TAlign.alLeft)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}

		[Browsable(true), DefaultValue(-1)]
		public bool AutoSnap
		{
			get
			{
				return FAutoSnap;
			}
			set
			{
				FAutoSnap = value;
			}
		}

		[Browsable(true), DefaultValue(0)]
		public bool Beveled
		{
			get
			{
				return FBeveled;
			}
			set
			{
				SetBeveled(value);
			}
		}

		public TColor Color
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

		[Browsable(true), DefaultValue(TCursor.crHSplit)]
		public new TCursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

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

		[Browsable(true), DefaultValue(30)]
		public NaturalNumber MinSize
		{
			get
			{
				return FMinSize;
			}
			set
			{
				FMinSize = value;
			}
		}

		[Browsable(true), DefaultValue(-1)]
		public bool ParentColor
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

		[Browsable(true), DefaultValue(TResizeStyle.rsPattern)]
		public TResizeStyle ResizeStyle
		{
			get
			{
				return FResizeStyle;
			}
			set
			{
				FResizeStyle = value;
			}
		}

		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		[Browsable(true), DefaultValue(3)]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TSplitterCanResizeEvent get_OnCanResize()
		{
			return FOnCanResize;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCanResize(TSplitterCanResizeEvent Value)
		{
			FOnCanResize = Value;
		}

		/// <summary>
		/// Adding a handler replaces the single stored handler through the synchronized setter
		/// rather than chaining it.
		/// </summary>
		public event TSplitterCanResizeEvent OnCanResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCanResize(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMoved()
		{
			return FOnMoved;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMoved(TNotifyEvent Value)
		{
			FOnMoved = Value;
		}

		public event TNotifyEvent OnMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMoved(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnPaint()
		{
			return FOnPaint;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnPaint(TNotifyEvent Value)
		{
			FOnPaint = Value;
		}

		public event TNotifyEvent OnPaint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPaint(value);
			}
			remove
			{
			}
		}

		/// <summary>
		/// Ensures the ExtCtrls unit's static initialization has run before any splitter is used.
		/// </summary>
		static TSplitter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.ExtCtrls).TypeHandle);
		}
		
		[CLSCompliant(false), ComVisible(false)]
		public class SplitterFactory : TGraphicControl.GraphicControlFactory
		{
			public SplitterFactory()
			{
				FInstanceTypeHandle = typeof(TSplitter).TypeHandle;
				FClassParent = TGraphicControl.GraphicControlFactory.Instance2;
			}

			static SplitterFactory()
			{
				azz = new TSplitter.SplitterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSplitter).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TSplitter(AOwner);
			}
		}
	}
}
