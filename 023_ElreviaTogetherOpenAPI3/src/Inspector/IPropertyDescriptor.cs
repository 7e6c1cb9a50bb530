/*
 * Describes a property for display: its name, description, allowed values, default value,
 * PropertyAttributes flags, category and the editor used to change it.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyDescriptor
    {
        String DisplayName
        {get;}

        String Description
        {get;}

        String[] GetValues();

        String DefaultValue
        {get;}

        PropertyAttributes Attributes
        {get;}

        IPropertyCategory Category
        {get;}

        IPropertyEditor Editor
        {get;}
    }
}
