namespace Elrevia.Together.DrawingSurface.Util {
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// This class contains a bunch of static methods for object scaling. It is not associated with the 'IZoom' interface.
	/// This was necessary to make scaling available for non-'Zoom' objects, like points, labels and such.
	/// </summary>
	public class ZoomHelper {
		// ---- unscale functions ---- //
		/// <summary>similar to scale( int x, float myScale )</summary>
		public static int unscale( int x, float myScale ) {
			// myScale must be nonzero. Example: 150 at scale 1.5 gives 100. Halves round to even,
			// so 5 at scale 2 gives 2.
			return (int)Math.Round( x / myScale );
		}

		/// <summary>similar to scale( Point toScale, float myScale )</summary>
		public static Point unscale( Point toScale, float myScale ) {
			return new Point( unscale( toScale.X, myScale ), unscale( toScale.Y, myScale ) );
		}

		/// <summary>similar to scale( Size toScale, float myScale )</summary>
		public static Size unscale( Size toScale, float myScale ) {
			return new Size( unscale( toScale.Width, myScale ), unscale( toScale.Height, myScale ) );
		}

		/// <summary>similar to scale( Rectangle toScale, float myScale )</summary>
		public static Rectangle unscale( Rectangle toScale, float myScale ) {
			return new Rectangle( unscale( toScale.X, myScale ), unscale( toScale.Y, myScale ), unscale( toScale.Width, myScale ), unscale( toScale.Height, myScale ) );
		}

		// ---- roundScale/ceilScale functions ---- //
		/// <summary>similar to roundScale( int x, float myScale )</summary>
		public static int roundScale( int x, float myScale ) {
			// Halves round to even: 3 at 0.5 gives 2, but 5 at 0.5 also gives 2.
			return (int)Math.Round( x * myScale );
		}
		/// <summary>similar to roundScale( int x, float myScale )</summary>
		public static int roundScale( float x, float myScale ) {
			return (int)Math.Round( x * myScale );
		}
		/// <summary>similar to roundScale( int x, float myScale )</summary>
		public static int ceilScale( int x, float myScale ) {
			// Rounds up, so 3 at 0.5 gives 2 and 1 at 0.1 gives 1; a scaled size never falls below
			// its exact value.
			return (int)Math.Ceiling( x * myScale );
		}
		/// <summary>scales an x-coordinate</summary>
		public static float scale( int x, float myScale ) {
			return x * myScale;
		}
		/// <summary>scales an x-coordinate</summary>
		public static float scale( float x, float myScale ) {
			return x * myScale;
		}
		/// <summary>similar to scale( Point toScale, float myScale )</summary>
		public static Point roundScale( Point toScale, float myScale ) {
			return new Point( roundScale( toScale.X, myScale ), roundScale( toScale.Y, myScale ) );
		}
		/// <summary>similar to scale( Point toScale, float myScale )</summary>
		public static Point ceilScale( Point toScale, float myScale ) {
			return new Point( ceilScale( toScale.X, myScale ), ceilScale( toScale.Y, myScale ) );
		}
		/// <summary>scales a given Point</summary>
		public static PointF scale( Point toScale, float myScale ) {
			return new PointF( scale( toScale.X, myScale ), scale( toScale.Y, myScale ) );
		}
		/// <summary>scales a given Point</summary>
		public static PointF scale( PointF toScale, float myScale ) {
			return new PointF( scale( toScale.X, myScale ), scale( toScale.Y, myScale ) );
		}
		/// <summary>similar to scale( PointF toScale, float myScale )</summary>
		public static PointF roundScale( PointF toScale, float myScale ) {
			// Values are whole numbers even though the type is PointF.
			return new PointF( (float)roundScale( toScale.X, myScale ), (float)roundScale( toScale.Y, myScale ) );
		}
		/// <summary>similar to scale( Size toScale, float myScale )</summary>
		public static Size roundScale( Size toScale, float myScale ) {
			return new Size( roundScale( toScale.Width, myScale ), roundScale( toScale.Height, myScale ) );
		}
		/// <summary>similar to scale( Size toScale, float myScale )</summary>
		public static Size ceilScale( Size toScale, float myScale ) {
			return new Size( ceilScale( toScale.Width, myScale ), ceilScale( toScale.Height, myScale ) );
		}
		/// <summary>scales a given Size</summary>
		public static SizeF scale( Size toScale, float myScale ) {
			return new SizeF( scale( toScale.Width, myScale ), scale( toScale.Height, myScale ) );
		}
		/// <summary>scales a given Size</summary>
		public static SizeF scale( SizeF toScale, float myScale ) {
			return new SizeF( scale( toScale.Width, myScale ), scale( toScale.Height, myScale ) );
		}
		/// <summary>similar to scale( Rectangle toScale, float myScale )</summary>
		public static Rectangle roundScale( Rectangle rect, float myScale ) {
			return new Rectangle(
				roundScale( rect.X, myScale ),
				roundScale( rect.Y, myScale ),
				roundScale( rect.Width, myScale ),
				roundScale( rect.Height, myScale ) );
		}
		/// <summary>similar to scale( Rectangle toScale, float myScale )</summary>
		public static Rectangle roundScale( RectangleF rect, float myScale ) {
			return new Rectangle(
				roundScale( rect.X, myScale ),
				roundScale( rect.Y, myScale ),
				roundScale( rect.Width, myScale ),
				roundScale( rect.Height, myScale ) );
		}
		/// <summary>similar to scale( Rectangle toScale, float myScale )</summary>
		public static Rectangle ceilScale( Rectangle rect, float myScale ) {
			// Location is rounded and size rounded up. Example: (1,1,3,3) at 0.5 gives (0,0,2,2).
			return new Rectangle(
				roundScale( rect.X, myScale ),
				roundScale( rect.Y, myScale ),
				ceilScale( rect.Width, myScale ),
				ceilScale( rect.Height, myScale ) );
		}
		/// <summary>scales a given Rectangle</summary>
		public static RectangleF scale( Rectangle rect, float myScale ) {
			return new RectangleF(
				scale( rect.X, myScale ),
				scale( rect.Y, myScale ),
				scale( rect.Width, myScale ),
				scale( rect.Height, myScale ) );
		}
		/// <summary>scales a given Rectangle</summary>
		public static RectangleF scale( RectangleF rect, float myScale ) {
			return new RectangleF(
				scale( rect.X, myScale ),
				scale( rect.Y, myScale ),
				scale( rect.Width, myScale ),
				scale( rect.Height, myScale ) );
		}

		// ---- scale (arrays) functions ---- //
		/// <summary>scales a Point-Array</summary>
		public static PointF[] scale( Point[] toScale, float myScale ) {
			PointF[] points = new PointF[toScale.Length];
			for (int i = 0; i < toScale.Length; i++)
				points[i] = scale( toScale[i], myScale );
			return points;
		}
		/// <summary>scales a PointF-Array</summary>
		public static PointF[] scale( PointF[] toScale, float myScale ) {
			PointF[] points = new PointF[toScale.Length];
			for (int i = 0; i < toScale.Length; i++)
				points[i] = scale( toScale[i], myScale );
			return points;
		}
		// ---- special scale functions ---- //
		/// <summary>scales a font</summary>
		public static Font scale( Font toScale, float myScale ) {
			// Size is read in the source font's unit but the new font is in pixels, so 10 points
			// at 1.5 becomes 15 pixels. The caller owns and disposes the returned Font.
			return new Font( toScale.Name, scale( toScale.Size, myScale ), toScale.Style, GraphicsUnit.Pixel );
		}
		/// <summary>scales the width of a pen</summary>
		public static Pen scale( Pen toScale, float myScale ) {
			// Clamped to 1 so lines stay visible at small zoom. Example: width 1 at 0.25 becomes
			// 1, not 0.25. The caller disposes the returned Pen.
			float penWidth = scale( toScale.Width, myScale );
			if (penWidth < 1)
				penWidth = 1;
			Pen p = new Pen( toScale.Color, penWidth );
			// Solid pens keep the default dash settings; all others copy both style and pattern.
			if (toScale.DashStyle != DashStyle.Solid) {
				p.DashStyle = toScale.DashStyle;
				p.DashPattern = toScale.DashPattern;
			}
			return p;
		}
		/// <summary>scales a MouseEventArgs-Object</summary>
		public static MouseEventArgs scale( MouseEventArgs toScale, float myScale ) {
			// Mouse and drag positions are unscaled, mapping screen to model coordinates. Example:
			// (200,100) at scale 2 gives (100,50).
			return new MouseEventArgs( toScale.Button, toScale.Clicks, unscale( toScale.X, myScale ), unscale( toScale.Y, myScale ), toScale.Delta );
		}
		/// <summary>scales a DragEventArgs-Object</summary>
		public static DragEventArgs scale( DragEventArgs toScale, float myScale ) {
			return new DragEventArgs( toScale.Data, toScale.KeyState, unscale( toScale.X, myScale ), unscale( toScale.Y, myScale ), toScale.AllowedEffect, toScale.Effect );
		}
	}
}
