/*
 * Factory, identified by its Id, that builds one property for a model element.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyFactory
    {
        String Id
        {get;}

        IProperty CreateProperty(Element element);
    }
}
