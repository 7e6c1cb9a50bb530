/*
 * Layout strategy that receives the container on each call, so one instance can lay out several
 * collections. Its size queries take a reference Size.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
    public interface IShapeLayout
    {
        Size getMinimumLayoutSize(IShapeCollection container, Size size);
        Size getMaximumLayoutSize(IShapeCollection container, Size size);
        Size getPreferredLayoutSize(IShapeCollection container, Size size);

        /// <summary>
        /// Places the shapes of the container it is given.
        /// </summary>
        void layout(IShapeCollection container);
    }
}
