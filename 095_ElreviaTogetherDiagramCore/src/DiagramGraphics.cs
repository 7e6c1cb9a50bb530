/*
 * Draws diagram shapes, text, images and XOR feedback at a zoom level by converting every incoming
 * position, size, rectangle, point array, path point and font through ZoomHelper with one stored
 * factor, then handing the converted values to SimpleDiagramGraphics or straight to its underlying
 * Graphics. Outlines are scaled only when the ZOOM_PEN bit is set in Mode. Brushes and colors are
 * never scaled. The clip region goes the other way: it is scaled when set or intersected, and
 * unscaled when read. Since _zoomFactor is the only state added here, changing ZoomFactor between
 * calls changes the scaling of every later call.
 */
namespace Elrevia.Together.DiagramCore
{
    public class DiagramGraphics : SimpleDiagramGraphics
    {

        /// <summary>
        /// Protected, so only subclasses can change the zoom after construction; the setter does no
        /// checking, and the new value applies to the next drawing call.
        /// </summary>
        protected float ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }
            set
            {
                _zoomFactor = value;
            }
        }

        /// <summary>
        /// The one factor used by every override below, both to scale drawing input and to unscale
        /// the clip in GetClip.
        /// </summary>
        private float _zoomFactor;

        /// <summary>
        /// Passes paintMode to the base class, and that value is read back through Mode in each
        /// ZOOM_PEN test; scale becomes the zoom factor.
        /// </summary>
        public DiagramGraphics(
        System.Drawing.Graphics g,
         float scale,
        int paintMode)
        : base(g, paintMode)
        {
            _zoomFactor = scale;
        }


        /// <summary>
        /// Same as the three-argument constructor, but the base class chooses the paint mode, so
        /// whether pens are scaled depends on that default.
        /// </summary>
        public DiagramGraphics(System.Drawing.Graphics g, float scale)
        : base(g)
        {
            _zoomFactor = scale;
        }


        /// <summary>
        /// The pen is replaced only in this local parameter when ZOOM_PEN is set, so the caller's
        /// variable still refers to the pen it passed; the coordinates are scaled on every call.
        /// </summary>
        public override void DrawPoint(System.Drawing.Pen pen, int x, int y)
        {
            if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
            {
                pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
            }

            base.DrawPoint(pen,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor));

        }

        /// <summary>
        /// Float variant of DrawPoint, with the same ZOOM_PEN pen test followed by coordinate
        /// scaling.
        /// </summary>
        public override void DrawPoint(System.Drawing.Pen pen, float x, float y)
        {
            if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
            {
                pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
            }


            base.DrawPoint(pen,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor));

        }

        /// <summary>
        /// Splits the point into X and Y so base.DrawPoint gets separately scaled coordinates.
        /// </summary>
        public override void DrawPoint(System.Drawing.Pen pen, System.Drawing.Point point)
        {
            if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
            {
                pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
            }

            base.DrawPoint(pen,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(point.X, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(point.Y, _zoomFactor));
        }

        /// <summary>
        /// PointF variant: X and Y are scaled one by one, as in the Point overload.
        /// </summary>
        public override void DrawPoint(System.Drawing.Pen pen, System.Drawing.PointF point)
        {
            if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
            {
                pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
            }

            base.DrawPoint(pen,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(point.X, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(point.Y, _zoomFactor));
        }


    /// <summary>
    /// Fill methods take a brush, so only the geometry is scaled and no ZOOM_PEN check is needed;
    /// the vertex array goes through ZoomHelper as a whole.
    /// </summary>
    public override void FillPolygon(System.Drawing.Brush brush, System.Drawing.Point[] pts)
    {

        base.FillPolygon(brush,
           Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pts, _zoomFactor));

    }

    /// <summary>
    /// PointF version of the polygon fill, with the same geometry-only scaling.
    /// </summary>
    public override void FillPolygon(System.Drawing.Brush brush, System.Drawing.PointF[] pts)
    {

        base.FillPolygon(brush,
           Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pts, _zoomFactor));

    }

    /// <summary>
    /// Outline polygons check ZOOM_PEN for the pen, then scale the whole vertex array.
    /// </summary>
    public override void DrawPolygon(System.Drawing.Pen pen, System.Drawing.Point[] pts)
    {

        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawPolygon(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pts, _zoomFactor));
    }

    /// <summary>
    /// PointF version of DrawPolygon, with the same pen test and whole-array scaling.
    /// </summary>
    public override void DrawPolygon(System.Drawing.Pen pen, System.Drawing.PointF[] pts)
    {

        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawPolygon(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pts, _zoomFactor));
    }

    /// <summary>
    /// The rectangle is scaled as one value, so its location and size both change with the zoom.
    /// </summary>
    public override void FillRectangle(System.Drawing.Brush brush, System.Drawing.Rectangle r)
    {

        base.FillRectangle(brush,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// RectangleF overload of the rectangle fill; the brush is passed on unchanged.
    /// </summary>
    public override void FillRectangle(System.Drawing.Brush brush, System.Drawing.RectangleF r)
    {

        base.FillRectangle(brush,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// Unlike the int overloads of FillEllipse and DrawEllipse, this int overload uses roundScale
    /// for all four values.
    /// </summary>
    public override void FillRectangle(System.Drawing.Brush brush, int x, int y, int width, int height)
    {

        base.FillRectangle(brush,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(x, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(y, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(width, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(height, _zoomFactor));

    }

    /// <summary>
    /// Float overload, scaled with ZoomHelper.scale rather than roundScale.
    /// </summary>
    public override void FillRectangle(System.Drawing.Brush brush, float x, float y, float width, float height)
    {

        base.FillRectangle(brush,
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor));

    }

    /// <summary>
    /// Same pen test as the other outline methods, then the rectangle is scaled as a whole.
    /// </summary>
    public override void DrawRectangle(System.Drawing.Pen pen, System.Drawing.Rectangle r)
    {

        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawRectangle(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// RectangleF variant of DrawRectangle, with the same pen test and whole-rectangle scaling.
    /// </summary>
    public override void DrawRectangle(System.Drawing.Pen pen, System.Drawing.RectangleF r)
    {

        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawRectangle(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// Int overload; like FillRectangle's int form, it uses roundScale on each of the four values
    /// after the pen test.
    /// </summary>
    public override void DrawRectangle(System.Drawing.Pen pen, int x, int y, int width, int height)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }



        base.DrawRectangle(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(height, _zoomFactor));
    }

    /// <summary>
    /// Float overload, scaled with ZoomHelper.scale.
    /// </summary>
    public override void DrawRectangle(System.Drawing.Pen pen, float x, float y, float width, float height)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }



        base.DrawRectangle(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor));
    }

    /// <summary>
    /// Only the bounding rectangle is scaled; the ellipse follows from it.
    /// </summary>
    public override void FillEllipse(System.Drawing.Brush brush, System.Drawing.Rectangle r)
    {

        base.FillEllipse(brush,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// RectangleF variant of FillEllipse; only the bounding rectangle is scaled.
    /// </summary>
    public override void FillEllipse(System.Drawing.Brush brush, System.Drawing.RectangleF r)
    {

        base.FillEllipse(brush,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// Calls Graphics.FillEllipse directly instead of base.FillEllipse, so none of the base class's
    /// own FillEllipse logic runs here; the ints go through ZoomHelper.scale, not roundScale.
    /// </summary>
    public override void FillEllipse(System.Drawing.Brush brush, int x, int y, int width, int height)
    {


        Graphics.FillEllipse(brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor));

    }

    /// <summary>
    /// The pen is scaled under ZOOM_PEN, and the ellipse is scaled through its bounding rectangle.
    /// </summary>
    public override void DrawEllipse(System.Drawing.Pen pen, System.Drawing.Rectangle r)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawEllipse(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// RectangleF variant of DrawEllipse, with the same pen test.
    /// </summary>
    public override void DrawEllipse(System.Drawing.Pen pen, System.Drawing.RectangleF r)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawEllipse(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));

    }

    /// <summary>
    /// Int overload; scaled with ZoomHelper.scale, unlike the rectangle int overloads that use
    /// roundScale.
    /// </summary>
    public override void DrawEllipse(System.Drawing.Pen pen, int x, int y, int width, int height)
    {



        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }



        base.DrawEllipse(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor));
    }

    /// <summary>
    /// Float overload of DrawEllipse, with the same pen test and per-value scaling.
    /// </summary>
    public override void DrawEllipse(System.Drawing.Pen pen, float x, float y, float width, float height)
    {



        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }



        base.DrawEllipse(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor));
    }

    /// <summary>
    /// Start and sweep angles are passed through untouched, because one factor scales both axes of
    /// the bounding rectangle equally. Drawing goes straight to Graphics, not base.DrawArc.
    /// </summary>
    public override void DrawArc(System.Drawing.Pen pen, System.Drawing.Rectangle r,
        float start, float sweep)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }


        Graphics.DrawArc(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor),
            start, sweep);
    }

    /// <summary>
    /// Int overload of DrawArc: the box values are scaled one by one, the angles are left
    /// unchanged, and the call goes directly to Graphics.
    /// </summary>
    public override void DrawArc(System.Drawing.Pen pen, int x, int y, int width, int height,
        float start, float sweep)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        Graphics.DrawArc(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor),
            start, sweep);
    }

    /// <summary>
    /// FillArc is carried out as Graphics.FillPie, so the filled area is a wedge of the scaled
    /// ellipse bounded by the two angles.
    /// </summary>
    public override void FillArc(System.Drawing.Brush brush, float x, float y, float width, float height, float start, float sweep)
    {

        Graphics.FillPie(brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(height, _zoomFactor),
            start, sweep);
    }

    /// <summary>
    /// Int overload of FillArc: roundScale on each box value, then Graphics.FillPie directly.
    /// </summary>
    public override void FillArc(System.Drawing.Brush brush, int x, int y, int width, int height, float start, float sweep)
    {

        Graphics.FillPie(brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(y, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(width, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(height, _zoomFactor),
            start, sweep);

    }

    /// <summary>
    /// This overload alone among the FillArc forms delegates to base.FillArc, after roundScale on
    /// the rectangle. Calling base rather than this keeps the rectangle from passing through these
    /// overrides a second time.
    /// </summary>
    public override void FillArc(System.Drawing.Brush brush, System.Drawing.Rectangle r, float start, float sweep)
    {

        base.FillArc(brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(r, _zoomFactor),
            start, sweep);
    }

    /// <summary>
    /// Pen test, then the scaled point array goes straight to Graphics.DrawLines.
    /// </summary>
    public override void DrawLines(System.Drawing.Pen pen, System.Drawing.Point[] pts)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }


        Graphics.DrawLines(pen, Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pts, _zoomFactor));

    }

    /// <summary>
    /// Both end points are scaled coordinate by coordinate; the int overload uses scale, not
    /// roundScale.
    /// </summary>
    public override void DrawLine(System.Drawing.Pen pen, int x1, int y1, int x2, int y2)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawLine(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x1, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y1, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x2, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y2, _zoomFactor));
    }

    /// <summary>
    /// Float version of DrawLine, with the same pen test and per-coordinate scaling.
    /// </summary>
    public override void DrawLine(System.Drawing.Pen pen, float x1, float y1, float x2, float y2)
    {


        if ((this.Mode & PaintMode.ZOOM_PEN) != 0)
        {
            pen = Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(pen, _zoomFactor);
        }

        base.DrawLine(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x1, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y1, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x2, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y2, _zoomFactor));
    }

    /// <summary>
    /// The pen is passed as given, with no ZOOM_PEN check in this method. Only the path geometry is
    /// scaled.
    /// </summary>
    public override void DrawPath(System.Drawing.Pen pen, System.Drawing.Drawing2D.GraphicsPath path)
    {

        // PathPoints gives an array separate from the path, so reading and scaling here leaves the
        // caller's path unchanged.
        System.Drawing.PointF[] allPoints = path.PathPoints;
        System.Drawing.PointF[] scaledPoints = new System.Drawing.PointF[path.PointCount];


        int i;
        // Each point is scaled on its own. A path with 4 points gives 4 scaled points, in the same
        // order as its types.
        for (i = 0; i < scaledPoints.Length; i++)
        {
            System.Drawing.PointF scaledPoint = allPoints[i];

            scaledPoint =
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(scaledPoint, _zoomFactor);

            scaledPoints[i] = scaledPoint;
        }

        // Reusing path.PathTypes keeps each point's role (start, line, curve, close) in place, so
        // only positions change and the shape's structure is kept.
        System.Drawing.Drawing2D.GraphicsPath newPath = new System.Drawing.Drawing2D.GraphicsPath(scaledPoints, path.PathTypes);

        base.DrawPath(pen, newPath);

    }


    /// <summary>
    /// Same copy-and-scale procedure as DrawPath, ending in a fill with the unscaled brush.
    /// </summary>
    public override void FillPath(System.Drawing.Brush brush, System.Drawing.Drawing2D.GraphicsPath path)
    {

        System.Drawing.PointF[] allPoints = path.PathPoints;
        System.Drawing.PointF[] scaledPoints = new System.Drawing.PointF[path.PointCount];


        int i;
        // Builds the scaled copy point by point, leaving the input path as it was.
        for (i = 0; i < scaledPoints.Length; i++)
        {
            System.Drawing.PointF scaledPoint = allPoints[i];

            scaledPoint =
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(scaledPoint, _zoomFactor);

            scaledPoints[i] = scaledPoint;
        }

        // Same point types as the input, so subpaths and closures survive the scaling.
        System.Drawing.Drawing2D.GraphicsPath newPath = new System.Drawing.Drawing2D.GraphicsPath(scaledPoints, path.PathTypes);

        base.FillPath(brush, newPath);

    }



    /// <summary>
    /// The font is scaled on every call, whatever the ZOOM_PEN bit, so text grows and shrinks with
    /// the zoom; the brush is not changed.
    /// </summary>
    public override void DrawString(string str, System.Drawing.Font font, System.Drawing.Brush brush,
        float x, float y)
    {

        base.DrawString(str,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(font, _zoomFactor),
            brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor));

    }

    /// <summary>
    /// The layout rectangle and the font are both scaled, so wrapping inside the bounds matches the
    /// zoomed size; stringFormat is passed on unchanged.
    /// </summary>
    public override void DrawString(string str, System.Drawing.Font font, System.Drawing.Brush brush,
        System.Drawing.RectangleF bounds, System.Drawing.StringFormat stringFormat)
    {

        base.DrawString(str,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(font, _zoomFactor),
            brush,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(bounds, _zoomFactor),
            stringFormat);
    }

    /// <summary>
    /// Uses the image's own pixel size as the diagram size. A 40x30 image at (x, y) becomes
    /// DrawImage(image, x, y, 40, 30), and that overload does all the scaling, so nothing is scaled
    /// twice.
    /// </summary>
    public override void DrawImage(System.Drawing.Image image, float x, float y)
    {
        DrawImage(image, x, y, image.Width, image.Height);
    }

    /// <summary>
    /// Position and size are scaled separately, and the scaled values are handed to base.DrawImage,
    /// which stretches the image into the scaled box.
    /// </summary>
    public override void DrawImage(System.Drawing.Image image, float x, float y, float w, float h)
    {


        float x1 =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(x, _zoomFactor);

        float y1 =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(y, _zoomFactor);

        float w1 =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(w, _zoomFactor);

        float h1 =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(h, _zoomFactor);

        base.DrawImage(image,
            x1,
            y1,
            w1,
            h1);
    }



    /// <summary>
    /// XOR feedback methods use roundScale on their integer geometry and never scale the pen.
    /// </summary>
    public override void DrawXORRectangle(System.Drawing.Pen pen, System.Drawing.Rectangle r)
    {


        base.DrawXORRectangle(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(r, _zoomFactor));
    }

    /// <summary>
    /// XOR ellipse: its bounding rectangle goes through roundScale before base.DrawXOREllipse.
    /// </summary>
    public override void DrawXOREllipse(System.Drawing.Pen pen, System.Drawing.Rectangle r)
    {

        base.DrawXOREllipse(pen,
             Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(r, _zoomFactor));
    }

    /// <summary>
    /// The bounding rectangle and the start and end points sx, sy, ex, ey are all scaled.
    /// </summary>
    public override void DrawXORArc(System.Drawing.Pen pen, System.Drawing.Rectangle r, int sx, int sy, int ex, int ey)
    {

        // The rectangle and both end points go through the same roundScale, so the end points keep
        // their position relative to the scaled box.
        System.Drawing.Rectangle s =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(r, _zoomFactor);

        System.Drawing.Point ps =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(new System.Drawing.Point(sx, sy), _zoomFactor);
        System.Drawing.Point pe =
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(new System.Drawing.Point(ex, ey), _zoomFactor);
        base.DrawXORArc(pen, s, ps.X, ps.Y, pe.X, pe.Y);
    }

    /// <summary>
    /// Only the rectangle is scaled; the color is passed through as given.
    /// </summary>
    public override void FillXORRectangle(System.Drawing.Color color, System.Drawing.Rectangle r)
    {

        base.FillXORRectangle(color,
           Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(r, _zoomFactor));
    }

    /// <summary>
    /// Each end point is converted with roundScale before the base XOR line is drawn.
    /// </summary>
    public override void DrawXORLine(System.Drawing.Pen pen, System.Drawing.Point p1, System.Drawing.Point p2)
    {


        base.DrawXORLine(pen,
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(p1, _zoomFactor),
            Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(p2, _zoomFactor));
    }

    /// <summary>
    /// Packs the ints into points and calls this class's Point overload, which does the scaling.
    /// Scaling here as well would apply the zoom twice.
    /// </summary>
    public override void DrawXORLine(System.Drawing.Pen pen, int x1, int y1, int x2, int y2)
    {

        this.DrawXORLine(pen, new System.Drawing.Point(x1, y1), new System.Drawing.Point(x2, y2));
    }

    public override void DrawXORPolygon(System.Drawing.Pen pen, System.Drawing.Point[] pts)
    {




        // Builds a new array of the same length, so the caller's array is never modified. A null
        // pts throws when its Length is read, and an empty array passes through as empty.
        System.Drawing.Point[] ncta = new System.Drawing.Point[pts.Length];

        int i;
        for (i = 0; i < ncta.Length; i++)
        {

            System.Drawing.Point scaledPoint =
                Elrevia.Together.DiagramBasics.Util.ZoomHelper.roundScale(pts[i], _zoomFactor);


            ncta[i] = scaledPoint;
        }


        base.DrawXORPolygon(pen, ncta);
    }

    // setting and getting the clip is always done in viewcoordinates

    public override void SetClip(System.Drawing.Rectangle r)
    {

        // Converts the view rectangle to device coordinates and sets it directly on Graphics. This
        // is the reverse of the unscale in GetClip.
        Graphics.SetClip(Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));
        
    }

    public override System.Drawing.Rectangle GetClip()
    {
        // Reads the base clip in device coordinates and unscales it, so a rectangle passed to
        // SetClip comes back in the same coordinates, apart from any rounding in ZoomHelper.
        return Elrevia.Together.DiagramBasics.Util.ZoomHelper.unscale(base.GetClip(), _zoomFactor);
    }

    public override void IntersectClip(System.Drawing.Rectangle r)
    {
       
        // Intersects in device coordinates after scaling, which matches how SetClip stores the
        // clip.
        Graphics.IntersectClip(Elrevia.Together.DiagramBasics.Util.ZoomHelper.scale(r, _zoomFactor));
    }

}
}
