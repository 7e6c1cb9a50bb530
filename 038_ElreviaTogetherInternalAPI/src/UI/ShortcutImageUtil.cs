using System.Collections;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.InternalAPI.UI
{
	/// <summary>
	/// Builds shortcut images for .NET tree nodes
	/// </summary>
	public class ShortcutImageUtil
	{
		private static Bitmap _shortcutImage = null;
		/// <summary>
		/// Keyed by the source Bitmap reference. Entries are never removed, so each distinct bitmap
		/// keeps its overlaid copy for the life of the process.
		/// </summary>
		private static Hashtable _cachedImages = new Hashtable();

		public ShortcutImageUtil()
		{
		}

		/// <summary>
		/// Creates a shortcut image as a copy of the provided image. Useful for adding a shortcut indicator to an existing image.
		/// The shortcut overlaying image is retrieved via ResourcesAccess.ResManager and the key "Shortcut".
		/// </summary>
		/// <param name="bmp">Bitmap serving as a foundation for the new image.</param>
		/// <returns>New bitmap with shortcut overlay.</returns>
		public static Bitmap createShortcut(Bitmap bmp)
		{
			Bitmap res = (Bitmap) _cachedImages[bmp];
			if (res == null)
			{
				// The overlay is loaded once; if it is missing, the method returns null and tries
				// the load again on the next call.
				if (_shortcutImage == null)
					_shortcutImage = ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap("Shortcut");
				if(_shortcutImage != null)
				{
					// Draws on a copy, so the source bitmap stays unchanged.
					res = new Bitmap(bmp);
					// shortcut Overlay has the same dimesions as the image
					// start at line 8, so that the tip of the arrow is included,
					// the shortcut indicator would look so much nicer!
					for(int x=0; x<_shortcutImage.Width && x<res.Width; x++)
					{
						// The overlay is drawn 8 pixels lower and clipped at the bottom, e.g. on a
						// 16x16 image overlay rows 0 to 7 land on rows 8 to 15.
						for(int y=0; y<_shortcutImage.Height && y+8<res.Height; y++)
						{
							res.SetPixel(x,y+8,_shortcutImage.GetPixel(x,y));
						}
					}
					_cachedImages[bmp] = res;
				}
			}
			return res;
		}
	}
}
