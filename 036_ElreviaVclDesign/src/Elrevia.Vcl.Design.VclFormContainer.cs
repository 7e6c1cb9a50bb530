/*
 * Provides three design-surface helpers. TControlSizer wraps one control in a frame with an
 * 8-pixel checkered border and drag handles. TFormShape stands for one form inside a miniature
 * screen, and TVirtualDisplay is that miniature screen, which can collapse into a small corner
 * button. The sizer and its control stay in step in both directions: dragging the sizer's bottom
 * or right edge resizes the control through Resize and ResizeControl, and the control's own size
 * changes reach the sizer through a window procedure the sizer installs on it, with the
 * IgnoreResize flag breaking the loop between the two. The virtual display owns one TFormShape per
 * added form, keeps each shape's bounds in step with its form, moves a form when its shape is
 * dragged, and then raises OnFormMoved.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using static Elrevia.Vcl.Units.Types;
using System.ComponentModel;

namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// Frame drawn around one attached control that shares its parent. The frame is kept 16 pixels
	/// wider and taller than the control, with the control inset 8 pixels from the left and top,
	/// and the bottom and right border serve as the grip.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public class TControlSizer : TGraphicControl
	{
		/// <summary>
		/// Control being framed; it is set through Control/SetControl, which also hooks the
		/// control's window procedure.
		/// </summary>
		internal TControl AttachedControl;
		internal IDesigner DesignerHost;
		internal TBitmap CheckerBitmap;
		internal TBitmap CornerBitmap;
		internal TBitmap HandleBitmap;
		internal bool IsSizing;
		internal bool HasResized;
		/// <summary>
		/// Set while the sizer changes its own bounds to follow the control, so that Resize does
		/// not push those bounds back onto the control.
		/// </summary>
		internal bool IgnoreResize;
		/// <summary>
		/// Window procedure the control had before SetControl replaced it; ControlWndProc forwards
		/// every message to it, and it is put back when the control is detached.
		/// </summary>
		internal TWndMethod OriginalWindowProc;
		internal TSize StartSize;
		/// <summary>
		/// Distance from the pointer to the right and bottom edges at mouse-down; it is added to
		/// the pointer position while dragging so the edge stays under the same spot of the
		/// pointer.
		/// </summary>
		internal TSize GrabOffset;
		/// <summary>
		/// Which edges the current drag changes, as chosen by GetSizeDimension at mouse-down.
		/// </summary>
		internal TSizeDimensions SizeDirection;
		/// <summary>
		/// When set, mouse-down starts no drag, no sizing cursors are shown, and the grip corner is
		/// painted as a plain handle.
		/// </summary>
		internal bool IsLocked;
		internal bool IsSizerShown;
		/// <summary>
		/// Replacement window procedure for the attached control. For a size change it pins the
		/// control's position at the inner corner of the frame before the change, and grows or
		/// shrinks the frame around the new size after it. The message is always handed on to the
		/// saved procedure at the end.
		/// </summary>
		protected internal void ControlWndProc( ref TMessage Message )
		{
			TWMWindowPosMsg posMsg;
			TRect newBounds = default( TRect );
			tagWINDOWPOS changingPos;
			tagWINDOWPOS changedPos;
			int msg;
			msg = Message.Msg;
			// 70 is WM_WINDOWPOSCHANGING. Flag value 1 (no-size) clear means the size is changing,
			// and the new position is then forced to Left + 8, Top + 8 so the control cannot drift
			// out of the frame while resizing.
			if (msg == 70)
			{
				posMsg = new TWMWindowPosMsg( Message );
				changingPos = posMsg.WindowPos;
				if (( changingPos.flags & 1 ) == 0)
				{
					changingPos.x = Left + ((TGraphic)HandleBitmap).Width;
					changingPos.y = Top + ((TGraphic)HandleBitmap).Height;
				}
				// Stores the adjusted structure back into the message wrapper before the original
				// procedure sees it.
				posMsg.WindowPos = changingPos;
			}
			else if (msg == 71)
			{
				// 71 is WM_WINDOWPOSCHANGED. Example: a control resized to 200 x 100 gives a frame
				// of 200 + 2*8 = 216 by 116 at the sizer's current Left and Top.
				changedPos = new TWMWindowPosMsg( Message ).WindowPos;
				if (( changedPos.flags & 1 ) == 0)
				{
					newBounds.TopLeft = Point( Left, Top );
					newBounds.BottomRight = Point( Left + changedPos.cx + (((TGraphic)HandleBitmap).Width << 1), Top + changedPos.cy + (((TGraphic)HandleBitmap).Height << 1) );
					// Without this flag, the frame's Resize would call ResizeControl and set the
					// control's bounds again from inside the control's own position change.
					IgnoreResize = true;
					try
					{
						BoundsRect = newBounds;
					}
					finally
					{
						IgnoreResize = false;
					}
				}
				// Flag 64 (SWP_SHOWWINDOW) means the control is being shown; it is then sent
				// WM_NCACTIVATE (134) with wParam 1.
				if (( changedPos.flags & 64 ) != 0)
				{
					AttachedControl.Perform( 134, new System.IntPtr( 1 ), System.IntPtr.Zero );
				}
			}
			OriginalWindowProc( ref Message );
		}
		
		/// <summary>
		/// Hit-tests the frame. The corner-sized square at bottom-right means both dimensions, the
		/// bottom strip between the corners means height only, the right strip between the corners
		/// means width only, and anything else gives 0. Example with a 216 x 116 frame and 8-pixel
		/// corners: (210, 110) gives width and height, (100, 112) height, (212, 50) width, and (3,
		/// 3) 0. PtInRect excludes the right and bottom edges of each rectangle.
		/// </summary>
		protected internal TSizeDimensions GetSizeDimension( int X, int Y )
		{
			TSizeDimensions result;
			if (PtInRect( Rect( Width - ((TGraphic)CornerBitmap).Width, Height - ((TGraphic)CornerBitmap).Height, Width, Height ), Point( X, Y ) ))
			{
				result = TSizeDimensions.sdWidth | TSizeDimensions.sdHeight;
			}
			else if (PtInRect( Rect( ((TGraphic)CornerBitmap).Width, Height - ((TGraphic)CornerBitmap).Height, Width - ((TGraphic)CornerBitmap).Width, Height ), Point( X, Y ) ))
			{
				result = TSizeDimensions.sdHeight;
			}
			else if (PtInRect( Rect( Width - ((TGraphic)CornerBitmap).Width, ((TGraphic)CornerBitmap).Height, Width, Height - ((TGraphic)CornerBitmap).Height ), Point( X, Y ) ))
			{
				result = TSizeDimensions.sdWidth;
			}
			else
			{
				result = (TSizeDimensions)0;
			}
			return result;
		}
		
		protected internal override void MouseDown( TMouseButton Button, TShiftState Shift, int X, int Y )
		{
			base.MouseDown( Button, Shift, X, Y );
			if (Button == TMouseButton.mbLeft && !IsLocked)
			{
				SizeDirection = GetSizeDimension( X, Y );
				if (SizeDirection != 0)
				{
					// Parent alignment is suspended for the whole drag and resumed in MouseUp,
					// which checks IsSizing to keep the two calls paired.
					if (Parent != null)
					{
						Parent.DisableAlign();
					}
					IsSizing = true;
					HasResized = false;
					// Example: Width 216 and a click at X = 212 give an offset of 4; moving later
					// to X = 300 yields a width of 304.
					GrabOffset.cx = Width - X;
					GrabOffset.cy = Height - Y;
					StartSize.cx = Width;
					StartSize.cy = Height;
				}
			}
		}
		
		/// <summary>
		/// While a drag is active, sets the frame's size from the pointer and GrabOffset and keeps
		/// any dimension the drag does not change. Setting BoundsRect runs Resize, which resizes
		/// the control too. With no drag and the sizer unlocked, it shows a cursor for the zone
		/// under the pointer.
		/// </summary>
		protected internal override void MouseMove( TShiftState Shift, int X, int Y )
		{
			int newWidth;
			int newHeight;
			base.MouseMove( Shift, X, Y );
			if (IsSizing)
			{
				if (( SizeDirection & TSizeDimensions.sdWidth ) != 0)
				{
					newWidth = X + GrabOffset.cx;
				}
				else
				{
					newWidth = Width;
				}
				if (( SizeDirection & TSizeDimensions.sdHeight ) != 0)
				{
					newHeight = Y + GrabOffset.cy;
				}
				else
				{
					newHeight = Height;
				}
				BoundsRect = Bounds( Left, Top, newWidth, newHeight );
				// Marks that MouseUp must report the change to the designer, since ResizeControl
				// skips that report while IsSizing is set.
				HasResized = true;
			}
			else if (!IsLocked)
			{
				TSizeDimensions dimension = GetSizeDimension( X, Y );
				if (dimension == ( TSizeDimensions.sdWidth | TSizeDimensions.sdHeight ))
				{
					// Each of the three grip zones gets its own cursor; outside them the cursor
					// resets to 0.
					Cursor = unchecked( (TCursor)(( -8 )) );
				}
				else if (dimension == TSizeDimensions.sdHeight)
				{
					Cursor = unchecked( (TCursor)(( -7 )) );
				}
				else if (dimension == TSizeDimensions.sdWidth)
				{
					Cursor = unchecked( (TCursor)(( -9 )) );
				}
				else
				{
					Cursor = 0;
				}
			}
		}
		
		/// <summary>
		/// Ends a drag. Parent alignment is resumed only if a drag started, and when something was
		/// resized the change is reported and the frame repainted, because Paint skips the border
		/// while sizing.
		/// </summary>
		protected internal override void MouseUp( TMouseButton Button, TShiftState Shift, int X, int Y )
		{
			base.MouseUp( Button, Shift, X, Y );
			if (IsSizing && Parent != null)
			{
				Parent.EnableAlign();
			}
			IsSizing = false;
			if (HasResized && DesignerHost != null)
			{
				DesignerHost.Modified();
				HasResized = false;
				Invalidate();
			}
		}
		
		protected internal override void Notification( Component AComponent, TOperation AOperation )
		{
			base.Notification( AComponent, AOperation );
			// When the attached control is being freed, assigning null through Control runs
			// SetControl. That puts the saved window procedure back on the control and clears the
			// saved one.
			if (AOperation == TOperation.opRemove && object.Equals( AComponent, AttachedControl ))
			{
				Control = null;
			}
		}
		
		/// <summary>
		/// Draws nothing while a drag is in progress or ShowSizer is off. Otherwise it fills the
		/// four 8-pixel border strips with the checker pattern. It then draws handle squares at the
		/// top-left, top-middle, top-right, middle-left and bottom-left, and at bottom-right draws
		/// the grip square if unlocked or a plain handle if locked.
		/// </summary>
		protected internal override void Paint()
		{
			TCanvas canvas;
			base.Paint();
			if (!IsSizing && IsSizerShown)
			{
				canvas = Canvas;
				canvas.Brush.Bitmap = CheckerBitmap;
				canvas.Pen.Style = TPenStyle.psClear;
				canvas.Rectangle( 0, -1, Width, ((TGraphic)CheckerBitmap).Height );
				canvas.Rectangle( -1, 0, ((TGraphic)CheckerBitmap).Width, Height );
				canvas.Rectangle( Width - ((TGraphic)CheckerBitmap).Width + 1, 0, Width + 1, Height );
				canvas.Rectangle( 0, Height - ((TGraphic)CheckerBitmap).Height + 1, Width, Height + 1 );
				canvas.Pen.Style = TPenStyle.psSolid;
				canvas.Brush.Style = TBrushStyle.bsClear;
				canvas.Draw( 0, 0, HandleBitmap );
				canvas.Draw( Width - ((TGraphic)HandleBitmap).Width, 0, HandleBitmap );
				canvas.Draw( ( Width - ((TGraphic)HandleBitmap).Width ) / 2, 0, HandleBitmap );
				canvas.Draw( 0, Height - ((TGraphic)HandleBitmap).Height, HandleBitmap );
				canvas.Draw( 0, ( Height - ((TGraphic)HandleBitmap).Height ) / 2, HandleBitmap );
				if (!IsLocked)
				{
					canvas.Draw( Width - ((TGraphic)CornerBitmap).Width, Height - ((TGraphic)CornerBitmap).Height, CornerBitmap );
				}
				else
				{
					canvas.Draw( Width - ((TGraphic)HandleBitmap).Width, Height - ((TGraphic)HandleBitmap).Height, HandleBitmap );
				}
			}
		}
		
		protected internal override void Resize()
		{
			base.Resize();
			// Skipped while the sizer is following the control, which stops the two from resizing
			// each other in a loop.
			if (!IgnoreResize)
			{
				ResizeControl();
			}
		}
		
		/// <summary>
		/// Places the control inside the frame. Example: a frame at (10, 20) sized 216 x 116 gives
		/// the control (18, 28) sized 200 x 100. ResizeContainer then fits the frame back to
		/// whatever size the control actually took.
		/// </summary>
		protected internal void ResizeControl()
		{
			if (AttachedControl != null)
			{
				AttachedControl.BoundsRect = Bounds( Left + ((TGraphic)HandleBitmap).Width, Top + ((TGraphic)HandleBitmap).Height, Width - ((TGraphic)CornerBitmap).Width - ((TGraphic)HandleBitmap).Width, Height - ((TGraphic)CornerBitmap).Height - ((TGraphic)HandleBitmap).Height );
				ResizeContainer();
				// During a drag the designer is told once, in MouseUp, rather than on every move.
				if (DesignerHost != null && !IsSizing)
				{
					DesignerHost.Modified();
				}
			}
		}
		
		/// <summary>
		/// Makes the frame exactly 16 pixels wider and taller than the control while keeping Left
		/// and Top. Nothing is set when the size already matches, and IgnoreResize keeps the change
		/// from flowing back into ResizeControl.
		/// </summary>
		protected internal void ResizeContainer()
		{
			if (AttachedControl != null)
			{
				if (Width != AttachedControl.Width + ((TGraphic)CornerBitmap).Width + ((TGraphic)HandleBitmap).Width || Height != AttachedControl.Height + ((TGraphic)CornerBitmap).Height + ((TGraphic)HandleBitmap).Height)
				{
					IgnoreResize = true;
					try
					{
						BoundsRect = Bounds( Left, Top, AttachedControl.Width + ((TGraphic)CornerBitmap).Width + ((TGraphic)HandleBitmap).Width, AttachedControl.Height + ((TGraphic)CornerBitmap).Height + ((TGraphic)HandleBitmap).Height );
					}
					finally
					{
						IgnoreResize = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Attaches a new control or detaches the current one. A non-null control must already have
		/// the same Parent as the sizer; otherwise an exception carrying a resource string is
		/// thrown before anything changes.
		/// </summary>
		protected internal void SetControl( TControl AControl )
		{
			if (!object.Equals( AControl, AttachedControl ))
			{
				if (AControl != null && !object.Equals( AControl.Parent, Parent ))
				{
					throw new System.Exception( Elrevia.Delphi.Units.System.LoadResString( typeof( Units.VclFormContainer ), "Elrevia.Vcl.Design.VclFormContainer:sControlParentWrong" ) );
				}
				// Unhooks the previous control first, so it no longer routes messages through this
				// sizer.
				if (AttachedControl != null && OriginalWindowProc != null)
				{
					AttachedControl.WindowProc = OriginalWindowProc;
				}
				AttachedControl = AControl;
				if (AttachedControl != null)
				{
					AttachedControl.Parent = Parent;
					// The current procedure is saved before the replacement is installed, so
					// ControlWndProc can forward to it.
					OriginalWindowProc = AttachedControl.WindowProc;
					AttachedControl.WindowProc = new TWndMethod( ControlWndProc );
					// Lets Notification clear the reference when the control is freed.
					AttachedControl.FreeNotification( this );
					// Sizes the frame to fit the newly attached control at once.
					ResizeContainer();
				}
				else
				{
					OriginalWindowProc = null;
				}
			}
		}
		
		protected internal void SetLocked( bool Value )
		{
			if (IsLocked != Value)
			{
				IsLocked = Value;
				// Repaints because Paint draws the grip corner differently when locked.
				Invalidate();
			}
		}
		
		protected internal void SetShowSizer( bool Value )
		{
			if (IsSizerShown != Value)
			{
				IsSizerShown = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Builds the three 8 x 8 bitmaps the layout depends on. Every inset and border size in
		/// this class is taken from their Width and Height, so changing one changes the frame
		/// geometry.
		/// </summary>
		public TControlSizer( Component AOwner )
		:
		base( AOwner )
		{
			ControlStyle = ControlStyle | TControlStyle.csReplicatable;
			IsSizerShown = true;
			CheckerBitmap = new TBitmap();
			((TGraphic)CheckerBitmap).Width = 8;
			((TGraphic)CheckerBitmap).Height = 8;
			// Checkerboard: pixels where x + y is odd get one color and the rest another, so (0,0)
			// and (1,1) share a color while (1,0) differs.
			for (int x = 0; x <= ( 7 ); ++x)
			{
				for (int y = 0; y <= ( 7 ); ++y)
				{
					if (( ( x + y ) & 1 ) == 1)
					{
						CheckerBitmap.Canvas.set_Pixels( x, y, unchecked( (TColor)(-16777200) ) );
					}
					else
					{
						CheckerBitmap.Canvas.set_Pixels( x, y, unchecked( (TColor)(-16777211) ) );
					}
				}
			}
			CornerBitmap = new TBitmap();
			((TGraphic)CornerBitmap).Width = 8;
			((TGraphic)CornerBitmap).Height = 8;
			// Grip square: an outlined rectangle filled with one color. The handle square below
			// uses the same outline with a different fill.
			TCanvas cornerCanvas = CornerBitmap.Canvas;
			cornerCanvas.Pen.Color = 0;
			cornerCanvas.Brush.Color = unchecked( (TColor)(-16777201) );
			cornerCanvas.Rectangle( 0, 0, ((TGraphic)CornerBitmap).Width, ((TGraphic)CornerBitmap).Height );
			HandleBitmap = new TBitmap();
			((TGraphic)HandleBitmap).Width = 8;
			((TGraphic)HandleBitmap).Height = 8;
			TCanvas handleCanvas = HandleBitmap.Canvas;
			handleCanvas.Pen.Color = 0;
			handleCanvas.Brush.Color = unchecked( (TColor)(-16777200) );
			handleCanvas.Rectangle( 0, 0, ((TGraphic)HandleBitmap).Width, ((TGraphic)HandleBitmap).Height );
		}
		
		/// <summary>
		/// Runs once: the Disposed_ flag stops a second call from freeing the bitmaps again.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				((TGraphic)CheckerBitmap).Free();
				((TGraphic)CornerBitmap).Free();
				((TGraphic)HandleBitmap).Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// True only between a grip-zone mouse-down and the following mouse-up.
		/// </summary>
		[Browsable( false )]
		public bool Sizing
		{
			get
			{
				bool Result = default;
				Result = IsSizing;
				return Result;
			}
		}
		
		[Browsable( true )]
		public new TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = default;
				Result = base.Constraints;
				return Result;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		
		/// <summary>
		/// Setting goes through SetControl, so it can throw when the control has a different
		/// parent.
		/// </summary>
		[Browsable( true )]
		public TControl Control
		{
			get
			{
				TControl Result = default;
				Result = AttachedControl;
				return Result;
			}
			set
			{
				SetControl( value );
			}
		}
		
		[Browsable( true )]
		public IDesigner Designer
		{
			get
			{
				IDesigner Result = default;
				Result = DesignerHost;
				return Result;
			}
			set
			{
				DesignerHost = value;
			}
		}
		
		/// <summary>
		/// The Enabled and Visible accessors below pass straight through to the inherited members.
		/// </summary>
		[SpecialName]
		public new bool get_Enabled()
		{
			bool Result = default;
			Result = base.Enabled;
			return Result;
		}
		
		[SpecialName]
		public new void set_Enabled( bool Value )
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			bool Result = default;
			Result = base.stored_Enabled();
			return Result;
		}
		
		[Browsable( true )]
		public bool Locked
		{
			get
			{
				bool Result = default;
				Result = IsLocked;
				return Result;
			}
			set
			{
				SetLocked( value );
			}
		}
		
		[DefaultValue( (short)( -1 ) )]
		[Browsable( true )]
		public bool ShowSizer
		{
			get
			{
				bool Result = default;
				Result = IsSizerShown;
				return Result;
			}
			set
			{
				SetShowSizer( value );
			}
		}
		
		[SpecialName]
		public new bool get_Visible()
		{
			bool Result = default;
			Result = base.Visible;
			return Result;
		}
		
		[SpecialName]
		public new void set_Visible( bool Value )
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			bool Result = default;
			Result = base.stored_Visible();
			return Result;
		}
	}
	
	/// <summary>
	/// Shape standing for one form on the virtual display; it frees itself when its form is freed.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public class TFormShape : TShape
	{
		internal TCustomForm AttachedForm;
		internal bool IsDesigned;
		
		/// <summary>
		/// Designed forms get one fill color and move to the front; other forms get another color
		/// and move behind. Nothing happens when the value is unchanged, and since the constructor
		/// starts with true, a first assignment of true makes no color change.
		/// </summary>
		internal void SetDesignedForm( bool value )
		{
			if (value != IsDesigned)
			{
				IsDesigned = value;
				if (IsDesigned)
				{
					Brush.Color = unchecked( (TColor)(-16777201) );
					BringToFront();
				}
				else
				{
					Brush.Color = unchecked( (TColor)(-16777211) );
					SendToBack();
				}
			}
		}
		
		/// <summary>
		/// Moves the free-notification link from the old form to the new one, so Notification below
		/// fires for the form currently shown.
		/// </summary>
		internal void SetForm( TCustomForm value )
		{
			if (!object.Equals( value, AttachedForm ))
			{
				if (AttachedForm != null)
				{
					RemoveFreeNotification( AttachedForm );
				}
				AttachedForm = value;
				if (AttachedForm != null)
				{
					FreeNotification( AttachedForm );
				}
			}
		}
		
		protected internal override void Notification( Component Component, TOperation Operation )
		{
			base.Notification( Component, Operation );
			// Freeing itself here removes the stale shape from the display once its form is gone.
			if (Operation == TOperation.opRemove && object.Equals( Component, AttachedForm ))
			{
				AttachedForm = null;
				Free();
			}
		}
		
		public TFormShape( Component AOwner )
		:
		base( AOwner )
		{
			IsDesigned = true;
		}
		
		[Browsable( false )]
		public bool DesignedForm
		{
			get
			{
				bool Result = default;
				Result = IsDesigned;
				return Result;
			}
			set
			{
				SetDesignedForm( value );
			}
		}
		
		[Browsable( false )]
		public TCustomForm Form
		{
			get
			{
				TCustomForm Result = default;
				Result = AttachedForm;
				return Result;
			}
			set
			{
				SetForm( value );
			}
		}
	}
	
	/// <summary>
	/// Miniature of the primary monitor that shows each added form as a shape and lets designed
	/// forms be dragged to a new screen position. It is either a small button anchored to a corner
	/// of its parent or an expanded view. Clicking toggles between the two, and while expanded a
	/// 500 ms timer collapses it again once the pointer leaves.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
	public class TVirtualDisplay : TWinControl
	{
		/// <summary>
		/// Corner of the parent the display is pinned to; it decides both the placement and which
		/// corner can be dragged to resize.
		/// </summary>
		internal TAnchorPoint CurrentAnchor;
		internal bool IsButtonMode;
		/// <summary>
		/// Holds the expanded size, saved on the way into button mode and restored on the way out.
		/// It starts at 100 wide because the display begins in button mode with nothing saved.
		/// </summary>
		internal TSize ButtonSize;
		internal TTimer PollTimer;
		internal bool IsDragging;
		internal TPoint DragOffset;
		internal bool HasMoved;
		internal TNotifyEvent FormMovedHandler;
		
		/// <summary>
		/// Maps a form's bounds onto the display: each coordinate is passed to Windows.a with the
		/// display's client size and the primary monitor's size. ShapeMouseMove uses the same
		/// pairing in the opposite order.
		/// </summary>
		internal void UpdateShapeBounds( TCustomForm form, TFormShape shape )
		{
			((TControl)shape).BoundsRect = Bounds( Windows.a( form.Left, ClientWidth, Forms.Screen.PrimaryMonitor.Width ), Windows.a( form.Top, ClientHeight, Forms.Screen.PrimaryMonitor.Height ), Windows.a( form.Width, ClientWidth, Forms.Screen.PrimaryMonitor.Width ), Windows.a( form.Height, ClientHeight, Forms.Screen.PrimaryMonitor.Height ) );
		}
		
		internal void SetAnchorPoint( TAnchorPoint value )
		{
			if (value != CurrentAnchor)
			{
				CurrentAnchor = value;
				AdjustAnchorPosition( Width, Height );
			}
		}
		
		/// <summary>
		/// Switching to button mode stops the timer and shrinks the display to 32 pixels wide at
		/// the same corner. Switching back restores the saved size and restarts the timer. The hint
		/// is shown only in button mode.
		/// </summary>
		internal void SetButtonMode( bool value )
		{
			if (value != IsButtonMode)
			{
				// Only the expanded size is worth saving, so it is recorded just when leaving
				// expanded mode.
				if (!IsButtonMode)
				{
					ButtonSize.cx = Width;
					ButtonSize.cy = Height;
				}
				IsButtonMode = value;
				if (IsButtonMode)
				{
					PollTimer.Enabled = false;
					BevelOuter = TBevelCut.bvRaised;
					BevelInner = TBevelCut.bvLowered;
					AdjustAnchorPosition( 32, Windows.a( 32, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width ) );
				}
				else
				{
					BevelOuter = TBevelCut.bvLowered;
					BevelInner = TBevelCut.bvRaised;
					AdjustAnchorPosition( ButtonSize.cx, ButtonSize.cy );
					PollTimer.Enabled = true;
				}
				ShowHint = IsButtonMode;
			}
		}
		
		/// <summary>
		/// Starts a drag only for shapes of designed forms. The rectangle spans the pointer
		/// positions that keep the shape inside the display: with the pointer X pixels into the
		/// shape, its left edge may run from 0 to ClientWidth - shape width, so the pointer runs
		/// from X to ClientWidth - shape width + X. The rectangle is converted to screen
		/// coordinates and passed to Windows.a.
		/// </summary>
		internal void ShapeMouseDown( Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y )
		{
			TFormShape shape;
			TRect clipRect = default( TRect );
			shape = ( (TFormShape) Sender );
			if (shape.DesignedForm)
			{
				((TControl)shape).BringToFront();
				IsDragging = true;
				DragOffset = Point( X, Y );
				clipRect.TopLeft = ClientToScreen( DragOffset );
				clipRect.BottomRight = ClientToScreen( Point( ClientWidth - ((TControl)shape).Width + DragOffset.X, ClientHeight - ((TControl)shape).Height + DragOffset.Y ) );
				Windows.a( ref clipRect );
				HasMoved = false;
			}
		}
		
		/// <summary>
		/// X and Y are relative to the shape, so the shape moves by the pointer's offset from the
		/// grab point; grabbed at (5, 4) and now at (12, 4), it moves 7 pixels right. The form is
		/// then moved to match: only Left and Top are set when the form has a parent, otherwise its
		/// whole bounds with the size unchanged.
		/// </summary>
		internal void ShapeMouseMove( Object Sender, TShiftState Shift, int X, int Y )
		{
			TFormShape shape;
			TPoint newPos;
			if (IsDragging)
			{
				shape = ( (TFormShape) Sender );
				newPos = Point( X - DragOffset.X, Y - DragOffset.Y );
				newPos.X = newPos.X + ((TControl)shape).Left;
				newPos.Y = newPos.Y + ((TControl)shape).Top;
				((TControl)shape).BoundsRect = Bounds( newPos.X, newPos.Y, ((TControl)shape).Width, ((TControl)shape).Height );
				if (((TControl)shape.Form).Parent != null)
				{
					shape.Form.Left = Windows.a( ((TControl)shape).Left, Forms.Screen.PrimaryMonitor.Width, ClientWidth );
					shape.Form.Top = Windows.a( ((TControl)shape).Top, Forms.Screen.PrimaryMonitor.Height, ClientHeight );
				}
				else
				{
					((TControl)shape.Form).BoundsRect = Bounds( Windows.a( ((TControl)shape).Left, Forms.Screen.PrimaryMonitor.Width, ClientWidth ), Windows.a( ((TControl)shape).Top, Forms.Screen.PrimaryMonitor.Height, ClientHeight ), shape.Form.Width, shape.Form.Height );
				}
				HasMoved = true;
			}
		}
		
		/// <summary>
		/// Applies the final shape position to the form, then calls Windows.bmu with zero.
		/// OnFormMoved is raised only if the pointer actually moved the shape, and IsDragging is
		/// cleared even when no drag was active.
		/// </summary>
		internal void ShapeMouseUp( Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y )
		{
			TFormShape shape;
			if (IsDragging)
			{
				shape = ( (TFormShape) Sender );
				if (((TControl)shape.Form).Parent != null)
				{
					shape.Form.Left = Windows.a( ((TControl)shape).Left, Forms.Screen.PrimaryMonitor.Width, ClientWidth );
					shape.Form.Top = Windows.a( ((TControl)shape).Top, Forms.Screen.PrimaryMonitor.Height, ClientHeight );
				}
				else
				{
					((TControl)shape.Form).BoundsRect = Bounds( Windows.a( ((TControl)shape).Left, Forms.Screen.PrimaryMonitor.Width, ClientWidth ), Windows.a( ((TControl)shape).Top, Forms.Screen.PrimaryMonitor.Height, ClientHeight ), shape.Form.Width, shape.Form.Height );
				}
				Windows.bmu( System.IntPtr.Zero );
				if (HasMoved && FormMovedHandler != null)
				{
					FormMovedHandler( this );
				}
			}
			IsDragging = false;
		}
		
		/// <summary>
		/// Timer handler: while expanded, switches to button mode when the cursor position can be
		/// read, Windows.bng(1) is not negative, and the cursor lies outside the display grown by 8
		/// pixels on every side.
		/// </summary>
		internal void CheckMouseOutside( Object Sender )
		{
			TPoint cursorPos;
			if (!ButtonMode && Windows.a( out cursorPos ) != (LongBool)0 && Windows.bng( 1 ) >= 0 && !PtInRect( Rect( ClientToScreen( Point( -8, -8 ) ), ClientToScreen( Point( Width + 8, Height + 8 ) ) ), cursorPos ))
			{
				ButtonMode = true;
				PollTimer.Enabled = false;
			}
		}
		
		/// <summary>
		/// In expanded mode, a 16 x 16 zone centred on the corner opposite the anchor reports the
		/// sizing hit code for that corner (17 bottom-right, 14 top-right, 16 bottom-left, 13
		/// top-left), so that corner can be dragged. Elsewhere the inherited result stands.
		/// </summary>
		[MessageMethod(132)]
		public virtual void WMNCHitTest( ref TWMPosition Message )
		{
			int hitCode;
			TRect hitRect;
			TPoint cursorPos;
			base.WMNCHitTest( ref Message );
			if (!IsButtonMode)
			{
				switch (CurrentAnchor)
				{
					case TAnchorPoint.apTopLeft:
						hitRect = Rect( Width - 8, Height - 8, Width + 8, Height + 8 );
						hitCode = 17;
						break;
					case TAnchorPoint.apBottomLeft:
						hitRect = Rect( Width - 8, -8, Width + 8, 8 );
						hitCode = 14;
						break;
					case TAnchorPoint.apTopRight:
						hitRect = Rect( -8, Height - 8, 8, Height + 8 );
						hitCode = 16;
						break;
					case TAnchorPoint.apBottomRight:
						hitRect = Rect( -8, -8, 8, 8 );
						hitCode = 13;
						break;
					default:
						return;
				}
				cursorPos = ScreenToClient( Windows.a( Message.Pos ) );
				if (PtInRect( hitRect, cursorPos ))
				{
					((TWMNoParams) Message).Result = (IntPtr) (hitCode);
				}
			}
		}
		
		/// <summary>
		/// Acts only on changes that both move and resize. The width is recomputed from the height
		/// through Windows.a with the monitor width and height. For bottom anchors the top is
		/// forced so the bottom edge sits on the parent's client bottom, and for bottom-right the
		/// left is forced the same way; client height 600 and height 150 give y = 450 whatever was
		/// requested.
		/// </summary>
		[MessageMethod(70)]
		public virtual void WMWindowPosChanging( ref TWMWindowPosMsg Msg )
		{
			tagWINDOWPOS newPos;
			tagWINDOWPOS currentPos;
			base.WMWindowPosChanging( ref Msg );
			currentPos = Msg.WindowPos;
			if (( currentPos.flags & 3 ) == 0)
			{
				newPos = Msg.WindowPos;
				if (( newPos.flags & 1 ) == 0)
				{
					newPos.cx = Windows.a( newPos.cy, Forms.Screen.PrimaryMonitor.Width, Forms.Screen.PrimaryMonitor.Height );
				}
				if (( Msg.WindowPos.flags & 2 ) == 0)
				{
					switch (CurrentAnchor)
					{
						case TAnchorPoint.apBottomLeft:
						case TAnchorPoint.apBottomRight:
							if (newPos.y < Parent.ClientHeight - newPos.cy || newPos.y + newPos.cy > Parent.ClientHeight)
							{
								newPos.y = Parent.ClientHeight - newPos.cy;
							}
							if (CurrentAnchor == TAnchorPoint.apBottomRight)
							{
								if (newPos.x < Parent.ClientWidth - newPos.cx || newPos.x + newPos.cx > Parent.ClientWidth)
								{
									newPos.x = Parent.ClientWidth - newPos.cx;
								}
							}
							break;
					}
				}
				Msg.WindowPos = newPos;
			}
		}
		
		protected internal override void Click()
		{
			base.Click();
			// Clicking flips between button and expanded mode.
			ButtonMode = ! ButtonMode;
		}
		
		protected internal override void Resize()
		{
			base.Resize();
			// Re-pins the display to its corner and rescales every shape after any size change.
			AdjustAnchorPosition( Width, Height );
			UpdateShapes();
		}
		
		protected internal override void SetParent( TWinControl AParent )
		{
			base.SetParent( AParent );
			if (Parent != null)
			{
				AdjustAnchorPosition( Width, Height );
			}
		}
		
		/// <summary>
		/// Starts in button mode with the timer off. The initial size and the saved expanded size
		/// both derive their height through Windows.a from the monitor's height and width.
		/// </summary>
		public TVirtualDisplay( Component AOwner )
		:
		base( AOwner )
		{
			base.BorderWidth = 0;
			BevelKind = TBevelKind.bkSoft;
			BevelOuter = TBevelCut.bvRaised;
			BevelInner = TBevelCut.bvLowered;
			IsButtonMode = true;
			Width = 32;
			Height = Windows.a( 32, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width );
			PollTimer = new TTimer( this );
			PollTimer.OnTimer = new TNotifyEvent( CheckMouseOutside );
			PollTimer.Interval = (UInt32) (500);
			PollTimer.Enabled = false;
			ButtonSize.cx = 100;
			ButtonSize.cy = Windows.a( 100, Forms.Screen.PrimaryMonitor.Height, Forms.Screen.PrimaryMonitor.Width );
			Color = unchecked( (TColor)(-16777201) );
			Hint = Elrevia.Delphi.Units.System.LoadResString( typeof( Units.VclFormContainer ), "Elrevia.Vcl.Design.VclFormContainer:sFormScreenPosition" );
		}
		
		/// <summary>
		/// Creates a shape owned by the display, so UpdateShapes finds it among the display's
		/// components. If any step throws, the shape is freed and the exception rethrown.
		/// </summary>
		public void AddForm( TCustomForm AForm, [DefaultParameterValue(true)] bool ADesignedForm )
		{
			TFormShape shape;
			shape = new TFormShape( this );
			try
			{
				shape.OnMouseDown = new TMouseEvent( ShapeMouseDown );
				shape.OnMouseMove = new TMouseMoveEvent( ShapeMouseMove );
				shape.OnMouseUp = new TMouseEvent( ShapeMouseUp );
				UpdateShapeBounds( AForm, shape );
				shape.Form = AForm;
				shape.DesignedForm = ADesignedForm;
				((TControl)shape).Parent = this;
				shape.Visible = true;
				// Repeats the non-designed color and the send-to-back now that the shape has a
				// parent, since SetDesignedForm ran before Parent was set.
				if (!ADesignedForm)
				{
					shape.Brush.Color = unchecked( (TColor)(-16777201) );
					((TControl)shape).SendToBack();
				}
			}
			catch
			{
				((TControl)shape).Free();
				throw;
			}
		}
		
		/// <summary>
		/// Places the display at its anchor corner of the parent's client area with the given size,
		/// and sets Anchors so it stays there when the parent resizes. Example: a client area of
		/// 800 x 600 and a size of 32 x 24 at bottom-right give (768, 576). Without a parent, or
		/// for an unlisted anchor value, nothing changes.
		/// </summary>
		public void AdjustAnchorPosition( int AWidth, int AHeight )
		{
			int newTop;
			int newLeft;
			TAnchors anchors;
			if (Parent != null)
			{
				switch (AnchorPoint)
				{
					case TAnchorPoint.apTopLeft:
						newTop = 0;
						newLeft = 0;
						anchors = TAnchors.akLeft | TAnchors.akTop;
						break;
					case TAnchorPoint.apBottomLeft:
						newTop = Parent.ClientHeight - AHeight;
						newLeft = 0;
						anchors = TAnchors.akLeft | TAnchors.akBottom;
						break;
					case TAnchorPoint.apTopRight:
						newTop = 0;
						newLeft = Parent.ClientWidth - AWidth;
						anchors = TAnchors.akRight | TAnchors.akTop;
						break;
					case TAnchorPoint.apBottomRight:
						newTop = Parent.ClientHeight - AHeight;
						newLeft = Parent.ClientWidth - AWidth;
						anchors = TAnchors.akRight | TAnchors.akBottom;
						break;
					default:
						return;
				}
				SetBounds( newLeft, newTop, AWidth, AHeight );
				Anchors = anchors;
			}
		}
		
		/// <summary>
		/// Recomputes every owned form shape from its form; shapes whose form is null are skipped.
		/// </summary>
		public void UpdateShapes()
		{
			int lastIndex;
			lastIndex = TComponentHelper.get_ComponentCount( this ) - 1;
			for (int index = 0; index <= lastIndex; ++index)
			{
				if (TComponentHelper.get_Components( this, index ) is TFormShape)
				{
					TFormShape shape = TComponentHelper.get_Components( this, index ) as TFormShape;
					if (shape.Form != null)
					{
						UpdateShapeBounds( shape.Form, shape );
					}
				}
			}
		}
		
		[Browsable( false )]
		public TAnchorPoint AnchorPoint
		{
			get
			{
				TAnchorPoint Result = default;
				Result = CurrentAnchor;
				return Result;
			}
			set
			{
				SetAnchorPoint( value );
			}
		}
		
		[Browsable( false )]
		public bool ButtonMode
		{
			get
			{
				bool Result = default;
				Result = IsButtonMode;
				return Result;
			}
			set
			{
				SetButtonMode( value );
			}
		}
		
		/// <summary>
		/// Holds a single handler: adding replaces any existing one, and removing clears it only if
		/// the same handler is passed.
		/// </summary>
		[Browsable( false )]
		public event TNotifyEvent OnFormMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFormMoved( value );
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FormMovedHandler == value)
				{
					set_OnFormMoved( null );
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnFormMoved()
		{
			TNotifyEvent Result = default;
			Result = FormMovedHandler;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFormMoved( TNotifyEvent Value )
		{
			FormMovedHandler = Value;
		}
	}
}
