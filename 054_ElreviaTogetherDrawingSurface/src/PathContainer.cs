/*
 * Keeps a path as an ordered list of segments: a FirstPointSegment for the start, then LineSegment
 * and ArcSegment entries that begin where the previous one ends. addPoint and addArc maintain that
 * chain, starting each line at the last point and inserting a connecting line before an arc whose
 * start lies elsewhere. The list can be rendered into a GDI+ GraphicsPath, closed by adding a line
 * back to its start, or broken into PathItems of type 0 for the first point, 1 for a line end and
 * 3 for a cubic curve, where each arc becomes one Bézier curve per started 90 degrees of sweep.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Elrevia.Together.DrawingSurface.Util;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Holds an object's path, consisting of IPathSegment
    /// makes easier the task of implementing cloning, intersection
    /// and containment of the object's path
    /// </summary>
    public class PathContainer : IPathContainer
    {
        // collection of IPathSegment
        private ArrayList mySegments;

        // implementation of IPathContainer interface
        public object clone()
        {
            PathContainer container = new PathContainer();
            // ArrayList.Clone copies the list only, so the new container has its own list but
            // shares the segment objects, whose fields are public and writable.
            container.mySegments = (ArrayList)this.mySegments.Clone();

            return container;
        }

        public string toString()
        {
            // Produces a count line, then one line per segment, with no newline after the last
            // segment.
            string result = string.Format("{0} segments\n", this.mySegments.Count);

            for (int k = 0; k < mySegments.Count; k++)
            {
                result += ((IPathSegment)mySegments[k]).toString();
                if (k < mySegments.Count - 1)
                    result += "\n";
            }
            return result;
        }
        // end implementation

        /// <summary>
        /// Constructor
        /// </summary>
		public PathContainer()
        {
            mySegments = new ArrayList();
        }

        /// <summary>
        /// Add a point into path
        /// </summary>
        /// <param name="points">Point to be added</param>
        public void addPoints(PointF[] points)
        {
            for (int k = 0; k < points.Length; k++)
                addPoint(points[k]);
        }

        /// <summary>
        /// Add a point into path
        /// </summary>
        /// <param name="points">Point to be added</param>
        public void addPoint(float x, float y)
        {
            this.addPoint(new PointF(x, y));
        }

        /// <summary>
        /// Add a point into path
        /// </summary>
        /// <param name="pt">Point to be added</param>
        public void addPoint(PointF pt)
        {
            // The first point becomes a FirstPointSegment; each later point becomes a line from
            // the previous segment's last point, so adding (0,0), (10,0), (10,5) yields moveTo
            // (0,0), lineTo (10,0), lineTo (10,5).
            if (mySegments.Count == 0)
                mySegments.Add(new FirstPointSegment(pt));
            else
            {
                PointF lastPt = ((IPathSegment)mySegments[mySegments.Count - 1]).getLastPoint();
                mySegments.Add(new LineSegment(lastPt, pt));
            }
        }

        /// <summary>
        /// Add an arc into path
        /// </summary>
        /// <param name="arcRect">Arc's rectangle</param>
        /// <param name="arcAngleStart">Arc starting angle</param>
        /// <param name="arcAngleExtent">Arc sweeping angle</param>
        public void addArc(RectangleF arcRect, double arcAngleStart, 
            double arcAngleExtent)
        {
            IPathSegment arcSegment =
                new PathContainer.ArcSegment(arcRect, arcAngleStart, arcAngleExtent);

            // On an empty path the arc's start point is added first, so the coincidence test below
            // then finds the ends equal and adds no extra line.
            if (mySegments.Count == 0)
                this.addPoint(arcSegment.getFirstPoint());

            // When the arc does not start where the path currently ends, a straight line to the
            // arc's start is inserted so the chain stays continuous.
            if (!Elrevia.Together.DrawingSurface.Util.Geom.coincidentPoints(arcSegment.getFirstPoint(), 
                ((IPathSegment)mySegments[mySegments.Count - 1]).getLastPoint()))
                this.addPoint(arcSegment.getFirstPoint());

            mySegments.Add(arcSegment);
        }

        /// <summary>
        /// Add an arc into path
        /// </summary>
        /// <param name="arcRectX">Arc's rectangle x</param>
        /// <param name="arcRectY">Arc's rectangle y</param>
        /// <param name="arcRectWidth">Arc's rectangle width</param>
        /// <param name="arcRectHeight">Arc's rectangle height</param>
        /// <param name="arcAngleStart">Arc starting angle</param>
        /// <param name="arcAngleExtent">Arc sweeping angle</param>
        public void addArc(float arcRectX, float arcRectY, float arcRectWidth, float arcRectHeight, 
            double arcAngleStart, double arcAngleExtent)
        {
            addArc(new RectangleF(arcRectX, arcRectY, arcRectWidth, arcRectHeight), arcAngleStart, arcAngleExtent);
        }

        /// <summary>
        /// Clear the path
        /// </summary>
        public void clear()
        {
            mySegments.Clear();
        }

        /// <summary>
        /// Get collectin of IPathSegment
        /// </summary>
        /// <returns>collection of IPathSegment</returns>
        public ICollection getPathSegments()
        {
            // Returns a new list, so callers can reorder or remove items without touching this
            // container's list; the segment objects themselves are shared.
            return new ArrayList(this.mySegments);
        }

        /// <summary>
        /// Transforms the PathContainer in a GraphicsPath
        /// </summary>
        /// <returns>GraphicsPath</returns>
        public System.Drawing.Drawing2D.GraphicsPath toGraphicsPath()
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            // FirstPointSegment is skipped because the first line or arc already carries its own
            // start point, and CloseFigure joins the last point back to the first; a path holding
            // only a first point yields no drawn geometry.
            gp.StartFigure();
            for (int k = 0; k < mySegments.Count; k++)
            {
                if (mySegments[k] is FirstPointSegment) continue;
                if (mySegments[k] is LineSegment)
                {
                    PathContainer.LineSegment line = (mySegments[k] as PathContainer.LineSegment);
                    gp.AddLine(line.myStartPoint, line.myEndPoint);
                }
                if (mySegments[k] is ArcSegment)
                {
                    PathContainer.ArcSegment arc = (mySegments[k] as PathContainer.ArcSegment);
                    gp.AddArc(arc.myRect, (float)arc.myAngleStartDeg, (float)arc.myAngleExtentDeg);
                }
            }
            gp.CloseFigure();

            return gp;
        }

        public static ICollection getClosedPath(ICollection segments)
        {
            // Returns the input itself when empty or when its ends already coincide; otherwise it
            // returns a copy with a closing line appended, so a path running from (0,0) to (10,5)
            // gains a line from (10,5) back to (0,0).
            if (segments.Count == 0)
                return segments;

            ArrayList result = new ArrayList(segments);
            PointF firstPoint = ((IPathSegment)result[0]).getFirstPoint();
            PointF lastPoint = ((IPathSegment)result[result.Count - 1]).getLastPoint();

            if (!Elrevia.Together.DrawingSurface.Util.Geom.coincidentPoints(firstPoint, lastPoint))
            {
                result.Add(new PathContainer.LineSegment(lastPoint, firstPoint));
                return result;
            }

            return segments;
        }

        /// <summary>
        /// Edge path item (line, point, cubic curve)
        /// </summary>
        public class PathItem
        {
            /// <summary>
            /// This file uses 0 for a start point, 1 for a line end and 3 for a cubic curve; points
            /// a constructor does not set stay at (0,0).
            /// </summary>
            public int myType;
            public PointF myPoint1;
            public PointF myPoint2;
            public PointF myPoint3;

            public PathItem(int type, PointF pt1, PointF pt2, PointF pt3)
            {
                myType = type;
                myPoint1 = pt1;
                myPoint2 = pt2;
                myPoint3 = pt3;
            }

            public PathItem(int type)
            {
                myType = type;
            }

            public PathItem(int type, PointF pt1)
            {
                myType = type;
                myPoint1 = pt1;
            }

            public PathItem(int type, PointF pt1, PointF pt2)
            {
                myType = type;
                myPoint1 = pt1;
                myPoint2 = pt2;
            }
        }

        /// <summary>
        /// The first point in edge's path
        /// </summary>
        public class FirstPointSegment : IPathSegment
        {
            public PointF myPoint;

            public FirstPointSegment(PointF pt)
            {
                myPoint = pt;
            }

            // implementation of IPathSegment
            public bool belongsToLine(PointF pt1, PointF pt2)
            {
                return Elrevia.Together.DrawingSurface.Util.Geom.InfiniteLineContainsPoint(pt1, pt2, myPoint);
            }

            public PointF getFirstPoint()
            {
                return myPoint;
            }

            public PointF getLastPoint()
            {
                return myPoint;
            }

            public ICollection intersectWithLine(PointF startPoint, PointF endPoint)
            {
                // Yields a one-element list holding the point when the point lies on the given
                // line, else an empty list, so callers always receive a collection.
                if (Elrevia.Together.DrawingSurface.Util.Geom.LineContainsPoint(startPoint, endPoint, this.myPoint))
                {
                    ArrayList list = new ArrayList();
                    list.Add(this.myPoint);
                    return list;
                }
                else
                    return new ArrayList();
            }

            public ICollection getPathItems()
            {
                ArrayList list = new ArrayList();
                list.Add(new PathContainer.PathItem(0, myPoint));
                return list;
            }

            public string toString()
            {
                return string.Format("moveTo pt={0}", this.myPoint.ToString());
            }
        }

        /// <summary>
        /// The line in the path
        /// </summary>
        public class LineSegment : IPathSegment
        {
            public PointF myStartPoint;
            public PointF myEndPoint;

            public LineSegment(PointF startPoint, PointF endPoint)
            {
                myStartPoint = startPoint;
                myEndPoint = endPoint;
            }

            // implementation of IPathSegment
            public bool belongsToLine(PointF pt1, PointF pt2)
            {
                // A line counts as lying on the given line only if both of its end points do.
                return Elrevia.Together.DrawingSurface.Util.Geom.InfiniteLineContainsPoint(pt1, pt2, myStartPoint)
                    && Elrevia.Together.DrawingSurface.Util.Geom.InfiniteLineContainsPoint(pt1, pt2, myEndPoint);
            }

            public PointF getFirstPoint()
            {
                return myStartPoint;
            }

            public PointF getLastPoint()
            {
                return myEndPoint;
            }

            public ICollection intersectWithLine(PointF startPoint, PointF endPoint)
            {
                return Elrevia.Together.DrawingSurface.Util.Geom.IntersectLines(myStartPoint, myEndPoint, startPoint, endPoint);
            }

            public ICollection getPathItems()
            {
                ArrayList list = new ArrayList();
                // Only the end point is emitted, because the start equals the previous item's last
                // point.
                list.Add(new PathContainer.PathItem(1, myEndPoint));
                return list;
            }
            // end implementation of IPathSegment

            public string toString()
            {
                return string.Format("lineTo pt={0}", this.myEndPoint.ToString());
            }
        }

        /// <summary>
        /// Arc in the path
        /// </summary>
        public class ArcSegment : IPathSegment
        {
            public RectangleF myRect;
            public double myAngleStartDeg;
            public double myAngleExtentDeg;

            public ArcSegment(RectangleF rect, double angleStartDeg, double angleExtentDeg)
            {
                myRect = rect;
                myAngleStartDeg = angleStartDeg;
                // The sweep is clamped to [-360, 360]: 450 becomes 360, -500 becomes -360, and the
                // start angle is left as given.
                myAngleExtentDeg = Math.Min(3.6E+2, Math.Max(-3.6E+2, angleExtentDeg));
            }

            // implementation of IPathSegment
            public bool belongsToLine(PointF pt1, PointF pt2)
            {
                // Arcs are never treated as lying on a straight line.
                return false;
            }

            public ICollection getPathItems()
            {
                ArrayList list = new ArrayList();
                // a and b are the semi-axes and (x, y) is the ellipse centre; angles in degrees
                // are converted to radians, with the cosine driving x and the sine driving y.
                float a = this.myRect.Width / 2;
                float b = this.myRect.Height / 2;
                float x = this.myRect.Left + a;
                float y = this.myRect.Top + b;
                // One curve per started quarter turn: a 100-degree sweep gives ceil(100/90) = 2
                // curves of 50 degrees each, 90 gives 1, and a zero sweep gives none, leaving an
                // empty list.
                int nPoints = (int)Math.Ceiling(Math.Abs(this.myAngleExtentDeg) / 9.0E+1);
                double complement = toRad(this.myAngleStartDeg);
                for (int k = 0; k < nPoints; k++)
                {
                    float increment = (float)toRad(this.myAngleExtentDeg / nPoints);
                    float cosres = (float)Math.Cos(complement);
                    float senres = (float)Math.Sin(complement);
                    float tangent = (float)tangenteUnitaria(increment);
                    // First control point: the start point pushed along its tangent by the factor,
                    // scaled by each semi-axis so the same formula fits an ellipse.
                    PointF pt1 = new PointF(x + (cosres - tangent * senres) * a, y + (senres + tangent * cosres) * b);
                    complement += increment;
                    cosres = (float)Math.Cos(complement);
                    senres = (float)Math.Sin(complement);
                    // Second control point: the end point pulled back along its tangent; pt3 is
                    // the end point on the ellipse itself.
                    PointF pt2 = new PointF(x + (cosres + tangent * senres) * a, y + (senres - tangent * cosres) * b);
                    PointF pt3 = new PointF(x + cosres * a, y + senres * b);
                    list.Add(new PathContainer.PathItem(3, pt1, pt2, pt3));
                }

                return list;
            }

            public PointF getFirstPoint()
            {
                float a = this.myRect.Width / 2;
                float b = this.myRect.Height / 2;
                float x = this.myRect.Left + a;
                float y = this.myRect.Top + b;
                float angleStart = (float)toRad(this.myAngleStartDeg);

                // For rect (0, 0, 20, 10) and start angle 0 this gives centre (10, 5) plus (10,
                // 0), which is (20, 5).
                return new PointF(x + (float)Math.Cos(angleStart) * a, y + (float)Math.Sin(angleStart) * b);
            }

            public PointF getLastPoint()
            {
                float a = this.myRect.Width / 2;
                float b = this.myRect.Height / 2;
                float x = this.myRect.Left + a;
                float y = this.myRect.Top + b;
                // Uses the clamped extent, so the last point agrees with the curves built in
                // getPathItems.
                float angleEnd = (float)toRad(this.myAngleStartDeg + this.myAngleExtentDeg);

                return new PointF(x + (float)Math.Cos(angleEnd) * a, y + (float)Math.Sin(angleEnd) * b);
            }

            public ICollection intersectWithLine(PointF startPoint, PointF endPoint)
            {
                return Elrevia.Together.DrawingSurface.Util.Geom.IntersectLineArc(startPoint, endPoint, this.myRect, this.myAngleStartDeg, this.myAngleExtentDeg);
            }
            // end implementation of IPathSegment

            private static double toRad(double angleDeg)
            {
                // 180 degrees maps to π radians and 90 degrees to π/2.
                return angleDeg / 1.8E+2 * Math.PI;
            }

            private static double tangenteUnitaria(double angle)
            {
                // Halving first and then taking sin/(1+cos) computes tan(θ/4), giving the standard
                // Bézier handle length 4/3·tan(θ/4); for θ = 90 degrees this is about 0.5523 of
                // the radius.
                angle /= 2;
                return 4.0 / 3 * Math.Sin(angle) / (1 + Math.Cos(angle));
            }

            public string toString()
            {
                return string.Format("arc {0}, angleStart={1}, angleExtent={2}", this.myRect.ToString(), 
                    this.myAngleStartDeg, this.myAngleExtentDeg);
            }
        }
    }
}
