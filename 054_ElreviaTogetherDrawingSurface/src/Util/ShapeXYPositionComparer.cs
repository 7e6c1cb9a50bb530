/*
 * Orders shapes left to right by location X, then top to bottom by Y, then by hash code.
 */
namespace Elrevia.Together.DrawingSurface.Util {
	using System.Drawing;
	using System.Collections;

	using Elrevia.Together.DrawingSurface;

	public class ShapeXYPositionComparer : IComparer {
		private static ShapeXYPositionComparer instance;
		public static ShapeXYPositionComparer Instance {
			get {
				if (instance == null)
					instance = new ShapeXYPositionComparer();
				return instance;
			}
		}
		private ShapeXYPositionComparer() {
		}
		public int Compare( object o1, object o2 ) {
			IShape i1 = (IShape)o1;
			IShape i2 = (IShape)o2;
			Point p1 = i1.Location;
			Point p2 = i2.Location;
			if (p1.X != p2.X) return p1.X-p2.X;
			if (p1.Y != p2.Y) return p1.Y-p2.Y;
			// The hash-code difference separates distinct shapes at the same location; a shape
			// compared with itself gives 0.
			return i1.GetHashCode()-i2.GetHashCode();
		}
	}
}
