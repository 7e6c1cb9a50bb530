/*
 * An object shown in the inspector, with a type, a name and an array of properties.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IInspectableObject
    {
        String Type
        {get;}

        String Name
        {get;}

        IProperty[] GetProperties();
    }
}
