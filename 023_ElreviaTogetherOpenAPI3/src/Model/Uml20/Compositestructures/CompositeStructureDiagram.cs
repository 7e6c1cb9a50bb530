using Elrevia.Together.OpenAPI3.Model;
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
    public class CompositeStructureDiagram
    {
        /// <summary>
        /// <p>A CompositeStructureDiagram is a type of diagram that shows the internal structure of a structured classifier, including the interaction points of the structured classifier to other parts of a system.
        ///</p>
        /// </summary>
        public const string METACLASS = "CompositeStructureDiagram20";

        /// <summary>
        /// <p>A CompositeStructureDiagram is a type of diagram that shows the internal structure of a structured classifier, including the interaction points of the structured classifier to other parts of a system.
        ///</p>
        /// </summary>
        public CompositeStructureDiagram()
        {
        }
        /// <returns>Classifier parents for CompositeStructureDiagram</returns>
        public class generalizations
        {
            /// <summary>
            /// Shares its parents with ComponentDiagram and differs from it only in the kind
            /// identifier.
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
