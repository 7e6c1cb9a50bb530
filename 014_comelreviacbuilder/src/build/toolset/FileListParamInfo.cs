/*
 * The param-side counterpart of FileListOptionArgInfo, adding the same two flags to ListParamInfo.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface FileListParamInfo : com.elrevia.cbuilder.build.toolset.ListParamInfo {
        bool getDirOnly();
        bool useOSSeparator();
    }
}
