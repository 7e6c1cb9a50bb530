/*
 * Converts a property value string to its display form and back again.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyValueConverter
    {
        String ConvertToDisplayValue(String val);

        String ConvertFromDisplayValue(String displayValue);
    }
}
