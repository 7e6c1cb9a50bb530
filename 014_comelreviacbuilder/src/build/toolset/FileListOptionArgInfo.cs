/*
 * List option argument info that adds a directory-only flag and a useOSSeparator flag to the
 * inherited limit.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface FileListOptionArgInfo : com.elrevia.cbuilder.build.toolset.ListOptionArgInfo {
        bool getDirOnly();
        bool useOSSeparator();
    }
}
