/*
 * Callback with one method, which receives a project node and a platform key string.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.platform {
    using System.Windows.Forms;
    
    
    public interface IProjectPlatformListener {
        void platformChanged(com.elrevia.cbuilder.node.IProjectNode project, string platformKey);
    }
}
