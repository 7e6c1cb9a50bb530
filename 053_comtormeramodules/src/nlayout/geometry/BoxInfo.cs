using System;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.awt;
using java.lang;
using java.util;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.nlayout.geometry
{
	/// <summary>
	/// Provides some usefull methods for box
	/// </summary>
	public abstract class BoxInfo
	{
		public static string getCoordinateName(bool coordinate)
		{
			return (coordinate == X_COORDINATE)?"x":"y";
		}
		
		/// <summary>
		/// For TOP_SIDE the value 12 gives "Top". An unknown value such as 5 gives "Wrong side
		/// (5)".
		/// </summary>
		public static string getSideName(sbyte side)
		{
			switch (side)
			{
				
				case TOP_SIDE: 
					return "Top";
				
				case BOTTOM_SIDE: 
					return "Buttom";
				
				case RIGHT_SIDE: 
					return "Right";
				
				case LEFT_SIDE: 
					return "Left";
				
				case VERTICAL_CENTER: 
					return "vertical center";
				
				case HORIZONTAL_CENTER: 
					return "horizontal center";
				
				default: 
					return new System.Text.StringBuilder("Wrong side (").Append(side).Append(")").ToString();
				
			}
		}
		
		public static string getCornerName(sbyte corner)
		{
			switch (corner)
			{
				
				case LEFT_TOP_CORNER: 
					return "Left-top";
				
				case RIGHT_TOP_CORNER: 
					return "Right-top";
				
				case RIGHT_BOTTOM_CORNER: 
					return "Right-buttom";
				
				case LEFT_BOTTOM_CORNER: 
					return "Left-buttom";
				
				default: 
					return new System.Text.StringBuilder("Wrong corner(").Append(corner).Append(")").ToString();
				
			}
		}
		
		public static string getElementName(sbyte element)
		{
			// Side codes are even (12 to 18) and corner codes are odd (11 to 17), so at most one
			// of these checks can match.
			if (sideIsValid(element))
				return getSideName(element);
			if (cornerIsValid(element))
				return getCornerName(element);
			return "unknown";
		}
		
		public static bool sideIsValid(sbyte side)
		{
			// The center constants are not counted as valid sides, even though getSideName can
			// name them.
			return side == LEFT_SIDE || side == TOP_SIDE || side == RIGHT_SIDE || side == BOTTOM_SIDE;
		}
		
		public static bool cornerIsValid(sbyte corner)
		{
			return corner == LEFT_BOTTOM_CORNER || corner == LEFT_TOP_CORNER || corner == RIGHT_BOTTOM_CORNER || corner == RIGHT_TOP_CORNER;
		}
		
		/// <summary>
		/// Get side that belongs to <code>rect</code> (that is a rectangulare
		/// that settles in <i>one</i> side of <code>side</code>) as an edge.
		/// Sides are opreated with it's edges
		/// </summary>
		/// <param name="rect">The rectangle that gets out the side</param>
		/// <param name="side">The side of tha rect, must be one of constants:
		///			<ul>
		///				<li><code>LEFT_SIDE</code>,<code>RIGHT_SIDE</code>,
		///			         <code>TOP_SIDE</code>,<code>BOTTOM_SIDE</code>
		///			</ul>
		/// </param>
		/// <param name="storage">This object is used as result. If Your
		/// algorithm gets <code>storage == null</code> then the
		/// <code>getSideTo</code> method will build the new object.
		/// </param>
		/// <seealso cref="sideIsValid"></seealso>
		public static PlaneSegment getSideTo(Rectangle rect, sbyte side, PlaneSegment storage)
		{
			// Returns null for an invalid side, and storage is left untouched in that case.
			if (rect == null || !sideIsValid(side))
				return null;
			if (storage == null)
				storage = new PlaneSegment();
			// Storage is reused and its points are changed in place, so points shared with the
			// caller will move too.
			if (storage.getStartPoint() == null)
				storage.setStartPoint(new Point(0, 0));
			if (storage.getEndPoint() == null)
				storage.setEndPoint(new Point(0, 0));
			Point start = storage.getStartPoint();
			Point end = storage.getEndPoint();
			switch (side)
			{
				
				case LEFT_SIDE: 
					start.move(rect.x, rect.y);
					end.move(rect.x, (rect.y + rect.height));
					break;
				
				case TOP_SIDE: 
					start.move(rect.x, rect.y);
					end.move((rect.x + rect.width), rect.y);
					break;
				
				case RIGHT_SIDE: 
					start.move((rect.x + rect.width), rect.y);
					end.move((rect.x + rect.width), (rect.y + rect.height));
					break;
				
				case BOTTOM_SIDE: 
					start.move(rect.x, (rect.y + rect.height));
					end.move((rect.x + rect.width), (rect.y + rect.height));
					break;
				
				default: 
					break;
				
			}
			
			return storage;
		}
		
		/// <summary>
		/// Storages a line segment that contains minimal coordinates of the
		/// rectangle respectively to it's side
		/// </summary>
		public static LineSegment getSideLineTo(Rectangle rect, sbyte side, LineSegment storage)
		{
			// The side itself is not checked. Any value that is neither vertical nor horizontal
			// returns null, even after a new storage object has been made.
			if (rect == null)
				return null;
			if (storage == null)
				storage = new LineSegment();
			if (sideIsVertical(side))
				storage.setBounds(rect.y, (rect.y + rect.height));
			else if (sideIsHorizontal(side))
					storage.setBounds(rect.x, (rect.x + rect.width));
				else
					return null;
			return storage;
		}
		
		/// <summary>
		/// Get corner of the rectangle <code>rect</code>
		/// </summary>
		/// <param name="corner">Must be one of constants:
		///			<ul>
		///				<li><code>LEFT_TOP_CORNER</code>, <code>RIGHT_TOP_CORNER</code>
		///				    <code>RIGHT_BOTTOM_CORNER</code>, <code>LEFT_BOTTOM_CORNER</code>
		///			</ul>
		/// </param>
		public static Point getCornerTo(Rectangle rect, sbyte corner, Point storage)
		{
			if (rect == null || !cornerIsValid(corner))
				return null;
			if (storage == null)
				storage = new Point(0, 0);
			// Corner is already known to be valid here, so the last branch always means
			// LEFT_BOTTOM_CORNER.
			if (corner == LEFT_TOP_CORNER)
				storage.move(rect.x, rect.y);
			else if (corner == RIGHT_TOP_CORNER)
					storage.move((rect.x + rect.width), rect.y);
				else if (corner == RIGHT_BOTTOM_CORNER)
						storage.move((rect.x + rect.width), (rect.y + rect.height));
					else
						storage.move(rect.x, (rect.y + rect.height));
			return storage;
		}
		
		public static int getSideConstantCoordinateValue(Rectangle rect, sbyte side)
		{
			switch (side)
			{
				
				case LEFT_SIDE: 
					return rect.x;
				
				case TOP_SIDE: 
					return rect.y;
				
				case RIGHT_SIDE: 
					return rect.x + rect.width;
				
				case BOTTOM_SIDE: 
					return rect.y + rect.height;
				
				default: 
					// Int32.MinValue stands for an invalid side, so callers need to check for it.
					return System.Int32.MinValue;
				
			}
		}
		
		/// <summary>
		/// An invalid side falls back to Y_COORDINATE and is not reported as an error.
		/// </summary>
		public static bool getSideConstantCoordinate(sbyte side)
		{
			if (side == LEFT_SIDE || side == RIGHT_SIDE)
				return X_COORDINATE;
			if (side == TOP_SIDE || side == BOTTOM_SIDE)
				return Y_COORDINATE;
			return Y_COORDINATE;
		}
		
		public static bool getSideVariableCoordinate(sbyte side)
		{
			if (side == LEFT_SIDE || side == RIGHT_SIDE)
				return Y_COORDINATE;
			if (side == TOP_SIDE || side == BOTTOM_SIDE)
				return X_COORDINATE;
			return Y_COORDINATE;
		}
		
		/// <summary>
		/// Calculate to wich side point belongs to
		/// </summary>
		/// <param name="rect">The rectangle we want to scan</param>
		/// <param name="point">The point we want to know about</param>
		public static sbyte getSidePointBelongs(Rectangle rect, Point point)
		{
			return getSidePointBelongs(rect, point, 0);
		}
		
		/// <summary>
		/// Calculate to wich side point belongs to. There is available greate
		/// horisontal or vertical distance parameter. It allows to say that
		/// point belongs to on side of a box.
		/// </summary>
		public static sbyte getSidePointBelongs(Rectangle rect, Point point, int proximity)
		{
			if (rect == null || point == null)
				return COMMON_WRONG;
			// A negative proximity is treated as 0, meaning the point must lie exactly on the
			// side.
			proximity = System.Math.Max(0, proximity);
			// The checks run in the order left, right, top, bottom. A corner point, for example
			// (x, y), is reported as LEFT_SIDE.
			if (java.lang.Math.abs(point.x - rect.x) <= proximity && (point.y >= rect.y && point.y <= rect.y + rect.height))
				return LEFT_SIDE;
			if (java.lang.Math.abs(point.x - (rect.x + rect.width)) <= proximity && (point.y >= rect.y && point.y <= rect.y + rect.height))
				return RIGHT_SIDE;
			if (java.lang.Math.abs(point.y - rect.y) <= proximity && (point.x >= rect.x && point.x <= rect.x + rect.width))
				return TOP_SIDE;
			if (java.lang.Math.abs(point.y - (rect.y + rect.height)) <= proximity && (point.x >= rect.x && point.x <= rect.x + rect.width))
				return BOTTOM_SIDE;
			return COMMON_WRONG;
		}
		
		/// <summary>
		/// The coordinate is clamped to the side. For rect (10,10,20,20) on LEFT_SIDE, a coordinate
		/// of 50 gives the point (10,30).
		/// </summary>
		public static Point getPointOnSide(Rectangle rect, sbyte side, int coordinate)
		{
			switch (side)
			{
				
				case LEFT_SIDE: 
					if (coordinate < rect.y)
						coordinate = rect.y;
					else if (coordinate > rect.y + rect.height)
							coordinate = rect.y + rect.height;
					return new Point(rect.x, coordinate);
				
				case TOP_SIDE: 
					if (coordinate < rect.x)
						coordinate = rect.x;
					else if (coordinate > rect.x + rect.width)
							coordinate = rect.x + rect.width;
					return new Point(coordinate, rect.y);
				
				case RIGHT_SIDE: 
					if (coordinate < rect.y)
						coordinate = rect.y;
					else if (coordinate > rect.y + rect.height)
							coordinate = rect.y + rect.height;
					return new Point(rect.x + rect.width, coordinate);
				
				case BOTTOM_SIDE: 
					if (coordinate < rect.x)
						coordinate = rect.x;
					else if (coordinate > rect.x + rect.width)
							coordinate = rect.x + rect.width;
					return new Point(coordinate, rect.y + rect.height);
				
				default: 
					return null;
				
			}
		}
		
		/// <param name="rect">Rectangle to scan</param>
		/// <param name="side">Side where the point must belong to</param>
		/// <param name="point">The pointto scan</param>
		/// <param name="proximity">Distance that allows to say that point is
		/// placed on the side of the boundind box (or is degenerated in the
		/// side)
		/// </param>
		public static bool pointBelongToSide(Rectangle rect, sbyte side, Point point, int proximity)
		{
			if (rect == null || point == null)
				return false;
			// A negative proximity is used as its absolute value here, unlike getSidePointBelongs,
			// which uses 0.
			proximity = java.lang.Math.abs(proximity);
			// An offset along the side stays 0 while the point lies within the side's span. Only
			// the overrun past an end adds to the distance.
			int hDist = 0, vDist = 0;
			switch (side)
			{
				
				case LEFT_SIDE: 
					hDist = rect.x - point.x;
					if (point.y < rect.y)
						vDist = rect.y - point.y;
					else if (point.y > rect.y + rect.height)
							vDist = (rect.y + rect.height) - point.y;
					break;
				
				case RIGHT_SIDE: 
					hDist = (rect.x + rect.width) - point.x;
					if (point.y < rect.y)
						vDist = rect.y - point.y;
					else if (point.y > rect.y + rect.height)
							vDist = (rect.y + rect.height) - point.y;
					break;
				
				case TOP_SIDE: 
					vDist = rect.y - point.y;
					if (point.x < rect.x)
						hDist = rect.x - point.x;
					else if (point.x > rect.x + rect.width)
							hDist = (rect.x + rect.width) - point.x;
					break;
				
				case BOTTOM_SIDE: 
					vDist = (rect.y + rect.height) - point.y;
					if (point.x < rect.x)
						hDist = rect.x - point.x;
					else if (point.x > rect.x + rect.width)
							hDist = (rect.x + rect.width) - point.x;
					break;
				
				default: 
					return false;
				
			}
			// Example: LEFT_SIDE of (10,10,20,20) with point (7,34) gives hDist 3 and vDist -4, so
			// the length is 5 and the result is true when proximity is at least 5.
			return GraphicalUtil.length(hDist, vDist) <= proximity;
		}
		
		/// <summary>
		/// Result may be the same object as r1 or r2. Every input is read before result is written.
		/// </summary>
		public static void  joinBoxes(Rectangle r1, Rectangle r2, Rectangle result)
		{
			if (r1 == null || r2 == null || result == null)
				return ;
			int minX = System.Math.Min(r1.x, r2.x), x0, y0, x1, y1;
			int minY = System.Math.Min(r1.y, r2.y);
			int maxX = System.Math.Max((r1.x + r1.width), (r2.x + r2.width));
			int maxY = System.Math.Max((r1.y + r1.height), (r2.y + r2.height));
			x0 = minX;
			y0 = minY;
			x1 = maxX;
			y1 = maxY;
			result.x = x0;
			result.y = y0;
			result.width = (x1 - x0);
			result.height = (y1 - y0);
		}
		
		/// <summary>
		/// Join a lot of boxes to one and set bounds of the result to
		/// the storage object
		/// </summary>
		/// <param name="rects">List of rectangles to join</param>
		/// <param name="storage">object that will contain result</param>
		public static Rectangle joinBoxesTo(java.util.List rects, Rectangle storage)
		{
			// An empty or null list gives null, even when storage is supplied.
			if (rects == null || rects.size() == 0)
				return ((Rectangle)null);
			Rectangle temp;
			int x0 = System.Int32.MaxValue;
			int y0 = System.Int32.MaxValue;
			int x1 = System.Int32.MinValue;
			int y1 = System.Int32.MinValue;
			
			for (int ptr = 0; ptr < rects.size(); ptr++)
			{
				temp = (Rectangle) rects.get(ptr);
				x0 = System.Math.Min(x0, temp.x);
				y0 = System.Math.Min(y0, temp.y);
				x1 = System.Math.Max(x1, temp.x + temp.width);
				y1 = System.Math.Max(y1, temp.y + temp.height);
			}
			if (storage == null)
				storage = new Rectangle(x0, y0, (x1 - x0), (y1 - y0));
			else
				storage.setBounds(x0, y0, (x1 - x0), (y1 - y0));
			return storage;
		}
		
		/// <summary>
		/// Scans is there any intersections between rect1 and rect2
		/// </summary>
		public static bool boxesIntersect(Rectangle r1, Rectangle r2)
		{
			if (r1 == null || r2 == null)
				return false;
			// Boxes that only touch along an edge count as intersecting, because the comparison is
			// strict.
			return !(java.lang.Math.max(r1.x, r2.x) > java.lang.Math.min(r1.x + r1.width, r2.x + r2.width) || java.lang.Math.max(r1.y, r2.y) > java.lang.Math.min(r1.y + r1.height, r2.y + r2.height));
		}
		
		public static bool sideIsVertical(sbyte side)
		{
			return (side == LEFT_SIDE || side == RIGHT_SIDE);
		}
		
		public static bool sideIsHorizontal(sbyte side)
		{
			return (side == TOP_SIDE || side == BOTTOM_SIDE);
		}
		
		/// <summary>
		/// The side that is far of to (0, 0)
		/// </summary>
		public static bool sideIsFar(sbyte side)
		{
			return (side == RIGHT_SIDE || side == BOTTOM_SIDE);
		}
		
		public static sbyte getFarSide(bool isVertical)
		{
			return isVertical?RIGHT_SIDE:BOTTOM_SIDE;
		}
		
		public static sbyte getCloseSide(bool isVertical)
		{
			return isVertical?LEFT_SIDE:TOP_SIDE;
		}

		public static sbyte getOppositeSide(sbyte side)
		{
			switch (side)
			{
				
				case RIGHT_SIDE: 
					return LEFT_SIDE;
				
				case LEFT_SIDE: 
					return RIGHT_SIDE;
				
				case BOTTOM_SIDE: 
					return TOP_SIDE;
				
				case TOP_SIDE: 
					return BOTTOM_SIDE;
				
				default: 
					return COMMON_WRONG;
				
			}
		}
		
		public static int getPointCoordinate(Point point, bool coordinate)
		{
			if (point == null)
				return System.Int32.MinValue;
			return (coordinate == X_COORDINATE)?point.x:point.y;
		}
		
		public static int getPointCoordinate(int x, int y, bool coordinate)
		{
			return (coordinate == X_COORDINATE)?x:y;
		}
		
		public static void setPointCoordinate(Point point, int toBeSeted, bool coordinate)
		{
			if (point == null)
				return ;
            if (coordinate == X_COORDINATE)
                point.x = toBeSeted;
            else
                point.y = toBeSeted;
		}
		
		public static LineSegment getBoxesXIntersectionTo(Rectangle r1, Rectangle r2, LineSegment storage)
		{
			if (r1 == null || r2 == null)
				return null;
			return intersection(r1.x, r1.x + r1.width, r2.x, r2.x + r2.width, storage);
		}
		
		public static LineSegment getBoxesYIntersectionTo(Rectangle r1, Rectangle r2, LineSegment storage)
		{
			if (r1 == null || r2 == null)
				return null;
			return intersection(r1.y, r1.y + r1.height, r2.y, r2.y + r2.height, storage);
		}
		
		private static LineSegment intersection(int a0, int a1, int b0, int b1, LineSegment ls)
		{
			int x0 = System.Math.Max(a0, b0);
			int x1 = System.Math.Min(a1, b1);
			// Touching ranges such as [0,5] and [5,9] give a segment of length zero, [5,5]. Only
			// ranges that are truly apart give null.
			if (x0 > x1)
				return null;
			if (ls == null)
				ls = new LineSegment((float) x0, (float) x1);
			else
				ls.setBounds(x0, x1);
			return ls;
		}

		public static sbyte getIndexBySide(sbyte side)
		{
			sbyte[] SIDE_MAP = BoxInfo.SIDE_MAP;
			// SIDE_MAP holds pairs of side and index. The side's position plus 1 is looked up, so
			// this only works for a value found at an even position.
			return SIDE_MAP[LayoutAccess.getUtilManager().getSorter().linearSearch(SIDE_MAP, side) + 1];
	    }

		public static sbyte getSideByIndex(sbyte index)
		{
			sbyte[] SIDE_MAP = BoxInfo.SIDE_MAP;
			// This steps back one position in SIDE_MAP, so it only works for a value found at an
			// odd position.
			return SIDE_MAP[LayoutAccess.getUtilManager().getSorter().linearSearch(SIDE_MAP, index) - 1];
		}
		
		public const sbyte TOP_SIDE = 12;
		
		public const sbyte RIGHT_SIDE = 14;
		
		public const sbyte BOTTOM_SIDE = 16;
		
		public const sbyte LEFT_SIDE = 18;
		
		public const sbyte VERTICAL_CENTER = (sbyte) 111;
		
		public const sbyte HORIZONTAL_CENTER = (sbyte) 112;
		
		public const sbyte LEFT_TOP_CORNER = 11;
		
		public const sbyte RIGHT_TOP_CORNER = 13;
		
		public const sbyte RIGHT_BOTTOM_CORNER = 15;
		
		public const sbyte LEFT_BOTTOM_CORNER = 17;
		
		public const sbyte COMMON_WRONG = (sbyte) 77;
		
		/// <summary>
		/// Order matters: each even position is followed by its partner at the next odd position.
		/// Reordering the entries breaks getIndexBySide and getSideByIndex.
		/// </summary>
		public static readonly sbyte[] SIDE_MAP = new sbyte[]{TOP_SIDE, 0, RIGHT_SIDE, 1, BOTTOM_SIDE, 2, LEFT_SIDE, 3};
		
		public static readonly sbyte[] SIDES = new sbyte[]{TOP_SIDE, RIGHT_SIDE, BOTTOM_SIDE, LEFT_SIDE};
		public const bool X_COORDINATE = true;
		
		public const bool Y_COORDINATE = false;
		
		public const bool CLOCKWISE_ORDER = true;
		
		public const bool COUNTERCLOCKWISE_ORDER = false;
		
		public BoxInfo() : base()
		{
		}
	}
}
