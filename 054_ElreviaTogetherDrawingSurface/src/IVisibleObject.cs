/*
 * Geometry and hit-testing contract for anything drawn on the surface. Visible rect, region and
 * point tests take an int visibleRequest. Overloads add scanChildShapes, so callers can include or
 * leave out child shapes. Position and size are exposed whole, as DisplayBox, Location and Size,
 * and piecewise, as X, Y, Width and Height, all settable.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IVisibleObject
    {
        /// <summary>
        /// Gets the visible bounds according to the request.
        /// </summary>
        Rectangle getVisibleRect(int visibleRequest);
        /// <summary>
        /// Region form of the visible area, for shapes that are not a plain rectangle.
        /// </summary>
        Region getVisibleRegion(int visibleRequest);
        /// <summary>
        /// Hit test that uses the same visibleRequest as the rect and region queries.
        /// </summary>
        bool containsPoint(int x, int y, int visibleRequest);

        /// <summary>
        /// Gets the visible bounds according to the request.
        /// </summary>
        Rectangle getVisibleRect(int visibleRequest,bool scanChildShapes);
        /// <summary>
        /// scanChildShapes controls whether child shapes count toward the result.
        /// </summary>
        Region getVisibleRegion (int visibleRequest,bool scanChildShapes);
        bool containsPoint(int x, int y, int visibleRequest, bool scanChildShapes);

        Rectangle DisplayBox
        {
            get;set;
        }

        Size Size
        {
            get;set;
        }

        Point Location
        {
            get;set;
        }

        int X
        {
            get;set;
        }

        int Y
        {
            get;set;
        }

        int Width
        {
            get;set;
        }

        int Height
        {
            get;set;
        }

        /// <summary>
        /// moveBy shifts by a relative offset, unlike setting Location, which gives an absolute
        /// position.
        /// </summary>
        void moveBy(Point offset);
    }
}
