/*
 * A property category with an id and a description, whose display name can also be asked for per
 * property.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyCategory
    {
        String Id
        {get;}

        String DisplayName
        {get;}

        String DisplayNameForProperty(IProperty prop);

        String Description
        {get;}
    }
}
