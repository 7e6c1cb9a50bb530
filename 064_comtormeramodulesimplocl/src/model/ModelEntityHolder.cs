/*
 * Gives access to an owned model entity together with the ModelLink.Type that says how that entity
 * is referenced.
 */
namespace com.tormera.modules.impl.ocl.model {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    [JavaInterface()]
    public interface ModelEntityHolder {
        Entity getOwnedElement();
        com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type getReferenceType();
    }
}
