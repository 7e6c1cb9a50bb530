/*
 * Builds the meta-information for the "SD20_Lifeline" meta-class: one string property keyed
 * "@represents", six aggregations and three supertypes. Each descriptor comes from a private
 * nested subclass whose constructor passes fixed arguments to its metainfo base class. The
 * resulting instances are published as static readonly fields on the public properties,
 * aggregations and generalizations classes. No per-object state is kept, so every reader of a
 * field gets the same shared instance.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SD20_Lifeline.
    /// </summary>
    public class SD20_Lifeline
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SD20_Lifeline";

        /// <summary>
        /// represents property name.
        /// </summary>
        public const string REPRESENTS = "@represents";

        /// <summary>
        /// Nested classes default to private, so only SD20_Lifeline can construct this. Outside
        /// code reaches its single instance through properties.REPRESENTS, typed as the base
        /// PropertyData.
        /// </summary>
        class REPRESENTSPropertyData : PropertyData
        {
            /// <summary>
            /// Static, so one PropertyType reference serves the class. It is handed to the base
            /// constructor as the second argument.
            /// </summary>
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            internal REPRESENTSPropertyData() : base(REPRESENTS, TYPE, false, false, "null", false)
            {
            }
        }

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
            public static readonly PropertyData REPRESENTS = new REPRESENTSPropertyData();
        }

        class EXECUTIONSPECIFICATIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// As in SD20_InteractionUse, the first base argument is the child kind and the second
            /// is the role name. Here both are written as literals instead of referring to a
            /// METACLASS constant.
            /// </summary>
            internal EXECUTIONSPECIFICATIONAggregationData() : base("SD20_ExecutionSpecification", "executionSpecification")
            {
            }
        }

        class MOUNTINGREGIONAggregationData : ProviderAggregationData
        {
            internal MOUNTINGREGIONAggregationData() : base("SD20_Int_MountingRegion", "mountingRegion")
            {
            }
        }

        class COMMUNICATIONLINKAggregationData : ProviderAggregationData
        {
            internal COMMUNICATIONLINKAggregationData() : base("SD20_Int_CommunicationLink", "communicationLink")
            {
            }
        }

        class LINKTODECOMPOSITIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// This literal equals SD20_Lifeline_LinkToDecomposition.METACLASS only as text.
            /// Changing that constant would not update this string, so the two must be edited
            /// together.
            /// </summary>
            internal LINKTODECOMPOSITIONAggregationData() : base("SD20_Lifeline_LinkToDecomposition", "linkToDecomposition")
            {
            }
        }

        class LINKTOCONNECTABLEELEMENTAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Tied by matching text alone to SD20_Lifeline_LinkToConnectableElement.METACLASS.
            /// Keep both spellings identical.
            /// </summary>
            internal LINKTOCONNECTABLEELEMENTAggregationData() : base("SD20_Lifeline_LinkToConnectableElement", "linkToConnectableElement")
            {
            }
        }

        class STATEINVARIANTAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind is the same text as SD20_StateInvariant.METACLASS, which declares the
            /// aggregations a state invariant itself carries.
            /// </summary>
            internal STATEINVARIANTAggregationData() : base("SD20_StateInvariant", "stateInvariant")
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
            /// Each of these six fields holds one instance, created when aggregations is first
            /// initialized. The fields are typed as the public base class, so the concrete
            /// subclasses stay hidden.
            /// </summary>
            public static readonly ProviderAggregationData EXECUTION_SPECIFICATION = new EXECUTIONSPECIFICATIONAggregationData();
            public static readonly ProviderAggregationData MOUNTING_REGION = new MOUNTINGREGIONAggregationData();
            public static readonly ProviderAggregationData COMMUNICATION_LINK = new COMMUNICATIONLINKAggregationData();
            public static readonly ProviderAggregationData LINK_TO_DECOMPOSITION = new LINKTODECOMPOSITIONAggregationData();
            public static readonly ProviderAggregationData LINK_TO_CONNECTABLE_ELEMENT = new LINKTOCONNECTABLEELEMENTAggregationData();
            public static readonly ProviderAggregationData STATE_INVARIANT = new STATEINVARIANTAggregationData();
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
            /// SD20_Int_LifelineBracketContainer is named without qualification, while TogetherNode
            /// and NamedElement are spelled out from the Uml namespaces.
            /// </summary>
            public static readonly Type SD20_Int_LifelineBracketContainer = typeof(SD20_Int_LifelineBracketContainer);
            public static readonly Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            public static readonly Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
        }
    }
}
