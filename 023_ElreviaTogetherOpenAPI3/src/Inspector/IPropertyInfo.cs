using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IPropertyInfo
    {
        String Id
        {get;}

        //metaclasses for which this descriptor applies
        String[] GetMetaclasses();
        /// <summary>
        /// Language is a free string; no enumeration constrains it.
        /// </summary>
        String Language
        {get;}
    }
}
