/*
 * Decoration drawn along the line from p1 to p2. Geometry is passed per call rather than stored.
 */
using System.Drawing;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Shapes.Link
{
    public interface ILinkDecoration
    {
        void paint (IDrawingGraphics g,Point p1, Point p2,Color foreground);
        Rectangle getBounds(Point p1, Point p2);
        void setColor (Color color);
        void setFilled (bool filled);
        /// <summary>
        /// Takes the final two route points and returns an adjusted end point for the link.
        /// </summary>
        Point advanceLinkEndPoint(Point lastPoint, Point penultimatePoint);
    }
}
