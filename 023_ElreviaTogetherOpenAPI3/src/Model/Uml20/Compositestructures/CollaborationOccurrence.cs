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
    public class CollaborationOccurrence
    {
        /// <summary>
        /// <p>A CollaborationOccurrence is a part of a Collaboration. It represents the objects, object roles, and links that take part in performing a task throughout the life of each instance of the sending model element.
        ///</p>
        /// </summary>
        public const string METACLASS = "CollaborationOccurrence20";

        /// <summary>
        /// <p>A CollaborationOccurrence is a part of a Collaboration. It represents the objects, object roles, and links that take part in performing a task throughout the life of each instance of the sending model element.
        ///</p>
        /// </summary>
        public CollaborationOccurrence()
        {
        }
        /// <returns>All Property Data for CollaborationOccurrence</returns>
        public class properties
        {
        }

        /// <summary>
        /// Aggregation Data for ROLE_BINDING
        /// </summary>
        private class ROLEBINDINGAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Role bindings are owned children whose kind is RoleBindingLink.METACLASS, that is
            /// "RoleBindingLink20".
            /// </summary>
            internal ROLEBINDINGAggregationData() : base(RoleBindingLink.METACLASS, "roleBinding")
            {
            }
            }

        /// <returns>All Aggregation Data for CollaborationOccurrence</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>Holds the references to the RoleBindings belonging to a CollaborationOccurrence.</p>
            /// </summary>
            public static readonly ProviderAggregationData ROLE_BINDING = new ROLEBINDINGAggregationData();
        }

        /// <summary>
        /// Association Data for TYPE
        /// </summary>
        private class TYPEAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// A null last argument means this association is not mapped onto a BinaryLink end.
            /// </summary>
            internal TYPEAssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            /// <summary>
            /// The role name carries a leading "$" and must be written exactly so; "type" without
            /// it is the aspect's separate role.
            /// </summary>
            private static readonly string ClientRoleName = "$type";
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Type);
        }

        /// <returns>All Association Data for CollaborationOccurrence</returns>
        public class associations
        {
            /// <summary>
            /// <p>Refers to an Object of the MOF MetaObject metaclass which is at the end of the  Link that is opposite the end which the Link  is being viewed from.</p><i>(see the documentation of the corresponding association in model class BinaryLink as well)</i>
            /// </summary>
            public static readonly ProviderBinaryAssociationData TYPE = new TYPEAssociationData();
        }

        /// <returns>Classifier parents for CollaborationOccurrence</returns>
        public class generalizations
        {
            /// <summary>
            /// CollaborationOccurrence is a Together node, a named element and a top-level element,
            /// and is not a classifier.
            /// </summary>
            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

            public static readonly System.Type NamedElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);

            public static readonly System.Type TopLevelElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);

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
