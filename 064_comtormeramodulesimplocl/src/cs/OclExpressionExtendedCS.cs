/*
 * Extends OclExpressionCS with a check for a missing context and the message to show in that case.
 */
namespace com.tormera.modules.impl.ocl.cs {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    
    
    [JavaInterface()]
    public interface OclExpressionExtendedCS : OclExpressionCS {
        bool noContextAvailable();
        System.String getNoContextAvailableMessage();
    }
}
