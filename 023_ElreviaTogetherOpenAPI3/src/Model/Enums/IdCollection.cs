using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents <see cref="ExtendedCollection"/> that is used to return collection of element identifiers from
    /// OpenAPI method.
    /// </summary>
    public class IdCollection : ExtendedCollection, IIdCollection
    {
        /// <summary>
        /// Creates new <see cref="IdCollection"/> that wraps specified collection of <see cref="System.Int32"/>.
        /// </summary>
        /// <param name="collection">all elements of this collection should be a kind of <see cref="System.Int32"/>.</param>
        /// <exception cref="System.NullReferenceException">is thrown if collection is null.</exception>
        public IdCollection(ICollection collection)
            : base(collection)
        {
            
        }

        /// <summary>
        /// Creates new <see cref="IdCollection"/> consist of only one element.
        /// </summary>
        /// <param name="id">specified element of new collection.</param>
        public IdCollection(int id)
            : base(id)
        {
            
        }

        /// <summary>
        /// Creates new empty <see cref="IdCollection"/>.
        /// </summary>
        public IdCollection()
        {

        }

        /// <summary>
        /// A new enumerator on each get; CurrentId expects every element to be a boxed int.
        /// </summary>
        public IIdEnumerator IdEnumerator
        {
            get { return new IdEnumerator(Collection); }
        }
    }
}
