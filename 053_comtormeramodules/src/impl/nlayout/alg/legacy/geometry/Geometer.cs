namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	/// <summary>
	/// Geometry of the legacy layouter's elements (points, lines, rectangles, rotated rectangles):
	/// whether two elements may lie together, and shifts of points and lines until they may.
	/// Shift directions: 1 up, 2 down, 3 left, 4 right.
	/// </summary>
	public sealed class Geometer
	{
		/// <summary>How far a shift may go before CannotShiftException.</summary>
		private const int MaxShift = 100000;

		private Optioner optioner;
		private CrossPermitter crossPermitter;
		private ConflictIgnorer conflictIgnorerBefore;
		private ConflictIgnorer conflictIgnorerAfter;

		public Geometer(Optioner optioner)
		{
			this.optioner = optioner;
		}

		public void setCrossPermitter(CrossPermitter permitter) { crossPermitter = permitter; }
		public CrossPermitter getCrossPermitter() { return crossPermitter; }
		public void setConflictIgnorerBefore(ConflictIgnorer ignorer) { conflictIgnorerBefore = ignorer; }
		public ConflictIgnorer getConflictIgnorerBefore() { return conflictIgnorerBefore; }
		public void setConflictIgnorerAfter(ConflictIgnorer ignorer) { conflictIgnorerAfter = ignorer; }
		public ConflictIgnorer getConflictIgnorerAfter() { return conflictIgnorerAfter; }

		/// <summary>x where the line through (x1,y1)-(x2,y2) meets the horizontal y.</summary>
		public static int calculateIntersectionWithHorizontal(int x1, int y1, int x2, int y2, int y)
		{
			return y1 == y2 ? x1 : x1 + (int) ((long) (y - y1) * (x2 - x1) / (y2 - y1));
		}

		public static float calculateIntersectionWithHorizontal(float x1, float y1, float x2, float y2, float y)
		{
			return y1 == y2 ? x1 : x1 + (y - y1) * (x2 - x1) / (y2 - y1);
		}

		/// <summary>y where the line through (x1,y1)-(x2,y2) meets the vertical x.</summary>
		public static int calculateIntersectionWithVertical(int x1, int y1, int x2, int y2, int x)
		{
			return x1 == x2 ? y1 : y1 + (int) ((long) (x - x1) * (y2 - y1) / (x2 - x1));
		}

		public static float calculateIntersectionWithVertical(float x1, float y1, float x2, float y2, float x)
		{
			return x1 == x2 ? y1 : y1 + (x - x1) * (y2 - y1) / (x2 - x1);
		}

		/// <summary>The point where the two segments cross, or null when they do not.</summary>
		public static Point calculateCrossPoint(int ax1, int ay1, int ax2, int ay2, int bx1, int by1, int bx2, int by2)
		{
			long d = (long) (ax2 - ax1) * (by2 - by1) - (long) (ay2 - ay1) * (bx2 - bx1);
			if (d == 0)
				return null;
			long tn = (long) (bx1 - ax1) * (by2 - by1) - (long) (by1 - ay1) * (bx2 - bx1);
			long un = (long) (bx1 - ax1) * (ay2 - ay1) - (long) (by1 - ay1) * (ax2 - ax1);
			if (d < 0) { d = -d; tn = -tn; un = -un; }
			if (tn < 0 || tn > d || un < 0 || un > d)
				return null;
			return new Point(ax1 + (int) (tn * (ax2 - ax1) / d), ay1 + (int) (tn * (ay2 - ay1) / d));
		}

		/// <summary>Where the segment from p1 to p2 meets the rectangle's border nearest p1, or
		/// null.</summary>
		public static Point calculateCrossPoint(Point p1, Point p2, Rectangle rect)
		{
			int[] c = corners(rect);
			Point best = null;
			for (int i = 0; i < 8; i += 2)
			{
				Point cross = calculateCrossPoint(p1.x, p1.y, p2.x, p2.y, c[i], c[i + 1], c[(i + 2) % 8], c[(i + 3) % 8]);
				if (cross != null && (best == null || System.Math.Abs(cross.x - p1.x) + System.Math.Abs(cross.y - p1.y) < System.Math.Abs(best.x - p1.x) + System.Math.Abs(best.y - p1.y)))
					best = cross;
			}
			return best;
		}

		public static bool lineCrossGRectangle(Line line, GRectangle rect)
		{
			return segmentMeetsPolygon(line.x1, line.y1, line.x2, line.y2, corners(rect));
		}

		/// <summary>
		/// True when the two elements do not overlap, or when the ignorer before the test lets
		/// them, or the cross permitter lets two lines cross, or the ignorer after the test lets
		/// the conflict pass.
		/// </summary>
		public bool mayCombine(Element e1, Element e2)
		{
			if (conflictIgnorerBefore != null && conflictIgnorerBefore.ignoreConflict(e1, e2))
				return true;
			bool conflict = overlap(e1, e2);
			if (conflict && e1 is Line && e2 is Line && crossPermitter != null && crossPermitter.permitCrossing((Line) e1, (Line) e2))
				conflict = false;
			if (conflict && conflictIgnorerAfter != null && conflictIgnorerAfter.ignoreConflict(e1, e2))
				conflict = false;
			return !conflict;
		}

		/// <summary>Moves point until it may lie with reason.</summary>
		public void shiftPointForOK(Point point, Element reason, int direction)
		{
			for (int step = 0; !mayCombine(point, reason); step++)
				move(point, direction, step);
		}

		/// <summary>Moves point until the line from it to pivot may lie with reason.</summary>
		public void shiftOnePointForOK(Point point, Point pivot, Element reason, int direction)
		{
			Line line = new Line(point.x, point.y, pivot.x, pivot.y, point.getObject());
			for (int step = 0; !mayCombine(line, reason); step++)
			{
				move(point, direction, step);
				line.set(point.x, point.y, pivot.x, pivot.y, point.getObject());
			}
		}

		/// <summary>Moves point until the line from it to pivot no longer crosses reason.</summary>
		public void shiftOnePointForNotCross(Point point, Point pivot, Line reason, int direction)
		{
			for (int step = 0; segmentsMeet(point.x, point.y, pivot.x, pivot.y, reason.x1, reason.y1, reason.x2, reason.y2); step++)
				move(point, direction, step);
		}

		/// <summary>Moves the whole line until it may lie with reason.</summary>
		public void shiftLineForOK(Line line, Point reason, int direction)
		{
			for (int step = 0; !mayCombine(line, reason); step++)
				move(line, direction, step);
		}

		/// <summary>Moves the whole line until it no longer crosses reason.</summary>
		public void shiftLineForNotCross(Line line, Line reason, int direction)
		{
			for (int step = 0; segmentsMeet(line.x1, line.y1, line.x2, line.y2, reason.x1, reason.y1, reason.x2, reason.y2); step++)
				move(line, direction, step);
		}

		private static void move(Element element, int direction, int step)
		{
			if (step >= MaxShift)
				throw new CannotShiftException();
			element.shift(direction == 3 ? -1 : direction == 4 ? 1 : 0, direction == 1 ? -1 : direction == 2 ? 1 : 0);
		}

		private static bool overlap(Element a, Element b)
		{
			if (a is Point && b is Point)
				return ((Point) a).x == ((Point) b).x && ((Point) a).y == ((Point) b).y;
			if (a is Point || b is Point)
			{
				Point p = (Point) (a is Point ? a : b);
				Element other = a is Point ? b : a;
				if (other is Line)
				{
					Line l = (Line) other;
					return onSegment(p.x, p.y, l.x1, l.y1, l.x2, l.y2);
				}
				return inside(p.x, p.y, corners(other));
			}
			if (a is Line && b is Line)
			{
				Line l1 = (Line) a, l2 = (Line) b;
				return segmentsMeet(l1.x1, l1.y1, l1.x2, l1.y2, l2.x1, l2.y1, l2.x2, l2.y2);
			}
			if (a is Line || b is Line)
			{
				Line l = (Line) (a is Line ? a : b);
				return segmentMeetsPolygon(l.x1, l.y1, l.x2, l.y2, corners(a is Line ? b : a));
			}
			int[] pa = corners(a), pb = corners(b);
			for (int i = 0; i < 8; i += 2)
				if (inside(pa[i], pa[i + 1], pb) || inside(pb[i], pb[i + 1], pa))
					return true;
			for (int i = 0; i < 8; i += 2)
				if (segmentMeetsPolygon(pa[i], pa[i + 1], pa[(i + 2) % 8], pa[(i + 3) % 8], pb))
					return true;
			return false;
		}

		/// <summary>The four corners (x, y pairs) of a rectangle or a rotated rectangle.</summary>
		private static int[] corners(Element e)
		{
			if (e is GRectangle)
			{
				GRectangle g = (GRectangle) e;
				return new int[] { g.calculateX1(), g.calculateY1(), g.calculateX2(), g.calculateY2(), g.calculateX3(), g.calculateY3(), g.calculateX4(), g.calculateY4() };
			}
			return new int[] { e.getLeft(), e.getTop(), e.getRight(), e.getTop(), e.getRight(), e.getBottom(), e.getLeft(), e.getBottom() };
		}

		private static long cross(long ax, long ay, long bx, long by, long cx, long cy)
		{
			return (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
		}

		private static bool onSegment(int px, int py, int x1, int y1, int x2, int y2)
		{
			return cross(x1, y1, x2, y2, px, py) == 0 && System.Math.Min(x1, x2) <= px && px <= System.Math.Max(x1, x2) && System.Math.Min(y1, y2) <= py && py <= System.Math.Max(y1, y2);
		}

		/// <summary>Segments that cross inside both, or overlap along a common line; touching only
		/// at an end point does not count.</summary>
		private static bool segmentsMeet(int ax1, int ay1, int ax2, int ay2, int bx1, int by1, int bx2, int by2)
		{
			long d1 = cross(bx1, by1, bx2, by2, ax1, ay1), d2 = cross(bx1, by1, bx2, by2, ax2, ay2);
			long d3 = cross(ax1, ay1, ax2, ay2, bx1, by1), d4 = cross(ax1, ay1, ax2, ay2, bx2, by2);
			if (d1 == 0 && d2 == 0)
			{
				bool vertical = ax1 == ax2 && bx1 == bx2;
				int a1 = vertical ? ay1 : ax1, a2 = vertical ? ay2 : ax2, b1 = vertical ? by1 : bx1, b2 = vertical ? by2 : bx2;
				return System.Math.Min(System.Math.Max(a1, a2), System.Math.Max(b1, b2)) > System.Math.Max(System.Math.Min(a1, a2), System.Math.Min(b1, b2));
			}
			return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
		}

		/// <summary>Strictly inside the convex polygon.</summary>
		private static bool inside(int px, int py, int[] poly)
		{
			int sign = 0;
			for (int i = 0; i < poly.Length; i += 2)
			{
				long c = cross(poly[i], poly[i + 1], poly[(i + 2) % poly.Length], poly[(i + 3) % poly.Length], px, py);
				if (c == 0)
					return false;
				int s = c > 0 ? 1 : -1;
				if (sign != 0 && s != sign)
					return false;
				sign = s;
			}
			return true;
		}

		private static bool segmentMeetsPolygon(int x1, int y1, int x2, int y2, int[] poly)
		{
			if (inside(x1, y1, poly) || inside(x2, y2, poly) || inside((x1 + x2) / 2, (y1 + y2) / 2, poly))
				return true;
			for (int i = 0; i < poly.Length; i += 2)
				if (segmentsMeet(x1, y1, x2, y2, poly[i], poly[i + 1], poly[(i + 2) % poly.Length], poly[(i + 3) % poly.Length]))
					return true;
			return false;
		}
	}
}
