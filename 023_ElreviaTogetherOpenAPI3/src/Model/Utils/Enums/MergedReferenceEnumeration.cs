using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// Simple chaining of <b>valid</b> <see cref="Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration"/>
    /// that are not declared invalid. An empty list yields a <tt>valid but empty</tt> enumeration.<p>
    ///
    /// A typed MergedEnumeration.
    /// </summary>
    /// <seealso cref="MergedEnumeration{T,TE}"/>
    internal class MergedReferenceEnumeration : Elrevia.Together.OpenAPI3.Model.Utils.Enums.MergedEnumeration<Elrevia.Together.OpenAPI3.Model.Elements.Reference , Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration>, Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration {
        
        /// <summary>
        /// Gives MergedEnumeration the reference types; each element is cast to Reference while the
        /// merge reads ahead.
        /// </summary>
        public MergedReferenceEnumeration(System.Collections.Generic.List<global::Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration> enums) : base(enums) {
        }


        /// <summary>
        /// Answer the next in the sequence as its static type.
        /// </summary>
        /// <returns> a Reference, or null if this is exhausted.
        /// 
        /// <seealso cref="Enumeration.nextElement() "/>
        /// </returns>
        public override Elrevia.Together.OpenAPI3.Model.Elements.Reference next() {
            // The base already casts to Reference; this cast only narrows the declared type of the
            // return value.
            return (Elrevia.Together.OpenAPI3.Model.Elements.Reference) base.next();
        }
    }
}
