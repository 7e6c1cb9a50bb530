/*
 * COM-visible sink with a single method, displayMessage, which receives an IBuildMessage.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("49CE017D-CDF1-44BB-B20F-05B7CE53AACE")]
    [ComVisible(true)]
    public interface BuildCallback {
        void displayMessage(IBuildMessage message);
    }
}
