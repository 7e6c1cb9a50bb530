/*
 * Draws outlines, filled rectangles and lines through gdi32 rather than GDI+, so each shape is
 * combined with the surface using the raster-operation mode given to SetROP2. Each drawing method
 * takes the Graphics' device context, selects a newly created pen or brush, sets that mode and
 * draws. It then puts the old object back, deletes the new one and releases the context. The
 * static constructor records DpiX and DpiY once, from a graphics made for a new Control.
 */
namespace Elrevia.Together.DrawingSurface.Util {
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Drawing;

	public class Win32Drawing {
		private static float dpiX;
		private static float dpiY;
		private static IDrawingGraphics graphics;
		static Win32Drawing() {
			graphics = new SimpleGraphics( new Control().CreateGraphics() );
			dpiX = graphics.DpiX;
			dpiY = graphics.DpiY;
		}

		/// <summary>
		/// ExactSpelling binds to these exact export names without looking for A or W suffixed
		/// variants.
		/// </summary>
		[DllImport("gdi32.dll", ExactSpelling=true)]
		public static extern IntPtr SelectObject(IntPtr hDC,IntPtr hObject);

		[DllImport("gdi32.dll", ExactSpelling=true)]
		public static extern IntPtr DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern int SetROP2(IntPtr hdc, int fnDrawMode);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern Bool MoveToEx(IntPtr hdc, int x, int y, IntPtr lastPoint);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern Bool LineTo(IntPtr hdc, int x, int y);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern IntPtr CreatePen(int type, int width, int color);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern IntPtr CreateSolidBrush(int color);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern Bool Rectangle(IntPtr hdc, int x1, int y1, int x2, int y2);

		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern Bool Ellipse(IntPtr hdc, int x1, int y1, int x2, int y2);
		
		[DllImport("gdi32.dll", ExactSpelling=true, SetLastError=true)]
		public static extern Bool Arc(IntPtr hdc, int x1, int y1, int x2, int y2, int xs, int ys, int xe, int ye);

		public static float DpiX {
			get {
				return dpiX;
			}
		}
		public static float DpiY {
			get {
				return dpiY;
			}
		}
		public static IDrawingGraphics Graphics {
			get {
				return graphics;
			}
		}

		public enum Bool {
			False = 0,
			True = 1
		}
		
		/// <summary>
		/// Raster-operation mode given to SetROP2 before every shape; it sets how pen pixels
		/// combine with the pixels already there.
		/// </summary>
		private static int drawingMode = 10;
		/// <summary>
		/// Pen-style codes for CreatePen: solidPen when the Pen's DashStyle is Solid, and dashPen
		/// for any other style, custom patterns included.
		/// </summary>
		public static int dashPen = 1, solidPen = 0;

		/// <summary>
		/// Coordinates are corners, not a size: left 10, top 20, right 60, bottom 50 outlines a
		/// 50×30 box. Only the pen's color, its truncated integer width and its solid-or-dashed
		/// style carry over.
		/// </summary>
		public static void Rectangle( Pen pen, Graphics g, int left, int top, int right, int bottom ) {
			int penstyle = (pen.DashStyle == DashStyle.Solid)? solidPen : dashPen;

			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreatePen( penstyle, (int)pen.Width, ConvertColor( pen.Color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode ); 
			Rectangle( hdc, left, top, right, bottom );
			// Reselecting the old object before DeleteObject keeps the new pen from being deleted
			// while still selected; ReleaseHdc comes last so the Graphics is usable again.
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}
		public static void Ellipse( Pen pen, Graphics g, int left, int top, int right, int bottom ) {
			int penstyle = (pen.DashStyle == DashStyle.Solid)? solidPen : dashPen;

			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreatePen( penstyle, (int)pen.Width, ConvertColor( pen.Color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode );
			Ellipse( hdc, left, top, right, bottom );
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}
		public static void Arc( Pen pen, Graphics g, int left, int top, int right, int bottom, int sx, int sy, int ex, int ey ) {
			int penstyle = (pen.DashStyle == DashStyle.Solid)? solidPen : dashPen;

			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreatePen( penstyle, (int)pen.Width, ConvertColor( pen.Color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode ); 
			Arc( hdc, left, top, right, bottom, sx, sy, ex, ey );
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}

		/// <summary>
		/// GDI Rectangle fills with the selected brush and outlines with whatever pen the device
		/// context already holds, so only the interior color is set here.
		/// </summary>
		public static void FillRectangle( Color color, Graphics g, int left, int top, int right, int bottom ) {
			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreateSolidBrush( ConvertColor( color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode ); 
			Rectangle( hdc, left, top, right, bottom );
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}
		public static void Line( Pen pen, Graphics g, int x1, int y1, int x2, int y2 ) {
			int penstyle = (pen.DashStyle == DashStyle.Solid)? solidPen : dashPen;

			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreatePen( penstyle, (int)pen.Width, ConvertColor( pen.Color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode );
			IntPtr ptr = IntPtr.Zero;
			// IntPtr.Zero asks MoveToEx not to report the previous position.
			MoveToEx( hdc, x1, y1, ptr );
			LineTo( hdc, x2, y2 );
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}
		/// <summary>
		/// Draws an open polyline from pts[0] through each later point, not joined back to the
		/// first; pts needs at least one element.
		/// </summary>
		public static void Polygon( Pen pen, Graphics g, Point[] pts ) {
			int penstyle = (pen.DashStyle == DashStyle.Solid)? solidPen : dashPen;

			IntPtr hdc = g.GetHdc();
			IntPtr pen_struct = CreatePen( penstyle, (int)pen.Width, ConvertColor( pen.Color ) );
			IntPtr old_obj = SelectObject( hdc, pen_struct );
			SetROP2( hdc, drawingMode );
			MoveToEx( hdc, pts[0].X, pts[0].Y, IntPtr.Zero );
			for (int i = 1; i < pts.Length; i++) {
				LineTo( hdc, pts[i].X, pts[i].Y );
			}
			SelectObject( hdc, old_obj );
			DeleteObject( pen_struct );
			g.ReleaseHdc( hdc );
		}

		public static int ConvertColor( Color clr ) {
			// Alpha is dropped, so translucent colors draw opaque; channels are placed in the
			// blue-green-red order the gdi32 calls expect.
			Color acolor = Color.FromArgb( 0, clr.B, clr.G, clr.R );
			// Pure red (255,0,0) becomes FromArgb(0,0,0,255), whose ToArgb value is 0x000000FF,
			// that is 255.
			int val = acolor.ToArgb();
			return val;
		}
	}
}
