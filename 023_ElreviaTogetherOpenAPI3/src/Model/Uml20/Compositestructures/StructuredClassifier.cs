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
    public class StructuredClassifier
    {
        /// <summary>
        /// <p>A StructuredClassifier is a BehavioredClassifier that has an internal structure and can show the relationships  of its parts and there interactions with other system elements.
        ///</p>
        /// </summary>
        public const string METACLASS = "StructuredClassifier20";

        /// <summary>
        /// <p>A StructuredClassifier is a BehavioredClassifier that has an internal structure and can show the relationships  of its parts and there interactions with other system elements.
        ///</p>
        /// </summary>
        public StructuredClassifier()
        {
        }
        /// <summary>
        /// Aggregation Data for OWNED_ATTRIBUTE
        /// </summary>
        private class OWNEDATTRIBUTEAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Owned attributes of a structured classifier are of kind "Part20", whereas Interface
            /// uses "Property20" under the same role name.
            /// </summary>
            internal OWNEDATTRIBUTEAggregationData() : base(Part.METACLASS, "ownedAttribute")
            {
            }
            }

        /// <returns>All Aggregation Data for StructuredClassifier</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>References the Parts owned by the StructuredClassifier.</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_ATTRIBUTE = new OWNEDATTRIBUTEAggregationData();
        }

        /// <returns>All Association Data for StructuredClassifier</returns>
        public class associations
        {
        }

        /// <returns>Classifier parents for StructuredClassifier</returns>
        public class generalizations
        {
            /// <summary>
            /// StructuredClassifier has Classifier as its only parent, not BehavioredClassifier,
            /// even though its summary says otherwise.
            /// </summary>
            public static readonly System.Type Classifier = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);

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
