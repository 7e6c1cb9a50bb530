using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Handles {
	/// <summary>
	/// A handle locator with a relative location.
	/// </summary>
	public class RelativeLocator : IHandleLocator {
		private	PointF point = PointF.Empty;
		/// <summary>
		/// Predefined relative locator at (0.5, 1).
		/// </summary>
		public static RelativeLocator	S	= new RelativeLocator( .5f,  1 );
		/// <summary>
		/// Predefined relative locator at (0.5, 0).
		/// </summary>
		public static RelativeLocator	N	= new RelativeLocator( .5f,  0 );
		/// <summary>
		/// Predefined relative locator at (1, 0.5).
		/// </summary>
		public static RelativeLocator	E	= new RelativeLocator(  1,  .5f);
		/// <summary>
		/// Predefined relative locator at (0, 0.5).
		/// </summary>
		public static RelativeLocator	W	= new RelativeLocator(  0, .5f);
		/// <summary>
		/// Predefined relative locator at (1, 1).
		/// </summary>
		public	static RelativeLocator	SE  = new RelativeLocator(  1,   1 );
		/// <summary>
		/// Predefined relative locator at (0, 1).
		/// </summary>
		public	static RelativeLocator	SW  = new RelativeLocator(  0,   1 );
		/// <summary>
		/// Predefined relative locator at (1, 0).
		/// </summary>
		public	static RelativeLocator	NE  = new RelativeLocator(  1,   0 );
		/// <summary>
		/// Predefined relative locator at (0, 0).
		/// </summary>
		public	static RelativeLocator	NW  = new RelativeLocator(  0,   0 );

		/// <summary>
		/// Creates a new handle locator with the specified relative point.
		/// </summary>
		/// <param name="relPoint">The relative point to use as offset.</param>
		public RelativeLocator( PointF relPoint ) {
			setPoint( relPoint );
		}

		/// <summary>
		/// Creates a new handle locator with the specified relative values.
		/// </summary>
		/// <param name="relX">The relative x location to use as offset.</param>
		/// <param name="relY">The relative y location to use as offset.</param>
		public RelativeLocator( float relX, float relY ) {
			this.point = new PointF( relX, relY );
		}

		/// <summary>
		/// Set the relative location point to use as offset.
		/// </summary>
		/// <param name="relPoint">The relative point to use as offset.</param>
		public void setPoint( PointF relPoint ) {
			this.point = relPoint;
		}

		/// <summary>
		/// Get the location of the handle on the passed box, using the contained point as <em>relative offset</em> and based on the
		/// bounds width and height and relative to the top left point of the box.
		/// </summary>
		/// <param name="bounds">The bounding box of the owner shape.</param>
		/// <returns>A PointF object representing the location of the handle.</returns>
		public PointF getLocation( Rectangle bounds ) {
			// The point is a fraction of the box size, so (0.5, 1) on a box at (10, 20) sized 40
			// by 30 gives (30, 50), the middle of the bottom edge.
			return new PointF( bounds.X + bounds.Width * point.X, bounds.Y + bounds.Height * point.Y ); 
		}
	}
}
