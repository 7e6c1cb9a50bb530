/*
 * Node shape with a settable Text string.
 */
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    public interface ITextShape : INodeShape
    {
        string Text
        {
            get;set;
        }
    }
}
