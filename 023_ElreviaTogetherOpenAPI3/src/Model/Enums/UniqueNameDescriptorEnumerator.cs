using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    /// <summary>
    /// Represents enumeration of <see cref="UniqueNameDescriptor"/> objects.
    /// A <see cref="UniqueNameDescriptorEnumerator"/> is used to iterate over value in enumeration.
    /// </summary>
    public class UniqueNameDescriptorEnumerator : EnumeratorAdapter, IUniqueNameDescriptorEnumerator
    {
        /// <summary>
        /// Creates new <see cref="UniqueNameDescriptorEnumerator"/> that wraps specified enumeration.
        /// </summary>
        /// <param name="enumerable">enumeration of UniqueNameDescriptor values.</param>
        public UniqueNameDescriptorEnumerator(IEnumerable enumerable) : base(enumerable)
        {

        }

        public UniqueNameDescriptor CurrentDescriptor
        {
            // Yields null when the current item is not a UniqueNameDescriptor.
            get { return Current as UniqueNameDescriptor; }
        }
    }
}
