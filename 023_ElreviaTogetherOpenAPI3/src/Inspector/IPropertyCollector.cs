/*
 * Returns the properties of the element with the given integer id.
 */
namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyCollector
    {
        IProperty[] GetPropertiesInfo(int elementId);
    }
}
