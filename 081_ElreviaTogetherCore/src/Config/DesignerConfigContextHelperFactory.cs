/*
 * CreateInstance returns a new DesignerConfigContextHelper on every call; nothing is cached.
 */
using Elrevia.Together.InternalAPI.UI.PropertySheet;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.Core.Config
{
    internal class DesignerConfigContextHelperFactory
    {
        internal static DesignerConfigContextHelper CreateInstance()
        {
            return new DesignerConfigContextHelper();
        }
    }
}
