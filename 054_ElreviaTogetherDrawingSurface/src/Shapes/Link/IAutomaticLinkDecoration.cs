/*
 * Link-end decoration placed by center point and rotation angle. Its colors, fill and paint color
 * can be overridden. It reports an Id, its bounds, its original size and the point where the link
 * line attaches.
 */
using System.Drawing;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Shapes.Link
{
    public interface IAutomaticLinkDecoration
    {
        void setColor(Color color);
        void setFillColor(Color color);

        void paint(IDrawingGraphics g);
        /// <summary>
        /// This overload takes an explicit Color, which sets the paint color for this call only.
        /// </summary>
        void paint(IDrawingGraphics g, Color color);

        void setCenter(int centerX, int centerY);
        /// <summary>
        /// The parameter is named for radians.
        /// </summary>
        void setRotationAngle(float angleInRadians);
        
        void setFilled(bool filled);
        string Id { get ;}

        /// <summary>
        /// Returns a float point, while getBounds returns an integer Rectangle.
        /// </summary>
        PointF getLinkAttachPoint();

        Size getOriginalSize();

        Rectangle getBounds();
    }
}
