/*
 * Builds the meta-information for the "Classifier20" meta-class: three properties, three
 * aggregations and three supertypes. The EXTENDS and IMPLEMENTS keys start with "$", and their
 * descriptors pass true in the fourth and sixth positions. ABSTRACT is boolean-typed, passes
 * "false" as text, and has false in those positions. Every descriptor is a private nested subclass
 * exposed as a shared static readonly field.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for Classifier20.
    /// </summary>
    public class Classifier
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "Classifier20";


        #region meta properties

        /// <summary>
        /// Extends property name.
        /// </summary>
        public const string EXTENDS = "$ExtendsText";
        /// <summary>
        /// Implements property name.
        /// </summary>
        public const string IMPLEMENTS = "$ImplementsText";

        #endregion

        /// <summary>
        /// Abstract property name.
        /// </summary>
        public const string ABSTRACT = "$abstract";

        class EXTENDSPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// Unlike the AssociatesLink descriptors, this one passes true in both the fourth and
            /// the last positions. IMPLEMENTS uses exactly the same arguments.
            /// </summary>
            internal EXTENDSPropertyData() : base(EXTENDS, TYPE, false, true, "null", true)
            {
            }
        }

        class IMPLEMENTSPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// This has the same argument pattern as EXTENDS; only the key "$ImplementsText"
            /// differs.
            /// </summary>
            internal IMPLEMENTSPropertyData() : base(IMPLEMENTS, TYPE, false, true, "null", true)
            {
            }
        }

        class ABSTRACTPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.BOOLEAN_TYPE;

            /// <summary>
            /// The type is BOOLEAN_TYPE, yet the fifth argument is still text, "false", as with
            /// Feature.STATIC.
            /// </summary>
            internal ABSTRACTPropertyData() : base(ABSTRACT, TYPE, false, false, "false", false)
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
            public static readonly PropertyData EXTENDS = new EXTENDSPropertyData();
            public static readonly PropertyData IMPLEMENTS = new IMPLEMENTSPropertyData();
            public static readonly PropertyData ABSTRACT = new ABSTRACTPropertyData();
        }

        class GENERALIZATIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind is "Generalization20" and the role is "generalization"; this is the
            /// first argument and then the second.
            /// </summary>
            internal GENERALIZATIONAggregationData() : base("Generalization20", "generalization")
            {
            }
        }

        class ATTRIBUTEAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// "Property20" is also the child kind of DataType's ownedAttribute aggregation. Here
            /// the role name is "attribute".
            /// </summary>
            internal ATTRIBUTEAggregationData() : base("Property20", "attribute")
            {
            }
        }

        class FEATUREAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// "Operation20" sits under the role "feature" here and under "ownedOperation" in
            /// DataType, so only the role name tells the two apart.
            /// </summary>
            internal FEATUREAggregationData() : base("Operation20", "feature")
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
            /// These three shared instances are created when aggregations is first initialized.
            /// </summary>
            public static readonly ProviderAggregationData GENERALIZATION = new GENERALIZATIONAggregationData();
            public static readonly ProviderAggregationData ATTRIBUTE = new ATTRIBUTEAggregationData();
            public static readonly ProviderAggregationData FEATURE = new FEATUREAggregationData();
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
            /// typeof(Type) follows normal name lookup: a type called Type in this namespace or an
            /// enclosing one takes precedence over System.Type from the using directive. The field
            /// itself is declared with the full name System.Type.
            /// </summary>
            public static readonly System.Type Type = typeof(Type);
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// RedefinableElement is named without qualification, whereas TogetherNode is spelled
            /// out from Uml.Together.
            /// </summary>
            public static readonly System.Type RedefinableElement = typeof(RedefinableElement);
        }
    }
}
