/*
 * Draws a 4-pixel shadow strip along a control's right or bottom edge. Assigning Control places
 * the window in screen coordinates next to the control. While the window is still hidden,
 * SetBounds copies the desktop pixels under the strip into FBitmap and darkens them with a
 * gradient. Paint only stretches that bitmap, and background erasing is suppressed, so the strip
 * shows a darkened copy of what lies beneath it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Controls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ShadowWnd
{
	#region Implementation
	public partial class TShadowWindow : Elrevia.Vcl.Controls.TCustomControl
	{
		internal  TControl FControl;
		internal  Elrevia.Vcl.Graphics.TBitmap FBitmap;
		internal  TControlSide FSide;
		
		/// <summary>
		/// Moves the free notification from the old control to the new one. The window is hidden
		/// before SetBounds so the capture sees the desktop rather than the strip itself. Example:
		/// a 100x200 control at (10,20) gets a right strip at (110,24) measuring 4x196. A control 4
		/// pixels or smaller on that side leaves the window hidden.
		/// </summary>
		internal void  setControl( TControl Value )
		{
			if  ( (FControl != null) )
				FControl.RemoveFreeNotification(this);
			FControl = Value;
			if  ( (FControl != null) )
			{
				FControl.FreeNotification(this);
				Elrevia.Vcl.Types.TPoint  LOrigin;
				
				if  ( (FControl.Parent != null) )
					LOrigin = FControl.ClientToScreen(FControl.ClientRect.TopLeft);
				else
					LOrigin = FControl.BoundsRect.TopLeft;
				Hide();
				switch (Side)
				{
					case TControlSide.csRight:
						if  ( (Control.Height <= 4) )
							return;
						SetBounds(LOrigin.X + Control.Width, LOrigin.Y + 4, 4, Control.Height - 4);
						break;
					case TControlSide.csBottom:
						if  ( (Control.Width <= 4) )
							return;
						SetBounds(LOrigin.X + 4, LOrigin.Y + Control.Height, Control.Width, 4);
						break;
				}
				Show();
			}
		}
		
		/// <summary>
		/// Returns the lightness component from the HLS conversion of one bitmap pixel.
		/// </summary>
		private static int  GetLuma( TShadowWindow Window, int X, int Y )
		{
			 ushort H = 0;
			 ushort L = 0;
			 ushort S = 0;
			
			Elrevia.Vcl.GraphUtil.Unit.ColorRGBToHLS((uint)(int)Window.FBitmap.Canvas[X, Y], ref H, ref L, ref S);
			return L;
		}
		
		/// <summary>
		/// Replaces the pixel with ColorAdjustLuma applied by Amount; the negative amounts used by
		/// SetBounds darken it.
		/// </summary>
		private static void  SetPixel( TShadowWindow Window, int X, int Y, int Depth, int Amount )
		{
			 Elrevia.Vcl.Graphics.TColor  C;
			
			C = Window.FBitmap.Canvas[X, Y];
			Window.FBitmap.Canvas[X, Y] = Elrevia.Vcl.GraphUtil.Unit.ColorAdjustLuma(C, Amount, (Elrevia.Delphi.LongBool)0);
		}
		
		/// <summary>
		/// Reports no erase, so the captured image is not overpainted before Paint.
		/// </summary>
		[MessageMethodAttribute(20)]
		public virtual void  WMEraseBkgnd( ref TWMEraseBkgnd Message )
		{
			Message.Result = 0;
		}
		
		protected override void  CreateParams( ref TCreateParams Params )
		{
			base.CreateParams(ref  Params);
			if  ( (ParentWindow != 0) )
				Params.Style = Params.Style & 3221225471 | 2147483648 | 0;
			Params.WindowClass.style = 2057;
			Params.ExStyle = Params.ExStyle | 8;
		}
		
		protected override void  Paint()
		{
			base.Paint();
			Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height), FBitmap);
		}
		
		protected override void  Notification( System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation )
		{
			base.Notification(AComponent, Operation);
			if  ( (Operation == TOperation.opRemove && AComponent == FControl) )
			{
				FControl = null;
				Visible = false;
			}
		}
		
		/// <summary>
		/// The window starts hidden on the right side, with the application window as its parent
		/// window.
		/// </summary>
		public TShadowWindow( System.ComponentModel.Component AOwner ) : base(AOwner)
		{
			Side = TControlSide.csRight;
			FBitmap = new Elrevia.Vcl.Graphics.TBitmap();
			FBitmap.HandleType = Elrevia.Vcl.Graphics.TBitmapHandleType.bmDDB;
			Hide();
			ParentWindow = Elrevia.Vcl.Forms.Unit.Application.Handle;
		}
		
		public TShadowWindow( System.ComponentModel.Component AOwner, TControlSide ControlSide, [DefaultParameterValueAttribute((dk)0)] [InAttribute()] dk Marker ) : this(AOwner)
		{
			Side = ControlSide;
		}
		
		public override void  Dispose()
		{
			if  ( !Disposed_ )
			{
				object LBitmap = FBitmap;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LBitmap);
				FBitmap = LBitmap as Elrevia.Vcl.Graphics.TBitmap;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Captures and shades only while hidden. Pixels with lightness below 58 are skipped. For
		/// the right side, Y starts at X, which leaves a top triangle untouched. In the middle rows
		/// the amount is -58+X*15, so with width 4, column 0 gets -58 and column 3 gets -13, fading
		/// away from the control. The bottom side swaps the axes and trims both ends.
		/// </summary>
		public override void  SetBounds( int ALeft, int ATop, int AWidth, int AHeight )
		{
			 int X;
			 int Y;
			
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			if  ( !Visible )
			{
				FBitmap.Width = Width;
				FBitmap.Height = Height;
				uint  LDC;
				
				LDC = Elrevia.Vcl.Windows.Unit.GetDC(Elrevia.Vcl.Windows.Unit.GetDesktopWindow());
				try
				{
					Elrevia.Vcl.Windows.Unit.StretchBlt(FBitmap.Canvas.Handle, 0, 0, Width, Height, LDC, Left, Top, Width, Height, 13369376);
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.ReleaseDC(Elrevia.Vcl.Windows.Unit.GetDesktopWindow(), LDC);
				}
				switch (Side)
				{
					case TControlSide.csRight:
						for (X = 0; X <= Width - 1; X ++)
						{
							for (Y = X; Y <= Height - 1; Y ++)
							{
								if  ( (GetLuma(this, X, Y) < 58) )
									continue;
								if  ( (Y <= Width) )
									SetPixel(this, X, Y, X, -58 + X * 15 + (Width - Y) * 10);
								else
								{
									if  ( (Y >= Height) )
										SetPixel(this, X, Y, X, -58 - (Width - X) * 15 - (Height - 8 - Y) * 15);
									else
										SetPixel(this, X, Y, X, -58 + X * 15);
								}
							}
						}
						break;
					case TControlSide.csBottom:
						for (Y = 0; Y <= Height - 1; Y ++)
						{
							for (X = Y; X <= Width - 1 - Y; X ++)
							{
								if  ( (GetLuma(this, X, Y) < 58) )
									continue;
								if  ( (X <= Height) )
									SetPixel(this, X, Y, Y, -58 + Y * 15 + (Height - X) * 10);
								else
								{
									if  ( (X >= Width - Height) )
										SetPixel(this, X, Y, Y, -58 - (Height - Y) * 15 - (Width - 8 - X) * 15);
									else
										SetPixel(this, X, Y, Y, -58 + Y * 15);
								}
							}
						}
						break;
				}
			}
		}
		
		static TShadowWindow()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShadowWnd.Unit).TypeHandle);
		}
		
		[System.ComponentModel.Browsable(false)]
		public  TControl Control
		{
			get
			{
				return FControl;
			}
			set
			{
				this.setControl(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public TControlSide Side
		{
			get
			{
				return FSide;
			}
			set
			{
				FSide = value;
			}
		}
	}
	#endregion
}
