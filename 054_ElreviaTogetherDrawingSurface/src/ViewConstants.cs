/*
 * Shared view settings: ZoomStep is the factor zoomIn multiplies the zoom by and zoomOut divides
 * it by.
 */
using System.Drawing;
namespace Elrevia.Together.DrawingSurface {
	public abstract class ViewConstants {
		public static float ZoomStep = 1.1f;
		public static int MAX_SIZE_W = 1000000;
		public static int MAX_SIZE_H = 1000000;
		public static Size MAX_SIZE = new Size(MAX_SIZE_W, MAX_SIZE_H);
		protected ViewConstants() {}
	}
} // Elrevia.Together.DrawingSurface
