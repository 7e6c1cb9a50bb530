using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Handles {
	/// <summary>
	/// A handle locator with an absolute location.
	/// </summary>
	public class AbsoluteLocator : IHandleLocator {
		private	PointF point = PointF.Empty;

		/// <summary>
		/// Creates a new handle locator with the specified point as absolute offset.
		/// </summary>
		/// <param name="absPoint">The absolute point to use as offset.</param>
		public AbsoluteLocator( PointF absPoint ) {
			setPoint( absPoint );
		}

		/// <summary>
		/// Creates a new handle locator with the specified point as absolute offset.
		/// </summary>
		/// <param name="absX">The absolute x location to use as offset.</param>
		/// <param name="absY">The absolute y location to use as offset.</param>
		public AbsoluteLocator( float absX, float absY ) {
			this.point = new PointF( absX, absY );
		}
	
		/// <summary>
		/// Set the absolute location point to use as offset.
		/// </summary>
		/// <param name="absPoint">The absolute point to use as offset.</param>
		public void setPoint( PointF absPoint ) {
			this.point = absPoint;
		}

		/// <summary>
		/// Get the location of the handle on the passed box, using the contained point as <em>absolute offset</em> and relative to the
		/// top left point of the box.
		/// </summary>
		/// <param name="bounds">The bounding box of the owner shape.</param>
		/// <returns>A PointF object representing the location of the handle.</returns>
		public PointF getLocation( Rectangle bounds ) {
			// The offset is added in absolute units to the top-left corner, so the handle stays at
			// a fixed distance however large the box grows; offset (4, -2) on a box at (10, 10)
			// gives (14, 8).
			return new PointF( bounds.X + point.X, bounds.Y + point.Y ); 
		}
	}
}
