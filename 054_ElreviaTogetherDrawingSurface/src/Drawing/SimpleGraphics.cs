/*
 * Wraps a GDI+ Graphics, forces its page unit to pixels, and forwards every shape, text, image,
 * clip, measure and transform call to it at a fixed zoom of 1. The XOR methods do not go through
 * GDI+ drawing. They read the translation of the current transform, add it to the given
 * coordinates, and pass the shifted coordinates to Win32Drawing helpers. All members share the one
 * wrapped Graphics, so a transform set through TranslateTransform or RotateTransform changes the
 * offset the XOR methods add later. Every member is virtual, so subclasses can change zoom or
 * drawing while keeping the shared state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface.Drawing
{
	public class SimpleGraphics : IDrawingGraphics
	{
		/// <summary>
		/// Every member draws through this field. Replacing it through the Graphics property does
		/// not set the pixel page unit again; only the constructor does that.
		/// </summary>
		protected Graphics _g;
		/// <summary>
		/// Set only by the three-argument constructor and 0 otherwise. This class exposes it
		/// through Mode and reads it nowhere else.
		/// </summary>
		private int _pmode;
		/// <summary>
		/// Chooses which bounds GetClip reports: VisibleClipBounds when true, ClipBounds when
		/// false.
		/// </summary>
		private bool _bUseVisibleClip = true;

		// by default makes pt 0.3 pixels wide
		protected const float pointSz = 0.3f;

		/// <summary>
		/// Chains with useVisibleClip true, so GetClip reports the visible clip bounds.
		/// </summary>
		public SimpleGraphics(Graphics g) : this(g, true)
		{
		}

		public SimpleGraphics(Graphics g, bool useVisibleClip)
		{
			_g = g; 
			// This changes the caller's Graphics object, so it stays in pixel units after this
			// wrapper is done with it.
			_g.PageUnit = GraphicsUnit.Pixel;
			_bUseVisibleClip = useVisibleClip;
		}

		/// <summary>
		/// Chains to the two-argument constructor first, so the page unit is set before the mode is
		/// stored.
		/// </summary>
		public SimpleGraphics(Graphics g, int paintMode, bool useVisibleClip) : this(g, useVisibleClip)
		{
			this._pmode = paintMode;
			this._bUseVisibleClip = useVisibleClip;			
		}

		/// <summary>
		/// Follows Zoom unless overridden, so a subclass that only changes Zoom changes LineZoom
		/// too.
		/// </summary>
		public virtual float LineZoom
		{
			get
			{
				return this.Zoom;
			}
		}

		/// <summary>
		/// A fixed 1 means this class applies no scaling of its own.
		/// </summary>
		public virtual float Zoom
		{
			get
			{
				return 1f;
			}
		}

		public int Mode
		{
			get
			{
				return this._pmode;
			}
		}

		protected Graphics Graphics
		{
			get
			{
				return _g;
			}
			set
			{
				_g = value;
			}
		}
        
		public float DpiX
		{
			get
			{
				return this._g.DpiX;
			}
		}

		public float DpiY
		{
			get
			{
				return this._g.DpiY;
			}
		}

		/// <summary>
		/// Draws the outline of a 0.3 by 0.3 rectangle at the point, so the pen's width sets the
		/// dot's visible size. A pen 1 pixel wide gives a dot about 1.3 pixels across.
		/// </summary>
		public virtual void DrawPoint(Pen pen, int x, int y)
		{
			_g.DrawRectangle(pen, x, y, pointSz, pointSz);
		}

		public virtual void DrawPoint(Pen pen, float x, float y)
		{
			_g.DrawRectangle(pen, x, y, pointSz, pointSz);
		}

		public virtual void DrawPoint(Pen pen, Point point)
		{
			_g.DrawRectangle(pen, point.X, point.Y, pointSz, pointSz);
		}

		public virtual void DrawPoint(Pen pen, PointF point)
		{
			_g.DrawRectangle(pen, point.X, point.Y, pointSz, pointSz);
		}

		public virtual void FillPolygon(Brush brush, Point[] pts)
		{
			_g.FillPolygon(brush, pts);
		}

		public virtual void FillPolygon(Brush brush, PointF[] pts)
		{
			_g.FillPolygon(brush, pts);
		}

		public virtual void DrawPolygon(Pen pen, Point[] pts)
		{
			_g.DrawPolygon(pen, pts);
		}

		public virtual void DrawPolygon(Pen pen, PointF[] pts)
		{
			_g.DrawPolygon(pen, pts);
		}

		public virtual void FillRectangle(Brush brush, Rectangle r)
		{
			_g.FillRectangle(brush, r);
		}

		public virtual void FillRectangle(Brush brush, RectangleF r)
		{
			_g.FillRectangle(brush, r);
		}

		public virtual void FillRectangle(Brush brush, int x, int y, int width, int height)
		{
			_g.FillRectangle(brush, x, y, width, height);
		}

		public virtual void FillRectangle(Brush brush, float x, float y, float width, float height)
		{
			_g.FillRectangle(brush, x, y, width, height);
		}

		public virtual void DrawRectangle(Pen pen, Rectangle r)
		{
			_g.DrawRectangle(pen, r);
		}

		/// <summary>
		/// Unpacked into floats because Graphics.DrawRectangle has no RectangleF overload.
		/// </summary>
		public virtual void DrawRectangle(Pen pen, RectangleF r)
		{
			_g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
		}

		public virtual void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			_g.DrawRectangle(pen, x, y, width, height);
		}

		public virtual void DrawRectangle(Pen pen, float x, float y, float width, float height)
		{
			_g.DrawRectangle(pen, x, y, width, height);
		}

		public virtual void FillEllipse(Brush brush, Rectangle r)
		{
			_g.FillEllipse(brush, r);
		}

		public virtual void FillEllipse(Brush brush, RectangleF r)
		{
			_g.FillEllipse(brush, r);
		}

		public virtual void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			_g.FillEllipse(brush, x, y, width, height);
		}
		public virtual void DrawEllipse(Pen pen, Rectangle r)
		{
			_g.DrawEllipse(pen, r);
		}		


		public virtual void DrawEllipse(Pen pen, RectangleF r)
		{
			_g.DrawEllipse(pen, r);
		}

		public virtual void DrawEllipse(Pen pen, int x, int y, int width, int height)
		{
			_g.DrawEllipse(pen, x, y, width, height);
		}

		public virtual void DrawEllipse(Pen pen, float x, float y, float width, float height)
		{
			_g.DrawEllipse(pen, x, y, width, height);
		}

		public virtual void DrawArc(Pen pen, Rectangle r, float start, float sweep)
		{
			_g.DrawArc(pen, r, start, sweep);
		}

		public virtual void DrawArc(Pen pen, RectangleF r, float start, float sweep)
		{
			_g.DrawArc(pen, r, start, sweep);
		}

		/// <summary>
		/// Maps to FillPie, so the filled area is the wedge between the arc and two radii to the
		/// ellipse centre. It is not the segment cut off by the chord.
		/// </summary>
		public virtual void FillArc(Brush brush, Rectangle r, float start, float sweep)
		{
			_g.FillPie(brush, r, start, sweep);
		}

		public virtual void DrawArc(Pen pen, int x, int y, int width, int height, float start, float sweep)
		{
			_g.DrawArc(pen, x, y, width, height, start, sweep);
		}

		public virtual void FillArc(Brush brush, float x, float y, float width, float height, float start, float sweep)
		{
			_g.FillPie(brush, x, y, width, height, start, sweep);
		}

		public virtual void FillArc(Brush brush, int x, int y, int width, int height, float start, float sweep)
		{
			_g.FillPie(brush, x, y, width, height, start, sweep);
		}

		public virtual void DrawLines(Pen pen, Point[] pts)
		{
			_g.DrawLines(pen, pts);
		}

		public virtual void DrawLines(Pen pen, PointF[] pts)
		{
			_g.DrawLines(pen, pts);
		}

		public virtual void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			_g.DrawLine(pen, x1, y1, x2, y2);
		}

		public virtual void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
		{
			_g.DrawLine(pen, x1, y1, x2, y2);
		}

		public virtual void DrawPath(Pen pen, GraphicsPath path)
		{
			//workaround for bug in GDI+
			if (path.PointCount != 0)
			{
				this._g.DrawPath(pen, path);
			}
		}

		public virtual void FillPath(Brush brush, GraphicsPath path)
		{
			//workaround for bug in GDI+
			if (path.PointCount != 0)
			{
				this._g.FillPath(brush, path);
			}
		}

		public virtual void DrawString(string str, Font font, Brush brush, float x, float y)
		{
			_g.DrawString(str, font, brush, x, y);
		}

		public virtual void DrawString(string str, Font font, Brush brush, float x, float y, StringFormat sf)
		{
			_g.DrawString(str, font, brush, x, y, sf);
		}

		public virtual void DrawString(string str, Font font, Brush brush, RectangleF bounds, StringFormat stringFormat)
		{
			_g.DrawString(str, font, brush, bounds, stringFormat);
		}

		public virtual void DrawImage(Image image, float x, float y)
		{
			// The image's own pixel Width and Height are passed so it draws at pixel size. The
			// plain DrawImage(image, x, y) would instead size it from the image's resolution.
			_g.DrawImage(image, x, y, (float)image.Width, (float)image.Height);
		}

		public virtual void DrawImage(Image image, float x, float y, float w, float h)
		{
			_g.DrawImage(image, x, y, w, h);
		}

		public virtual void DrawXORRectangle(Pen pen, Rectangle r) 
		{
			// Only the translation of the transform is used, and the cast truncates toward zero.
			// With an offset of (10.7, -3.2) the shift is (10, -3), so a rectangle at (5, 5) moves
			// to (15, 2).
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			r.Offset(offsetX, offsetY);
			// The helper takes edges rather than a size: Right is X plus Width and Bottom is Y
			// plus Height.
			Util.Win32Drawing.Rectangle(pen, this._g, r.Left, r.Top, r.Right, r.Bottom);
		}

		public virtual void DrawXOREllipse(Pen pen, Rectangle r)
		{
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			r.Offset(offsetX, offsetY);
			// Takes the same truncated translation and edge arguments as DrawXORRectangle.
			Util.Win32Drawing.Ellipse(pen, this._g, r.Left, r.Top, r.Right, r.Bottom);
		}

		/// <summary>
		/// The start and end points sx, sy, ex, ey get the same offset as the bounding
		/// rectangle.
		/// </summary>
		public virtual void DrawXORArc(Pen pen, Rectangle r, int sx, int sy, int ex, int ey)
		{
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			r.Offset(offsetX, offsetY);
			Util.Win32Drawing.Arc(pen, this._g, r.Left, r.Top, r.Right, r.Bottom, sx + offsetX, sy + offsetY, ex + offsetX, ey + offsetY);
		}

		public virtual void FillXORRectangle(Color color, Rectangle r)
		{
			//work in absolute coordinates representation
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			r.Offset(offsetX, offsetY);
			// Fills with a Color rather than a Brush, using the same shifted edges as the XOR
			// outlines.
			Util.Win32Drawing.FillRectangle(color, this._g, r.Left, r.Top, r.Right, r.Bottom);
		}


		public virtual void DrawXORLine(Pen pen, System.Drawing.Point p1, System.Drawing.Point p2)
		{
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			// Both endpoints get the same truncated offset.
			Util.Win32Drawing.Line(pen, this._g, p1.X + offsetX, p1.Y + offsetY, p2.X + offsetX, p2.Y + offsetY);
		}

		public virtual void DrawXORLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			Util.Win32Drawing.Line(pen, this._g, x1 + offsetX, y1 + offsetY, x2 + offsetX, y2 + offsetY);
		}

		public virtual void DrawXORPolygon(Pen pen, Point[] pts)
		{
		    int offsetX = (int)this._g.Transform.OffsetX;
			int offsetY = (int)this._g.Transform.OffsetY;

			// Point is a struct, so writing the shifted points into a new array leaves the
			// caller's array unchanged.
			System.Drawing.Point[] newPts = new Point[pts.Length];
			for (int i = 0; i < newPts.Length; i++)
			{
				newPts[i] = new Point(pts[i].X + offsetX, pts[i].Y + offsetY);
			}
			Util.Win32Drawing.Polygon(pen, this._g, newPts);
		}

		public virtual void SetClip(Rectangle r)
		{
			this._g.SetClip(r);
		}

		/// <summary>
		/// Both bounds are rounded to whole pixels, so ClipBounds of (0.4, 0, 99.6, 50) becomes (0,
		/// 0, 100, 50). VisibleClipBounds also intersects the clip with the visible area of the
		/// window.
		/// </summary>
		public virtual Rectangle GetClip()
		{
			if (this._bUseVisibleClip == false)
			{
				return Rectangle.Round(this._g.ClipBounds);
			}
			else
			{
				return Rectangle.Round(this._g.VisibleClipBounds);
			}
		}

		public virtual void IntersectClip(Rectangle r)
		{
			this._g.IntersectClip(r);
		}

		public virtual Size MeasureString(string str, Font font)
		{
			// ToSize truncates, so a measured 42.8 by 15.9 comes back as 42 by 15.
			return this._g.MeasureString(str, font).ToSize();
		}

		public virtual Size MeasureString(string str, Font font, RectangleF bounds, StringFormat stringFormat)
		{
			//note that calculations will be done off the size of the box so dimensions are all start at 0.
			return this._g.MeasureString(str, font, bounds.Size, stringFormat).ToSize();
		}

		/// <summary>
		/// This changes the shared transform. The XOR methods read only its translation part, which
		/// a rotation with Append order can also move.
		/// </summary>
		public virtual void RotateTransform(float angle, MatrixOrder order)
		{
			this._g.RotateTransform(angle, order);
		}

		/// <summary>
		/// After this call the XOR methods add an offset of zero.
		/// </summary>
		public virtual void ResetTransform()
		{
			this._g.ResetTransform();
		}

		/// <summary>
		/// Each later XOR call picks up this translation, truncated to whole pixels.
		/// </summary>
		public virtual void TranslateTransform(float dx, float dy, System.Drawing.Drawing2D.MatrixOrder order)
		{
			this._g.TranslateTransform(dx, dy, order);
		}
	}
}
