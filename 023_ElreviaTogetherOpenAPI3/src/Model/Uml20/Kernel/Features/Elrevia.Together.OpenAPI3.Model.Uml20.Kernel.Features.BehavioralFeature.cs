/*
 * Builds the meta-information for the "BehavioralFeature20" meta-class: one string property keyed
 * "@throws", two aggregations with "Parameter" children, one binary association and two
 * supertypes. Each descriptor is a private nested subclass, published as a shared static readonly
 * field on properties, aggregations or associations. The two aggregations share a child kind and
 * differ only in their role names.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
    /// <summary>
    /// Metadata for BehavioralFeature20.
    /// </summary>
    public class BehavioralFeature
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "BehavioralFeature20";

        #region properties

        /// <summary>
        /// THROWS property name.
        /// </summary>
        public const string THROWS = "@throws";

        class THROWSPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// This follows the AssociatesLink argument pattern: string type, both flags false, the
            /// text "null", and false last.
            /// </summary>
            internal THROWSPropertyData() : base(THROWS, TYPE, false, false, "null", false)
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
            public static readonly PropertyData THROWS = new THROWSPropertyData();
        }

        class FORMALPARAMETERAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Only the role name, formalParameter versus returnResult, separates this aggregation
            /// from RETURN_RESULT.
            /// </summary>
            internal FORMALPARAMETERAggregationData() : base("Parameter", "formalParameter")
            {
            }
        }

        class RETURNRESULTAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// This is the second "Parameter" aggregation, reached through
            /// aggregations.RETURN_RESULT.
            /// </summary>
            internal RETURNRESULTAggregationData() : base("Parameter", "returnResult")
            {
            }
        }
        #endregion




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
            public static readonly ProviderAggregationData FORMAL_PARAMETER = new FORMALPARAMETERAggregationData();
            public static readonly ProviderAggregationData RETURN_RESULT = new RETURNRESULTAggregationData();
        }

        /// <summary>
        /// This derives from ProviderBinaryAssociationData. It is the only association descriptor
        /// among these metadata classes.
        /// </summary>
        class RAISEDEXCEPTIONLINKAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// typeof(Type) checks this namespace and its enclosing ones before falling back to
            /// System.Type from the using directive.
            /// </summary>
            static readonly System.Type RAISEDEXCEPTION_ROLE = typeof(Type);
            private const string RAISEDEXCEPTION_ROLE_ROLE_NAME = "RaisedExceptionLink";

            /// <summary>
            /// The same role-name string fills both name positions. The last argument is a real
            /// null reference, unlike the "null" text passed to PropertyData constructors.
            /// </summary>
            internal RAISEDEXCEPTIONLINKAssociationData() : base(RAISEDEXCEPTION_ROLE, RAISEDEXCEPTION_ROLE_ROLE_NAME, RAISEDEXCEPTION_ROLE_ROLE_NAME, false, null)
            {
            }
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
            /// <summary>
            /// Exposed as the base ProviderBinaryAssociationData and created once, when
            /// associations is initialized.
            /// </summary>
            public static readonly ProviderBinaryAssociationData RAISED_EXCEPTION_LINK = new RAISEDEXCEPTIONLINKAssociationData();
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
            /// Feature resolves to the Feature class in this namespace; Namespace is written out in
            /// full from Kernel.Namespaces.
            /// </summary>
            public static readonly System.Type Feature = typeof(Feature);
            public static readonly System.Type Namespace = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Namespaces.Namespace);
        }
    }
}
