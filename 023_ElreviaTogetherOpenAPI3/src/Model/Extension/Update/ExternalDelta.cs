/*
 * Exposes a model delta as three string enumerations of added, changed and deleted elements.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;



namespace Elrevia.Together.OpenAPI3.Model.Extension.Update
{
    public interface ExternalDelta
    {
        StringEnumeration addedElements();
        StringEnumeration changedElements();
        StringEnumeration deletedElements();
    }
}
