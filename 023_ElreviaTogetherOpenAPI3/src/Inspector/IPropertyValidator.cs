/*
 * Tells whether a given string may be set as a property value.
 */
using System;
namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyValidator
    {
        bool CanSetValue(String val);
    }
}
