/*
 * Describes a figure's outline: whether it is rectangular and a path container built for given
 * bounds.
 */
using System.Drawing;

namespace Elrevia.Together.DrawingSurface
{
    public interface ILayoutFigure
    {
        bool isRectangular();
        IPathContainer getPathContainer(Rectangle bounds);
        object clone();
    }
}
