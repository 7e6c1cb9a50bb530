using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// An implementation of an empty enumeration with static singelton.
    /// </summary>
    /// <seealso cref="EmptyEnumeration"/>
    internal class EmptyStringEnumeration : EmptyEnumeration, StringEnumeration {
        /// <summary>
        /// Always returns null, since the list is always empty.
        /// </summary>
        public string next() {
            return null;
        }

        public bool hasElement(string element) {
            return false;
        }
    }
}
