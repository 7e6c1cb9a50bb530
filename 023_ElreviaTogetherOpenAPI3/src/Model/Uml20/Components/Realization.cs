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
    public class Realization
    {
        /// <summary>
        /// <p>Realization is a kind of abstraction that represents the link between a Classifier and the Interfaces he realizes.
        ///</p>
        /// </summary>
        public const string METACLASS = "Realization20";

        /// <summary>
        /// <p>Realization is a kind of abstraction that represents the link between a Classifier and the Interfaces he realizes.
        ///</p>
        /// </summary>
        public Realization()
        {
        }
        /// <returns>All Aggregation Data for Realization</returns>
        public class aggregations
        {
        }

        /// <summary>
        /// Association Data for CLIENT_COMPONENT
        /// </summary>
        private class CLIENTCOMPONENTAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// The fourth argument is true here, unlike the other binary associations shown, and
            /// the client end maps onto the CLIENT end of BinaryLink.
            /// </summary>
            internal CLIENTCOMPONENTAssociationData() : base(BType, ClientRoleName, ClientRoleName, true, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.CLIENT)
            {
            }

            private static readonly string ClientRoleName = "clientComponent";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);
        }

        /// <summary>
        /// Association Data for SUPPLIER_COMPONENT
        /// </summary>
        private class SUPPLIERCOMPONENTAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Also passes true; the supplier end maps onto the SUPPLIER end of BinaryLink.
            /// </summary>
            internal SUPPLIERCOMPONENTAssociationData() : base(BType, ClientRoleName, ClientRoleName, true, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.associations.SUPPLIER)
            {
            }

            private static readonly string ClientRoleName = "supplierComponent";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);
        }

        /// <returns>All Association Data for Realization</returns>
        public class associations
        {
            /// <summary>
            /// <p>Refers to an Object of the MOF MetaObject metaclass which is at the end of the  Link that the Link  is being viewed from.</p><i>(see the documentation of the corresponding association in model class BinaryLink as well)</i>
            /// </summary>
            public static readonly ProviderBinaryAssociationData CLIENT_COMPONENT = new CLIENTCOMPONENTAssociationData();

            /// <summary>
            /// <p>Refers to an Object of the MOF MetaObject metaclass which is at the end of the  Link that is opposite the end which the Link  is being viewed from.</p><i>(see the documentation of the corresponding association in model class BinaryLink as well)</i>
            /// </summary>
            public static readonly ProviderBinaryAssociationData SUPPLIER_COMPONENT = new SUPPLIERCOMPONENTAssociationData();
        }

        /// <returns>Classifier parents for Realization</returns>
        public class generalizations
        {
            /// <summary>
            /// Realization inherits from Dependency, so the client and supplier ends here sit on
            /// top of the dependency's own links.
            /// </summary>
            public static readonly System.Type Dependency = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Classes.Dependency);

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
