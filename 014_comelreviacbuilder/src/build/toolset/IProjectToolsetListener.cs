/*
 * Callback with one method, which receives a project node and a toolset key string.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface IProjectToolsetListener {
        void toolsetChanged(com.elrevia.cbuilder.node.IProjectNode project, string toolsetKey);
    }
}
