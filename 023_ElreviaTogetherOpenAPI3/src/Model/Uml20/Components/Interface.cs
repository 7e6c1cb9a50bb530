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
    public class Interface
    {
        /// <summary>
        /// <p>Interfaces are used to provide and (receive) services to and from other components, even though some components (schema and input document) do not realize or use them.</p>
        /// </summary>
        public const string METACLASS = "Interface20";

        /// <summary>
        /// <p>Interfaces are used to provide and (receive) services to and from other components, even though some components (schema and input document) do not realize or use them.</p>
        /// </summary>
        public Interface()
        {
        }
        /// <summary>
        /// Aggregation Data for NESTED_CLASSIFIER
        /// </summary>
        private class NESTEDCLASSIFIERAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Child kinds are given as strings with the "20" suffix; these must match the
            /// METACLASS values of the corresponding kinds exactly.
            /// </summary>
            internal NESTEDCLASSIFIERAggregationData() : base("Classifier20", "nestedClassifier")
            {
            }
            }

        /// <summary>
        /// Aggregation Data for OWNED_ATTRIBUTE
        /// </summary>
        private class OWNEDATTRIBUTEAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// "ownedAttribute" is also used by StructuredClassifier with child kind Part20, so the
            /// role name alone does not identify the child kind.
            /// </summary>
            internal OWNEDATTRIBUTEAggregationData() : base("Property20", "ownedAttribute")
            {
            }
            }

        /// <summary>
        /// Aggregation Data for OWNED_OPERATION
        /// </summary>
        private class OWNEDOPERATIONAggregationData : ProviderAggregationData
        {
            internal OWNEDOPERATIONAggregationData() : base("Operation20", "ownedOperation")
            {
            }
            }

        /// <returns>All Aggregation Data for Interface</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>References all the Classifiers that are defined (nested) within the Classifier (Interface in 2.0.)</p>
            /// </summary>
            public static readonly ProviderAggregationData NESTED_CLASSIFIER = new NESTEDCLASSIFIERAggregationData();

            /// <summary>
            /// <p>References the Properties owned by the Interface (which represent the Signals sent by the Interface.</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_ATTRIBUTE = new OWNEDATTRIBUTEAggregationData();

            /// <summary>
            /// <p>References the Operations owned by the Interface (which represent the Calls received by the Interface).</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_OPERATION = new OWNEDOPERATIONAggregationData();
        }

        /// <returns>All Association Data for Interface</returns>
        public class associations
        {
        }

        /// <returns>Classifier parents for Interface</returns>
        public class generalizations
        {
            /// <summary>
            /// Interface is both a Together node and an autosynchronized packageable element,
            /// besides being a Classifier.
            /// </summary>
            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

            public static readonly System.Type Classifier = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);

            public static readonly System.Type AutosynchronizedPackageableElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.AutosynchronizedPackageableElement);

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
