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
    public class Port
    {
        /// <summary>
        /// <p>Port is a structural feature of a Classifier that specifies a distinct interaction point between that Classifier and its environment. Ports are often used to indicate required or provided interfaces of a Classifier.
        ///</p>
        /// </summary>
        public const string METACLASS = "Port20";

        /// <summary>
        /// <p>Ports can be specified as behaviour ports, which pass requests directly to the owning Classifiers state machine or provider (viewed from the inside). A port is typically represented as part of its classifier.
        ///</p>
        /// </summary>
        public const string IS_BEHAVIOR = "@isBehavior";

        /// <summary>
        /// <p>A service port. This means that there must be a property in the encapsulated classifier that it is delegating to (otherwise it is a behavior port). Services provided by the inner property in this way must be compatible in type with the port, in both directions.
        ///</p>
        /// </summary>
        public const string IS_SERVICE = "@isService";

        /// <summary>
        /// <p>Port is a structural feature of a Classifier that specifies a distinct interaction point between that Classifier and its environment. Ports are often used to indicate required or provided interfaces of a Classifier.
        ///</p>
        /// </summary>
        public Port()
        {
        }
        /// <summary>
        /// Property Data for IS_BEHAVIOR
        /// </summary>
        private class IS_BEHAVIORPropertyData : PropertyData
        {
            /// <summary>
            /// Behavior ports default to off.
            /// </summary>
            internal IS_BEHAVIORPropertyData() : base(IS_BEHAVIOR, PType, false, false, "false", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.BOOLEAN_TYPE;
        }

        /// <summary>
        /// Property Data for IS_SERVICE
        /// </summary>
        private class IS_SERVICEPropertyData : PropertyData
        {
            /// <summary>
            /// Service ports default to on; with IS_BEHAVIOR false, a new port starts as a service
            /// port and not a behavior port.
            /// </summary>
            internal IS_SERVICEPropertyData() : base(IS_SERVICE, PType, false, false, "true", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.BOOLEAN_TYPE;
        }

        /// <returns>All Property Data for Port</returns>
        public class properties
        {
            /// <summary>
            /// <p>Ports can be specified as behaviour ports, which pass requests directly to the owning Classifiers state machine or provider (viewed from the inside). A port is typically represented as part of its classifier.
            ///</p>
            /// </summary>
            public static readonly PropertyData IS_BEHAVIOR = new IS_BEHAVIORPropertyData();

            /// <summary>
            /// <p>A service port. This means that there must be a property in the encapsulated classifier that it is delegating to (otherwise it is a behavior port). Services provided by the inner property in this way must be compatible in type with the port, in both directions.
            ///</p>
            /// </summary>
            public static readonly PropertyData IS_SERVICE = new IS_SERVICEPropertyData();
        }

        /// <returns>All Aggregation Data for Port</returns>
        public class aggregations
        {
        }

        /// <summary>
        /// Association Data for REQUIRED_INTERFACE
        /// </summary>
        private class REQUIREDINTERFACE20AssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Same role name, target type and null end as the matching association in
            /// EncapsulatedClassifier; the two must stay in step.
            /// </summary>
            internal REQUIREDINTERFACE20AssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            private static readonly string ClientRoleName = "RequiredInterface20";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Interface);
        }

        /// <summary>
        /// Association Data for PROVIDED_INTERFACE
        /// </summary>
        private class PROVIDEDINTERFACE20AssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Same shape as PROVIDED_INTERFACE in EncapsulatedClassifier, repeated here for the
            /// Port kind.
            /// </summary>
            internal PROVIDEDINTERFACE20AssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            private static readonly string ClientRoleName = "ProvidedInterface20";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Components.Interface);
        }

        /// <returns>All Association Data for Port</returns>
        public class associations
        {
            /// <summary>
            /// <p>An association that shows which Interfaces are required by the Classifier that owns the Port. 
            ///</p>
            /// </summary>
            public static readonly ProviderBinaryAssociationData REQUIRED_INTERFACE = new REQUIREDINTERFACE20AssociationData();

            /// <summary>
            /// <p>An association that shows which Interfaces are provided by the Classifier that owns the Port. 
            ///</p>
            /// </summary>
            public static readonly ProviderBinaryAssociationData PROVIDED_INTERFACE = new PROVIDEDINTERFACE20AssociationData();
        }

        /// <returns>Classifier parents for Port</returns>
        public class generalizations
        {
            /// <summary>
            /// Being a ConnectableElement is what lets a Port appear at either end of a Connector.
            /// </summary>
            public static readonly System.Type ConnectableElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement);

            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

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
