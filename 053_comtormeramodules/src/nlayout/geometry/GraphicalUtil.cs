using System;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.awt;
using java.lang;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.nlayout.geometry
{
	/// <summary>
	/// Usefull geometrical methods
	/// </summary>
	public class GraphicalUtil
	{
		/// <summary>
		/// This point is shared and mutable, so it must never be passed as storage or as the point
		/// to rotate.
		/// </summary>
		public static readonly Point ZERO = new Point(0, 0);
		
		/// <summary>
		/// Scalar product two Point as vector. To calculate poceeds from the
		/// algorithm:
		/// <code>
		/// scalarProduct = x1 * x2 + y1 * y2
		/// </code>
		/// </summary>
		/// <param name="vector1">first point</param>
		/// <param name="vector2">second point</param>
		public static int scalarProduct(Point vector1, Point vector2)
		{
			if (vector1 == null || vector2 == null)
				return - 1;
			return vector1.x * vector2.x + vector1.y * vector2.y;
		}
		
		/// <summary>
		/// Distance between two points in plane. Calculates using the formula:
		/// <code>
		/// Distance = sqrt ((x1 - x2)^2 + (y1 - y2)^2)
		/// </code>
		/// </summary>
		/// <param name="point1">the first point</param>
		/// <param name="point2">the second point</param>
		public static double distance(Point point1, Point point2)
		{
			if (point1 == null || point2 == null)
				return - 1;
			return distance(point1.x, point1.y, point2.x, point2.y);
		}
		
		/// <summary>
		/// Distance between two points in plane. Calculates using the formula:
		/// <code>
		/// Distance = sqrt ((x1 - x2)^2 + (y1 - y2)^2)
		/// </code>
		/// </summary>
		/// <param name="point1X">the first point X coordinate</param>
		/// <param name="point1Y">the first point Y coordinate</param>
		/// <param name="point2X">the second point X coordinate</param>
		/// <param name="point2Y">the second point Y coordinate</param>
		public static double distance(int point1X, int point1Y, int point2X, int point2Y)
		{
			double dx = point1X - point2X;
			double dy = point1Y - point2Y;
			return java.lang.Math.sqrt(dx * dx + dy * dy);
		}
		
		/// <summary>
		/// Calculates the length of the vector (or distance from zero point to
		/// point (x, y))
		/// </summary>
		/// <param name="vectorX">the vector X coordinate</param>
		/// <param name="vectorY">the vector Y coordinate</param>
		/// <returns>vector length, calculates using the formula:
		/// <code>
		/// sqrt (x^2 + y^2)
		/// </code>
		/// </returns>
		public static double length(int vectorX, int vectorY)
		{
			// The squares are computed in int and can overflow when a coordinate is above about
			// 32767.
			return java.lang.Math.sqrt((vectorX * vectorX + vectorY * vectorY));
		}
		
		/// <summary>
		/// Finds the point in center of the segment b/point1, b/point2
		/// </summary>
		/// <param name="point1">first point of the segment</param>
		/// <param name="point2">second point of the segment</param>
		/// <param name="storage">object wich will store the found center. If
		/// it's eqals to <code>null</code> algorithm will create
		/// storage itself
		/// </param>
		public static Point centerTo(Point point1, Point point2, Point storage)
		{
			if (point1 == null || point2 == null)
				return null;
			// Integer division truncates toward zero, so (1,0) and (2,0) give (1,0).
			int cx = (point1.x + point2.x) / 2;
			int cy = (point1.y + point2.y) / 2;
			if (storage == null)
				storage = new Point(cx, cy);
			else
				storage.move(cx, cy);
			return storage;
		}
		
		/// <summary>
		/// Calculate point wich lays on trajectory that goes through two given
		/// points
		/// </summary>
		/// <param name="point1">beginning of the trajectory</param>
		/// <param name="point2">end of the trajectory</param>
		/// <param name="s">position of the neede point on the trajectory,
		/// calculated as scalar proportion of point1 b/point2 ( so that it
		/// proceeds from
		/// get
		/// <code>
		/// point1=p*(1-s) + point2*s
		/// </code>
		/// .<br>
		/// So in this case foolowing facts are true:<br>
		/// if <code>s</code>=<code>0</code> the resulting point =
		/// <code>point1</code>;<br>
		/// if <code>s</code>=<code>1</code> the resulting point =
		/// <code>point2</code>;<br>
		/// if <code>s</code>=<code>0.5</code> the resulting point = center of
		/// segment between <code>point</code>.<br>
		/// </param>
		/// <param name="storage">object wich will store the point wich needed</param>
		public static Point inPoint(Point point1, Point point2, double s, Point storage)
		{
			if (point1 == null || point2 == null)
				return null;
			// Values of s outside 0..1 extrapolate past the ends. Example: (146,120) to (122,120)
			// with s=0.4166... gives (136,120).
			int px = (int) java.lang.Math.round(point1.x * (1 - s) + point2.x * s);
			int py = (int) java.lang.Math.round(point1.y * (1 - s) + point2.y * s);
			if (storage == null)
				storage = new Point(px, py);
			else
				storage.move(px, py);
			return storage;
		}
		
		public static sbyte sign(double value)
		{
			if (value > 0d)
				return + 1;
			if (value < 0d)
				return - 1;
			return 0;
		}
		
		/// <summary>
		/// Rotates input point
		/// </summary>
		/// <param name="pointToRotate">The point to rotate. The rotation result
		/// will be contained in this object too</param>
		/// <param name="zero">Rotation center. If it is equals to
		/// <code>null</code> then will rotate around zero point</param>
		/// <param name="rotation">The rotation info</param>
		public static Point rotate(Point pointToRotate, Point zero, Rotation rotation)
		{
			if (pointToRotate == null || rotation == null || (!rotation.isValid()))
				return null;
			if (zero == null)
				zero = ZERO;
			// The point is rotated in place, relative to zero. It is returned, or null is returned
			// and the point left unchanged when the rotation is invalid.
			int px = pointToRotate.x - zero.x;
			int py = pointToRotate.y - zero.y;
			int tX = (int) Utilities.doubleToInt(rotation.getCos() * px - (rotation.getSin() * py));
			int tY = (int) Utilities.doubleToInt(rotation.getCos() * py + (rotation.getSin() * px));
			pointToRotate.x = tX + zero.x;
			pointToRotate.y = tY + zero.y;
			return pointToRotate;
		}
		
		/// <summary>
		/// This is a sample run that prints the distance, 24.0, and the interpolated point for two
		/// points on the same horizontal line.
		/// </summary>
		public static void main(string[] args)
		{
			Point first = new Point(122, 120);
			Point second = new Point(146, 120);
			double l = distance(second, first);
			java.lang.System.err.println(new StringBuffer().append("l = ").append(l).ToString());
			double proportion = 0.4166666666666667;
			java.lang.System.err.println(new StringBuffer().append("sprop = ").append(proportion).ToString());
			Point inner = inPoint(second, first, proportion, new Point(0, 0));
			java.lang.System.err.println(new StringBuffer().append("in = ").append((object)inner).ToString());
		}
		
		public GraphicalUtil() : base()
		{
		}
	}
}
