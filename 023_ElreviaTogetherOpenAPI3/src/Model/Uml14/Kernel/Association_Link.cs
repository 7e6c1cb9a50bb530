namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Association_Link as present in UML model
    /// </summary>
    public class Association_Link
    {
        /// <summary>
        /// The UML metaclass for UML "Association Link"
        /// </summary>
        public const string METACLASS = "Association Link";
        /// <summary>
        /// Initializes a new instance of the Association_Link wrapper
        /// </summary>
        public Association_Link()
        {
        }

        /// <summary>
        /// Descriptor for properties supported by this UML metaclass
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Initializes a new instance of the properties wrapper
            /// </summary>
            public properties()
            {
            }
        }

        /// <summary>
        /// Directed aggregation conforming to "Association Link" metaclass that can be added to the model
        /// </summary>
        public class aggregations
        {
            /// <summary>
            /// Initializes a new instance of the aggregations wrapper
            /// </summary>
            public aggregations()
            {
            }
        }

        /// <summary>
        /// Binary association data for the client end of the link; built once and shared through
        /// associations.CLIENT_CLASSIFIER.
        /// </summary>
        private class CLIENTCLASSIFIERAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData
        {
            /// <summary>
            /// RoleName is passed twice, once per role-name argument of the base; the last argument
            /// ties this end to BinaryLink's CLIENT end.
            /// </summary>
            internal CLIENTCLASSIFIERAssociationData() : base(ParticipantType, RoleName, RoleName, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT)
            {
            }

            /// <summary>
            /// These static fields are read in the base-constructor call, so they must be set
            /// before the first instance exists; the static CLIENT_CLASSIFIER field of associations
            /// builds that instance.
            /// </summary>
            private static readonly string RoleName = "clientClassifier";
            /// <summary>
            /// The participant at this end is always the Kernel.Classes Class type.
            /// </summary>
            private static readonly System.Type ParticipantType = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes.Class);
        }

        /// <summary>
        /// Mirror of the client end, tied to BinaryLink's SUPPLIER end.
        /// </summary>
        private class SUPPLIERCLASSIFIERAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData
        {
            /// <summary>
            /// Same argument layout as the client end: role name twice, the false flag, then the
            /// BinaryLink end.
            /// </summary>
            internal SUPPLIERCLASSIFIERAssociationData() : base(ParticipantType, RoleName, RoleName, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER)
            {
            }

            /// <summary>
            /// Must differ from the client role name, or the two ends could not be told apart by
            /// name.
            /// </summary>
            private static readonly string RoleName = "supplierClassifier";
            /// <summary>
            /// Both ends take the same Class participant type, so only the role name and the
            /// BinaryLink end set them apart.
            /// </summary>
            private static readonly System.Type ParticipantType = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes.Class);
        }

        /// <summary>
        /// Directed association supported in the UML model
        /// </summary>
        public class associations
        {
            /// <summary>
            /// Initializes a new instance of the associations wrapper
            /// </summary>
            public associations()
            {
            }

            /// <summary>
            /// Directed association named "clientClassifier"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData CLIENT_CLASSIFIER = new CLIENTCLASSIFIERAssociationData();
            /// <summary>
            /// Directed association named "supplierClassifier"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData SUPPLIER_CLASSIFIER = new SUPPLIERCLASSIFIERAssociationData();
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Association Link"
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Initializes a new instance of the generalizations wrapper
            /// </summary>
            public generalizations()
            {
            }

            /// <summary>
            /// "Association Link" inherits from "ModelElement"
            /// </summary>
            public static readonly System.Type ModelElement = typeof(ModelElement);
            /// <summary>
            /// "Association Link" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            /// <summary>
            /// "Association Link" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
