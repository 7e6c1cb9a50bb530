using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// An implementation of an empty enumeration with static singelton.
    /// </summary>
    /// <seealso cref="EmptyEnumeration"/>
    internal class EmptyPropertyEnumeration : EmptyEnumeration, PropertyEnumeration {

        /// <summary>
        /// Always returns null, which matches an enumeration that never has elements.
        /// </summary>
        public Property next() {
            return null;
        }
    }
}
