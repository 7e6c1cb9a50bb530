using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Elrevia.Together.DiagramBasics.Util;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramCore
{
  /// <summary>
  /// Provides methods for painting tasks in the Elrevia diagram presentation.
  /// </summary>
  public class SimpleDiagramGraphics : IDiagramGraphics
  {
    /// <summary>
    /// Size of a point (a small rectangle) for the DrawPoint() method.
    /// </summary>
    protected const float pointSz = 0.3f;
    /// <summary>
    /// The wrapped GDI+ surface. The XOR methods also pass it to Win32Drawing.
    /// </summary>
    private System.Drawing.Graphics g;
    private int paintMode = 0;

    /// <summary>
    /// Contructor.
    /// </summary>
    /// <param name="g">The system drawing class.</param>
    public SimpleDiagramGraphics(Graphics g)
    {
      this.g = g;
      // Pixel page units make all coordinates, and the sizes from MeasureString, device pixels
      // regardless of the caller's earlier setting.
      this.g.PageUnit = GraphicsUnit.Pixel;
    }

    /// <summary>
    /// Contructor supporting paint modes.
    /// </summary>
    /// <param name="g">The system drawing class.</param>
    /// <param name="paintMode">Paint mode for drawing.</param>
    public SimpleDiagramGraphics(Graphics g, int paintMode)
      : this(g)
    {
      // Only stored and exposed through Mode; no drawing method here reads it.
      this.paintMode = paintMode;
    }

    #region IDiagramGraphics API

    /// <summary>
    /// Returns the paint mode.
    /// </summary>
    public int Mode
    {
      // Stays 0 when the single-argument constructor is used.
      get { return this.paintMode; }
    }

    /// <summary>
    /// Gets the currently used system drawing graphics object.
    /// </summary>
    protected Graphics Graphics
    {
      get { return this.g; }
      set { this.g = value; }
    }

    /// <summary>
    /// DpiX
    /// </summary>
    public float DpiX
    {
      get
      {
        return g.DpiX;
      }
    }

    /// <summary>
    /// DpiY
    /// </summary>
    public float DpiY
    {
      get
      {
        return g.DpiY;
      }
    }

    /// <summary>
    /// Draws a point using a small rectangle (even though the pixel size is (1, 1) in Windows.
    /// 0.3 was chosen to comply with Win32Drawing.Line).
    /// </summary>
    /// <param name="pen">Usually orange Orange "dot" Pen</param>
    /// <param name="x">X coordinate</param>
    /// <param name="y">Y coordinate</param>
    public virtual void DrawPoint(Pen pen, int x, int y)
    {
      // Drawn as the outline of a 0.3 by 0.3 rectangle, so the visible dot is about as large as
      // the pen width and is centred near (x, y).
      this.g.DrawRectangle(pen, x, y, pointSz, pointSz);
    }

    /// <summary>
    /// Draws a point using a small rectangle
    /// </summary>
    /// <param name="pen">Pen to be used</param>
    /// <param name="x">the x coordinate</param>
    /// <param name="y">the y coordinate</param>
    public virtual void DrawPoint(Pen pen, float x, float y)
    {
      // Same 0.3 outline rectangle as the int overload, at fractional coordinates.
      this.g.DrawRectangle(pen, x, y, pointSz, pointSz);
    }

    /// <summary>
    /// Draws a point using a small rectangle
    /// </summary>
    /// <param name="pen">Pen to be used</param>
    /// <param name="point">the point</param>
    public virtual void DrawPoint(Pen pen, Point point)
    {
      this.g.DrawRectangle(pen, point.X, point.Y, pointSz, pointSz);
    }

    /// <summary>
    /// Draws a point using a small rectangle
    /// </summary>
    /// <param name="pen">Pen to be used</param>
    /// <param name="point">the point</param>			
    public virtual void DrawPoint(Pen pen, PointF point)
    {
      this.g.DrawRectangle(pen, point.X, point.Y, pointSz, pointSz);
    }

    /// <summary>
    /// Fills a polygon. A combination of the system graphics class methods: FillPolygon() and DrawPolygon().
    /// </summary>
    /// <param name="brush">Brush to be used for filling the polygon</param>
    /// <param name="pts">An array of points specifying the polygon</param>
    public virtual void FillPolygon(Brush brush, Point[] pts)
    {
      // Only fills the interior; no outline is drawn by this call.
      this.g.FillPolygon(brush, pts);
    }

    /// <summary>
    /// Fills a polygon. A combination of the system graphics class methods: FillPolygon() and DrawPolygon().
    /// </summary>
    /// <param name="brush">Brush to be used for filling the polygon</param>
    /// <param name="pts">An array of points specifying the polygon</param>
    public virtual void FillPolygon(Brush brush, PointF[] pts)
    {
      // Only fills the interior; no outline is drawn by this call.
      this.g.FillPolygon(brush, pts);
    }

    /// <summary>
    /// Draws an outline of a polygon. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the polygon</param>
    /// <param name="pts">An array of points specifying the polygon</param>
    public virtual void DrawPolygon(Pen pen, Point[] pts)
    {
      this.g.DrawPolygon(pen, pts);
    }

    /// <summary>
    /// Draws an outline of a polygon. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the polygon</param>
    /// <param name="pts">An array of points specifying the polygon</param>
    public virtual void DrawPolygon(Pen pen, PointF[] pts)
    {
      this.g.DrawPolygon(pen, pts);
    }

    /// <summary>
    /// Fills the rectangle r as described by a Rectangle. System graphics class method.
    /// </summary>
    /// <param name="brush">The Brush used to fill r</param>
    /// <param name="r">-r System.Drawing.Rectangle structure containing the location and size of the rectangle</param>
    public virtual void FillRectangle(Brush brush, Rectangle r)
    {
      this.g.FillRectangle(brush, r);
    }

    /// <summary>
    /// Fills the rectangle r as described by a RectangleF. System graphics class method.
    /// </summary>
    /// <param name="brush">The Brush used to fill r</param>
    /// <param name="r">RectangleF structure containing the location and size of the rectangle</param>
    public virtual void FillRectangle(Brush brush, RectangleF r)
    {
      this.g.FillRectangle(brush, r);
    }

    /// <summary>
    /// Fills the rectangle r as described by the specified coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="brush">The Brush used to fill r </param>
    /// <param name="x">The x-coordinate of the rectangle</param>
    /// <param name="y">The y-coordinate of the rectangle</param>
    /// <param name="width">Width of the rectangle</param>
    /// <param name="height">Height of the rectangle</param>
    public virtual void FillRectangle(Brush brush, int x, int y, int width, int height)
    {
      this.g.FillRectangle(brush, x, y, width, height);
    }

    /// <summary>
    /// Fills the rectangle r as described by the specified coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="brush">The Brush used to fill r</param>
    /// <param name="x">The x-coordinate of the rectangle</param>
    /// <param name="y">The y-coordinate of the rectangle</param>
    /// <param name="width">Width of the rectangle</param>
    /// <param name="height">Height of the rectangle</param>
    public virtual void FillRectangle(Brush brush, float x, float y, float width, float height)
    {
      this.g.FillRectangle(brush, x, y, width, height);
    }

    /// <summary>
    /// Draws the outline of a rectangle r as described by a Rectangle.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the rectangle</param>
    /// <param name="r">System.Drawing.Rectangle structure containing the location and size of the rectangle</param>
    public virtual void DrawRectangle(Pen pen, Rectangle r)
    {
      this.g.DrawRectangle(pen, r);
    }

    /// <summary>
    /// Draws the outline of a rectangle r as described by a RectangleF.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the rectangle</param>
    /// <param name="r">System.Drawing.RectangleF structure containing the location and size of the rectangle</param>
    public virtual void DrawRectangle(Pen pen, RectangleF r)
    {
      // Passed as four floats because Graphics.DrawRectangle has no RectangleF overload.
      this.g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
    }

    /// <summary>
    /// Draws the outline of a rectangle specified by coordinates and size.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the rectangle</param>
    /// <param name="x">The x-coordinate of the rectangle</param>
    /// <param name="y">The y-coordinate of the rectangle</param>
    /// <param name="width">Width of the rectangle</param>
    /// <param name="height">Height of the rectangle</param>
    public virtual void DrawRectangle(Pen pen, int x, int y, int width, int height)
    {
      this.g.DrawRectangle(pen, x, y, width, height);
    }

    /// <summary>
    /// Draws the outline of a rectangle specified by coordinates and size.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the rectangle</param>
    /// <param name="x">The x-coordinate of the rectangle</param>
    /// <param name="y">The y-coordinate of the rectangle</param>
    /// <param name="width">Width of the rectangle</param>
    /// <param name="height">Height of the rectangle</param>
    public virtual void DrawRectangle(Pen pen, float x, float y, float width, float height)
    {
      this.g.DrawRectangle(pen, x, y, width, height);
    }

    /// <summary>
    /// Fills the interior of an ellipse defined by a bounding Rectangle. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the ellipse</param>
    /// <param name="r">System.Drawing.Rectangle structure that represents the bounding rectangle that defines
    /// the ellipse</param>
    public virtual void FillEllipse(Brush brush, Rectangle r)
    {
      this.g.FillEllipse(brush, r);
    }

    /// <summary>
    /// Fills the interior of an ellipse defined by a bounding RectangleF. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the ellipse</param>
    /// <param name="r">System.Drawing.RectangleF structure that represents the bounding rectangle that defines
    /// the ellipse</param>
    public virtual void FillEllipse(Brush brush, RectangleF r)
    {
      this.g.FillEllipse(brush, r);
    }

    /// <summary>
    /// Fills the interior of an ellipse defined by a bounding rectangle specified by a pair of coordinates,
    /// a width, and a height. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the ellipse</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="y">the y-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="width">Width of the bounding rectangle that defines the ellipse</param>
    /// <param name="height">Height of the bounding rectangle that defines the ellipse</param>
    public virtual void FillEllipse(Brush brush, int x, int y, int width, int height)
    {
      this.g.FillEllipse(brush, x, y, width, height);
    }

    /// <summary>
    /// Draws the outline of an ellipse defined by a bounding Rectangle. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the ellipse</param>
    /// <param name="r">System.Drawing.Rectangle structure that represents the bounding rectangle that defines
    /// the ellipse</param>
    public virtual void DrawEllipse(Pen pen, Rectangle r)
    {
      this.g.DrawEllipse(pen, r);
    }

    /// <summary>
    /// Draws the outline of an ellipse defined by a bounding RectangleF. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the ellipse</param>
    /// <param name="r">System.Drawing.RectangleF structure that represents the bounding rectangle that defines
    /// the ellipse</param>
    public virtual void DrawEllipse(Pen pen, RectangleF r)
    {
      this.g.DrawEllipse(pen, r);
    }

    /// <summary>
    /// Draws the outline of an ellipse defined by a bounding rectangle specified by coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the ellipse</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="width">Width of the bounding rectangle that defines the ellipse</param>
    /// <param name="height">Height of the bounding rectangle that defines the ellipse</param>
    public virtual void DrawEllipse(Pen pen, int x, int y, int width, int height)
    {
      this.g.DrawEllipse(pen, x, y, width, height);
    }

    /// <summary>
    /// Draws the outline of an ellipse defined by a bounding rectangle specified by coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the ellipse</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the bounding rectangle that defines the
    /// ellipse</param>
    /// <param name="width">Width of the bounding rectangle that defines the ellipse</param>
    /// <param name="height">Height of the bounding rectangle that defines the ellipse</param>
    public virtual void DrawEllipse(Pen pen, float x, float y, float width, float height)
    {
      this.g.DrawEllipse(pen, x, y, width, height);
    }

    /// <summary>
    /// Draws an arc representing a portion of an ellipse specified by a Rectangle. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen that determines the color, width, and style of the arc</param>
    /// <param name="r">System.Drawing.Rectangle structure that defines the boundaries of the ellipse.</param>
    /// <param name="start">Starting angle, measured in degrees clockwise from the x-axis, of the arc being drawn</param>
    /// <param name="sweep">Angle, measured in degrees clockwise from the start, of the arc being drawn</param>
    public virtual void DrawArc(Pen pen, Rectangle r, float start, float sweep)
    {
      this.g.DrawArc(pen, r, start, sweep);
    }

    /// <summary>
    /// Fills the interior of a pie section defined by a bounding Rectangle. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the pie section</param>
    /// <param name="r">Raystem.Drawing.Rectangle structure that represents the bounding rectangle that defines
    /// the pie section</param>
    /// <param name="start">Starting angle, measured in degrees clockwise from the x-axis, of the pie section
    /// being filled</param>
    /// <param name="sweep">Angle, measured in degrees clockwise from the start, of the pie section being
    /// filled</param>
    public virtual void FillArc(Brush brush, Rectangle r, float start, float sweep)
    {
      // Maps to FillPie, so the filled area is bounded by the arc and the two radii to the ellipse
      // centre, not by the chord.
      this.g.FillPie(brush, r, start, sweep);
    }

    /// <summary>
    /// Draws an arc representing a portion of an ellipse specified by a bounding rectangle specified by
    /// coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen that determines the color, width, and style of the arc</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="width">Width of the rectangle that defines the ellipse</param>
    /// <param name="height">Height of the rectangle that defines the ellipse</param>
    /// <param name="start">Starting angle, measured in degrees clockwise from the x-axis, of the arc being drawn</param>
    /// <param name="sweep">Angle, measured in degrees clockwise from the start, of the arc being drawn</param>
    public virtual void DrawArc(Pen pen, int x, int y, int width, int height, float start, float sweep)
    {
      this.g.DrawArc(pen, x, y, width, height, start, sweep);
    }

    /// <summary>
    /// Fills the interior of a pie section defined by a bounding rectangle specified by coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the pie section</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="width">Width of the rectangle that defines the ellipse</param>
    /// <param name="height">Height of the rectangle that defines the ellipse</param>
    /// <param name="start">Starting angle, measured in degrees clockwise from the x-axis, of the pie section
    /// being filled</param>
    /// <param name="sweep">Angle, measured in degrees clockwise from the start, of the pie section being
    /// filled</param>
    public virtual void FillArc(Brush brush, float x, float y, float width, float height, float start, float sweep)
    {
      // Mapped to FillPie, so the wedge includes the ellipse centre.
      this.g.FillPie(brush, x, y, width, height, start, sweep);
    }

    /// <summary>
    /// Fills the interior of a pie section defined by a bounding rectangle specified by coordinates and size. System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the pie section</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the rectangle that defines the ellipse</param>
    /// <param name="width">Width of the rectangle that defines the ellipse</param>
    /// <param name="height">Height of the rectangle that defines the ellipse</param>
    /// <param name="start">Starting angle, measured in degrees clockwise from the x-axis, of the pie section
    /// being filled</param>
    /// <param name="sweep">Angle, measured in degrees clockwise from the start, of the pie section being
    /// filled</param>
    public virtual void FillArc(Brush brush, int x, int y, int width, int height, float start, float sweep)
    {
      // Mapped to FillPie, so the wedge includes the ellipse centre.
      this.g.FillPie(brush, x, y, width, height, start, sweep);
    }

    /// <summary>
    /// Draws a sequence of connected lines passing through a sequence of Points. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen that determines the color, width, and style of the curve.</param>
    /// <param name="pts">An array of points that define the lines to draw</param>
    public virtual void DrawLines(Pen pen, Point[] pts)
    {
      // Needs at least two points; GDI+ rejects shorter arrays.
      this.g.DrawLines(pen, pts);
    }

    /// <summary>
    /// Draws a line connecting two points specified by coordinate pairs. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen that determines the color, width, and syle of the line</param>
    /// <param name="x1">The x-coordinate of the first point</param>
    /// <param name="y1">The y-coordinate of the first point</param>
    /// <param name="x2">The x-coordinate of the second point</param>
    /// <param name="y2">The y-coordinate of the second point</param>
    public virtual void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
    {
      this.g.DrawLine(pen, x1, y1, x2, y2);
    }

    /// <summary>
    /// Draws a line connecting two points specified by coordinate pairs. System graphics class method.
    /// </summary>
    /// <param name="pen">Pen that determines the color, width, and syle of the line</param>
    /// <param name="x1">The x-coordinate of the first point</param>
    /// <param name="y1">The y-coordinate of the first point</param>
    /// <param name="x2">The x-coordinate of the second point</param>
    /// <param name="y2">The y-coordinate of the second point</param>
    public virtual void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
    {
      this.g.DrawLine(pen, x1, y1, x2, y2);
    }

    /// <summary>
    /// Draws the outline of a specified path (GraphicPath object). System graphics class method.
    /// </summary>
    /// <param name="pen">Pen to be used for drawing the path</param>
    /// <param name="path">Path to be drawn</param>
    public virtual void DrawPath(Pen pen, GraphicsPath path)
    {
      this.g.DrawPath(pen, path);
    }

    /// <summary>
    /// Fills the interior of a specified path (GraphicPath). System graphics class method.
    /// </summary>
    /// <param name="brush">Brush to be used for filling the path</param>
    /// <param name="path">Path to fill</param>
    public virtual void FillPath(Brush brush, GraphicsPath path)
    {
      this.g.FillPath(brush, path);
    }

    /// <summary>
    /// Draws the specified text string at the specified location with the specified System.Drawing.Brush and
    /// System.Drawing.Font. System graphics class method.
    /// </summary>
    /// <param name="str">String to be drawn</param>
    /// <param name="font">Font to be used for the string</param>
    /// <param name="brush">Brush to be used for the string</param>
    /// <param name="x">Start of the string x-coordinate</param>
    /// <param name="y">Start of the string y-coordinate</param>
    public virtual void DrawString(string str, Font font, Brush brush, float x, float y)
    {
      this.g.DrawString(str, font, brush, x, y);
    }

    /// <summary>
    /// Draws the specified text string at the specified location with the specified Brush and Font objects
    /// using the specified Layout.
    /// </summary>
    /// <param name="str">String to be drawn</param>
    /// <param name="font">Font to be used for the string</param>
    /// <param name="brush">Brush to be used for the string</param>
    /// <param name="bounds">System.Drawing.RectangleF that represents the bounding rectangle for the text.</param>
    /// <param name="stringFormat">StringFormat that represents the formatting attributes, such as line spacing
    /// and alignment, that are applied to the text.</param>
    public virtual void DrawString(string str, Font font, Brush brush, RectangleF bounds, StringFormat stringFormat)
    {
      this.g.DrawString(str, font, brush, bounds, stringFormat);
    }

    /// <summary>
    /// Draws the specified Image at the specified location. System graphics class method.
    /// </summary>
    /// <param name="image">Image to draw</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the drawn image</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the drawn image</param>
    public virtual void DrawImage(Image image, float x, float y)
    {
      // Passing the image's pixel size keeps it at one image pixel per device pixel. Without it,
      // GDI+ would scale the image by its stored resolution against the screen DPI.
      g.DrawImage(image, x, y, image.Width, image.Height);
    }

    /// <summary>
    /// Draws the specified Image at the specified location. System graphics class method.
    /// </summary>
    /// <param name="image">Image to draw</param>
    /// <param name="x">The x-coordinate of the upper-left corner of the drawn image</param>
    /// <param name="y">The y-coordinate of the upper-left corner of the drawn image</param>
    /// <param name="w">Width of the Image</param>
    /// <param name="h">Height of the Image</param>
    public virtual void DrawImage(Image image, float x, float y, float w, float h)
    {
      // The image is stretched or shrunk to w by h.
      g.DrawImage(image, x, y, w, h);
    }

    #region Diagram Extensions : other Dot and Line Draw Methods

    /// <summary>
    /// Draws a XOR mode rectangle outline while dragging.
    /// </summary>
    /// <param name="pen">The pen must be created by IDiagramGraphics.getDragPen() method.</param>
    /// <param name="r">The rectangle bounds to be drawn, coordinates are absolute.</param>
    public virtual void DrawXORRectangle(Pen pen, Rectangle r)
    {
      // The Win32 calls ignore the GDI+ world transform, so its translation is added by hand.
      // Scale and rotation are not applied. The offset is truncated, so 12.7 becomes 12.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      // Rectangle is a struct, so shifting r leaves the caller's rectangle unchanged.
      r.Offset(tx, ty);
      // Win32Drawing takes corner coordinates, so Right and Bottom are passed instead of width and
      // height.
      Win32Drawing.Rectangle(pen, g, r.Left, r.Top, r.Right, r.Bottom);
    }

    /// <summary>
    /// Draws a XOR mode ellipse outline while dragging.
    /// </summary>
    /// <param name="pen">The pen must be created by IDiagramGraphics.getDragPen() method.</param>
    /// <param name="r">The rectangle bounds to be drawn, coordinates are absolute.</param>
    public virtual void DrawXOREllipse(Pen pen, Rectangle r)
    {
      // Same manual translation as DrawXORRectangle; only the transform offset is applied.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      r.Offset(tx, ty);
      // The bounding box is passed as left, top, right, bottom.
      Win32Drawing.Ellipse(pen, g, r.Left, r.Top, r.Right, r.Bottom);
    }

    /// <summary>
    /// Draws a XOR mode arc outline while dragging.
    /// </summary>
    /// <param name="pen">The pen must be created by IDiagramGraphics.getDragPen() method.</param>
    /// <param name="r">The rectangle bounds to be drawn, coordinates are absolute.</param>
    /// <param name="sx">Start point. Beginning of the arc -> absolute coordinates.</param>
    /// <param name="sy">Start point. Beginning of the arc -> absolute coordinates.</param>
    /// <param name="ex">End point. Ending of the arc -> absolute coordinates.</param>
    /// <param name="ey">End point. Ending of the arc -> absolute coordinates.</param>
    public virtual void DrawXORArc(Pen pen, Rectangle r, int sx, int sy, int ex, int ey)
    {
      // The bounding rectangle and the start and end points are translated alike.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      r.Offset(tx, ty);
      Win32Drawing.Arc(pen, g, r.Left, r.Top, r.Right, r.Bottom, sx + tx, sy + ty, ex + tx, ey + ty);
    }

    /// <summary>
    /// Fills a XOR mode rectangle surface while dragging.
    /// </summary>
    /// <param name="color">Result color must be calculated by <c>IDiagramGraphics.getInverseColor()</c> method.
    /// Color should be solid (brush with non trasparent color).</param>
    /// <param name="r">The rectangle bounds to be filled.</param>
    public virtual void FillXORRectangle(Color color, Rectangle r)
    {
      // Same manual translation as the other XOR methods, truncated to whole pixels.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      r.Offset(tx, ty);
      // The fill colour goes straight to Win32Drawing; no GDI+ brush is used.
      Win32Drawing.FillRectangle(color, g, r.Left, r.Top, r.Right, r.Bottom);
    }

    /// <summary>
    /// Method for drawing XOR lines while dragging (see <c>MB_XOR_MODE</c>).
    /// </summary>
    /// <param name="pen">Pen must be created by <c>IDiagramGraphics.getDragPen()</c> method.</param>
    /// <param name="p1">Point one of line.</param>
    /// <param name="p2">Point two of line.</param>
    public virtual void DrawXORLine(Pen pen, Point p1, Point p2)
    {
      // Both end points are shifted by the truncated transform offset before the Win32 call.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      Win32Drawing.Line(pen, g, p1.X + tx, p1.Y + ty, p2.X + tx, p2.Y + ty);
    }

    /// <summary>
    /// Method for drawing XOR lines while dragging (see <c>MB_XOR_MODE</c>).
    /// </summary>
    /// <param name="pen">Pen must be created by <c>IDiagramGraphics.getDragPen()</c> method.</param>
    /// <param name="x1">X-coordinate for beginning.</param>
    /// <param name="y1">Y-coordinate for beginning.</param>
    /// <param name="x2">X-coordinate for end.</param>
    /// <param name="y2">X-coordinate for end.</param>
    public virtual void DrawXORLine(Pen pen, int x1, int y1, int x2, int y2)
    {
      // Same translation as the Point overload, applied to the raw coordinates.
      int tx = (int) g.Transform.OffsetX;
      int ty = (int) g.Transform.OffsetY;
      Win32Drawing.Line(pen, g, x1 + tx, y1 + ty, x2 + tx, y2 + ty);
    }

    #endregion

    /// <summary>
    /// Sets the clipping region of this Graphics to a Rectangle Structure.
    /// </summary>
    /// <param name="r">System.Drawing.Rectangle structure that represents the new clip region.</param>
    public virtual void SetClip(Rectangle r)
    {
      // Replaces the current clip rather than intersecting with it; use IntersectClip to narrow
      // it.
      this.g.SetClip(r);
    }

    /// <summary>
    /// Gets the Rectangle Structure that bounds the clipping region of this Graphics.
    /// </summary>
    /// <returns>You must convert this to System.Drawing.Rectangle structure that represents a bounding rectangle
    /// for the clipping region of this Graphics.</returns>
    public virtual Rectangle GetClip()
    {
      // Each float component is rounded separately, so a clip at 10.6 with width 20.6 becomes 11
      // and 21.
      return Rectangle.Round(this.g.VisibleClipBounds);
    }

    /// <summary>
    /// Sets the clipping region of this Graphics to the intersection of the current clipping region and the
    /// specified System.Drawing.Rectangle.
    /// </summary>
    /// <param name="r">System.Drawing.Rectangle structure to intersect with the current clipping region of this
    /// Graphics.</param>
    public virtual void IntersectClip(Rectangle r)
    {
      // The result can only be smaller than or equal to the current clip.
      this.g.IntersectClip(r);
    }

    /// <summary>
    /// Measures the size of a String when drawn with the specified System.Drawing.Font.
    /// </summary>
    /// <param name="str">String to measure.</param>
    /// <param name="font">System.Drawing.Font that defines the text format of the string.</param>
    /// <returns>System.Drawing.Size that represents the size, in the current unit of a specified Graphics
    /// object, of the string specified by the text parameter as drawn with the font parameter.</returns>
    public virtual Size MeasureString(string str, Font font)
    {
      // ToSize truncates, so a measured width of 40.9 becomes 40 and can be a pixel narrower than
      // the drawn text.
      return g.MeasureString(str, font).ToSize();
    }

    /// <summary>
    /// Measures the size of a String when drawn with the specified System.Drawing.Font.
    /// </summary>
    ///<param name="str"> String to measure.</param>
    ///<param name="font">System.Drawing.Font that defines the text format of the string.</param>
    ///<param name="bounds">System.Drawing.RectangleF structure that specifies the maximum layout area for the text.</param>
    ///<param name="stringFormat">System.Drawing.StringFormat that represents formatting information for the string.</param>
    /// <returns>System.Drawing.Size that represents the size, in the current unit of a specified Graphics
    /// object, of the string specified by the text parameter as drawn with the font parameter.</returns>
    public virtual Size MeasureString(string str, Font font, RectangleF bounds, StringFormat stringFormat)
    {
      // Only the size of bounds limits the layout; its location has no effect on the result. The
      // result is truncated the same way.
      return g.MeasureString(str, font, bounds.Size, stringFormat).ToSize();
    }

    #endregion
  }
}
