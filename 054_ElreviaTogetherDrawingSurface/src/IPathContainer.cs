/*
 * Supplies path segments as an untyped ICollection and can clone itself.
 */
using System.Collections;

namespace Elrevia.Together.DrawingSurface
{
    public interface IPathContainer
    {
        ICollection getPathSegments();
        object clone();
    }
}
