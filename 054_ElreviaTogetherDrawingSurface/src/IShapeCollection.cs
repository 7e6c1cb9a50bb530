/*
 * Read-only view of an ordered set of shapes. Membership, index lookup, count and emptiness
 * queries work on the same sequence. getBounds and getVisibleBounds give separate enclosing
 * rectangles.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IShapeCollection
    {
        ICollection Shapes
        {
            get;
        }

        bool containsShape(IShape shape);
        /// <summary>
        /// getIndexOf and getShapeAt expose the order, and that order can be changed through
        /// IShapeContainer.
        /// </summary>
        int getIndexOf(IShape shape);
        IShape getShapeAt(int index);
        int ShapeCount
        {
            get;
        }
        bool IsEmpty
        {
            get;
        }

        Rectangle getVisibleBounds();
        Rectangle getBounds();
    }
}
