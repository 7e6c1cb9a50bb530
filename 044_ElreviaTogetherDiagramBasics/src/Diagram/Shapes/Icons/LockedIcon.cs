/*
 * An image icon placed by rx, ry and anchor, whose bitmap is fetched from the core resource
 * provider by key after construction.
 */
using System.Drawing;

using Elrevia.Together.DrawingSurface.Icons;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes.Icons
{
	public class LockedIcon : ImageIcon
	{
		public LockedIcon(float rx, float ry, int anchor)
			: base(null, rx, ry, anchor)
		{
			Bitmap bmp = ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap("dei_lock");
			base.setBitmap(bmp);
		}
	}
}
