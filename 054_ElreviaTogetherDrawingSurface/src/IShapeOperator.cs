/*
 * Visitor run on each shape, and its parent, during IShape.traverse.
 */
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IShapeOperator
    {
        void execute (IShape shape, IShape parent);
    }
}
