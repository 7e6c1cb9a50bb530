using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils.Enums {
    /// <summary>
    /// Reusable instance of a <tt>valid but empty</tt> enumeration.
    /// 
    /// Decision: there are one Enumeration, one PropertyEnumeration, and one StringEnumeration instances.
    /// They may be used even concurrently, since they are transparent and 
    /// modifiable only by using Reset().
    ///
    /// Creations of singelton instances are deferred until the first use, i.e.,
    /// running a plugin seldom uses them, and there is almost no overhead all.
    /// </summary>
    public class EmptyEnumeration : EnumerationAdapter {
        /// <summary>
        /// These instances are created on first use. The null check and the assignment are not
        /// locked, so two threads arriving together can each build an instance; both are empty, so
        /// only identity is affected.
        /// </summary>
        private static Enumeration ENUM;
        private static PropertyEnumeration PROPERTY_ENUM;
        private static StringEnumeration STRING_ENUM;

        /// <summary>
        /// Protected so that the typed empty subclasses can derive from it; the parameterless base
        /// constructor leaves the list empty, so hasMoreElements is always false.
        /// </summary>
        protected EmptyEnumeration() {
        }
        
        /// <summary>
        /// Retrieves an Enumeration.
        /// </summary>
        /// <returns> an Enumeration ready-to-use.
        /// </returns>
        /// <seealso cref="Elrevia.Together.OpenAPI3.Model.Enums.Enumeration" />
        public static Enumeration getEnumeration() {
            if (ENUM == null) {
                ENUM = new EmptyEnumeration();
            }

            return ENUM;
        }

        /// <summary>
        /// Retrieves a PropertyEnumeration.
        /// </summary>
        /// <returns> a PropertyEnumeration ready-to-use.
        /// </returns>
        /// <seealso cref="Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration" />
        public static PropertyEnumeration getPropertyEnumeration() {
            if (PROPERTY_ENUM == null) {
                PROPERTY_ENUM = new EmptyPropertyEnumeration();
            }

            return PROPERTY_ENUM;
        }

        /// <summary>
        /// Retrieves a StringEnumeration.
        /// </summary>
        /// <returns> a StringEnumeration ready-to-use.
        /// </returns>
        /// <seealso cref="Elrevia.Together.OpenAPI3.Model.Enums.StringEnumeration" />
        public static StringEnumeration getStringEnumeration() {
            if (STRING_ENUM == null) {
                STRING_ENUM = new EmptyStringEnumeration();
            }

            return STRING_ENUM;
        }
    }
}
