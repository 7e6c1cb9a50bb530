/*
 * Marks a design aspect of Part by naming Part as its only parent type. It adds no properties and
 * no METACLASS string, so the class serves only as a type reference through its nested
 * generalizations class.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Compositestructures
{
    #region User Code Region
    #region Using Directives
    using Elrevia.Together.OpenAPI3.Model.Metainfo;
    using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
    #endregion
    #endregion
    /// <interfacetype>
    /// <variationpoint>no</variationpoint>
    /// </interfacetype>
    public class Part20DesignAspect
    {
        public Part20DesignAspect()
        {
        }
        /// <returns>All Property Data for Part20DesignAspect</returns>
        public class properties
        {
        }

        /// <returns>Classifier parents for Part20DesignAspect</returns>
        public class generalizations
        {
            /// <summary>
            /// The unqualified name Part resolves to the Part class in this same namespace.
            /// </summary>
            public static readonly System.Type Part = typeof (Part);

            #region User Code Region
            #region Navigation Methods
            #endregion
            #region Finder Methods
            #endregion
            #region Creation Methods
            #endregion
            #endregion
        }
    }
}
