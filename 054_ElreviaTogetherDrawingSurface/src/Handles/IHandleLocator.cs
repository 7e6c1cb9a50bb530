/*
 * Contract that turns a bounds rectangle into a float location and accepts a point through
 * setPoint.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Handles
{
    public interface IHandleLocator
    {
        PointF getLocation(Rectangle bounds);
        void setPoint(PointF point);
    }
}
