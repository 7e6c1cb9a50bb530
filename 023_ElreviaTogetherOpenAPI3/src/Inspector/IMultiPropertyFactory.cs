/*
 * Factory variant that creates several properties from a single model element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IMultiPropertyFactory : IPropertyFactory
    {
        IProperty[] CreateProperties(Element element);
    }
}
