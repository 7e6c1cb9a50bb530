using System.Collections;

using Elrevia.Together.OpenAPI3.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents enumeration of <see cref="System.Int32"/>s (Element identifiers).
    /// A <see cref="IdEnumerator"/> is used to iterate over value in enumeration.
    /// </summary>
    public class IdEnumerator : EnumeratorAdapter, IIdEnumerator
    {
        /// <summary>
        /// Creates new <see cref="IdEnumerator"/> that wraps specified enumeration.
        /// </summary>
        /// <param name="enumerable">enumeration of <see cref="System.Int32"/> values.</param>
        public IdEnumerator(IEnumerable enumerable) : base(enumerable)
        {

        }

        /// <summary>
        ///  Gets current value to which the enumerator is set.
        /// </summary>
        public int CurrentId
        {
            // Unboxes, so an item that is not an int throws InvalidCastException.
            get { return (int) Current; }
        }
    }
}
