/*
 * Orders shapes by Level from highest to lowest, using an optional second comparer to break ties.
 */
namespace Elrevia.Together.DrawingSurface.Util {
	using System;
	using System.Collections;

	using Elrevia.Together.DrawingSurface;

	public class ShapeLevelComparer : IComparer {
		private IComparer auxComparer;

		public ShapeLevelComparer() {}

		public ShapeLevelComparer( IComparer auxComparer ) {
			this.auxComparer = auxComparer;
		}

		public int Compare( object x, object y ) {
			// Negating CompareTo reverses the order, so level 3 sorts before level 1.
			int result = -((IShape)x).Level.CompareTo( ((IShape)y).Level );
			if (auxComparer == null || result != 0)
				return result;
			return auxComparer.Compare( x, y );
		}
	}
}
