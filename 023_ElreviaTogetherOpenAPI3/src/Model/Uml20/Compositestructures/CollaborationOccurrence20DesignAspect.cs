/*
 * Describes a design aspect of the CollaborationOccurrence metaclass as static metadata. It
 * declares no properties or aggregations. It has one binary association, TYPE, that points to the
 * Kernel Type class, and its only parent is CollaborationOccurrence. Callers read the nested
 * static fields, and instances hold no state.
 */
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
    public class CollaborationOccurrence20DesignAspect
    {
        public CollaborationOccurrence20DesignAspect()
        {
        }
        /// <returns>All Property Data for CollaborationOccurrence20DesignAspect</returns>
        public class properties
        {
        }

        /// <returns>All Aggregation Data for CollaborationOccurrence20DesignAspect</returns>
        public class aggregations
        {
        }

        /// <summary>
        /// Association Data for TYPE
        /// </summary>
        private class TYPEAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// Passes the role name as both name arguments and null as the last argument, where
            /// Connector's ends pass a BinaryLink association instead.
            /// </summary>
            internal TYPEAssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            /// <summary>
            /// This is plain "type", without the dollar sign used by the TYPE association in
            /// CollaborationOccurrence, so the two role names are different strings.
            /// </summary>
            private static readonly string ClientRoleName = "type";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Type);
        }

        /// <returns>All Association Data for CollaborationOccurrence20DesignAspect</returns>
        public class associations
        {
            public static readonly ProviderBinaryAssociationData TYPE = new TYPEAssociationData();
        }

        /// <returns>Classifier parents for CollaborationOccurrence20DesignAspect</returns>
        public class generalizations
        {
            public static readonly System.Type CollaborationOccurrence = typeof (CollaborationOccurrence);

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
