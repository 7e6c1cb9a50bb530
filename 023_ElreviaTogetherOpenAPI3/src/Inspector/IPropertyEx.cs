/*
 * Extends IProperty with a runtime Type and an untyped object value.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyEx : IProperty
    {
        Type PropertyType
        {get;}

        Object ObjectValue
        {get; set;}
    }
}
