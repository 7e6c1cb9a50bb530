namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {

    /// <summary>
    /// Merges two <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration"/>.
    /// To create an instance, use one of the static methods provided by this class.<p>
    ///
    /// The result of this class includes all the references  in <b>any</b> of the components;
    /// what follows is the creation policy. References are chained in a particular order,
    /// and the first accessible element becomes the base of the enumerator. When it is
    /// exhausted, the next container becomes active, and so on.<p>
    /// 
    /// The stop condition for the process is, an enumerator has
    /// no more elements, or being already exhausted at construction, or the component list is empty.
    /// In the last case, the result enumeration will be a <tt>valid but empty</tt> enumeration.<p>
    ///
    /// Some examples of enumerators are: result of a query, the candidates of a Feature dispatching,
    /// the Element_Holders contained in a <see cref="Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection"/>.
    /// </summary>
    public abstract class ReferenceEnumerationMerger {

        /// <summary>
        /// Creates a chained <b>valid</b> enumerator for the arguments.
        /// </summary>
        /// <param name="enums"> the <see cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration"/> containers to be chained.</param>
        /// <returns> a right Enumeration, which may be a "valid but empty" enumeration.</returns>
        public static global::Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration createMerged(System.Collections.Generic.List<global::Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration> enums) {
            // A new merged enumeration is built on each call, wrapping the list the caller passes
            // in without copying it. Later changes to that list show through while the enumeration
            // is being walked. Null entries are skipped, and an empty list gives an enumeration
            // with no elements.
            return new Elrevia.Together.OpenAPI3.Model.Utils.Enums.MergedReferenceEnumeration(enums);
        }
    }
}
