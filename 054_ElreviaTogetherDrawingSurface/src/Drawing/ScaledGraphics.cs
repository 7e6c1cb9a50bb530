using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Drawing {
	/// <summary>
	/// A specialized implementation of <see cref="SimpleGraphics" /> to be used with <see cref="ScalingConstants" /> or generally
	/// with graphics supporting scaling of primitives.
	/// If you are not using RenderingMode.Scaling you must not need this class or its subclasses.
	/// </summary>
	public class ScaledGraphics : SimpleGraphics {
		/// <summary> Paint mode flag telling that the line styles are scaled too. </summary>
		private const int PAINT_ALL_ZOOM = 64;

		/// <summary> float value representing the zoom factor applied on all primitives drawn through this instance. </summary>
		private float zoom;

		/// <summary> float value representing an extra zoom factor applied on the linestyles of all primitives drawn through this instance. </summary>
		private float lineZoom;

		/// <summary>
		/// [Convenience-], Initializes a new instance of <see cref="ScaledGraphics"/> with specified <see cref="System.Drawing.Graphics"/> instance, scaling values and painting options to perform painting operations.
		/// use of this constructor will be eualivalent to <c>ScaledGraphics( g, scale, scale, paintMode, useVisibleClip );</c>
		/// <seealso cref="ScaledGraphics(Graphics, float, float, int, bool)" />
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> instance where the scaled and non-scaled operations will be drawn.</param>
		/// <param name="scale">The zoom factor applied for all primitive strokers</param>
		/// <param name="paintMode">Painting options</param>
		/// <param name="useVisibleClip">if true it uses, it will limit the drawing area within the visible clip rectangle</param>
		public ScaledGraphics( Graphics g, float scale, int paintMode, bool useVisibleClip ) : this( g, scale, scale, paintMode, useVisibleClip ) {}


		/// <summary>
		/// Initializes a new instance of <see cref="ScaledGraphics"/> with specified <see cref="System.Drawing.Graphics"/> instance, scaling values and painting options to perform painting operations.
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> instance where the scaled and non-scaled operations will be drawn.</param>
		/// <param name="scale">The scale factor applicable to all drawing operations except line operations</param>
		/// <param name="lineScale">The line scale factor applicable to all line operations</param>
		/// <param name="paintMode">Painting options</param>
		/// <param name="useVisibleClip">if true it uses, it will limit the drawing area within the visible clip rectangle</param>
		public ScaledGraphics( Graphics g, float scale, float lineScale, int paintMode, bool useVisibleClip ) : base( g, paintMode, useVisibleClip ) {
			// The two factors are kept apart so shapes can grow with the view while line widths
			// follow a different factor; the other constructors set both to the same value.
			zoom = scale;
			lineZoom = lineScale;
		}


		/// <summary>
		/// [Convenience-] Initializes a new instance of <see cref="ScaledGraphics"/> with specified <see cref="System.Drawing.Graphics"/> instance, scaling value to perform painting operations with painting mode is equal to PAINT_ALL and specified drawing area limitation.
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> instance where the scaled and non-scaled operations will be drawn.</param>
		/// <param name="scale">The scale factor applicable to all drawing operations</param>
		/// <param name="useVisibleClip">if true it uses, it will limit the drawing area within the visible clip rectangle</param>
		public ScaledGraphics( Graphics g, float scale, bool useVisibleClip ) : base( g, useVisibleClip ) {
			// This constructor takes the base default paint mode, so whether pens are scaled
			// depends on that mode including PAINT_ALL_ZOOM.
			zoom = scale;
			lineZoom = scale;
		}

		/// <inheritdoc />
		public override float Zoom {
			get {
				return zoom;
			}
		}

		/// <inheritdoc />
		public override float LineZoom {
			get {
				return lineZoom;
			}
		}

		/// <inheritdoc />
		public override void DrawPoint( Pen pen, int x, int y ) {
			// Pens are rescaled by LineZoom only when the PAINT_ALL_ZOOM bit (64) is set in Mode;
			// otherwise stroke width stays the same at every zoom while positions still move with
			// zoom.
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPoint( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPoint( Pen pen, float x, float y ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPoint( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPoint( Pen pen, Point point ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPoint( pen, ZoomHelper.scale( point.X, zoom ), ZoomHelper.scale( point.Y, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPoint( Pen pen, PointF point ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPoint( pen, ZoomHelper.scale( point.X, zoom ), ZoomHelper.scale( point.Y, zoom ) );
		}

		/// <inheritdoc />
		public override void FillPolygon( Brush brush, Point[] pts ) {
			// Fills never touch a pen, so only the coordinates are scaled and the mode flag is not
			// consulted.
			base.FillPolygon( brush, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void FillPolygon( Brush brush, PointF[] pts ) {
			base.FillPolygon( brush, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPolygon( Pen pen, Point[] pts ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPolygon( pen, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPolygon( Pen pen, PointF[] pts ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawPolygon( pen, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void FillRectangle( Brush brush, Rectangle r) {
			base.FillRectangle( brush, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void FillRectangle( Brush brush, RectangleF r) {
			base.FillRectangle( brush, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void FillRectangle( Brush brush, int x, int y, int width, int height ) {
			// Integer rectangles go through roundScale so edges land on whole pixels; at zoom 1.5,
			// x = 3 and width = 5 give 4.5 and 7.5 before rounding.
			base.FillRectangle( brush, ZoomHelper.roundScale( x, zoom ), ZoomHelper.roundScale( y, zoom ),
									  ZoomHelper.roundScale( width, zoom ), ZoomHelper.roundScale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void FillRectangle( Brush brush, float x, float y, float width, float height ) {
			base.FillRectangle( brush, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
									  ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawRectangle( Pen pen, Rectangle r) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawRectangle( pen, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawRectangle( Pen pen, RectangleF r) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawRectangle( pen, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawRectangle( Pen pen, int x, int y, int width, int height ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawRectangle( pen, ZoomHelper.roundScale( x, zoom ), ZoomHelper.roundScale( y, zoom ),
										ZoomHelper.roundScale( width, zoom ), ZoomHelper.roundScale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawRectangle( Pen pen, float x, float y, float width, float height ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawRectangle( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void FillEllipse( Brush brush, Rectangle r) {
			base.FillEllipse( brush, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void FillEllipse( Brush brush, RectangleF r) {
			base.FillEllipse( brush, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void FillEllipse( Brush brush, int x, int y, int width, int height ) {
			// This overload draws straight on the wrapped Graphics and skips the base override, so
			// anything the base adds to FillEllipse does not happen here.
			Graphics.FillEllipse( brush, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawEllipse( Pen pen, Rectangle r) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawEllipse( pen, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawEllipse( Pen pen, RectangleF r) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawEllipse( pen, ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawEllipse( Pen pen, int x, int y, int width, int height ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawEllipse( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawEllipse( Pen pen, float x, float y, float width, float height ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawEllipse( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawArc( Pen pen, Rectangle r, float start, float sweep ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			// DrawArc goes straight to the wrapped Graphics; only the bounding box is scaled,
			// since start and sweep are angles and do not change with zoom.
			Graphics.DrawArc( pen, ZoomHelper.scale( r, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void DrawArc( Pen pen, RectangleF r, float start, float sweep ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			Graphics.DrawArc( pen, ZoomHelper.scale( r, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void DrawArc( Pen pen, int x, int y, int width, int height, float start, float sweep ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			Graphics.DrawArc( pen, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void FillArc( Brush brush, float x, float y, float width, float height, float start, float sweep ) {
			// Filled arcs are drawn as pies with the same bounding box and angles, so the wedge
			// runs back to the center.
			Graphics.FillPie( brush, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ),
				ZoomHelper.scale( width, zoom ), ZoomHelper.scale( height, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void FillArc( Brush brush, int x, int y, int width, int height, float start, float sweep ) {
			Graphics.FillPie( brush, ZoomHelper.roundScale( x, zoom ), ZoomHelper.roundScale( y, zoom ),
				ZoomHelper.roundScale( width, zoom ), ZoomHelper.roundScale( height, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void FillArc( Brush brush, Rectangle r, float start, float sweep ) {
			base.FillArc( brush, ZoomHelper.roundScale( r, zoom ), start, sweep );
		}

		/// <inheritdoc />
		public override void DrawLines( Pen pen, Point[] pts ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			Graphics.DrawLines( pen, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawLines( Pen pen, PointF[] pts ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			Graphics.DrawLines( pen, ZoomHelper.scale( pts, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawLine( Pen pen, int x1, int y1, int x2, int y2 ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			base.DrawLine( pen, ZoomHelper.scale( x1, zoom ), ZoomHelper.scale( y1, zoom ),
				ZoomHelper.scale( x2, zoom ), ZoomHelper.scale( y2, zoom ) );
		}


		/// <inheritdoc />
		public override void DrawLine( Pen pen, float x1, float y1, float x2, float y2 ) {
			if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
				pen = ZoomHelper.scale( pen, LineZoom );
			}
			// The float line overload uses roundScale while the int overload uses scale, so the
			// two can land half a pixel apart at fractional zooms.
			base.DrawLine( pen, ZoomHelper.roundScale( x1, zoom ), ZoomHelper.roundScale( y1, zoom ),
				ZoomHelper.roundScale( x2, zoom ), ZoomHelper.roundScale( y2, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawPath( Pen pen, GraphicsPath path ) {
			// An empty path is skipped entirely, since there is nothing to scale and no new path
			// needs building.
			if( path.PointCount != 0 ) {
				var points = new PointF[ path.PointCount ];
				int i = 0;
				// Each point is scaled on its own and PathTypes are reused unchanged, so the new
				// path keeps the same segment and curve structure with the same point count.
				foreach( PointF p in path.PathPoints ) {
					points[ i++ ] = ZoomHelper.roundScale( p, zoom );
				}
				if( ( this.Mode & PAINT_ALL_ZOOM ) != 0 ) {
					pen = ZoomHelper.scale( pen, LineZoom );
				}
				// The scaled path is a temporary copy and is disposed after drawing; the caller's
				// path is never changed.
				using( GraphicsPath newpath = new GraphicsPath( points, path.PathTypes ) ) {
					base.DrawPath( pen, newpath );
				}
			}
		}

		/// <inheritdoc />
		public override void FillPath( Brush brush, GraphicsPath path ) {
			if( path.PointCount != 0 ) {
				var points = new PointF[ path.PointCount ];
				int i = 0;
				foreach( PointF p in path.PathPoints ) {
					points[ i++ ] = ZoomHelper.roundScale( p, zoom );
				}
				using( var newpath = new GraphicsPath( points, path.PathTypes ) ) {
					base.FillPath( brush, newpath );
				}
			}
		}

		/// <inheritdoc />
		public override void DrawString( string str, Font font, Brush brush, float x, float y ) {
			// The font is scaled as well as the origin so text keeps its size relative to shapes;
			// at zoom 2, 10pt text at (5, 5) becomes 20pt at (10, 10).
			base.DrawString( str, ZoomHelper.scale( font, zoom ), brush, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawString( string str, Font font, Brush brush, float x, float y, StringFormat sf ) {
			base.DrawString( str, ZoomHelper.scale( font, zoom ), brush, ZoomHelper.scale( x, zoom ), ZoomHelper.scale( y, zoom ), sf );
		}

		/// <inheritdoc />
		public override void DrawString( string str, Font font, Brush brush, RectangleF bounds, StringFormat stringFormat ) {
			base.DrawString( str, ZoomHelper.scale( font, zoom ), brush, ZoomHelper.scale( bounds, zoom ), stringFormat );
		}

		/// <inheritdoc />
		public override void DrawImage( Image image, float x, float y ) {
			// The image's own pixel size is used as the logical size here, so it is scaled once by
			// the overload below and not twice.
			this.DrawImage( image, x, y, image.Width, image.Height );
		}

		/// <inheritdoc />
		public override void DrawImage( Image image, float x, float y, float w, float h ) {
			float nx = ZoomHelper.scale( x ,zoom );
			float ny = ZoomHelper.scale( y ,zoom );
			float nw = ZoomHelper.scale( w ,zoom );
			float nh = ZoomHelper.scale( h ,zoom );
			base.DrawImage( image, nx, ny, nw, nh );
		}

		/// <inheritdoc />
		public override void DrawXORRectangle( Pen pen, Rectangle r ) {
			// XOR outlines take integer rectangles and are rounded after scaling; the pen is
			// passed as is with no line zoom.
			base.DrawXORRectangle( pen, ZoomHelper.roundScale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawXOREllipse( Pen pen, Rectangle r ) {
			base.DrawXOREllipse( pen, ZoomHelper.roundScale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawXORArc( Pen pen, Rectangle r, int sx, int sy, int ex, int ey ) {
			Point s = ZoomHelper.roundScale( new Point( sx, sy ), zoom );
			Point e = ZoomHelper.roundScale( new Point( ex, ey ), zoom );
			base.DrawXORArc( pen, ZoomHelper.roundScale(r, zoom ) , s.X, s.Y, e.X, e.Y);
		}

		/// <inheritdoc />
		public override void FillXORRectangle( Color color, Rectangle r ) {
			base.FillXORRectangle( color, ZoomHelper.roundScale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawXORLine( Pen pen, Point p1, Point p2 ) {
			base.DrawXORLine( pen, ZoomHelper.roundScale( p1, zoom ), ZoomHelper.roundScale( p2, zoom ) );
		}

		/// <inheritdoc />
		public override void DrawXORLine( Pen pen, int x1, int y1, int x2, int y2 ) {
			// Routed through the Point overload so scaling happens once.
			DrawXORLine( pen, new Point( x1, y1 ), new Point( x2, y2 ) );
		}

		/// <inheritdoc />
		public override void DrawXORPolygon( Pen pen, Point[] pts ) {
			// Built as a new array so the caller's points are left unchanged.
			Point[] scaledPts = new Point[ pts.Length ];
			for( int i = 0; i < scaledPts.Length; i++ ) {
				Point p = ZoomHelper.roundScale( pts[ i ], zoom );
				scaledPts[ i ] = p;
			}
			base.DrawXORPolygon( pen, scaledPts);
		}

		/// <inheritdoc />
		public override void SetClip( Rectangle r ) {
			// Clip rectangles are given in logical units and scaled to device units before
			// reaching the wrapped Graphics.
			Graphics.SetClip( ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override Rectangle GetClip() {
			// The clip is turned back into logical units so a value read here can be handed to
			// SetClip again without scaling it twice.
			return ZoomHelper.unscale( base.GetClip(), zoom);
		}

		/// <inheritdoc />
		public override void IntersectClip( Rectangle r ) {
			Graphics.IntersectClip( ZoomHelper.scale( r, zoom ) );
		}

		/// <inheritdoc />
		public override void TranslateTransform( float dx, float dy, MatrixOrder order ) {
			// Translation offsets are logical distances, so they are scaled like coordinates; the
			// order argument is passed through untouched.
			Graphics.TranslateTransform( ZoomHelper.scale( dx, zoom ), ZoomHelper.scale( dy, zoom ), order );
		}
	}
}
