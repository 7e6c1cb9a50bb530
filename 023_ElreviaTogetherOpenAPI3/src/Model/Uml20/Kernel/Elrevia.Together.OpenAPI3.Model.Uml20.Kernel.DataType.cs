/*
 * Builds the meta-information for the "DataType" meta-class: owned attributes and owned operations
 * as aggregations, an empty associations holder, and Classifier as the single supertype.
 * Enumeration in turn lists DataType as its own supertype.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for DataType.
    /// </summary>
    public class DataType
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "DataType";

        class OWNEDATTRIBUTEAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// This uses the same child kind as Classifier's attribute aggregation, but under the
            /// role name ownedAttribute.
            /// </summary>
            internal OWNEDATTRIBUTEAggregationData() : base("Property20", "ownedAttribute")
            {
            }
        }

        class OWNEDOPERATIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The children are "Operation20" under ownedOperation, where Classifier uses the role
            /// feature for the same kind.
            /// </summary>
            internal OWNEDOPERATIONAggregationData() : base("Operation20", "ownedOperation")
            {
            }
        }

        /// <summary>
        /// Aggregation data.
        /// </summary>
        public class aggregations
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public aggregations()
            {
            }
            /// <summary>
            /// Both fields are created once during initialization of aggregations and are shared by
            /// every reader.
            /// </summary>
            public static readonly ProviderAggregationData OWNED_ATTRIBUTE = new OWNEDATTRIBUTEAggregationData();
            public static readonly ProviderAggregationData OWNED_OPERATION = new OWNEDOPERATIONAggregationData();
        }

        /// <summary>
        /// Association data.
        /// </summary>
        public class associations
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public associations()
            {
            }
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
            /// This resolves to the Classifier metadata class in this namespace, the one whose
            /// METACLASS is "Classifier20".
            /// </summary>
            public static readonly System.Type Classifier = typeof(Classifier);
        }
    }
}
