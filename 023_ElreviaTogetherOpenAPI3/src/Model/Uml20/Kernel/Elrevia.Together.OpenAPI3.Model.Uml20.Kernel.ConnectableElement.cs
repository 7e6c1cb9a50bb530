/*
 * Builds the meta-information for the "ConnectableElement" meta-class: one aggregation whose
 * children are of kind "Connector20" under the role "connector", an empty associations holder, and
 * two supertypes. The aggregation is a private subclass published as a shared field.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for ConnectableElement.
    /// </summary>
    public class ConnectableElement
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "ConnectableElement";

        class CONNECTORAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind comes first and the role name second, the same order used by the
            /// other aggregation descriptors.
            /// </summary>
            internal CONNECTORAggregationData() : base("Connector20", "connector")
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
            /// This instance is created once and typed as the base class, so the private subclass
            /// is not visible outside.
            /// </summary>
            public static readonly ProviderAggregationData CONNECTOR = new CONNECTORAggregationData();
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
            /// TypedElement is unqualified, while NamedElement is taken from the Uml.Kernel
            /// namespace, not from this Uml20.Kernel one.
            /// </summary>
            public static readonly System.Type TypedElement = typeof(TypedElement);
            public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
        }
    }
}
