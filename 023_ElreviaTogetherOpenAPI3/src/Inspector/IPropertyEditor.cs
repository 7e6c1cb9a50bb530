/*
 * Identifies a property editor by id and type, and supplies a converter for display values and a
 * validator.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyEditor
    {
        String Id
        {get;}

        PropertyEditorType EditorType
        {get;}

        IPropertyValueConverter Converter
        {get;}

        IPropertyValidator Validator
        {get;}
    }
}
