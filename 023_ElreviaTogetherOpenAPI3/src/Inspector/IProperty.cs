/*
 * A property descriptor with a settable string value and child properties, plus events raised when
 * the value is being set and after it is set.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IProperty : IPropertyDescriptor
    {
        IProperty[] GetChildProperties();

        String Value
        {get; set;}

        event PropertySetEventHandler OnPropertySetting;
        event PropertySetEventHandler OnPropertySet;
    }
}
