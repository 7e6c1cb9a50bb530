/*
 * Parameterless style-change delegate, so listeners must re-read the style themselves.
 */
namespace Elrevia.Together.DrawingSurface
{
    public delegate void StyleChangedHandler();
}
