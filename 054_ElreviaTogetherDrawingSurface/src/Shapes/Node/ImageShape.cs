/*
 * Shows a bitmap as a node whose sizes follow the image plus a one-pixel margin on each side; the
 * image paint is registered after the base background paints.
 */
using System.Drawing;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    /// <summary>
    ///	<code>ImageShape</code> is an image.
    /// </summary>
	public class ImageShape: NodeShape
	{
		/// <directed>True</directed>
		private Bitmap image;

        /// <summary>Creates a new instance of <code>ImageShape</code>.</summary>
		public ImageShape(Bitmap img)
		{
            image = img;
		}

        /// <returns>image size</returns>
		public override Size getMinimumSize(Size size)
		{
			// Without an explicitly set minimum, the image decides: a 16×16 bitmap gives 18×18,
			// and a missing image gives Size.Empty.
			if(!MinimumSet)
			{
				if(image == null)return Size.Empty;
				
				return new Size(image.Width + 2, image.Height + 2);
			}
			else
			{
				return base.getMinimumSize(size);
			}
		}

		protected override Size getOptimizedPreferredSize(Size size)
		{
			if(image == null)return Size.Empty;
				
			return new Size(image.Width + 2, image.Height+ 2);
		}

		public override Size getMaximumSize(Size size)
		{
			// Uses the same image-based rule as the minimum, but only while no maximum has been
			// set explicitly.
			if(!MaximumSet)
			{
				if(image == null)return Size.Empty;
				
				return new Size(image.Width + 2, image.Height + 2);
			}
			else
			{
				return base.getMaximumSize(size);
			}
		}
	
        protected override void putBackground(ILayerSet ls, IDrawingGraphics g, int parentLayer) 
		{
			base.putBackground(ls, g, parentLayer);
            ls.put(new Paint(paintNotch), getPaintLayer(parentLayer));
		}

        private void paintNotch(IDrawingGraphics g)
		{
            // The one-pixel offset places the image inside the two-pixel margin that the sizes
            // reserve.
            g.DrawImage(image, Location.X + 1, Location.Y + 1);
		}
	}
}
