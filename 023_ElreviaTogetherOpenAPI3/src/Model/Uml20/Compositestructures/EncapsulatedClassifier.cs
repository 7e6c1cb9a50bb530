using Elrevia.Together.OpenAPI3.Model;
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Compositestructures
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
    public class EncapsulatedClassifier
    {
        /// <summary>
        /// <p>EncapsulatedClassifer lets a classifier define its boundary in terms of its connection points with the rest of the system.
        ///</p>
        /// </summary>
        public const string METACLASS = "EncapsulatedClassifier20";

        /// <summary>
        /// <p>EncapsulatedClassifer lets a classifier define its boundary in terms of its connection points with the rest of the system.
        ///</p>
        /// </summary>
        public EncapsulatedClassifier()
        {
        }
        /// <summary>
        /// Aggregation Data for OWNED_PORT
        /// </summary>
        private class OWNEDPORTAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Port children are named through Port.METACLASS, that is "Port20".
            /// </summary>
            internal OWNEDPORTAggregationData() : base(Port.METACLASS, "ownedPort")
            {
            }
            }

        /// <returns>All Aggregation Data for EncapsulatedClassifier</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>References the Ports owned by the StructuredClassifier in its role as Classifier.</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_PORT = new OWNEDPORTAggregationData();
        }

        /// <summary>
        /// Association Data for REQUIRED_INTERFACE
        /// </summary>
        private class REQUIREDINTERFACE20AssociationData : ProviderBinaryAssociationData
        {
            internal REQUIREDINTERFACE20AssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            /// <summary>
            /// The role name equals RequiredInterface.METACLASS but is written as a literal, so the
            /// two must be kept equal by hand.
            /// </summary>
            private static readonly string ClientRoleName = "RequiredInterface20";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Interface);
        }

        /// <summary>
        /// Association Data for PROVIDED_INTERFACE
        /// </summary>
        private class PROVIDEDINTERFACE20AssociationData : ProviderBinaryAssociationData
        {
            internal PROVIDEDINTERFACE20AssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            /// <summary>
            /// Likewise equals ProvidedInterface.METACLASS as a separate literal.
            /// </summary>
            private static readonly string ClientRoleName = "ProvidedInterface20";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Interface);
        }

        /// <returns>All Association Data for EncapsulatedClassifier</returns>
        public class associations
        {
            /// <summary>
            /// <p>An association that shows which Interfaces are required by the Behavior of the owner Classifier. 
            ///</p>
            /// </summary>
            public static readonly ProviderBinaryAssociationData REQUIRED_INTERFACE = new REQUIREDINTERFACE20AssociationData();

            /// <summary>
            /// <p>An association that shows which Interfaces are provided by the Classifier. 
            ///</p>
            /// </summary>
            public static readonly ProviderBinaryAssociationData PROVIDED_INTERFACE = new PROVIDEDINTERFACE20AssociationData();
        }

        /// <returns>Classifier parents for EncapsulatedClassifier</returns>
        public class generalizations
        {
            /// <summary>
            /// EncapsulatedClassifier inherits the Part children declared by StructuredClassifier.
            /// </summary>
            public static readonly System.Type StructuredClassifier = typeof (StructuredClassifier);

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
