/*
 * Describes a reference from an expression to a model entity: its destination, absolute index,
 * original name and reference type. The nested Constants class pairs each string from
 * ModelLinkType with one shared Type object that wraps it.
 */
namespace com.tormera.modules.impl.ocl.model.serialization {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    [JavaInterface()]
    public interface ModelLink {
        Entity getDestination();
        int getAbsoluteIndex();
        System.String getOriginalName();
        ModelLink.Type getReferenceType();
        
        /// <summary>
        /// The reference kinds, their strings ModelLinkType's.
        /// </summary>
        [JavaFlags(41)]
        public class Constants {
            
            /// <summary>
            /// Each string is read from ModelLinkType when Constants is first initialised, so both
            /// classes share a single set of values.
            /// </summary>
            public static System.String BY_NAME_VALUE = ModelLinkType.BY_NAME_VALUE;
            
            public static ModelLink.Type BY_NAME = new ModelLink.Type(BY_NAME_VALUE);
            
            public static System.String BY_FQ_NAME_VALUE = ModelLinkType.BY_FQ_NAME_VALUE;
            
            public static ModelLink.Type BY_FQ_NAME = new ModelLink.Type(BY_FQ_NAME_VALUE);
            
            public static System.String BY_LINK_SUPPLIER_ROLE_VALUE = ModelLinkType.BY_LINK_SUPPLIER_ROLE_VALUE;
            
            public static ModelLink.Type BY_LINK_SUPPLIER_ROLE = new ModelLink.Type(BY_LINK_SUPPLIER_ROLE_VALUE);
            
            public static System.String BY_LINK_CLIENT_ROLE_VALUE = ModelLinkType.BY_LINK_CLIENT_ROLE_VALUE;
            
            public static ModelLink.Type BY_LINK_CLIENT_ROLE = new ModelLink.Type(BY_LINK_CLIENT_ROLE_VALUE);
            
            public static System.String BY_ASSOCIATION_END_ROLE_VALUE = ModelLinkType.BY_ASSOCIATION_END_ROLE_VALUE;
            
            public static ModelLink.Type BY_ASSOCIATION_END_ROLE = new ModelLink.Type(BY_ASSOCIATION_END_ROLE_VALUE);
            
            public static System.String BY_PARAMETER_VALUE = ModelLinkType.BY_PARAMETER_VALUE;
            
            public static ModelLink.Type BY_PARAMETER = new ModelLink.Type(BY_PARAMETER_VALUE);
        }
        
        /// <summary>
        /// Wraps one reference-kind string. Without an Equals override, comparison is by reference,
        /// so match against the Constants instances or compare getValue strings. For example, a
        /// Type built elsewhere from "byName" is not equal to Constants.BY_NAME.
        /// </summary>
        [JavaFlags(41)]
        public class Type {
            private System.String type;
            
            public virtual System.String getValue() {
                return type;
            }
            
            [JavaFlags(2)]
            public Type(System.String value) {
                this.type = value;
            }
        }
    }
}
