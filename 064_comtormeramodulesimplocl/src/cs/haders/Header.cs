namespace com.tormera.modules.impl.ocl.cs.haders {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    
    
    /// <summary>
    /// Header text placed in front of an expression so that it parses with the right context.
    /// </summary>
    [JavaInterface()]
    public interface Header {
        System.String getText();
        /// <summary>
        /// Line count lets error positions be mapped back past the header lines.
        /// </summary>
        int getLineCount();
        bool isValid();
        
        /// <summary> 
        /// returns message that can be displayed to user when annotation is selected in Expression Property
        /// </summary>
        System.String getNoContextMessage();
    }
}
