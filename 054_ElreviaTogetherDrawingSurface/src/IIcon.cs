/*
 * Small graphic painted relative to its shape. Both paint and getBounds take the shape's bounds,
 * so the icon's position is worked out from the shape rectangle on each call.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IIcon
    {
        void paint(IDrawingGraphics g, Rectangle shapeBounds);
        RectangleF getBounds(Rectangle shapeBounds);

        /// <summary>
        /// RelLocation, AbsLocation and Anchor are write-only, so callers cannot read placement
        /// back from the icon.
        /// </summary>
        PointF RelLocation
        {set;/*
			set shape relative location
		  */}

        PointF AbsLocation
        {set;/*
			set shape absoulte location
		  */}

        int Anchor
        {set;}

        SizeF Size
        {get;}
    }
}
