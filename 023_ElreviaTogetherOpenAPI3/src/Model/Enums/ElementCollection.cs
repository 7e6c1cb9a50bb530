using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents <see cref="ExtendedCollection"/> that is used to return collection of model elements from
    /// OpenAPI method.
    /// </summary>
    public class ElementCollection : ExtendedCollection, IElementCollection
    {
        /// <summary>
        /// A shared static, mutable instance: anything added through Add is seen by every caller
        /// that receives it.
        /// </summary>
        public static IElementCollection EMPTY_COLLECTION = new ElementCollection(new ArrayList());
        /// <summary>
        /// Creates new <see cref="ElementCollection"/> that wraps specified collection of elements.
        /// </summary>
        /// <param name="collection">all elements of this collection should be a kind of model element.</param>
        /// <exception cref="NullReferenceException">is thrown if collection is null.</exception>
        public ElementCollection(ICollection collection) : base(collection)
        {
            
        }

        public IElementEnumerator ElementEnumerator
        {
            // A new enumerator on each get, so every read starts before the first element.
            get { return new ElementEnumerator(Collection); }
        }
    }
}
