/*
 * Pairs a macro string with a platform string. BuildTool.getInternalDefines returns arrays of
 * these.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface InternalToolDefine {
        string getMacro();
        string getPlatform();
    }
}
