using System;
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Util {
    /// <summary>
    /// Utilitary class for 2D geometry.
    /// </summary>
    public class Geom {
        /// <summary>
        /// A path counts as empty when every point equals Point.Empty (0,0); an empty collection
        /// also returns true. Elements must be Points or the foreach cast throws.
        /// </summary>
        public static bool pathIsEmpty(ICollection points) {
            foreach (Point pt in points) {
                if (!pt.IsEmpty) {
                    return false;
                }
            }
            return true;
        }
        public static bool pathIsPoint(ICollection points) {
            // Unlike pathIsEmpty, an empty collection is not treated as a point.
            if (points.Count == 0) {
                return false;
            }
            if (points.Count == 1) {
                return true;
            }
            // Every later point is compared with the first, so a repeated coordinate of any value
            // counts as a single point.
            Point p = Point.Empty;
            bool first = true;
            foreach (Point pt in points) {
                if (first) {
                    p = pt;
                    first = false;
                } else {
                    if (!pt.Equals(p)) {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Computes the distance from a given rectangle to a point. If the point is inside the rectangle, the returned distance will be 0.
        /// </summary>
        /// <param name="rect">The source rectangle.</param>
        /// <param name="pt">The destination point.</param>
        /// <returns>The computed distance.</returns>
        public static double DistanceFromRectToPoint(Rectangle rect, Point pt) {
            // Right and Bottom are X+Width and Y+Height, so these corners lie one pixel past the
            // last covered pixel.
            Point tL = new Point(rect.Left, rect.Top);
            Point tR = new Point(rect.Right, rect.Top);
            Point bR = new Point(rect.Right, rect.Bottom);
            Point bL = new Point(rect.Left, rect.Bottom);

            double dist1 = DistanceFromSegmentToPoint(tL, bL, pt);
            double dist2 = DistanceFromSegmentToPoint(bL, bR, pt);
            double dist3 = DistanceFromSegmentToPoint(bR, tR, pt);
            double dist4 = DistanceFromSegmentToPoint(tR, tL, pt);

            // The result is the distance to the nearest of the four edges.
            return Math.Min(Math.Min(dist1, dist2), Math.Min(dist3, dist4));
        }
        /// <summary>
        /// Builds a rectangle as the union of two rectangles. If one of the rectangles is empty, the other's dimensions will be returned.
        /// </summary>
        /// <param name="r1">The first rectangle.</param>
        /// <param name="r2">The second rectangle.</param>
        /// <returns>The union rectangle.</returns>
        public static Rectangle UnionRects(Rectangle r1, Rectangle r2) {
            // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero. A zero-size
            // rectangle elsewhere, such as (5,5,0,0), is not empty and still goes through
            // Rectangle.Union.
            if (r1.IsEmpty && r2.IsEmpty) {
                return Rectangle.Empty;
            } else if (r1.IsEmpty) {
                return r2;
            } else if (r2.IsEmpty) {
                return r1;
            } else {
                return Rectangle.Union(r1, r2);
            }
        }
        /// <summary>
        /// Gets the center point of a rectangle.
        /// </summary>
        /// <param name="rect">The source rectangle.</param>
        /// <returns>The center point of the rectangle.</returns>
        public static Point RectangleCenter(Rectangle rect) {
            // round it correctly.
            int x = rect.X + (int) Math.Round(rect.Width / 2f);
            // Math.Round rounds halves to even, so Width 5 gives X+2 and Width 7 gives X+4.
            // Center() truncates instead and gives X+2 and X+3.
            int y = rect.Y + (int) Math.Round(rect.Height / 2f);
            return new Point(x, y);
        }
        /// <summary>
        /// Gets the center point of a rectangle.
        /// </summary>
        /// <param name="rect">The source rectangle.</param>
        /// <returns>The center point of the rectangle.</returns>
        public static PointF RectangleCenter(RectangleF rect) {
            // round it correctly.
            float x = rect.X + (float) Math.Round(rect.Width / 2f);
            // The half size is rounded to a whole number even for float rectangles. Width 3 gives
            // 1.5, which rounds to 2, so X 0.25 yields a centre X of 2.25.
            float y = rect.Y + (float) Math.Round(rect.Height / 2f);
            return new PointF(x, y);
        }
        /// <summary>
        /// Computes the distance to a line, given by two points.
        /// </summary>
        /// <param name="lp1">The first line point.</param>
        /// <param name="lp2">The second line point.</param>
        /// <param name="p">The point to which the distance is computed.</param>
        /// <returns>The computed distance.</returns>
        public static double DistanceToLine(Point lp1, Point lp2, Point p) {
            // vertical line
            if (lp1.X == lp2.X) {
                // Axis-aligned lines are handled here, which keeps dx and tan non-zero for the
                // division below.
                return Math.Abs(p.X - lp1.X);
            } else if (lp1.Y == lp2.Y) {
                return Math.Abs(p.Y - lp1.Y);
            }

            double yfrom = Math.Min(lp1.Y, lp2.Y);

            // difference in X and difference in Y
            double dx = Math.Abs(lp2.X - lp1.X);
            double dy = Math.Abs(lp2.Y - lp1.Y);

            // the slope of the line is tan (inclination) = dy / dx
            double tan = dy / dx;
            double inclinationAngle1 = Math.Atan(tan);

            // the corresponding y on the line when x = p.X.
            double y0 = (Math.Abs(p.Y - yfrom) / tan);

            double firstX = (lp1.Y < lp2.Y) ? lp1.X : lp2.X;

            // distance along the perpendicular. .
            double dy_in_x_component = Math.Abs(y0 - Math.Abs(p.X - firstX));

            return dy_in_x_component * Math.Sin(inclinationAngle1);

        }
        /// <summary>
        /// Computes the distance from a segment, given by two points, to a point <code>pt</code>.
        /// </summary>
        /// <param name="linePt1">The first line point.</param>
        /// <param name="linePt2">The second line point.</param>
        /// <param name="pt">The given point.</param>
        /// <returns>The computed distance.</returns>
        public static double DistanceFromSegmentToPoint(PointF linePt1, PointF linePt2, PointF pt) {

            // this special cases are created to prevent division by 0.
            if (linePt1.Equals(linePt2)) {
                // A zero-length segment has no direction, and cLengthSqrd would be 0, so the plain
                // point distance is used.
                return distance(linePt1, pt);
            } else if (linePt1.Equals(pt) || linePt2.Equals(pt)) {
                return 0;
            }

            // This projects A->P onto A->B. bCoC is their dot product and cLengthSqrd is the
            // squared length of A->B.
            double aB = linePt2.X - linePt1.X;
            // Vector B->C
            double bC = linePt2.Y - linePt1.Y;
            // Vector A->P
            double aPx = pt.X - linePt1.X;
            double aPy = pt.Y - linePt1.Y;
            // dot product b.c.
            double bCoC = aPx * aB + aPy * bC;
            // Square of cLength
            double cLengthSqrd = aB * aB + bC * bC;

            double distAP = 0.0d;

            // P is not orthogonal with A->B
            if (bCoC <= 0) {
                distAP = distance(pt, linePt1);
            } else if (cLengthSqrd <= bCoC) {
                distAP = distance(pt, linePt2);
            } else {
                // idx is the projection parameter in (0,1). For segment (0,0)-(10,0) and pt (4,3):
                // dot 40, length² 100, idx 0.4, foot (4,0), distance 3.
                double idx = bCoC / cLengthSqrd;
                distAP = distance(new PointF((float) (linePt1.X + idx * aB), (float) (linePt1.Y + idx * bC)), pt);
            }

            return distAP;
        }
        /// <summary>
        /// Returns the first segment of newPoints that differs from originalPoints.
        /// Returns null if newPoints == originalPoints
        /// </summary>
        public static Point[] getPathsDifference(Point[] originalPath, Point[] newPath) {
            // firstDifferent indexes the first consecutive pair that differs, scanning from the
            // start; lastDifferent counts the same from the end.
            int firstDifferent = -1;
            int i;
            for (i = 0; i < originalPath.Length - 1 && i < newPath.Length - 1; i++) {
                if (originalPath[i] != newPath[i] || originalPath[i + 1] != newPath[i + 1]) {
                    firstDifferent = i;
                    break;
                }
            }
            int lastDifferent = -1;
            int k;
            for (k = 0; k < originalPath.Length - 1 && k < newPath.Length - 1; k++) {
                if (originalPath[originalPath.Length - 1 - k] != newPath[newPath.Length - 1 - k] || originalPath[originalPath.Length - 2 - k] != newPath[newPath.Length - 2 - k]) {
                    lastDifferent = k;
                    break;
                }
            }
            // Returns null when neither scan finds a difference, which includes any path with
            // fewer than two points.
            if (firstDifferent == -1 || lastDifferent == -1) {
                return null;
            }
            Point[] differentSegment = new Point[newPath.Length - lastDifferent - firstDifferent];
            for (int j = 0; j < differentSegment.Length; j++) {
                differentSegment[j] = newPath[firstDifferent + j];
            }
            return differentSegment;
        }

        /// <summary>
        /// Determines whether the segment defined by two points contains a point.
        /// </summary>
        /// <param name="linePt1">The first line point.</param>
        /// <param name="linePt2">The second line point.</param>
        /// <param name="pt">The given point.</param>
        /// <returns>True if the segment defined by <code>linePt1</code> and <code>linePt2</code> contains the point <code>pt</code>, false otherwise.</returns>
        public static bool LineContainsPoint(PointF linePt1, PointF linePt2, PointF pt) {
            bool res = pt.X >= Math.Min(linePt1.X, linePt2.X) && pt.X <= Math.Max(linePt1.X, linePt2.X) && pt.Y >= Math.Min(linePt1.Y, linePt2.Y) && pt.Y <= Math.Max(linePt1.Y, linePt2.Y) && InfiniteLineContainsPoint(linePt1, linePt2, pt);
            return res;
        }

        /// <summary>
        /// Determines whether the infinite line defined by two points contains a point.
        /// </summary>
        /// <param name="linePt1">The first line point.</param>
        /// <param name="linePt2">The second line point.</param>
        /// <param name="pt">The given point.</param>
        /// <returns>True if the infinite line defined by <code>linePt1</code> and <code>linePt2</code> contains the point <code>pt</code>, false otherwise.</returns>
        public static bool InfiniteLineContainsPoint(PointF linePt1, PointF linePt2, PointF pt) {
            // The test is for an exact zero, so coordinates that were computed with rounding noise
            // will not match.
            double det1 = (linePt2.X - linePt1.X) * (linePt2.Y - pt.Y) - (linePt2.Y - linePt1.Y) * (linePt2.X - pt.X);
            double det2 = (linePt1.Y - pt.Y) * (linePt2.X - pt.X) - (linePt1.X - pt.X) * (linePt2.Y - pt.Y);
            bool res = det1 == 0 && det2 == 0;
            return res;
        }

        /// <summary>
        /// Determines whether two float points are actually on the same pixel. This is useful when abscissas and/or ordinates of the points have been computed
        /// as doubles and rounding errors occur.
        /// </summary>
        /// <param name="pt1">The first point.</param>
        /// <param name="pt2">The second point.</param>
        /// <returns>True if the two points are on the same pixel, false otherwise.</returns>
        public static bool coincidentPoints(PointF pt1, PointF pt2) {
            // Math.Round rounds halves to even. For example, 2.5 and 1.6 both give 2 and so
            // coincide.
            int x1 = (int) Math.Round(pt1.X);
            int y1 = (int) Math.Round(pt1.Y);
            int x2 = (int) Math.Round(pt2.X);
            int y2 = (int) Math.Round(pt2.Y);
            return x1 == x2 && y1 == y2;
        }

        /// <summary>
        /// Determines if two point lists correspond to exactly the same points, in the same order. If one of the lists is null while the other one isn't,
        /// the result will be false. If both are null, the result will be true.
        /// </summary>
        /// <param name="list1">The first point list.</param>
        /// <param name="list2">The second point list.</param>
        /// <returns>True if the lists are equal, false otherwise.</returns>
        public static bool pointListsEqual(ICollection list1, ICollection list2) {
            if (list1 == null && list2 == null) {
                return true;
            } else if (list1 == null || list2 == null || list1.Count != list2.Count) {
                return false;
            }
            IEnumerator e1 = list1.GetEnumerator();
            IEnumerator e2 = list2.GetEnumerator();
            while (e1.MoveNext() && e2.MoveNext()) {
                // Elements are cast to Point, so a list of PointF throws InvalidCastException.
                Point p1 = (Point) e1.Current;
                Point p2 = (Point) e2.Current;
                if (!p1.Equals(p2)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the segment defined by two points contains a point. The difference between this and the corresponding method taking PointFs
        /// is that the parameters here are considered to have integer values and the result of the method is computed considering their 2-pixel neighborhoods.
        /// </summary>
        /// <param name="p1">The first line point.</param>
        /// <param name="p3">The second line point.</param>
        /// <param name="p2">The given point.</param>
        /// <returns>True if the segment defined by <code>p1</code> and <code>p3</code> contains the point <code>p2</code>, false otherwise.</returns>
        public static bool LineContainsPoint(Point p1, Point p3, Point p2) {
            if (p1.Equals(p3)) {
                // A degenerate segment matches any point closer than 2 to it.
                return (distance(makePoint(p1), makePoint(p2)) < 2);
            } else {
                double x13 = p3.X - p1.X;
                double y13 = p3.Y - p1.Y;
                double x12 = p2.X - p1.X;
                double y12 = p2.Y - p1.Y;
                double length2 = x13 * x13 + y13 * y13;
                // d is the projection parameter of p2 along p1->p3. Outside [0,1] the point is
                // rejected, even when it lies within 2 pixels of an endpoint.
                double d = (x12 * x13 + y12 * y13) / length2;
                if (d < 0 || d > 1) {
                    return false;
                }
                // (x, y) runs from p2 to its foot on the segment. The tolerance uses the larger
                // component, so an offset of (1.9,1.9) passes. Example: p1 (0,0), p3 (10,0), p2
                // (5,1) gives d 0.5 and offset (0,-1), so the result is true.
                double x = d * x13 - x12;
                double y = d * y13 - y12;
                return Math.Max(Math.Abs(x), Math.Abs(y)) < 2;
            }
        }

        /// <summary>
        /// The side points use integer division, so Width 5 puts the midpoint at X+2.
        /// </summary>
        public static Point South(Rectangle r) {
            return new Point(r.X + r.Width / 2, r.Y + r.Height);
        }
        public static Point Center(Rectangle r) {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }
        public static Point West(Rectangle r) {
            return new Point(r.X, r.Y + r.Height / 2);
        }
        public static Point East(Rectangle r) {
            return new Point(r.X + r.Width, r.Y + r.Height / 2);
        }
        public static Point North(Rectangle r) {
            return new Point(r.X + r.Width / 2, r.Y);
        }


        /// <summary>
        /// If min exceeds max, the second check wins and max is returned. Example: Range(10, 5, 0)
        /// gives 5.
        /// </summary>
        public static int Range(int min, int max, int value) {
            if (value < min) {
                value = min;
            }
            if (value > max) {
                value = max;
            }
            return value;
        }
        public static long Length2(int x1, int y1, int x2, int y2) {
            // The squares are computed in int before widening, so they wrap for coordinate
            // differences above 46340. Only the sum is taken in long.
            return (long) ((x2 - x1) * (x2 - x1)) + (long) ((y2 - y1) * (y2 - y1));
        }
        public static long Length(int x1, int y1, int x2, int y2) {
            // The square root is truncated: (0,0)-(1,1) gives sqrt 2, which becomes 1.
            return (long) Math.Sqrt(Length2(x1, y1, x2, y2));
        }
        public static double PointToAngle(Rectangle r, Point p) {
            int x = p.X - (r.X + r.Width / 2);
            int y = p.Y - (r.Y + r.Height / 2);
            // The offsets are scaled by the other side, so corners map to ±45° whatever the
            // aspect. In a 200x100 rectangle, the offset (100,50) gives Atan2(10000,10000) = π/4.
            // The angle is in radians, with Y pointing down.
            return Math.Atan2(y * r.Width, x * r.Height);
        }
        public static Point AngleToPoint(Rectangle r, double angle) {
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            double epsilon = 0.0001;
            int x = 0;
            int y = 0;
            // cos/|sin| exceeds ±1 when the angle points at a vertical side, and the clamp then
            // pins x to that side. Epsilon avoids dividing by a near-zero sine.
            if (Math.Abs(sin) > epsilon) {
                x = (int) ((1 + cos / Math.Abs(sin)) / 2 * r.Width);
                x = Range(0, r.Width, x);
            } else if (cos >= 0) {
                x = r.Width;
            }
            if (Math.Abs(cos) > epsilon) {
                y = (int) ((1 + sin / Math.Abs(cos)) / 2 * r.Height);
                y = Range(0, r.Height, y);
            } else if (sin >= 0) {
                y = r.Height;
            }
            // Angle 0 gives (Width, Height/2), the east point. π/4 gives (Width, Height), the
            // bottom-right corner.
            return new Point(r.X + x, r.Y + y);
        }
        /// <summary>
        /// Converts polar coordinates of a point to rectangular coordinates.
        /// </summary>
        /// <param name="angle">Polar angle.</param>
        /// <param name="fx">Distance to the interpretation pole, on the OX axis.</param>
        /// <param name="fy">Distance to the interpretation pole, on the OY axis.</param>
        /// <returns>Point in rectangular coordinates.</returns>
        public static Point PolarToPoint(double angle, double fx, double fy) {
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            // Both products are truncated toward zero.
            return new Point((int) (fx * cos), (int) (fy * sin));
        }
        public static Point OvalAngleToPoint(Rectangle r, double angle) {
            Point center = Geom.Center(r);
            // The half sizes are integer halves. For r (0,0,100,50) and angle 0, the result is
            // (50,25)+(50,0) = (100,25).
            Point p = PolarToPoint(angle, r.Width / 2, r.Height / 2);
            return new Point(center.X + p.X, center.Y + p.Y);
        }

        /// <summary>
        /// Checks if two given angles are "equal". This is because arc angles can be defined modulo 360, so for example an angle of 0 is the
        /// same as an angle of 360 or 720 or -360.
        /// </summary>
        /// <param name="angleToCheck">The angle that needs to be checked</param>
        /// <param name="arcAngleStart">The start angle of the arc</param>
        /// <param name="arcAngleExtent">The extent of the arc</param>
        /// <returns><code>true</code> if the angle is effectively the same, <code>false</code> otherwise.</returns>
        private static bool areAnglesTheSame(double angleToCheck, double arcAngleStart, double arcAngleExtent) {
            // The offset from the arc start is folded into [0,360) and then compared with the
            // extent. Example: start 350, extent 20, angle 5 gives -345, then 15, so the result is
            // true.
            double a = angleToCheck - arcAngleStart;
            while (a >= 360) {
                a -= 360;
            }
            while (a < 0) {
                a += 360;
            }
            return a <= arcAngleExtent;
        }

        /// <summary>
        /// Computes the intersection points between a given arc and a line. </summary><param name="lineStart">A point on the line.</param><param name="lineEnd">Another point on the line. Can be the same as the <code>lineStart</code> which basically turns a line into a point.</param><param name="arcRect">Bounds of the ellipse</param><param name="arcAngleStart">Start of the arc in degrees, with north as the 0 angle</param><param name="arcAngleExtent">Extent of the arc in degrees</param>
        /// <returns>List of intersection points.</returns>
        public static ICollection IntersectLineArc(PointF lineStart, PointF lineEnd, RectangleF arcRect, double arcAngleStart, double arcAngleExtent) {
            PointF arcRectCenter = RectangleCenter(arcRect);
            float a = arcRect.Width / 2;
            float b = arcRect.Height / 2;

            float ellipseCenterX = arcRectCenter.X;
            float ellipseCenterY = arcRectCenter.Y;

            float x1 = lineStart.X;
            float y1 = lineStart.Y;
            float x2 = lineEnd.X;
            float y2 = lineEnd.Y;

            float x01 = x1 - ellipseCenterX;
            float y01 = y1 - ellipseCenterY;

            float dx = x2 - x1;
            float dy = y2 - y1;

            // A zero width or height makes these float divisions infinite rather than throwing.
            float ov_a = 1 / a / a;
            float ov_b = 1 / b / b;

            // coefficients of quadratic equation for t
            float aa = ov_a * dx * dx + ov_b * dy * dy;
            float bb = ov_a * dx * x01 + ov_b * dy * y01;
            float cc = ov_a * x01 * x01 + ov_b * y01 * y01 - 1;

            // the quadratic equation for t
            // q(t) = aa*t^2 + 2*bb*t + cc = 0
            // get the discriminant of the equation (bb^2 - aa*cc)
            float delta = bb * bb - aa * cc;

            // A degenerate line makes aa zero, so it is handled before dividing. The point must
            // satisfy the ellipse equation exactly (t == 1).
            if (lineStart.Equals(lineEnd)) {
                double t = (lineStart.X - ellipseCenterX) * (lineStart.X - ellipseCenterX) * ov_a + (lineStart.Y - ellipseCenterY) * (lineStart.Y - ellipseCenterY) * ov_b;
                if (t == 1) {
                    // Atan2 measures this angle from the +X axis toward +Y and returns it in
                    // (-180,180] degrees. areAnglesTheSame folds it.
                    double angle = Math.Atan2((lineStart.Y - ellipseCenterY) * a, (lineStart.X - ellipseCenterX) * b) * 180 / Math.PI;
                    if (areAnglesTheSame(angle, arcAngleStart, arcAngleExtent)) {
                        ArrayList points = new ArrayList();
                        points.Add(lineStart);
                        return points;
                    }
                }
                return new ArrayList();
            }

            if (delta < 0) {
                // the line doesn't really intersect the ellipse
                return new ArrayList();
            }

            // a Hashtable with dummy values is used as a set, so that no doubles are added.
            float intersection1 = ((-bb + (float) Math.Sqrt(delta)) / (aa));
            float intersection2 = ((-bb - (float) Math.Sqrt(delta)) / (aa));

            // When delta is 0 both roots are equal, and the set keeps a single point. Keys come
            // back in hash order, not root order.
            System.Collections.Hashtable result = new System.Collections.Hashtable();

            // Only t in [0,1] lies between lineStart and lineEnd. Points beyond either end are
            // dropped.
            if (intersection1 >= 0 && intersection1 <= 1) {
                float x = x1 + intersection1 * dx;
                float y = y1 + intersection1 * dy;
                double angle = Math.Atan2((y - ellipseCenterY) * a, (x - ellipseCenterX) * b) * 180 / Math.PI;
                if (areAnglesTheSame(angle, arcAngleStart, arcAngleExtent)) {
                    result[new PointF(x, y)] = null;
                }
            }
            if (intersection2 >= 0 && intersection2 <= 1) {
                float x = x1 + intersection2 * dx;
                float y = y1 + intersection2 * dy;
                double angle = Math.Atan2((y - ellipseCenterY) * a, (x - ellipseCenterX) * b) * 180 / Math.PI;
                if (areAnglesTheSame(angle, arcAngleStart, arcAngleExtent)) {
                    result[new PointF(x, y)] = null;
                }
            }
            return result.Keys;
        }

        /// <summary>
        /// Intersects two line segments, defined by start/end points.
        /// </summary>
        /// <param name="start1">The first point of the first segment.</param>
        /// <param name="end1">The second point of the first segment.</param>
        /// <param name="start2">The first point of the second segment.</param>
        /// <param name="end2">The second point of the second segment.</param>
        /// <returns>An ArrayList containing the intersection points, if any</returns>
        public static ICollection IntersectLines(PointF start1, PointF end1, PointF start2, PointF end2) {

            //Handle the 0-length case separately
            if (start1.Equals(end1) && start2.Equals(end2)) {
                //Both of them are points
                if (start1.Equals(start2)) {
                    //They intersect only if they are the same point
                    ArrayList list = new ArrayList();
                    list.Add(start1);
                    return list;
                }
                //They don't intersect
                return new ArrayList();
            } else if (start1.Equals(end1) && !start2.Equals(end2)) {
                //First one is a point, second one is proper line
                if (LineContainsPoint(start2, end2, start1)) {
                    ArrayList list = new ArrayList();
                    list.Add(start1);
                    return list;
                }
                return new ArrayList();
            } else if (start2.Equals(end2) && !start1.Equals(end1)) {
                //Second one is a point, first one is proper line
                if (LineContainsPoint(start1, end1, start2)) {
                    ArrayList list = new ArrayList();
                    list.Add(start2);
                    return list;
                }
                return new ArrayList();
            }

            // Take the equations of the lines:
            // x = a1 + t1*(a2 - a1) and x = b1 + t2*(b2 - b1), where
            // x is the intesection point.
            // Therefore, the detrminant of their "sum" is:
            float det = (end1.X - start1.X) * (end2.Y - start2.Y) - (end1.Y - start1.Y) * (end2.X - start2.X);
            // and the determinants of the individual equations are
            float det1 = (start1.Y - start2.Y) * (end2.X - start2.X) - (start1.X - start2.X) * (end2.Y - start2.Y);
            float det2 = (start1.Y - start2.Y) * (end1.X - start1.X) - (start1.X - start2.X) * (end1.Y - start1.Y);

            // and thus
            if (det == 0) {
                //Lines are parallel
                if (det1 == 0) {
                    //The lines are actually the same
                    if (start1.X != end1.X) {
                        //Lines are horizontal, XOY intersection
                        if (Math.Max(start1.X, end1.X) < Math.Min(start2.X, end2.X) || Math.Max(start2.X, end2.X) < Math.Min(start1.X, end1.X)) {
                            return new ArrayList();
                        } else {
                            ArrayList intersection = new ArrayList();
                            PointF xOyL = (start1.X < end1.X ? start1 : end1);
                            PointF xOyR = (start1.X < end1.X ? end1 : start1);
                            PointF intersectionL = (start2.X < end2.X ? start2 : end2);
                            PointF intersectionR = (start2.X < end2.X ? end2 : start2);
                            intersection.Add((xOyL.X > intersectionL.X) ? xOyL : intersectionL);
                            intersection.Add((xOyR.X < intersectionR.X) ? xOyR : intersectionR);
                            return intersection;
                        }
                    } else {
                        //Lines are vertical, XOY intersection
                        if (Math.Max(start1.Y, end1.Y) < Math.Min(start2.Y, end2.Y) || Math.Max(start2.Y, end2.Y) < Math.Min(start1.Y, end1.Y)) {
                            return new ArrayList();
                        } else {
                            ArrayList intersection = new ArrayList();
                            PointF xOyL = (start1.Y < end1.Y ? start1 : end1);
                            PointF xOyR = (start1.Y < end1.Y ? end1 : start1);
                            PointF intersectionL = (start2.Y < end2.Y ? start2 : end2);
                            PointF intersectionR = (start2.Y < end2.Y ? end2 : start2);
                            intersection.Add((xOyL.Y > intersectionL.Y) ? xOyL : intersectionL);
                            intersection.Add((xOyR.Y < intersectionR.Y) ? xOyR : intersectionR);
                            return intersection;
                        }
                    }
                } else {
                    //Lines are not the same, and they can't intersect, 
                    //as two parallel lines that aren't the same do not share any point
                    return new ArrayList();
                }
            }
            // Reached only when det is non-zero, so these divisions are defined.
            float t1 = det1 / det;
            float t2 = det2 / det;

            if (t1 >= 0 && t1 <= 1 && t2 >= 0 && t2 <= 1) {
                // the lines' segments intersect 
                float x = start1.X + (end1.X - start1.X) * t1;
                float y = start1.Y + (end1.Y - start1.Y) * t1;
                ArrayList result = new ArrayList();
                result.Add(new PointF(x, y));
                return result;
            }
            // not an intersection
            return new ArrayList();
        }

        public static Point Intersect(int xa, int ya, int xb, int yb, int xc, int yc, int xd, int yd) {
            // The products are computed in int before conversion to double.
            double det = (xb - xa) * (yd - yc) - (yb - ya) * (xd - xc);
            double det2 = (ya - yc) * (xd - xc) - (xa - xc) * (yd - yc);
            if (det == 0) {
                if (det2 == 0) {
                    // Collinear segments return an endpoint of a->b rather than an overlap.
                    if ((xa < xb && (xb < xc || xb < xd)) || (xa > xb && (xb > xc || xb > xd))) {
                        return new Point(xb, yb);
                    }
                    return new Point(xa, ya);
                }
                // Point.Empty means "no intersection" here. A real crossing at (0,0) cannot be
                // told apart from it.
                return Point.Empty;
            }

            double t2 = det2 / det;
            double det3 = (ya - yc) * (xb - xa) - (xa - xc) * (yb - ya);
            double t3 = det3 / det;

            //here is the point.

            if (0 <= t2 && t2 <= 1 && 0 <= t3 && t3 <= 1) {
                // The coordinates are truncated toward zero.
                int x = (int) (xa + (xb - xa) * t2);
                int y = (int) (ya + (yb - ya) * t2);
                return new Point(x, y);
            }

            return Point.Empty;
        }
        public static bool TriangleContainsPoint(Point triPt1, Point triPt2, Point triPt3, Point pt) {
            if (pt.X < Math.Min(triPt1.X, Math.Min(triPt2.X, triPt3.X)) || pt.X > Math.Max(triPt1.X, Math.Max(triPt2.X, triPt3.X)) || pt.Y < Math.Min(triPt1.Y, Math.Min(triPt2.Y, triPt3.Y)) || pt.Y > Math.Max(triPt1.Y, Math.Max(triPt2.Y, triPt3.Y))) {
                return false;
            }

            // Points within the 2-pixel tolerance of any edge count as inside.
            if (LineContainsPoint(triPt1, triPt2, pt)) {
                return true;
            }

            if (LineContainsPoint(triPt1, triPt3, pt)) {
                return true;
            }

            if (LineContainsPoint(triPt2, triPt3, pt)) {
                return true;
            }

            // If the segment from a vertex to pt crosses the opposite edge, pt lies beyond that
            // edge.
            if (IntersectLines(triPt1, pt, triPt2, triPt3).Count != 0) {
                return false;
            }

            if (IntersectLines(triPt2, pt, triPt1, triPt3).Count != 0) {
                return false;
            }

            if (IntersectLines(triPt3, pt, triPt1, triPt2).Count != 0) {
                return false;
            }

            return true;
        }
        /// <summary>
        /// The new point lands on Right or Bottom, which Contains excludes. Example: (0,0,10,10)
        /// with (20,5) gives (0,0,20,10), and Contains(20,5) is false.
        /// </summary>
        public static Rectangle Union(Rectangle r, int newx, int newy) {
            int minX = Math.Min(r.X, newx);
            int maxX = Math.Max(r.X + r.Width, newx);
            int minY = Math.Min(r.Y, newy);
            int maxY = Math.Max(r.Y + r.Height, newy);
            Rectangle result = new Rectangle(minX, minY, maxX - minX, maxY - minY);
            return result;
        }
        public static RectangleF Union(RectangleF r, PointF pt) {
            float minX = Math.Min(r.X, pt.X);
            float maxX = Math.Max(r.X + r.Width, pt.X);
            float minY = Math.Min(r.Y, pt.Y);
            float maxY = Math.Max(r.Y + r.Height, pt.Y);
            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
        public static Rectangle Union(Rectangle r, Point pt) {
            return Union(r, pt.X, pt.Y);
        }
        public static Point convert(PointF p) {
            // The casts truncate toward zero, so 2.9 becomes 2 and -0.5 becomes 0.
            return new Point((int) p.X, (int) p.Y);
        }
        public static Rectangle convert(RectangleF r) {
            return new Rectangle((int) r.X, (int) r.Y, (int) r.Width, (int) r.Height);
        }
        public static Rectangle Union(Rectangle[] rects) {
            // An empty array throws. Empty rectangles are not skipped as in UnionRects, so one at
            // (0,0) pulls the origin in.
            Rectangle res = rects[0];
            for (int i = 1; i < rects.Length; i++) {
                res = Rectangle.Union(res, rects[i]);
            }
            return res;
        }
        public static Rectangle Bounds(IList pts) {
            if (pts.Count == 0) {
                return Rectangle.Empty;
            }
            // Elements must be Points. A single point gives a zero-size rectangle at that point.
            Point pt = (Point) pts[0];
            int y1 = pt.Y;
            int x1 = pt.X;
            int y2 = pt.Y;
            int x2 = pt.X;
            for (int i = 1; i < pts.Count; i++) {
                pt = (Point) pts[i];
                if (pt.X < x1) {
                    x1 = pt.X;
                }
                if (pt.X > x2) {
                    x2 = pt.X;
                }
                if (pt.Y < y1) {
                    y1 = pt.Y;
                }
                if (pt.Y > y2) {
                    y2 = pt.Y;
                }
            }
            // The maximum coordinates become Right and Bottom, so the extreme points sit on the
            // excluded edge.
            return Rectangle.FromLTRB(x1, y1, x2, y2);
        }
        public static bool EllipseContainsPoint(Rectangle ellipseRect, Point pt) {
            if (!ellipseRect.Contains(pt)) {
                return false;
            }

            Point center = RectangleCenter(ellipseRect);

            // Here, we need to apply the equation of the ellipse
            // x^2 / a^2 + y^2 / b^2 <= 1.
            double xN2 = (double) ((pt.X - center.X) * (pt.X - center.X)) / ellipseRect.Width / ellipseRect.Width * 4;
            double yN2 = (double) ((pt.Y - center.Y) * (pt.Y - center.Y)) / ellipseRect.Height / ellipseRect.Height * 4;
            return (xN2 + yN2) <= 1;
        }

        /// <summary>
        /// Builds a 12-point outline of an X whose bars follow the two diagonals of rect and are
        /// lineWidth thick. A zero width or height divides by zero.
        /// </summary>
        public static PointF[] pointsOfCross(RectangleF rect, float lineWidth) {
            float a = rect.Width;
            float b = rect.Height;
            float d = lineWidth;
            float cx = (rect.Left + rect.Right) / 2;
            float cy = (rect.Top + rect.Bottom) / 2;

            // w and h offset a diagonal by d/2 along its normal, so the bar ends are cut square.
            // Example: 10x10 with d 2 gives w = h ≈ 0.707.
            float w = d / 2 * b / (float) Math.Sqrt(a * a + b * b);
            float h = d / 2 * a / (float) Math.Sqrt(a * a + b * b);
            // h1 and w1 are where the bar edges cross the horizontal and vertical axes through the
            // centre. For 10x10 with d 2, both are ≈ 1.414.
            float h1 = d / 2 * (float) Math.Sqrt(a * a + b * b) / b;
            float w1 = d / 2 * (float) Math.Sqrt(a * a + b * b) / a;

            PointF[] points = new PointF[12];

            /*
            P(0) ---- P(2)
              \ P(1) /
               \    /
               P(11)\
                     P(3) 
                     /\
                    /  P(4)
                   /    \
            P(10) P(5) ---P(6)
                   \    /
                    \  / 
                    P(7)
                     /
              ----- P(8)
                   /
              P(9) -----
            */
            points[0] = new PointF(rect.Left + w, rect.Top - h);
            points[1] = new PointF(cx, cy - w1);
            points[2] = new PointF(rect.Right - w, rect.Top - h);
            points[3] = new PointF(rect.Right + w, rect.Top + h);
            points[4] = new PointF(cx + h1, cy);
            points[5] = new PointF(rect.Right + w, rect.Bottom - h);
            points[6] = new PointF(rect.Right - w, rect.Bottom + h);
            points[7] = new PointF(cx, cy + w1);
            points[8] = new PointF(rect.Left + w, rect.Bottom + h);
            points[9] = new PointF(rect.Left - w, rect.Bottom - h);
            points[10] = new PointF(cx - h1, cy);
            points[11] = new PointF(rect.Left - w, rect.Top + h);
            return points;
        }
        /// <summary>
        /// Computes the distance from pt1 to pt2.
        /// </summary>
        /// <param name="pt1">The first point.</param>
        /// <param name="pt2">The second point.</param>
        /// <returns>The Euclidean distance between <code>pt1</code> and <code>pt2</code>.</returns>
        public static float distance(PointF pt1, PointF pt2) {
            return (float) Math.Sqrt((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y));
        }

        /// <summary>
        /// Computes the points lying at the given distances from two points.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="distanceToPoint1">The distance to the first point.</param>
        /// <param name="point2">The second point.</param>
        /// <param name="distanceToPoint2">The distance to the second point.</param>
        public static PointF[] pointsByDistances(PointF point1, float distanceToPoint1, PointF point2, float distanceToPoint2) {
            // There is no solution when the circles are too far apart or share a centre. When one
            // circle lies inside the other, the square roots below are negative and the points
            // come back with NaN coordinates.
            if (distance(point1, point2) > distanceToPoint1 + distanceToPoint2 || point1.Equals(point2)) {
                return new PointF[0];
            }

            float d120 = distanceToPoint1 * distanceToPoint1;
            float d220 = distanceToPoint2 * distanceToPoint2;
            float dist20 = distance(point1, point2) * distance(point1, point2);

            float x1 = point1.X;
            float x2 = point2.X;
            float y1 = point1.Y;
            float y2 = point2.Y;

            // Solves the system for the x0 which is on the line that connects x1 and x2
            float a = x1 - x2;
            float b = y1 - y2;
            float c = (d220 - d120 + x1 * x1 - x2 * x2 + y1 * y1 - y2 * y2) / 2;
            // If a is zero the points differ only in Y, so b is non-zero and the line is solved
            // for y instead. A tangent gives two equal points.
            if (a != 0) {
                // ((-(c - b * y0) / a)^2  + y0 ^2 = d20
                float f = dist20;
                float g = -c * b + a * b * x1 - a * a * y1;
                float h = c * c - 2 * c * a * x1 + a * a * (x1 * x1 + y1 * y1 - d120);
                float y01 = (-g + (float) Math.Sqrt(g * g - f * h)) / f;
                float y02 = (-g - (float) Math.Sqrt(g * g - f * h)) / f;
                float x01 = (c - b * y01) / a;
                float x02 = (c - b * y02) / a;

                PointF[] result = new PointF[2];
                result[0] = new PointF(x01, y01);
                result[1] = new PointF(x02, y02);
                return result;
            } else {
                float f = dist20;
                float g = -c * a + a * b * y1 - b * b * x1;
                float h = c * c - 2 * c * b * y1 + b * b * (x1 * x1 + y1 * y1 - d120);
                float x01 = (-g + (float) Math.Sqrt(g * g - f * h)) / f;
                float x02 = (-g - (float) Math.Sqrt(g * g - f * h)) / f;
                float y01 = (c - a * x01) / b;
                float y02 = (c - a * x02) / b;

                PointF[] result = new PointF[2];
                result[0] = new PointF(x01, y01);
                result[1] = new PointF(x02, y02);
                return result;
            }
        }

        public static PointF makePoint(int x, int y) {
            return new PointF(x, y);
        }

        public static PointF makePoint(Point pt) {
            return new PointF(pt.X, pt.Y);
        }
        public static Point makePoint(PointF pt) {
            // The casts truncate toward zero.
            return new Point((int) pt.X, (int) pt.Y);
        }
    }
}
