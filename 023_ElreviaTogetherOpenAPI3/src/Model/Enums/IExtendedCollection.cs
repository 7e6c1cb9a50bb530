using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Collection without duplicates that can be searched and extended (ExtendedCollection).
    /// </summary>
    public interface IExtendedCollection : ICollection
    {
        bool Contains(object obj);
        void Add(object key);
        void AddRange(ICollection range);
    }
}
