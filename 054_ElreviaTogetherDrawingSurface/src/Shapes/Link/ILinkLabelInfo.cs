/*
 * Pairs a link label node with an int position.
 */
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Shapes.Link
{
    public interface ILinkLabelInfo
    {
        INodeShape getLabel ();
        int getPosition();
    }
}
