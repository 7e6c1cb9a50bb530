using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Handles
{
	/// <summary>
	/// Simple Handle Locator
	/// Constructor one of:
	/// - SimpleLocator (PointF absPoint)
	/// - SimpleLocator (float absX, float absY)
	/// 
	/// Methods:
	/// - setPoint (PointF absPoint)
	/// - getLocation(Rectangle bounds)
	/// </summary>
	public class SimpleLocator : IHandleLocator
	{
		private PointF myAbsPoint = PointF.Empty;

		/// <summary>
		/// Create a new SimpleLocator
		/// </summary>
		/// <param name="absPoint">The absolute point</param>
		public SimpleLocator(PointF absPoint)
		{
			setPoint(absPoint);
		}

		/// <summary>
		/// Create a new SimpleLocator
		/// </summary>
		/// <param name="absX">Absolute X value</param>
		/// <param name="absY">Absolute Y value</param>
		public SimpleLocator(float absX, float absY)
		{
			myAbsPoint = new PointF(absX, absY);
		}

		/// <summary>
		/// Sets the absolute point of the SimpleLocator
		/// </summary>
		/// <param name="absPoint"></param>
		public void setPoint(PointF absPoint)
		{
			// Can be called after construction to move the handle. The next getLocation returns
			// the new point.
			myAbsPoint = absPoint;
		}

		/// <summary>
		/// Returns an absolute location
		/// </summary>
		/// <param name="bounds">Argument is ignored.</param>
		/// <returns>Absolute location.</returns>
		public PointF getLocation(Rectangle bounds)
		{
			// The bounds argument plays no part. The handle stays at the stored point however the
			// owner's bounds change, until setPoint moves it.
			return new PointF(
				myAbsPoint.X,
				myAbsPoint.Y
			);
		}
	}
}
