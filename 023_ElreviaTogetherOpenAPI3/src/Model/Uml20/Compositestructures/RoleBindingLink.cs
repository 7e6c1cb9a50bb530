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
    public class RoleBindingLink
    {
        /// <summary>
        /// <p>RoleBindings are links within a CollaborationOccurrence that associate a RoleBinding with the role that it fills in its uses relationship to the  Collaboration that is being used by the CollaborationOccurrence.  
        ///</p>
        /// </summary>
        public const string METACLASS = "RoleBindingLink20";

        /// <summary>
        /// <p>supplierRole is a label for an end of a RoleBindingLink.</p>
        /// </summary>
        public const string SUPPLIER_ROLE = "@supplierRole";

        /// <summary>
        /// <p>RoleBindings are links within a CollaborationOccurrence that associate a RoleBinding with the role that it fills in its uses relationship to the  Collaboration that is being used by the CollaborationOccurrence.  
        ///</p>
        /// </summary>
        public RoleBindingLink()
        {
        }
        /// <summary>
        /// Property Data for SUPPLIER_ROLE
        /// </summary>
        private class SUPPLIER_ROLEPropertyData : PropertyData
        {
            /// <summary>
            /// The default is the text "null", not a null reference.
            /// </summary>
            internal SUPPLIER_ROLEPropertyData() : base(SUPPLIER_ROLE, PType, false, false, "null", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.STRING_TYPE;
        }

        /// <returns>All Property Data for RoleBindingLink</returns>
        public class properties
        {
            /// <summary>
            /// <p>supplierRole is a label for an end of a RoleBindingLink.</p>
            /// </summary>
            public static readonly PropertyData SUPPLIER_ROLE = new SUPPLIER_ROLEPropertyData();
        }

        /// <returns>Classifier parents for RoleBindingLink</returns>
        public class generalizations
        {
            public static readonly System.Type BinaryLink = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);

            /// <summary>
            /// RoleBindingLink has the same parents as CollaborationRoleLink but declares only the
            /// SUPPLIER_ROLE property.
            /// </summary>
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
