using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Icons
{
	/// <summary>
	/// Icon implementation represents .NET images/bitmaps.
	/// </summary>
	public class ImageIcon : AbstractIcon
	{
		private Bitmap myBitmap;

        public ImageIcon(Bitmap img, float rx, float ry, int anchor)
            : base(rx, ry, anchor)
        {
            setBitmap(img);
        }

		/// <summary>
		/// Sets the internal image and takes its size as the icon's size.
		/// </summary>
		protected void setBitmap(Bitmap img)
		{
			// A null bitmap is ignored and the previous image and size stay in place. From the
			// constructor, that means no image and an empty size.
			if (img != null)
			{
				myBitmap = img;
				mySize = new SizeF(myBitmap.Width, myBitmap.Height);
			}
		}

		/// <summary>
		/// Paint the icon on the shape. Bounds calculation for this icon is considered
		/// with the shape's bounds.
		/// </summary>
		/// <param name="g">The graphics</param>
		/// <param name="shapeBounds">The shape's bounds</param>
		public override void paint(IDrawingGraphics g, Rectangle shapeBounds)
		{
			// Drawn at the icon's own size; shapeBounds only positions it.
			RectangleF bounds = getBounds(shapeBounds);
            g.DrawImage(myBitmap, bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}

	}
}
