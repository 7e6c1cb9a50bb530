using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SD20_InteractionUse.
    /// </summary>
    public class SD20_InteractionUse
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SD20_InteractionUse";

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

        class LINKTOINTERACTIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind here is the link meta-class defined by
            /// SD20_InteractionUse_LinkToInteraction.
            /// </summary>
            internal LINKTOINTERACTIONAggregationData() : base(SD20_InteractionUse_LinkToInteraction.METACLASS, "linkToInteraction")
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
            /// This is the single aggregation for this element, created once when the nested class
            /// is first used and shared by every caller.
            /// </summary>
            public static readonly ProviderAggregationData LINK_TO_INTERACTION = new LINKTOINTERACTIONAggregationData();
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
            /// The one base type recorded for this element; tools walking generalizations reach the
            /// rest of the hierarchy through it.
            /// </summary>
            public static readonly Type SD20_Int_Frame = typeof(SD20_Int_Frame);
        }
    }
}
