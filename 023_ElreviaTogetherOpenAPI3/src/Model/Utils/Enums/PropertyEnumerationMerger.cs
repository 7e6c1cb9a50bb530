namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {

    /// <summary>
    /// Merges two or more <see cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration"/>.
    /// To create an instance, use one of the static methods provided by this class.
    ///
    /// The result of this class includes all the properties in <b>any</b> of the components;
    /// what follows is the creation policy. Containers are chained in a particular order,
    /// and the first accessible element becomes the base of the enumerator. When it is
    /// exhausted, the next container becomes active, and so on.
    /// 
    /// The stop condition for the process is, an enumerator has
    /// no more elements, or being already exhausted at creation, or the component list is empty.
    /// In the last case, the result enumeration will be a <tt>valid but empty</tt> enumeration.
    /// 
    /// Some examples of enumerator are: the enumeration of all Properties of a violation,
    /// all the properties of all violations of a validation operation and all human-readable Properties of a message.
    /// </summary>
    public abstract class PropertyEnumerationMerger {

        /// <summary>
        /// Creates a chained <b>valid</b> enumerator for the arguments.
        /// </summary>
        /// <param name="enums"> an array of <see cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration"/> containers.</param>
        /// <returns> a right enumeration, which may be a "valid but empty" enumeration.</returns>
        public static global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration createMerged(global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration[] enums) {
            // The array is not copied; null entries are skipped, and an empty array gives an
            // enumeration with no elements.
            return new Elrevia.Together.OpenAPI3.Model.Utils.Enums.MergedPropertyEnumeration(enums);
        }

        /// <summary>
        /// Chains pre, then main, then post, and drops any property whose name has already
        /// appeared. All three arguments must be non-null: Reset calls each of them without a
        /// check.
        /// </summary>
        public static global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration createMergedByOrder(global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration pre, global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration main, global::Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration post) {
            // The constructor reads ahead from pre at once, so pre is consumed by one element
            // before the caller reads anything.
            return new Elrevia.Together.OpenAPI3.Model.Utils.Enums.MergedByOrderPropertyEnumeration( pre,  main,  post);
        }
    }
}
