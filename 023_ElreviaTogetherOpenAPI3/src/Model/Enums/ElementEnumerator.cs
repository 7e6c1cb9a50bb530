using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents enumeration of <see cref="Element"/>s.
    /// A <see cref="ElementEnumerator"/> is used to iterate over value in enumeration.
    /// </summary>
    public class ElementEnumerator : EnumeratorAdapter, IElementEnumerator
    {
        /// <summary>
        /// Creates ElementEnumerator that wraps specified enumeration.
        /// </summary>
        /// <param name="enumerable">enumeration of model element instances.</param>
        public ElementEnumerator(IEnumerable enumerable)
            : base(enumerable)
        {

        }


        public Element CurrentElement
        {
            // Yields null instead of throwing when the current item is not an Element.
            get { return Current as Element; }
        }

    }
}
