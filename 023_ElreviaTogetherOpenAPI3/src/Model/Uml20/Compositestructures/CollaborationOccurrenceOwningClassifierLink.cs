/*
 * Holds the metadata for the CollaborationOccurrenceOwningClassifierLink20 metaclass: its registry
 * name and a single parent, the UML 2.0 Together Association class. It declares no properties,
 * aggregations or associations of its own.
 */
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
    public class CollaborationOccurrenceOwningClassifierLink
    {
        /// <summary>
        /// The 20 suffix follows the naming of the other UML 2.0 metaclass strings here, such as
        /// Part20 and Port20.
        /// </summary>
        public const string METACLASS = "CollaborationOccurrenceOwningClassifierLink20";

        public CollaborationOccurrenceOwningClassifierLink()
        {
        }
        /// <returns>Classifier parents for CollaborationOccurrenceOwningClassifierLink</returns>
        public class generalizations
        {
            public static readonly System.Type Association = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association);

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
