/*
 * Marks a design aspect of Port by naming Port as its only parent type. It declares an empty
 * properties class and no METACLASS string, so it is used only through its nested generalizations
 * class.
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
    public class Port20DesignAspect
    {
        public Port20DesignAspect()
        {
        }
        /// <returns>All Property Data for Port20DesignAspect</returns>
        public class properties
        {
        }

        /// <returns>Classifier parents for Port20DesignAspect</returns>
        public class generalizations
        {
            /// <summary>
            /// The unqualified name Port resolves to Compositestructures.Port, the class that holds
            /// the isBehavior and isService flags.
            /// </summary>
            public static readonly System.Type Port = typeof (Port);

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
