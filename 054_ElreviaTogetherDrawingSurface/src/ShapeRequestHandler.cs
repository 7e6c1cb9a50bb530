/*
 * Request delegate whose ref result is shared across multicast subscribers, each seeing the
 * previous value.
 */
using Elrevia.Together.DrawingSurface;
namespace Elrevia.Together.DrawingSurface
{
    public delegate void ShapeRequestHandler (string request, IShape reqSource, IShape reqDispatcher, ref object result);
}
