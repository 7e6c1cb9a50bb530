/*
 * COM-visible callback whose single method receives a display name and then a key, in that order.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    [Guid("214E1B33-420F-43e3-BBFA-7563A5D3647D")]
    [ComVisible(true)]
    public interface IToolsetListener {
        void toolsetLoaded(string displayName, string key);
    }
}
