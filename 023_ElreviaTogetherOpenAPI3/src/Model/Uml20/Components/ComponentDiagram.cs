using Elrevia.Together.OpenAPI3.Model;
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Components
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
    public class ComponentDiagram
    {
        /// <summary>
        /// <p>A diagram that shows the organization and dependencies among a set of components. A component diagram contains components, interfaces, and dependency relationships. A component diagram may also contain packages or subsystems, both of which are used to group elements of your model into larger chunks.
        ///</p>
        /// </summary>
        public const string METACLASS = "ComponentDiagram20";

        /// <summary>
        /// <p>A diagram that shows the organization and dependencies among a set of components. A component diagram contains components, interfaces, and dependency relationships. A component diagram may also contain packages or subsystems, both of which are used to group elements of your model into larger chunks.
        ///</p>
        /// </summary>
        public ComponentDiagram()
        {
        }
        /// <returns>Classifier parents for ComponentDiagram</returns>
        public class generalizations
        {
            /// <summary>
            /// The diagram kind combines a general design diagram with the UML 2.0 element marker.
            /// </summary>
            public static readonly System.Type DesignDiagram = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);

            public static readonly System.Type UML20Element = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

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
