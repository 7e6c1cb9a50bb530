/*
 * Builds the meta-information for the "Feature20" meta-class: one boolean property keyed "@Static"
 * and two supertypes. The descriptor is built by a private subclass and shared through
 * properties.STATIC.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
    /// <summary>
    /// Metadata for Feature20.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "Feature20";


        #region meta properties

        /// <summary>
        /// Static property name.
        /// </summary>
        public const string STATIC = "@Static";

        #endregion


        class STATICPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;

            internal STATICPropertyData() : base(STATIC, TYPE, false, false, "false", false)
            {
            }
        }

        /// <summary>
        /// Property data.
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public properties()
            {
            }
            /// <summary>
            /// This single shared descriptor is created when properties is first initialized.
            /// </summary>
            public static readonly PropertyData STATIC = new STATICPropertyData();
        }

        /// <summary>
        /// Generalization data.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public generalizations()
            {
            }
            /// <summary>
            /// NamedElement comes from Uml.Kernel, while RedefinableElement is unqualified and is
            /// also a supertype of Classifier.
            /// </summary>
            public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
            public static readonly System.Type RedefinableElement = typeof(RedefinableElement);
        }
    }
}
