/*
 * Declares what a parsed OCL expression offers: its header, text and line count, errors as a
 * collection or a list, keyword markers tied to parser symbols, and highlighting of ErrorMessage
 * arrays like those ParserLog.getStructuredErrors returns.
 */
namespace com.tormera.modules.impl.ocl.cs {
    using System;
    using com.ms.vjsharp.cor;
    using System.Collections;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using java.util;
    
    
    [JavaInterface()]
    public interface OclExpressionCS {
        com.tormera.modules.impl.ocl.cs.haders.Header getHeader();
        System.String getText();
        bool highlightErrors(com.tormera.modules.impl.ocl.messages.ErrorMessage[] errorMessages, bool excludeFromText);
        java.util.Collection getErrors();
        bool hasErrors();
        System.Collections.IList getErrorsAsList();
        com.tormera.modules.impl.ocl.cs.OclExpressionMarker addKeyword(System.String originalName, java_cup.runtime.Symbol location);
        int getLineCount();
    }
}
