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
    public class CollaborationRoleLink
    {
        /// <summary>
        /// <p>A CollaborationRoleLink is a unidirectional relationship between two instances of UML20_CollaborationsRelationship__type.  It is used for describing the relationship between two CollaborationOccurrences. The relationship is directed from a client CollaborationOccurrence (source) to a supplier CollaborationOccurrence (destination) and is owned by the client CollaborationOccurrence.
        ///</p>
        /// </summary>
        public const string METACLASS = "CollaborationRoleLink20";

        /// <summary>
        /// <p>The multiplicity of the supplyrole within the context of the collaboration.</p>
        /// </summary>
        public const string SUPPLIER_CARDINALITY = "@supplierCardinality";

        /// <summary>
        /// <p>The role of the supplier within the context of the collaboration. An empty string indicates that there is no supplierRole defined for the relationship.</p>
        /// </summary>
        public const string SUPPLIER_ROLE = "@supplierRole";

        /// <summary>
        /// <p>A CollaborationRoleLink is a unidirectional relationship between two instances of UML20_CollaborationsRelationship__type.  It is used for describing the relationship between two CollaborationOccurrences. The relationship is directed from a client CollaborationOccurrence (source) to a supplier CollaborationOccurrence (destination) and is owned by the client CollaborationOccurrence.
        ///</p>
        /// </summary>
        public CollaborationRoleLink()
        {
        }
        /// <summary>
        /// Property Data for SUPPLIER_CARDINALITY
        /// </summary>
        private class SUPPLIER_CARDINALITYPropertyData : PropertyData
        {
            /// <summary>
            /// Cardinality is stored as free text, not a number, and its default is the text
            /// "null".
            /// </summary>
            internal SUPPLIER_CARDINALITYPropertyData() : base(SUPPLIER_CARDINALITY, PType, false, false, "null", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.STRING_TYPE;
        }

        /// <summary>
        /// Property Data for SUPPLIER_ROLE
        /// </summary>
        private class SUPPLIER_ROLEPropertyData : PropertyData
        {
            /// <summary>
            /// Although the summary calls an empty string "no role", the default given here is the
            /// text "null", so both values can occur.
            /// </summary>
            internal SUPPLIER_ROLEPropertyData() : base(SUPPLIER_ROLE, PType, false, false, "null", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.STRING_TYPE;
        }

        /// <returns>All Property Data for CollaborationRoleLink</returns>
        public class properties
        {
            /// <summary>
            /// <p>The multiplicity of the supplyrole within the context of the collaboration.</p>
            /// </summary>
            public static readonly PropertyData SUPPLIER_CARDINALITY = new SUPPLIER_CARDINALITYPropertyData();

            /// <summary>
            /// <p>The role of the supplier within the context of the collaboration. An empty string indicates that there is no supplierRole defined for the relationship.</p>
            /// </summary>
            public static readonly PropertyData SUPPLIER_ROLE = new SUPPLIER_ROLEPropertyData();
        }

        /// <returns>Classifier parents for CollaborationRoleLink</returns>
        public class generalizations
        {
            /// <summary>
            /// Parents are the same pair as for Connector and RoleBindingLink.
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
