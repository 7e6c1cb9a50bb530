/*
 * Builds the meta-information for the "SD20_StateInvariant" meta-class, which SD20_Lifeline names
 * by that text as the child kind of its stateInvariant aggregation. It has empty properties and
 * associations holders, two aggregations built by private subclasses, and one supertype.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SD20_StateInvariant.
    /// </summary>
    public class SD20_StateInvariant
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SD20_StateInvariant";

        /// <summary>
        /// Property data.
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public properties()
            {
            }
        }

        class LINKTOSTATEORREGIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind must stay textually equal to
            /// SD20_StateInvariant_LinkToStateOrRegion.METACLASS, since nothing but the matching
            /// string connects them.
            /// </summary>
            internal LINKTOSTATEORREGIONAggregationData() : base("SD20_StateInvariant_LinkToStateOrRegion", "linkToStateOrRegion")
            {
            }
        }

        class CONSTRAINTAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind and the role name are the same text, "Constraint". This role name is
            /// capitalised, unlike the other role names shown.
            /// </summary>
            internal CONSTRAINTAggregationData() : base("Constraint", "Constraint")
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
            /// These fields are public handles typed as ProviderAggregationData. Each is created
            /// once, when aggregations is initialized.
            /// </summary>
            public static readonly ProviderAggregationData LINK_TO_STATE_OR_REGION = new LINKTOSTATEORREGIONAggregationData();
            public static readonly ProviderAggregationData CONSTRAINT = new CONSTRAINTAggregationData();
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
            /// The single supertype, named without namespace qualification.
            /// </summary>
            public static readonly Type SD20_Int_LifelineElement = typeof(SD20_Int_LifelineElement);
        }
    }
}
