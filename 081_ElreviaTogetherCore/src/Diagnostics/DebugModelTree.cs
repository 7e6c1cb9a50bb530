/*
 * Declares a diagnostics tree contract with one operation, getChildren, which returns the tree's
 * children as an untyped IList.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.View;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.Diagnostics
{
    /// <summary>
    /// Summary description for DebugModelTree
    /// </summary>
    public interface DebugModelTree
    {
        IList getChildren();
    }
}
