using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for Enumeration.
    /// </summary>
    public class Enumeration
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "Enumeration";

        class OWNEDLITERALAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Literals are stored as "EnumerationLiteral" children in the "ownedLiteral" role.
            /// </summary>
            internal OWNEDLITERALAggregationData() : base("EnumerationLiteral", "ownedLiteral")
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
            public static readonly ProviderAggregationData OWNED_LITERAL = new OWNEDLITERALAggregationData();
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
            /// Inherits through DataType, so owned attributes and operations apply to enumerations
            /// too.
            /// </summary>
            public static readonly System.Type DataType = typeof(DataType);
        }
    }
}
