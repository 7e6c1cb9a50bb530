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
    public class Connector
    {
        /// <summary>
        /// <p>Connector is a relationship between two Ports or an Port and an Interface. The ends are represented as ConnectorEnds.
        ///</p>
        /// </summary>
        public const string METACLASS = "Connector20";

        /// <summary>
        /// <p>The enumeration type ConnectorKind is used to define the style of Connector.
        ///</p>
        /// </summary>
        public const string KIND = "@kind";

        /// <summary>
        /// <p>Connector is a relationship between two Ports or an Port and an Interface. The ends are represented as ConnectorEnds.
        ///</p>
        /// </summary>
        public Connector()
        {
        }
        /// <summary>
        /// Property Data for KIND
        /// </summary>
        private class KINDPropertyData : PropertyData
        {
            /// <summary>
            /// The default "assembly" must stay one of the values in the enumeration list below, or
            /// a new connector would start with a value outside the allowed set.
            /// </summary>
            internal KINDPropertyData() : base(KIND, PType, false, false, "assembly", false)
            {
        }

            /// <summary>
            /// These strings must match the constants in ConnectorKind; the list repeats them as
            /// literals, so a change in one place must be made in the other.
            /// </summary>
            private static readonly PropertyType PType = new PropertyType(new string[] {"assembly", "delegation"});
        }

        /// <returns>All Property Data for Connector</returns>
        public class properties
        {
            /// <summary>
            /// <p>The enumeration type ConnectorKind is used to define the style of Connector.
            ///</p>
            /// </summary>
            public static readonly PropertyData KIND = new KINDPropertyData();
        }

        /// <returns>All Aggregation Data for Connector</returns>
        public class aggregations
        {
        }

        /// <summary>
        /// Association Data for CONNECTOR_END_FIRST
        /// </summary>
        private class CONNECTORENDFIRSTAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Maps the first end onto the CLIENT end of BinaryLink, so this end is the one the
            /// link is viewed from.
            /// </summary>
            internal CONNECTORENDFIRSTAssociationData() : base(BType, ClientRoleName, ClientRoleName, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT)
            {
            }

            private static readonly string ClientRoleName = "connectorEndFirst";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement);
        }

        /// <summary>
        /// Association Data for CONNECTOR_END_SECOND
        /// </summary>
        private class CONNECTORENDSECONDAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Maps the second end onto the SUPPLIER end of BinaryLink, the end opposite the one
            /// the link is viewed from.
            /// </summary>
            internal CONNECTORENDSECONDAssociationData() : base(BType, ClientRoleName, ClientRoleName, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER)
            {
            }

            private static readonly string ClientRoleName = "connectorEndSecond";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement);
        }

        /// <returns>All Association Data for Connector</returns>
        public class associations
        {
            /// <summary>
            /// <p>Refers to an Object of the MOF MetaObject metaclass which is at the end of the  Link that the Link  is being viewed from.</p><i>(see the documentation of the corresponding association in model class BinaryLink as well)</i>
            /// </summary>
            public static readonly ProviderBinaryAssociationData CONNECTOR_END_FIRST = new CONNECTORENDFIRSTAssociationData();

            /// <summary>
            /// <p>Refers to an Object of the MOF MetaObject metaclass which is at the end of the  Link that is opposite the end which the Link  is being viewed from.</p><i>(see the documentation of the corresponding association in model class BinaryLink as well)</i>
            /// </summary>
            public static readonly ProviderBinaryAssociationData CONNECTOR_END_SECOND = new CONNECTORENDSECONDAssociationData();
        }

        /// <returns>Classifier parents for Connector</returns>
        public class generalizations
        {
            /// <summary>
            /// Being a BinaryLink is what gives the CLIENT and SUPPLIER ends used by the
            /// associations above.
            /// </summary>
            public static readonly System.Type BinaryLink = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);

            public static readonly System.Type UML20Element = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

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
