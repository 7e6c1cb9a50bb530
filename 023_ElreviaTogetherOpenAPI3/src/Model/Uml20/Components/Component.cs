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
    public class Component
    {
        /// <summary>
        /// <p>Component is modeled as an encapsulated classifier, but instantiating one object from a particular component is constrained by what the component realizes, and constrains what classifier realizes it by its ports.</p>
        /// </summary>
        public const string METACLASS = "Component20";

        /// <summary>
        /// <p>A kind of component that participates in the execution as unit, but no instance of it specifically configured in the assembly. Instances of other components may dynamically become wired to specifically Configured instances of this component.
        ///</p>
        /// </summary>
        public const string IS_INDIRECTLY_INSTANTIATED = "@isIndirectlyInstantiated";

        /// <summary>
        /// <p>Component is modeled as an encapsulated classifier, but instantiating one object from a particular component is constrained by what the component realizes, and constrains what classifier realizes it by its ports.</p>
        /// </summary>
        public Component()
        {
        }
        /// <summary>
        /// Property Data for IS_INDIRECTLY_INSTANTIATED
        /// </summary>
        private class IS_INDIRECTLY_INSTANTIATEDPropertyData : PropertyData
        {
            /// <summary>
            /// Unlike the other boolean defaults in these descriptors, this one starts as "true",
            /// so new components are indirectly instantiated unless changed.
            /// </summary>
            internal IS_INDIRECTLY_INSTANTIATEDPropertyData() : base(IS_INDIRECTLY_INSTANTIATED, PType, false, false, "true", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.BOOLEAN_TYPE;
        }

        /// <returns>All Property Data for Component</returns>
        public class properties
        {
            /// <summary>
            /// <p>A kind of component that participates in the execution as unit, but no instance of it specifically configured in the assembly. Instances of other components may dynamically become wired to specifically Configured instances of this component.
            ///</p>
            /// </summary>
            public static readonly PropertyData IS_INDIRECTLY_INSTANTIATED = new IS_INDIRECTLY_INSTANTIATEDPropertyData();
        }

        /// <summary>
        /// Aggregation Data for OWNED_MEMBER
        /// </summary>
        private class OWNEDMEMBERAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// "PackageableElement" is written without the "20" suffix, unlike the UML 2.0 kind
            /// names used elsewhere, so it names a different kind string from them.
            /// </summary>
            internal OWNEDMEMBERAggregationData() : base("PackageableElement", "ownedMember")
            {
            }
            }

        /// <summary>
        /// Aggregation Data for REALIZATION
        /// </summary>
        private class REALIZATIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Refers to Realization.METACLASS, whose value is "Realization20", so the suffix comes
            /// from that class.
            /// </summary>
            internal REALIZATIONAggregationData() : base(Realization.METACLASS, "realization")
            {
            }
            }

        /// <returns>All Aggregation Data for Component</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>Component participates in a hierarchy of components.</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_MEMBER = new OWNEDMEMBERAggregationData();

            /// <summary>
            /// <p>Refers to the Realizations of the Component in its role as a Classifier.</p>
            /// </summary>
            public static readonly ProviderAggregationData REALIZATION = new REALIZATIONAggregationData();
        }

        /// <returns>All Association Data for Component</returns>
        public class associations
        {
        }

        /// <returns>Classifier parents for Component</returns>
        public class generalizations
        {
            /// <summary>
            /// Three parents are listed; a Component takes on the members of the Together node, the
            /// packageable element and the encapsulated classifier together.
            /// </summary>
            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

            public static readonly System.Type PackageableElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);

            public static readonly System.Type EncapsulatedClassifier = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Compositestructures.EncapsulatedClassifier);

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
