/*
 * Holds the string for each reference kind that ModelLink.Constants wraps in Type objects.
 */
namespace com.tormera.modules.impl.ocl.model.serialization {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    public abstract class ModelLinkType {
        
        /// <summary>
        /// These are static readonly fields rather than const, so ModelLink.Constants reads them at
        /// run time instead of having them copied in at compile time.
        /// </summary>
        public static readonly System.String BY_NAME_VALUE = "byName";
        
        public static readonly System.String BY_FQ_NAME_VALUE = "byFQName";
        
        public static readonly System.String BY_LINK_SUPPLIER_ROLE_VALUE = "byLinkSupplierRole";
        
        public static readonly System.String BY_LINK_CLIENT_ROLE_VALUE = "byLinkClientRole";
        
        public static readonly System.String BY_ASSOCIATION_END_ROLE_VALUE = "byAssociationEndRole";
        
        public static readonly System.String BY_PARAMETER_VALUE = "byParameter";
        
        /// <summary>
        /// The private constructor leaves the class with no instances; only its static fields are
        /// used.
        /// </summary>
        private ModelLinkType() {
        }
    }
}
