/*
 * The bounded shape returned by IDiagramNode.LayoutItem. It covers bounds and margin, point and
 * rectangle hit tests, intersection tests, affine transformation, and path iteration through an
 * IPathIterator, which is also the input to getIntersectionPoints.
 */
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Represents a bounded figure of any kind.
     * 
     * @since 11.0
     */
    public interface ILayoutItem
    {
        bool isRectangular();
        int getShapeMargin();
        Rectangle getBounds();
        bool contains(int x, int y);
        bool contains(int x, int y, int w, int h);
        bool intersects(int x, int y, int w, int h);
        IPathIterator getPathIterator();
        void transform(AffineTransform at);
        void setBounds(Rectangle bounds);
        object clone();
        ICollection getIntersectionPoints(IPathIterator i);
    }
}
