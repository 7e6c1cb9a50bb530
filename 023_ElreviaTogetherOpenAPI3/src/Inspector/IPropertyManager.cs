/*
 * Central lookup for inspectable objects by element id, and for categories and editors by string
 * id.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyManager
    {
        IInspectableObject GetInspectableObject(int elementId);

        IPropertyCategory GetCategory(String categoryId);

        IPropertyEditor GetEditor(String editorId);
    }
}
