/*
 * Holds one ModelLink's values, which are set once in the constructor and returned unchanged by
 * the getters.
 */
namespace com.tormera.modules.impl.ocl.model.serialization {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    [JavaInterfaces("1;com/tormera/modules/impl/ocl/model/serialization/ModelLink;")]
    public class ModelLinkImpl : ModelLink {
        private int index;
        
        private ModelLink.Type referenceType;
        
        private System.String originalName;
        
        private Entity destination;
        
        /// <summary>
        /// The type comes before the index here, unlike the field order. No argument is checked, so
        /// a null destination or type is stored and later returned as is.
        /// </summary>
        public ModelLinkImpl(Entity destination, ModelLink.Type type, int index, System.String originalName) {
            this.destination = destination;
            this.index = index;
            this.originalName = originalName;
            this.referenceType = type;
        }
        
        public virtual Entity getDestination() {
            return destination;
        }
        
        public virtual int getAbsoluteIndex() {
            return index;
        }
        
        public virtual System.String getOriginalName() {
            return originalName;
        }
        
        public virtual ModelLink.Type getReferenceType() {
            return referenceType;
        }
    }
}
